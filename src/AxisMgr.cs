using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the shared materials of the axis guides, the arrows and the ball's outline.
/// </summary>
public class AxisMgr : MonoBehaviour
{
    public static AxisMgr instance;
    public Material M_X, M_Y, M_Z;
    public Material aliceOutline;
    public List<Material> arrowMaterialList = new List<Material>();

    void Awake()
    {
        instance = this;
    }
}
