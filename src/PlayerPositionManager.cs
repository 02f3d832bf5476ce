using UnityEngine;

/// <summary>
/// Holds the level being played. currentLevel is the zero-based index, and it is static, so it
/// survives the load into "loading".
/// </summary>
public class PlayerPositionManager : MonoBehaviour
{
    public static int currentLevel;
}
