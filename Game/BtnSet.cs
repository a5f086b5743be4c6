using UnityEngine;

/// <summary>
/// A building of the town: the object a touch hits, and its picture.
/// </summary>
[System.Serializable]
public class BtnSet
{
    public GameObject goBtn;
    public GameObject goImg;
}
