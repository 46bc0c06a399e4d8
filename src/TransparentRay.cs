/*
 * Fades an outline in when something stands between the main camera and the ball. Every frame,
 * Update calls GetObstacles, which casts two rays through screen points on either side of the
 * ball. If either ray hits, the alpha of the outline material eases toward 0.5, and otherwise
 * toward 0. In scenes with build index 0, 1 or 2, Awake turns off the TransparentRay on the main
 * camera. Start takes the material from AxisMgr, finds the BALL-tagged object and builds the layer
 * mask.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TransparentRay : MonoBehaviour {
    private Transform tr;
    private GameObject ball;
    private Vector3 ballPos;
    private Vector3 cameraToBall;

    private bool hitDetector = false;
    private bool fade = true;
    private float fadeSpeed = 3f;

    private Material outlineMaterial;

    Color color;

    int layerMaskForBall;

    void Awake()
    {
        if (SceneManager.GetActiveScene().buildIndex == 0
           || SceneManager.GetActiveScene().buildIndex == 1
           || SceneManager.GetActiveScene().buildIndex == 2)
        {
            Camera.main.GetComponent<TransparentRay>().enabled = false;
        }
    }

    // Use this for initialization
    void Start () {

        // Alpha changes go through this reference, so they reach every renderer that shares the
        // same material.
        outlineMaterial = AxisMgr.instance.aliceOutline;
        tr = GetComponent<Transform>();
        ball = GameObject.FindGameObjectWithTag("BALL");
        // Inverting the three layer bits makes the rays ignore the ball, cubes and outlines, so
        // only other geometry counts as blocking the view.
        layerMaskForBall = ~((1 << LayerMask.NameToLayer("Ball")) | (1 << LayerMask.NameToLayer("Cube")) | (1 << LayerMask.NameToLayer("Outline")));



    }

    void GetObstacles()
    {

        ballPos = ball.transform.position;
        cameraToBall = ballPos - tr.position;

        // Screen points 7 pixels to the left and right of the ball give two rays, so an obstacle
        // that covers either side still counts.
        Ray ray1 = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(ballPos) + new Vector3(7,0,0));
        Ray ray2 = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(ballPos) + new Vector3(-7, 0, 0));
        Debug.DrawRay(ray1.origin, ray1.direction * (cameraToBall.magnitude - 0.3f), Color.black);

        Debug.DrawRay(ray2.origin, ray2.direction * (cameraToBall.magnitude - 0.3f), Color.black);

        RaycastHit hit1, hit2;

        // Because || short-circuits, the second ray is cast only when the first one misses, and
        // the hit data is not read.
        if (Physics.Raycast(ray1.origin, ray1.direction, out hit1, cameraToBall.magnitude - 0.3f, layerMaskForBall)
            || Physics.Raycast(ray2.origin, ray2.direction, out hit2, cameraToBall.magnitude - 0.3f, layerMaskForBall))
        {
            // 0.3f는 공이 가려졌을때 작중 좌표 변경을 안보여주는 임시방편으로 넣은값입니다.
            hitDetector = true;
        }
        else
        {
            hitDetector = false;
        }



        if (hitDetector)
        {
             // Each frame the alpha closes a deltaTime*4 share of its gap to 0.5, about 6.7% at 60
             // fps, so it eases in while RGB stays the same.
             color = Color.Lerp(outlineMaterial.GetColor("_OutlineColor"), new Color(outlineMaterial.GetColor("_OutlineColor").r, outlineMaterial.GetColor("_OutlineColor").g, outlineMaterial.GetColor("_OutlineColor").b, 0.5f), Time.deltaTime * 4);
            outlineMaterial.SetColor("_OutlineColor", color);

        }
        else
        {
            
             color = Color.Lerp(outlineMaterial.GetColor("_OutlineColor"), new Color(outlineMaterial.GetColor("_OutlineColor").r, outlineMaterial.GetColor("_OutlineColor").g, outlineMaterial.GetColor("_OutlineColor").b, 0f), Time.deltaTime * 4);
            outlineMaterial.SetColor("_OutlineColor", color);

        }

        
    }

    // Update is called once per frame
    void Update () {

        GetObstacles();

      
    }
}
