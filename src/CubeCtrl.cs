using UnityEngine;

/// <summary>
/// Turns the level cube. isRotating is set while a turn is in progress; the turning itself is not
/// part of these scripts, so it stays false here.
/// </summary>
public class CubeCtrl : MonoBehaviour
{
    public static CubeCtrl instance;
    public bool isRotating;

    void Awake()
    {
        instance = this;
    }
}
