/*
 * Turns a cube object to follow a separate target object in a Unity scene. While GameMgr reports
 * observation mode, a one-finger drag rotates the target, and each frame this object's transform
 * eases toward the target, so the visible cube trails the finger smoothly. Lifting the finger
 * snaps the target to the nearest multiple of 90 degrees on each axis; outside observation mode
 * the target is held at zero rotation, which pulls the cube back. OnClickObserve switches the
 * camera audio filters, raises the input and tutorial events, and starts coroutines that zoom the
 * cameras, shade the background and fade the rollback button; these coroutines stop as soon as
 * option_Observation flips.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TEST_ROTATION : MonoBehaviour
{
    /// <summary>
    /// Only touch handling and snapping write this object's rotation; Targeting then copies it
    /// gradually onto this transform.
    /// </summary>
    public GameObject target;
    /// <summary>
    /// Assigned in Start, so it is null before the first Start runs; if several instances exist,
    /// the last one to start wins.
    /// </summary>
    static public TEST_ROTATION instance;

    Transform tr;
    Transform background;

    bool startDelay = false;

    Vector2 nowPos;
    Vector2 prePos;
    Vector2 startPos;
    Vector2 tmpPos2;
    Vector3 movePos;
    Vector3 dragDir;
    float distance;
    float time;
    float velocity;

    GameObject rollbackBtn;

    /// <summary>
    /// targetingSpeed is the Slerp rate per second: at 60 fps, 3.5 moves the cube about 0.058 of
    /// the remaining angle each frame. Speed converts pixels of drag into degrees.
    /// </summary>
    float targetingSpeed = 3.5f;
    float Speed = 0.38f;

    public bool tutCompleted = false;
    bool option_Observation;

    void Start()
    {
        tr = GetComponent<Transform>();
        // Both FlashEffect and GoBgColor drive the Image color of this first child of the object
        // named Playing.
        background = GameObject.Find("Playing").transform.GetChild(0);
        StartCoroutine(StartDelay());
        rollbackBtn = GameObject.Find("RollbackBtn");
        instance = this;
    }

    IEnumerator StartDelay()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Level07"))
        {
            yield return new WaitForSeconds(1f);
        }
        else
        {
            yield return new WaitForSeconds(.5f);
        }

        startDelay = true;
    }

    void ObservationMod()
    {
        if (Input.touches.Length > 0)
        {
            Touch t = Input.GetTouch(0);
            //각 터치 주기 체크

            //터치 시작할때
            if (t.phase == TouchPhase.Began)
            {
                prePos = t.position;
                startPos = t.position;
                // Syncs the target to the cube's current on-screen rotation, so a new drag starts
                // from what is displayed rather than jumping to a snapped goal the cube is still
                // easing toward.
                target.transform.rotation = this.transform.rotation;
            }
            //터치하여 움직일때
            else if (t.phase == TouchPhase.Moved ||
                t.phase == TouchPhase.Stationary)
            {
                // Because prePos is set at the end of the branch, movePos equals the previous
                // frame's drag delta, reversed and scaled. For example, Began at (100,100), then a
                // move to (110,100) gives zero, then a move to (125,100) gives (100-110)*0.38 =
                // -3.8 on x, which is a +3.8 degree turn about Y.
                nowPos = t.position - t.deltaPosition;
                movePos = (prePos - nowPos) * Speed;
                targetingSpeed = 3.5f;
                dragDir = t.deltaPosition;          //방향체크용
                dragDir.Normalize();

                float dirX = dragDir.x;
                float dirY = dragDir.y;

                // Sectors of the drag direction pick the axis: mostly horizontal turns about Y,
                // right-up and left-down turn about X, and right-down and left-up turn about Z.
                if (dirX > -0.2 && dirX < 0.2)
                {
                    // Near-vertical drags land here, and so do stationary touches, because a zero
                    // delta normalizes to zero. This branch turns about X and Z together by
                    // movePos.y, and about Y by -movePos.x.
                    target.transform.Rotate(new Vector3(movePos.y, -movePos.x, movePos.y), Space.World);
                }
                else if (dirX > 0.2)
                {
                    if (dirY >= -0.2 && dirY <= 0.2)
                    {
                        target.transform.Rotate(new Vector3(0, -movePos.x, 0), Space.World);
                    }
                    else if (dirY > 0.2)
                    {
                        target.transform.Rotate(new Vector3(movePos.y, 0, 0), Space.World);
                    }
                    else if (dirY < -0.2)
                    {
                        target.transform.Rotate(new Vector3(0, 0, movePos.y), Space.World);
                    }
                }
                else if (dirX <= -0.2)
                {
                    if (dirY >= -0.2 && dirY <= 0.2)
                    {
                        target.transform.Rotate(new Vector3(0, -movePos.x, 0), Space.World);
                    }
                    else if (dirY > 0.2)
                    {
                        target.transform.Rotate(new Vector3(0, 0, movePos.y), Space.World);
                    }
                    else if (dirY < -0.2)
                    {
                        target.transform.Rotate(new Vector3(movePos.y, 0, 0), Space.World);
                    }
                }

                prePos = t.position - t.deltaPosition;
            }
            //터치가 끝날때(떼어질때)
            else if (t.phase == TouchPhase.Ended)
            {
                // Each Euler angle is snapped to a right angle, so the cube settles on an
                // axis-aligned face once Targeting catches up.
                Vector3 optimalValue = Find_Optimal_Value(target.transform.localEulerAngles);
                target.transform.rotation = Quaternion.Euler(optimalValue);
            }
        }
    }

    void Targeting()
    {
        // The fraction is per frame and never reaches 1 at normal frame rates, so the cube
        // approaches the target asymptotically rather than landing on it exactly.
        tr.rotation = Quaternion.Slerp(tr.rotation, target.transform.rotation, Time.deltaTime * targetingSpeed);
    }

    Vector3 Find_Optimal_Value(Vector3 v)
    {
        v.x = FindValue(v.x);
        v.y = FindValue(v.y);
        v.z = FindValue(v.z);
        return v;
    }

    /// <summary>
    /// Rounds an angle in [0,360) to the nearest quarter turn, with ties going down: 100 gives 90,
    /// 200 gives 180, 45 gives 0, and anything above 315 (or negative) gives 0.
    /// </summary>
    float FindValue(float v)
    {
        if (v >= 0 && v <= 45) { v = 0; }
        else if (v > 45 && v <= 90) { v = 90; }
        else if (v > 90 && v <= 135) { v = 90; }
        else if (v > 135 && v <= 180) { v = 180; }
        else if (v > 180 && v <= 225) { v = 180; }
        else if (v > 225 && v <= 270) { v = 270; }
        else if (v > 270 && v <= 315) { v = 270; }
        else { v = 0; };

        return v;
    }

    /// <summary>
    /// OnClickObserve raises initInput when it sets option_Observation and initInput2 when it
    /// clears it; OnProgressTut is raised only on the Level07 tutorial path.
    /// </summary>
    public delegate void InitInput();
    public delegate void InitInput2();
    public static event InitInput initInput;
    public static event InitInput2 initInput2;

    public delegate void progressTut();
    public static event progressTut OnProgressTut;

    public void OnClickObserve()
    {
        // When TurnObservation is true, this branch removes the audio filters and clears
        // option_Observation; the else branch restores the filters and sets option_Observation.
        if (GameMgr.instance.TurnObservation)
        {
            Camera.main.gameObject.GetComponent<AudioLowPassFilter>().enabled = false;
            Camera.main.gameObject.GetComponent<AudioReverbFilter>().enabled = false;

            // In Level07, before the tutorial is completed and while no TUT2CTRL object exists,
            // the click only takes effect if the tutorial is in the matching state; otherwise
            // option_Observation stays as it was.
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Level07" && tutCompleted == false && GameObject.FindGameObjectWithTag("TUT2CTRL") == null) //튜토리얼 4-4일때
            {
                if (TutorialCtrl2.instance.state == TutorialCtrl2.State.t2)
                {
                    //튜토리얼 일 때
                    option_Observation = false;
                    // The events are invoked without a null check, so each needs at least one
                    // subscriber or the call throws.
                    initInput2();
                    tutCompleted = true;
                    GameMgr.instance.EnableLevel07 = true;
                    OnProgressTut();
                }
            }
            else
            {
                option_Observation = false;
                initInput2();

                if (GameObject.Find("RollbackBtn") != null)
                {
                    StartCoroutine(ButtonFadeIn());
                }
            }
            // These start in both paths, including a skipped tutorial gate; they read
            // option_Observation, so they keep moving toward whichever mode is current.
            StartCoroutine(GoCameraSet());
            StartCoroutine(GoBgColor());
        }
        else
        {
            Camera.main.gameObject.GetComponent<AudioLowPassFilter>().enabled = true;
            Camera.main.gameObject.GetComponent<AudioReverbFilter>().enabled = true;

            // The entering side needs tutorial state t1. Its progress event fires before
            // option_Observation is set.
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Level07" && tutCompleted == false && GameObject.FindGameObjectWithTag("TUT2CTRL") == null) //튜토리얼 4-4일때
            {
                if (TutorialCtrl2.instance.state == TutorialCtrl2.State.t1)
                {
                    OnProgressTut();
                    option_Observation = true;
                    initInput();
                }
            }
            else
            {
                option_Observation = true;
                initInput();
                if (GameObject.Find("RollbackBtn") != null)
                {
                    StartCoroutine(ButtonFadeOut());
                }
            }
            StartCoroutine(GoCameraSet());
            StartCoroutine(GoBgColor());
            StartCoroutine(FlashEffect(1.5f));
        }
    }

    /// <summary>
    /// Each frame removes 0.07 of alpha, so a full fade takes about 15 frames. The color is rebuilt
    /// as white, which replaces any tint on the image.
    /// </summary>
    IEnumerator ButtonFadeOut()
    {
        while (rollbackBtn.GetComponent<Image>().color.a > 0 && option_Observation == true)
        {
            float aVal = rollbackBtn.GetComponent<Image>().color.a - 0.07f;
            rollbackBtn.GetComponent<Image>().color = new Color(1, 1, 1, aVal);
            yield return null;
        }
    }
    IEnumerator ButtonFadeIn()
    {
        // Like GoCameraSet, each fade ends once option_Observation flips, so after quick toggles
        // only the latest fade runs.
        while (rollbackBtn.GetComponent<Image>().color.a < 1 && option_Observation == false)
        {
            float aVal = rollbackBtn.GetComponent<Image>().color.a + 0.07f;
            rollbackBtn.GetComponent<Image>().color = new Color(1, 1, 1, aVal);
            yield return null;
        }
    }

    void DestroyAxis()
    {
        // Hides the three axis materials and the arrows each frame by zeroing their alpha. The
        // loop bound comes from GameMgr's arrowObjList, so AxisMgr's arrowMaterialList must have
        // at least that many entries.
        AxisMgr.instance.M_X.color = new Color(0, 0, 0, 0);
        AxisMgr.instance.M_Y.color = new Color(0, 0, 0, 0);
        AxisMgr.instance.M_Z.color = new Color(0, 0, 0, 0);
        for (int i = 0; i < GameMgr.instance.arrowObjList.Count; i++)
        {
            AxisMgr.instance.arrowMaterialList[i].color = new Color(1, 1, 1, 0);
        }
    }

    void Update()
    {
        if (!GameMgr.instance.isRollbackFlag)   //롤백 중이 아닐 때
        {
            // Input is handled only in scenes after build index 9 and while no popup is open.
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex > 9 && DataMgr.instance.gameState != DataMgr.GameState.popup) //stage select 화면에서는 해당 X.
            {
                if (GameMgr.instance.TurnObservation)
                {
                    DestroyAxis();
                    ObservationMod();
                }
                else
                {
                    // Holding the target at identity makes Targeting ease the cube back to its
                    // rest orientation.
                    target.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                }

                Targeting();
            }
        }
    }

    public IEnumerator FlashEffect(float lerpDegree)
    {
        // The flash always starts fully transparent.
        float aVal = 0;
        background.GetComponent<UnityEngine.UI.Image>().color = new Color(background.GetComponent<UnityEngine.UI.Image>().color.r,
        background.GetComponent<UnityEngine.UI.Image>().color.g,
        background.GetComponent<UnityEngine.UI.Image>().color.b, aVal);
        // Alpha rises by deltaTime times lerpDegree; with 1.5 the flash takes about 0.67 seconds.
        while (aVal < 1.0F)
        {
            aVal = background.GetComponent<UnityEngine.UI.Image>().color.a;
            aVal += Time.deltaTime * lerpDegree;
            background.GetComponent<UnityEngine.UI.Image>().color = new Color(background.GetComponent<UnityEngine.UI.Image>().color.r,
            background.GetComponent<UnityEngine.UI.Image>().color.g,
            background.GetComponent<UnityEngine.UI.Image>().color.b, aVal);
            yield return null;
        }
        // The last loop step can overshoot 1, so alpha is pinned to exactly 1 here.
        background.GetComponent<UnityEngine.UI.Image>().color = new Color(background.GetComponent<UnityEngine.UI.Image>().color.r,
        background.GetComponent<UnityEngine.UI.Image>().color.g,
        background.GetComponent<UnityEngine.UI.Image>().color.b, 1.0f);
    }

    IEnumerator GoCameraSet()
    {
        float tmpFov = Camera.allCameras[0].fieldOfView;
        int cnt = Camera.allCameras.Length;
        float lerpDegree = 5.0f;

        // Each frame the field of view moves 5*deltaTime of the way toward 23 (or 25). Because
        // Lerp never quite arrives, the loops stop at 23.1 and 24.9; for example, 25 at 0.016 s
        // per frame becomes 24.84. All cameras take the first camera's value.
        while (tmpFov > 23.1 && option_Observation == true)
        {
            tmpFov = Camera.allCameras[0].fieldOfView;
            for (int i = 0; i < cnt; i++)
            {
                Camera.allCameras[i].fieldOfView = Mathf.Lerp(tmpFov, 23.0f, Time.deltaTime * lerpDegree);
            }
            yield return null;
        }
        while (tmpFov < 24.9 && option_Observation == false)
        {
            tmpFov = Camera.allCameras[0].fieldOfView;
            for (int i = 0; i < cnt; i++)
            {
                Camera.allCameras[i].fieldOfView = Mathf.Lerp(tmpFov, 25.0f, Time.deltaTime * lerpDegree);
            }
            yield return null;
        }
    }

    IEnumerator GoBgColor()
    {
        // The red channel serves as the gray level for all three channels. It falls by 2 per
        // second toward 0 while observing and rises toward 1 otherwise, keeping the current alpha.
        float colorVal = background.GetComponent<UnityEngine.UI.Image>().color.r;

        while (colorVal > 0.0f && option_Observation == true)
        {
            float aVal = background.GetComponent<UnityEngine.UI.Image>().color.a;

            colorVal = background.GetComponent<UnityEngine.UI.Image>().color.r;
            colorVal -= Time.deltaTime * 2.0f;
            background.GetComponent<UnityEngine.UI.Image>().color = new Color(colorVal, colorVal, colorVal, aVal);
            yield return null;
        }
        while (colorVal < 1.0f && option_Observation == false)
        {
            float aVal = background.GetComponent<UnityEngine.UI.Image>().color.a;

            colorVal = background.GetComponent<UnityEngine.UI.Image>().color.r;
            colorVal += Time.deltaTime * 2.0f;
            background.GetComponent<UnityEngine.UI.Image>().color = new Color(colorVal, colorVal, colorVal, aVal);
            yield return null;
        }
    }
}
