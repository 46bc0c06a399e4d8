using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main screen: the main cube shows one chapter on each side, and the chapter buttons open them.
/// </summary>
public class MainInputCtrl : MonoBehaviour
{
    public static MainInputCtrl instance;
    public GameObject mainCube;
    public Button[] chapterBtns;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        PopupMenuCtrl3.ButtonsInactive += LockChapters;
    }

    void OnDisable()
    {
        PopupMenuCtrl3.ButtonsInactive -= LockChapters;
    }

    void Start()
    {
        // Chapter 1 faces the front; each later chapter is one more quarter turn.
        MainCubeRotateSet((int)DataMgr.instance.lastPlayChapter - 1);
    }

    /// <summary>
    /// Turns the main cube by step quarter turns about Y, bringing the next chapter to the front
    /// with each.
    /// </summary>
    public void MainCubeRotateSet(int step)
    {
        mainCube.transform.Rotate(new Vector3(0, 90 * step, 0), Space.World);
    }

    /// <summary>
    /// Chapter buttons from index signal on are locked and the ones before it open.
    /// </summary>
    void LockChapters(int signal)
    {
        for (int i = 0; i < chapterBtns.Length; i++)
        {
            chapterBtns[i].interactable = i < signal;
        }
    }
}
