/*
 * Greys out the attached Button while GameMgr's observe event reports a touch hold and re-enables
 * it on release, listening only while this component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObserveBtnCtrl : MonoBehaviour
{

    private Button btn;

    void Start()
    {
        btn = GetComponent<Button>();
    }

    void OnEnable()
    {
        GameMgr.OnObserveBtnCtrl += ActiveFunc;
    }

    void OnDisable()
    {
        GameMgr.OnObserveBtnCtrl -= ActiveFunc;
    }


    void ActiveFunc(bool isTouchHold)
    {
        if (isTouchHold)
        {
            btn.interactable = false;
        }
        else
        {
            btn.interactable = true;
        }
    }
}
