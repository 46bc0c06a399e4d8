/*
 * Keeps this object resting on whatever lies beneath it while the cube is not rotating. Each frame
 * it starts a timed check that sets isMoving. It then places five downward probe points, the
 * centre plus four at 0.5/N toward forward, back, left and right for a size-N level, and casts
 * rays of length maxRange from them. If stickToBall is set and a PLATFORM or another PUSH object
 * is found more than 0.05 lower, it sets Trigger, clears Move and eases the object to 1/N above
 * that object's parent. A GAMEOVER surface under the centre instead snaps it to 0.5/N above that
 * surface.
 */
using UnityEngine;

public class PushCheck : MonoBehaviour {
    
    /// <summary>
    /// Every PushCheck writes itself here in Awake, so with several in a scene this holds whichever
    /// one woke last.
    /// </summary>
    public static PushCheck instance = null;
    /// <summary>
    /// This is the ray length down from each probe point. 0.1 is the default, and the Inspector can
    /// change it.
    /// </summary>
    public float maxRange = 0.1f;
    private Transform tr;

    /// <summary>
    /// The five probe origins are recomputed in each Update from the object's position. If the
    /// loaded level matches none of the five sizes, they keep their previous values, which start as
    /// the zero vector.
    /// </summary>
    private Vector3 start1, start2, start3, start4, startCen; //현재 위치정보

    /// <summary>
    /// This is the target of the last triggered snap. Like the probe points it is assigned only for
    /// the five known sizes, so an unknown size reuses the previous target.
    /// </summary>
    private Vector3 blockedPos;

    /// <summary>
    /// This class only ever sets Trigger true and Move false, on a snap, and resets them only in
    /// Start. isMoving is rewritten by each finished CheckingMove.
    /// </summary>
    public bool isMoving, flag, Trigger, Move, stickToBall;

    /// <summary>
    /// Compared against the PushCheck ID of a PUSH hit's parent; hits whose parent has the same ID
    /// are ignored, so distinct objects need distinct IDs.
    /// </summary>
    public int ID;

    void Awake()
    {
        instance = this;
    }

    void Start () {
        tr = GetComponent<Transform>();
        
        // The object starts untriggered and free to move until a snap happens.
        Trigger = false;
        Move = true;
    }
    void MoveCheck()
    {
        // This is called every frame, so many CheckingMove coroutines overlap. Each finishes 0.1 s
        // after it began and overwrites isMoving.
        StartCoroutine(CheckingMove());
    }
    /// <summary>
    /// Samples the position, waits 0.1 scaled seconds, samples again and sets isMoving by whether
    /// the two differ. Unity's Vector3 == allows a tiny tolerance, so drift below about 1e-5 counts
    /// as still. The result lags by 0.1 s, and while timeScale is 0 the wait never ends.
    /// </summary>
    System.Collections.IEnumerator CheckingMove()
    {
        Vector3 prev = gameObject.transform.position;
        
        yield return new WaitForSeconds(0.1f);
        Vector3 cur = gameObject.transform.position;
        if (prev == cur)
        {
            isMoving = false;
        }
        else
        {
            isMoving = true;
        }
        
    }
    // Update is called once per frame
    void Update () { 

        MoveCheck();

        // Each level size uses a half-unit offset of 0.5/N. Size 8 gives 0.0625, 6 gives about
        // 0.0833, 5 gives 0.1 and 4 gives 0.125, while 7 uses 0.0715, close to 0.5/7.
        if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size8)
        {
            start1 = tr.position + Vector3.forward * 0.0625f;
            start2 = tr.position + Vector3.back * 0.0625f;
            start3 = tr.position + Vector3.left * 0.0625f;
            start4 = tr.position + Vector3.right * 0.0625f;
            startCen = tr.position;
        }
        else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size7)
        {
            start1 = tr.position + Vector3.forward * 0.0715f;
            start2 = tr.position + Vector3.back * 0.0715f;
            start3 = tr.position + Vector3.left * 0.0715f;
            start4 = tr.position + Vector3.right * 0.0715f;
            startCen = tr.position;
        }
        else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size6)
        {
            start1 = tr.position + Vector3.forward * 0.0833f;
            start2 = tr.position + Vector3.back * 0.0833f;
            start3 = tr.position + Vector3.left * 0.0833f;
            start4 = tr.position + Vector3.right * 0.0833f;
            startCen = tr.position;
        }
        else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size5)
        {
            start1 = tr.position + Vector3.forward * 0.1f;
            start2 = tr.position + Vector3.back * 0.1f;
            start3 = tr.position + Vector3.left * 0.1f;
            start4 = tr.position + Vector3.right * 0.1f;
            startCen = tr.position;
        }
        else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size4)
        {
            start1 = tr.position + Vector3.forward * 0.125f;
            start2 = tr.position + Vector3.back * 0.125f;
            start3 = tr.position + Vector3.left * 0.125f;
            start4 = tr.position + Vector3.right * 0.125f;
            startCen = tr.position;
        }

        // These rays show only in the editor views. Colours tell the probes apart, except the
        // centre ray, which is red like the forward one.
        Debug.DrawRay(start1, Vector3.down * maxRange, Color.red);
        Debug.DrawRay(start2, Vector3.down * maxRange, Color.blue);
        Debug.DrawRay(start3, Vector3.down * maxRange, Color.green);
        Debug.DrawRay(start4, Vector3.down * maxRange, Color.magenta);
        Debug.DrawRay(startCen, Vector3.down * maxRange, Color.red);

        RaycastHit hit, hit2, hit3, hit4, hit5;

        // The first three probes form one if/else-if chain, so only the first of forward, back and
        // left that hits any collider is examined, even if that hit is neither PLATFORM nor PUSH.
        // The right and centre probes are tested independently afterwards, so one frame can apply
        // up to three snaps.
        if (Physics.Raycast(start1, Vector3.down, out hit, maxRange))
        {
           // Every branch requires the cube not to be rotating, so nothing is pulled into place
           // mid-rotation.
           if (hit.collider.tag == "PLATFORM"&&!CubeCtrl.instance.isRotating) 
            {
                // The height is measured from the parent of hit.transform. The snap fires only
                // when that parent is more than 0.05 lower than this object and stickToBall is
                // set. For example, a parent at y 0 with the object at y 0.3 gives -0.3, which
                // fires; a parent at y 0.28 gives -0.02, which does not.
                if (hit.transform.parent.gameObject.transform.position.y - tr.position.y<-0.05&&stickToBall)
                {
                    Debug.Log("1");
                    Trigger = true;
                    Move = false;
                    
                     // The target is the parent's position raised by 1/N, which is twice the probe
                     // offset: 0.125 for size 8, 0.143 for 7, 0.1666 for 6, 0.2 for 5 and 0.25 for
                     // 4. All three coordinates come from the parent, so x and z are pulled onto
                     // it too.
                     if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size8)
                         blockedPos = hit.transform.parent.gameObject.transform.position + Vector3.up * 0.125f;
                     else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size7)
                         blockedPos = hit.transform.parent.gameObject.transform.position + Vector3.up * 0.143f;
                     else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size6)
                         blockedPos = hit.transform.parent.gameObject.transform.position + Vector3.up * 0.1666f;
                     else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size5)
                         blockedPos = hit.transform.parent.gameObject.transform.position + Vector3.up * 0.2f;
                     else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size4)
                         blockedPos = hit.transform.parent.gameObject.transform.position + Vector3.up * 0.25f;
                      


                    // Lerp with t = 10·deltaTime covers a fraction of the remaining gap each
                    // frame. At 60 fps t is about 0.167, so at size 5 going from y 0.3 to a target
                    // of 0.2, the object reaches about 0.283 in one frame. Lerp clamps t at 1, so
                    // frames longer than 0.1 s jump straight to the target.
                    tr.position = Vector3.Lerp(tr.position, blockedPos, 10 * Time.deltaTime);
                        

                }
                
            }
            else if (hit.collider.tag == "PUSH" && hit.transform.parent.gameObject.GetComponent<PushCheck>().ID != ID && !CubeCtrl.instance.isRotating)
           {
                // This is the same height test as the PLATFORM case, applied to another PushCheck
                // object's parent. A PUSH hit carrying this object's own ID skips the branch
                // entirely.
                if (hit.transform.parent.gameObject.transform.position.y - tr.position.y < -0.05 && stickToBall)
                {
                   Debug.Log("1-2");
                    Trigger = true;
                    Move = false;
                    if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size8)
                        blockedPos = hit.transform.parent.gameObject.transform.position + Vector3.up * 0.125f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size7)
                        blockedPos = hit.transform.parent.gameObject.transform.position + Vector3.up * 0.143f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size6)
                        blockedPos = hit.transform.parent.gameObject.transform.position + Vector3.up * 0.1666f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size5)
                        blockedPos = hit.transform.parent.gameObject.transform.position + Vector3.up * 0.2f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size4)
                        blockedPos = hit.transform.parent.gameObject.transform.position + Vector3.up * 0.25f;



                    // Once settled, the gap is -1/N, at most -0.125 for size 8, which is still
                    // under -0.05. So the branch keeps firing every frame and holds the object at
                    // the target for as long as the ray still hits.
                    tr.position = Vector3.Lerp(tr.position, blockedPos, 10 * Time.deltaTime);
                }
            }
        }
           else if (Physics.Raycast(start2, Vector3.down, out hit2, maxRange))
        {
            if (hit2.collider.tag == "PLATFORM" && !CubeCtrl.instance.isRotating)
            {
                // Uses the same 0.05 height test and stickToBall requirement as the forward probe.
                if (hit2.transform.parent.gameObject.transform.position.y - tr.position.y < -0.05 && stickToBall)
                {
                    Debug.Log("2");

                    Trigger = true;
                    Move = false;

                    if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size8)
                        blockedPos = hit2.transform.parent.gameObject.transform.position + Vector3.up * 0.125f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size7)
                        blockedPos = hit2.transform.parent.gameObject.transform.position + Vector3.up * 0.143f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size6)
                        blockedPos = hit2.transform.parent.gameObject.transform.position + Vector3.up * 0.1666f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size5)
                        blockedPos = hit2.transform.parent.gameObject.transform.position + Vector3.up * 0.2f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size4)
                        blockedPos = hit2.transform.parent.gameObject.transform.position + Vector3.up * 0.25f;

                    // The back probe's PLATFORM snap uses the same per-size target and easing as
                    // the forward probe.
                    tr.position = Vector3.Lerp(tr.position, blockedPos, 10 * Time.deltaTime);                   
                }
            }
            else if (hit2.collider.tag == "PUSH" && hit2.transform.parent.gameObject.GetComponent<PushCheck>().ID != ID && !CubeCtrl.instance.isRotating)
            {
                // A PUSH hit here takes the same path as the forward probe's PUSH case.
                if (hit2.transform.parent.gameObject.transform.position.y - tr.position.y < -0.05 && stickToBall)
                {
                    Debug.Log("2-2");
                    Trigger = true;
                    Move = false;
                    if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size8)
                        blockedPos = hit2.transform.parent.gameObject.transform.position + Vector3.up * 0.125f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size7)
                        blockedPos = hit2.transform.parent.gameObject.transform.position + Vector3.up * 0.143f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size6)
                        blockedPos = hit2.transform.parent.gameObject.transform.position + Vector3.up * 0.1666f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size5)
                        blockedPos = hit2.transform.parent.gameObject.transform.position + Vector3.up * 0.2f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size4)
                        blockedPos = hit2.transform.parent.gameObject.transform.position + Vector3.up * 0.25f;



                    tr.position = Vector3.Lerp(tr.position, blockedPos, 10 * Time.deltaTime);
                }
            }
        }
        else if (Physics.Raycast(start3, Vector3.down, out hit3, maxRange))
        {
            if (hit3.collider.tag == "PLATFORM" && !CubeCtrl.instance.isRotating)
            {
                if (hit3.transform.parent.gameObject.transform.position.y - tr.position.y < -0.05 && stickToBall)
                {
                    Debug.Log("3");
                    Trigger = true;
                    Move = false;

                    if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size8)
                        blockedPos = hit3.transform.parent.gameObject.transform.position + Vector3.up * 0.125f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size7)
                        blockedPos = hit3.transform.parent.gameObject.transform.position + Vector3.up * 0.143f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size6)
                        blockedPos = hit3.transform.parent.gameObject.transform.position + Vector3.up * 0.1666f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size5)
                        blockedPos = hit3.transform.parent.gameObject.transform.position + Vector3.up * 0.2f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size4)
                        blockedPos = hit3.transform.parent.gameObject.transform.position + Vector3.up * 0.25f;


                    tr.position = Vector3.Lerp(tr.position, blockedPos, 10 * Time.deltaTime);
                    
                }
            }
            else if (hit3.collider.tag == "PUSH" && hit3.transform.parent.gameObject.GetComponent<PushCheck>().ID != ID && !CubeCtrl.instance.isRotating)
            {
                if (hit3.transform.parent.gameObject.transform.position.y - tr.position.y < -0.05 && stickToBall)
                {
                    Debug.Log("3-2");
                    Trigger = true;
                    Move = false;
                    if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size8)
                        blockedPos = hit3.transform.parent.gameObject.transform.position + Vector3.up * 0.125f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size7)
                        blockedPos = hit3.transform.parent.gameObject.transform.position + Vector3.up * 0.143f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size6)
                        blockedPos = hit3.transform.parent.gameObject.transform.position + Vector3.up * 0.1666f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size5)
                        blockedPos = hit3.transform.parent.gameObject.transform.position + Vector3.up * 0.2f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size4)
                        blockedPos = hit3.transform.parent.gameObject.transform.position + Vector3.up * 0.25f;



                    tr.position = Vector3.Lerp(tr.position, blockedPos, 10 * Time.deltaTime);
                }
            }
        }

        // The right probe starts a separate if, so it runs whatever the first three found. If both
        // it and an earlier probe fire, this easing starts from the already moved position and its
        // target has the last say that frame.
        if (Physics.Raycast(start4, Vector3.down, out hit4, maxRange))
        {
            if (hit4.collider.tag == "PLATFORM" && !CubeCtrl.instance.isRotating)
            {
                if (hit4.transform.parent.gameObject.transform.position.y - tr.position.y < -0.05 && stickToBall)
                {
                    Debug.Log("4");
                    Trigger = true;
                    Move = false;

                    if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size8)
                        blockedPos = hit4.transform.parent.gameObject.transform.position + Vector3.up * 0.125f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size7)
                        blockedPos = hit4.transform.parent.gameObject.transform.position + Vector3.up * 0.143f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size6)
                        blockedPos = hit4.transform.parent.gameObject.transform.position + Vector3.up * 0.1666f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size5)
                        blockedPos = hit4.transform.parent.gameObject.transform.position + Vector3.up * 0.2f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size4)
                        blockedPos = hit4.transform.parent.gameObject.transform.position + Vector3.up * 0.25f;


                    tr.position = Vector3.Lerp(tr.position, blockedPos, 10 * Time.deltaTime);
                }
            }
            else if (hit4.collider.tag == "PUSH" && hit4.transform.parent.gameObject.GetComponent<PushCheck>().ID != ID && !CubeCtrl.instance.isRotating)
            {
                if (hit4.transform.parent.gameObject.transform.position.y - tr.position.y < -0.05 && stickToBall)
                {
                    Debug.Log("4-2");
                    Trigger = true;
                    Move = false;
                    if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size8)
                        blockedPos = hit4.transform.parent.gameObject.transform.position + Vector3.up * 0.125f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size7)
                        blockedPos = hit4.transform.parent.gameObject.transform.position + Vector3.up * 0.143f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size6)
                        blockedPos = hit4.transform.parent.gameObject.transform.position + Vector3.up * 0.1666f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size5)
                        blockedPos = hit4.transform.parent.gameObject.transform.position + Vector3.up * 0.2f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size4)
                        blockedPos = hit4.transform.parent.gameObject.transform.position + Vector3.up * 0.25f;


                    tr.position = Vector3.Lerp(tr.position, blockedPos, 10 * Time.deltaTime);
                }
            }
        }

        // The centre probe is also independent, and it is the only probe that reacts to GAMEOVER.
        if (Physics.Raycast(startCen, Vector3.down, out hit5, maxRange))
        {
            // GAMEOVER needs no height test, only stickToBall and a still cube. Its offset is read
            // from the hit object itself, not its parent.
            if (hit5.collider.tag == "GAMEOVER" && !CubeCtrl.instance.isRotating && stickToBall)
            {
                Debug.Log("5");
                Trigger = true;
                Move = false;

                // Keeps x and z and sets y to the surface's y plus 0.5/N, the same offset as the
                // probes. For size 5 with the surface at y 0, this gives y 0.1.
                if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size8)
                    blockedPos = new Vector3(tr.position.x, (hit5.transform.position + Vector3.up * 0.0625f).y, tr.position.z);
                else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size7)
                    blockedPos = new Vector3(tr.position.x, (hit5.transform.position + Vector3.up * 0.0715f).y, tr.position.z);
                else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size6)
                    blockedPos = new Vector3(tr.position.x, (hit5.transform.position + Vector3.up * 0.0833f).y, tr.position.z);
                else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size5)
                    blockedPos = new Vector3(tr.position.x, (hit5.transform.position + Vector3.up * 0.1f).y, tr.position.z);
                else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size4)
                    blockedPos = new Vector3(tr.position.x, (hit5.transform.position + Vector3.up * 0.125f).y, tr.position.z);


                // The position is assigned directly rather than eased, so the object lands on the
                // surface in a single frame.
                tr.position = blockedPos;


            }
            else if (hit5.collider.tag == "PUSH" && hit5.transform.parent.gameObject.GetComponent<PushCheck>().ID != ID && !CubeCtrl.instance.isRotating)
            {
                // The centre PUSH case uses the same height test and 1/N target as the side
                // probes.
                if (hit5.transform.parent.gameObject.transform.position.y - tr.position.y < -0.05 && stickToBall)
                {
                    Debug.Log("5-2");
                    Trigger = true;
                    Move = false;
                    if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size8)
                        blockedPos = hit5.transform.parent.gameObject.transform.position + Vector3.up * 0.125f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size7)
                        blockedPos = hit5.transform.parent.gameObject.transform.position + Vector3.up * 0.143f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size6)
                        blockedPos = hit5.transform.parent.gameObject.transform.position + Vector3.up * 0.1666f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size5)
                        blockedPos = hit5.transform.parent.gameObject.transform.position + Vector3.up * 0.2f;
                    else if (GameMgr.instance.loadedLevel == GameMgr.LoadedLevel.size4)
                        blockedPos = hit5.transform.parent.gameObject.transform.position + Vector3.up * 0.25f;
                    
                    

                    // This runs last in Update, so when it fires, its easing is applied on top of
                    // any earlier snap in the same frame.
                    tr.position = Vector3.Lerp(tr.position, blockedPos, 10 * Time.deltaTime);                   
                }
            }
        }
        
    }
    
}
