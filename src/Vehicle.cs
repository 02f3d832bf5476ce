using UnityEngine;

/// <summary>
/// One vehicle of the showroom. Name is the PlayerPrefs key its purchase is saved under, and
/// isLocked true means owned. The stats are shown divided by 100 on the sliders.
/// </summary>
[System.Serializable]
public class Vehicle
{
    public string Name;
    public GameObject CarObject;
    public int price;
    public float speed, power, handeling;
    public bool isLocked;
}
