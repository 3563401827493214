/*
 * Steers an opponent ball around obstacles using five OponentRadar triggers. Update keeps it
 * within x of -6 to 6, and in z between 2.5 behind and 17 ahead of the main camera. FixedUpdate,
 * while the game runs, chooses movement from the radars and sets velocity to movement times speed;
 * otherwise it stops the ball. The Move helpers only set movement, so they take effect at the next
 * velocity assignment.
 */
using UnityEngine;

public class OponentBall : MonoBehaviour
{
    [HideInInspector] public float speed = 7.0f;
    public int MoveStrength = 6;

    Rigidbody rigidbody;
    public float DefaultSpeed;

    Ray ray;
    RaycastHit hit;
    public Material defaultMaterial;

    MeshRenderer myMesh;
    Vector3 fixedZ;
    Vector3 cameraPoint;
    [HideInInspector] public Vector3 movement;
    Vector3 cameraPointOffset;

    public OponentRadar RadarRight;
    float RightDistance;

    public OponentRadar RadarVeryRight;
    public OponentRadar RadarCenter;
    float CenterDistance;

    public OponentRadar RadarLeft;
    float LeftDistance;

    public OponentRadar RadarVeryLeft;

    [HideInInspector] public bool crashed;

    void Awake()
    {
        rigidbody = GetComponent<Rigidbody>();
        defaultMaterial = GetComponent<MeshRenderer>().material;
        myMesh = GetComponent<MeshRenderer>();

        GetComponent<SphereCollider>().isTrigger = false;
        // speed starts from the inspector's DefaultSpeed, replacing its initializer.
        speed = DefaultSpeed;

        crashed = false;
        movement = Vector3.forward;
    }

    void Update()
    {
        if (transform.position.x > 6)
        {
            transform.position = new Vector3(6, transform.position.y, transform.position.z);
        }

        if (transform.position.x < -6)
        {
            transform.position = new Vector3(-6, transform.position.y, transform.position.z);
        }

        // For example, with the camera at z 10 and the ball at z 7, the gap of 3 exceeds 2.5, so
        // the ball is placed at z 7.5.
        if (UnityEngine.Camera.main.transform.position.z - transform.position.z > 2.5f)
        {
            fixedZ = new Vector3(transform.position.x, transform.position.y, UnityEngine.Camera.main.transform.position.z - 2.5f);
            transform.position = fixedZ;
        }

        if (transform.position.z - UnityEngine.Camera.main.transform.position.z > 17)
        {
            fixedZ = new Vector3(transform.position.x, transform.position.y, UnityEngine.Camera.main.transform.position.z + 17);
            transform.position = fixedZ;
        }
    }

    void GetCameraPoint()
    {
    }

    void FixedUpdate()
    {
        if (GameManager.gameIsRunning)
        {
            // With only the center radar touching, neither branch runs and the previous movement
            // is kept.
            if (RadarCenter.touching)
            {
                if (RadarRight.touching)
                {
                    Debug.Log("Center and right radar are touching. moving left");
                    MoveLeft();
                }
                else if (RadarLeft.touching)
                {
                    Debug.Log("Center and left radar are touching. moving right");
                    MoveRight();
                }
            }
            else
            {
                MoveRandomally();
            }


            // movement is not normalized, so its size scales speed: (0, 0, 3) at speed 7 gives 21
            // units per second.
            rigidbody.velocity = movement * speed;
        }
        else {
            rigidbody.velocity = Vector3.zero;
        }
    }

    public void MoveLeft()
    {
        // Near the left edge, with x at or below -5, it turns right instead.
        if (transform.position.x > -5)
        {
            // The sideways push grows as the obstacle gets closer: at distance 2 movement becomes
            // (-5, 0, 3), and at 10 it becomes (-1, 0, 3).
            Move(-10 / RadarRight.ObstacleDistance, 3);
        }
        else
        {
                Debug.Log("moving right fast >>>>>>>>>>>>>>>>>");
                MoveRightFast();
        }
    }

    public void Move(float _x, float _z)
    {
        movement = new Vector3(_x, 0, _z);
    }

    public float GetDistanceFromWall()
    {
        // Matches the ±6 clamp in Update: at x -4.5 the result is 1.5.
        return 6 - Mathf.Abs(transform.position.x);
    }

    public void MoveRight()
    {
        if (transform.position.x < 5)
        {
            Move(10 / RadarLeft.ObstacleDistance, 3);
        }
        else
        {
            Debug.Log("<<<<<<<<<<<<<<<< moving left fast");
            MoveLeftFast();
        }
    }

    public void MoveRightFast()
    {
        if (RadarVeryRight.touching)
        {
            // Heads right at half the very-right obstacle's distance, so 4 gives (2, 0, 3); with
            // that radar clear it swerves hard with (10, 0, 1).
            Move(RadarVeryRight.ObstacleDistance / 2, 3);
        }
        else
        {
            Move(10, 1);
        }
    }

    public void MoveLeftFast()
    {
        if (RadarVeryLeft.touching)
        {
            Move(RadarVeryLeft.ObstacleDistance / -2, 3);
        }
        else
        {
            Move(-10, 1);
        }
    }

    public void MoveRandomally()
    {
        movement = new Vector3(0, 0, 3);
    }

    public void MoveForward()
    {
        movement = Vector3.forward;
    }

    public void Reset() {
        crashed = false;
        // Unlike Awake, which makes the sphere solid, Reset leaves the collider as a trigger.
        GetComponent<Collider>().isTrigger = true;
    }
    
    public void setDefaultMaterial() {
        GetComponent<MeshRenderer>().material = defaultMaterial;
    }
}
