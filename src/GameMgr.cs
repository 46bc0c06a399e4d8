/*
 * Reads the first touch each frame and drives two things from it: the observe button's hold report
 * and the step-by-step tutorials of levels 1 and 2. A touch's start records its position and the
 * outline face under it, advancing a tutorial that waits for that face. A held touch reports true
 * to OnObserveBtnCtrl once, and its release reports false and grades the drag against the step's
 * direction. Tutorial state is read and written directly on TutorialCtrl or TutorialCtrl1_2,
 * counted from t1 so both share the logic, while TEST_ROTATION's static events switch
 * TurnObservation.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level manager: holds the level's settings and flags, reads the player's first touch, reports
/// touch-holds to the observe button and moves the tutorials between their steps.
/// </summary>
public class GameMgr : MonoBehaviour
{
    public static GameMgr instance;

    public enum LoadedLevel { size4, size5, size6, size7, size8 }
    public LoadedLevel loadedLevel;

    /// <summary>
    /// TurnObservation is switched by TEST_ROTATION's events and keeps holds from being reported
    /// while true.
    /// </summary>
    public bool TurnObservation, EnableLevel07, isRollbackFlag;
    public bool controllable = true;
    public bool validSizeFlag = true;
    public List<GameObject> arrowObjList = new List<GameObject>();

    public delegate void ObserveBtnHandler(bool isTouchHold);
    public static event ObserveBtnHandler OnObserveBtnCtrl;

    public delegate void TutorialHandler();
    public static event TutorialHandler OnTutorial_play;

    private Vector2 touchStart;
    /// <summary>
    /// Set once the current touch's hold is reported, so Moved and Stationary frames report true
    /// only once, and the release reports false only after that.
    /// </summary>
    private bool holdReported;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        // Added here and removed in OnDisable, so a disabled manager gets no events.
        TEST_ROTATION.initInput += ObservationOn;
        TEST_ROTATION.initInput2 += ObservationOff;
    }

    void OnDisable()
    {
        TEST_ROTATION.initInput -= ObservationOn;
        TEST_ROTATION.initInput2 -= ObservationOff;
    }

    void ObservationOn()
    {
        TurnObservation = true;
    }

    void ObservationOff()
    {
        TurnObservation = false;
    }

    void Start()
    {
        if (TutorialCtrl.instance != null)
        {
            // Only tutorial 1 gets its text delay started here, run on the tutorial's own object.
            TutorialCtrl.instance.StartCoroutine(TutorialCtrl.instance.DelayForText(1f));
        }
    }

    void Update()
    {
        if (Input.touchCount == 0)
        {
            return;
        }
        Touch t = Input.GetTouch(0);
        // The step is read once, before this touch changes it, so one touch moves the tutorial at
        // most one step.
        int step = TutorialStep();

        if (t.phase == TouchPhase.Began)
        {
            touchStart = t.position;
            GameObject touchedFace = FaceAt(t.position);

            if (step == 7)
            {
                // Step 7 is the overview; any touch closes it.
                EndTutorial();
            }
            else if (step >= 0 && step < 3 && touchedFace != null && touchedFace == StepFace(step))
            {
                // Touching the step's face moves a t step to its p step: in tutorial 1, step 0
                // with COleft touched goes to 3.
                SetTutorialStep(step + 3);
            }
            // Fires on every touch start, whether the step changed or not.
            if (OnTutorial_play != null)
            {
                OnTutorial_play();
            }
        }
        else if (t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary)
        {
            // Reported only while the player has control and observation is off.
            if (controllable && !TurnObservation && !holdReported)
            {
                holdReported = true;
                if (OnObserveBtnCtrl != null)
                {
                    OnObserveBtnCtrl(true);
                }
            }
        }
        else
        {
            if (holdReported)
            {
                holdReported = false;
                if (OnObserveBtnCtrl != null)
                {
                    OnObserveBtnCtrl(false);
                }
            }
            if (step >= 3 && step < 6)
            {
                // A drag in the step's direction moves on, after the third to success; any other
                // drag goes back to the step's hint.
                bool done = DragBand(t.position - touchStart) == StepDrag(step - 3);
                // At step 4 a matching drag goes to 2 (t3) and a wrong one back to 1 (t2); at step
                // 5 a match goes to 6, success, and starts the overview.
                SetTutorialStep(!done ? step - 3 : step == 5 ? 6 : step - 2);
                if (OnTutorial_play != null)
                {
                    OnTutorial_play();
                }
                if (done && step == 5)
                {
                    StartTutOverall();
                }
            }
        }
    }

    /// <summary>
    /// A drag's direction as TEST_ROTATION bands it: each axis -1, 0 or 1.
    /// </summary>
    Vector2 DragBand(Vector2 drag)
    {
        // A zero drag, such as a tap with no movement, normalizes to zero and bands to (0, 0),
        // which matches no step.
        Vector2 dir = drag.normalized;
        float x = dir.x > 0 ? 1 : dir.x < 0 ? -1 : 0;
        float y = dir.y > 0 ? 1 : dir.y < 0 ? -1 : 0;
        // (10, 1) normalizes to about (0.995, 0.0995) and bands to (1, 0), while (5, 5) bands to
        // (1, 1); the x test comes first and is strict at 0.2, and the inclusive y test applies
        // only when x is kept.
        if (dir.x > -0.2 && dir.x < 0.2)
        {
            x = 0;
        }
        else if (dir.y >= -0.2 && dir.y <= 0.2)
        {
            y = 0;
        }
        return new Vector2(x, y);
    }

    GameObject FaceAt(Vector2 pos)
    {
        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit hit;
        // Only the nearest collider on the ray counts, so anything in front of an outline face, or
        // no outline controller, gives null.
        if (CubeOutlineCtrl.instance == null || !Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity))
        {
            return null;
        }
        GameObject face = hit.collider.gameObject;
        CubeOutlineCtrl co = CubeOutlineCtrl.instance;
        return face == co.COleft || face == co.COright || face == co.COup ? face : null;
    }

    bool Tutorial1Running()
    {
        // A hidden tutorial object counts as not running, which is how EndTutorial takes touches
        // out of the tutorial steps.
        return TutorialCtrl.instance != null && TutorialCtrl.instance.gameObject.activeSelf;
    }

    bool Tutorial2Running()
    {
        return TutorialCtrl1_2.instance != null && TutorialCtrl1_2.instance.gameObject.activeSelf;
    }

    /// <summary>
    /// The running tutorial's state counted from its t1: 0-2 are t1-t3, 3-5 p1-p3, 6 success and
    /// 7 overall. Story and wait states, and no tutorial, are below 0.
    /// </summary>
    int TutorialStep()
    {
        if (Tutorial1Running())
        {
            // Tutorial 1 is checked first and wins if both run.
            return (int)TutorialCtrl.instance.state - (int)TutorialCtrl.State.t1;
        }
        if (Tutorial2Running())
        {
            return (int)TutorialCtrl1_2.instance.state - (int)TutorialCtrl1_2.State.t1;
        }
        return -1;
    }

    void SetTutorialStep(int step)
    {
        if (Tutorial1Running())
        {
            TutorialCtrl.instance.state = (TutorialCtrl.State)(step + (int)TutorialCtrl.State.t1);
        }
        else
        {
            // Called only after TutorialStep found a running tutorial, so this branch means
            // tutorial 2.
            TutorialCtrl1_2.instance.state = (TutorialCtrl1_2.State)(step + (int)TutorialCtrl1_2.State.t1);
        }
    }

    /// <summary>
    /// Tutorial 1 turns the left face to the right, the right face to the left, then the left face
    /// down. Tutorial 2 turns the up face up-right, down-left, then down-right.
    /// </summary>
    GameObject StepFace(int step)
    {
        CubeOutlineCtrl co = CubeOutlineCtrl.instance;
        if (Tutorial1Running())
        {
            return step == 1 ? co.COright : co.COleft;
        }
        return co.COup;
    }

    Vector2 StepDrag(int step)
    {
        if (Tutorial1Running())
        {
            // Screen y grows upward, so (0, -1) is a downward drag.
            return step == 0 ? new Vector2(1, 0) : step == 1 ? new Vector2(-1, 0) : new Vector2(0, -1);
        }
        return step == 0 ? new Vector2(1, 1) : step == 1 ? new Vector2(-1, -1) : new Vector2(1, -1);
    }

    void StartTutOverall()
    {
        if (Tutorial1Running())
        {
            // The overview coroutine runs on the tutorial's own object, so deactivating that
            // object stops it.
            TutorialCtrl.instance.StartCoroutine(TutorialCtrl.instance.TutOverall());
        }
        else
        {
            TutorialCtrl1_2.instance.StartCoroutine(TutorialCtrl1_2.instance.TutOverall());
        }
    }

    /// <summary>
    /// A touch on the overview closes the tutorial and gives control back.
    /// </summary>
    void EndTutorial()
    {
        if (Tutorial1Running())
        {
            TutorialCtrl.instance.gameObject.SetActive(false);
        }
        else
        {
            TutorialCtrl1_2.instance.gameObject.SetActive(false);
        }
        CubeOutlineCtrl.instance.COleft.GetComponent<MeshRenderer>().enabled = false;
        CubeOutlineCtrl.instance.COright.GetComponent<MeshRenderer>().enabled = false;
        CubeOutlineCtrl.instance.COup.GetComponent<MeshRenderer>().enabled = false;
        controllable = true;
        validSizeFlag = true;
    }
}
