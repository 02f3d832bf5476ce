// Stand-in for RCC_Settings, the settings of the car-physics package (outside code that can't be
// had here): the two steering flags that the game's scripts set.
public class RCC_Settings
{
    public static readonly RCC_Settings instance = new RCC_Settings();
    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}
