using UnityEngine;

/// <summary>
/// Holds the outlines of the cube's left, right and up faces. Each has a MeshRenderer, off at
/// first, and a collider that touches are cast against.
/// </summary>
public class CubeOutlineCtrl : MonoBehaviour
{
    public static CubeOutlineCtrl instance;
    public GameObject COleft, COright, COup;

    void Awake()
    {
        instance = this;
    }
}
