// Stand-in for Unity's UI module (UnityEngine.UI): the values that the game's scripts set and read.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Scrollbar : Behaviour
    {
        float position;

        /// <summary>
        /// Held in 0 to 1.
        /// </summary>
        public float value
        {
            get { return position; }
            set { position = System.Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
