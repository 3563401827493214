/*
 * Steers a ball by mouse or touch drag, aiming it at the raycast point under the pointer, and
 * keeps it inside a box tied to the main camera. Update reads input through GetCameraPoint to set
 * movement, then clamps the position. FixedUpdate turns movement into velocity and force while the
 * game runs. Timed effects enlarge or raise the ball and undo themselves with Invoke after the
 * given number of seconds.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    public float speed = 7;
    public float DefaultSpeed;
    private Vector3 cameraPoint;
    private Vector3 movement;
    private Vector3 cameraPointOffset;
    private new Rigidbody rigidbody;
    private RaycastHit hit;
    private Ray ray;
    public Material defaultMaterial;
    private MeshRenderer myMesh;
    private Vector3 fixedZ;
    private float OriginalY;

    [HideInInspector]
    public bool crashed;

    private void Awake()
    {
        rigidbody = GetComponent<Rigidbody>();
        defaultMaterial = GetComponent<MeshRenderer>().material;
        myMesh = GetComponent<MeshRenderer>();

        // Only the collider that matches the ball's shape is made solid: a capsule for RugbyBall
        // and a sphere for any other product.
        if (gameObject.GetComponent<Product>().ProductName == "RugbyBall")
        {
            GetComponent<CapsuleCollider>().isTrigger = false;
        }
        else
        {
            GetComponent<SphereCollider>().isTrigger = false;
        }

        // On wake, speed is set from DefaultSpeed, which replaces the serialized speed value.
        speed = DefaultSpeed;
        crashed = false;
        // BackToOriginalY restores this recorded height after the ball flies or shrinks.
        OriginalY = transform.position.y;
    }

    private void Update()
    {
        GetCameraPoint();
        // Together these checks keep the ball between 2.5 units behind and 30 units ahead of the
        // camera on Z, and between -6 and 6 on X.
        if (transform.position.z - UnityEngine.Camera.main.transform.position.z > 30f)
        {
            fixedZ = new Vector3(transform.position.x, transform.position.y,
                UnityEngine.Camera.main.transform.position.z + 30f);
            transform.position = fixedZ;
        }

        if (transform.position.x > 6f)
        {
            transform.position = new Vector3(6f, transform.position.y, transform.position.z);
        }

        if (transform.position.x < -6f)
        {
            transform.position = new Vector3(-6f, transform.position.y, transform.position.z);
        }

        if (UnityEngine.Camera.main.transform.position.z - transform.position.z > 2.5f)
        {
            fixedZ = new Vector3(transform.position.x, transform.position.y,
                UnityEngine.Camera.main.transform.position.z - 2.5f);
            transform.position = fixedZ;
        }
    }

    private void GetCameraPoint()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 60f))
            {
                cameraPointOffset = transform.position - hit.point;
            }

            // The extra unit on Z is added on every press, including when the ray hits nothing and
            // the previous offset is kept.
            cameraPointOffset.z = cameraPointOffset.z + 1;
        }

        if (Input.GetMouseButton(0))
        {
            ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 120f))
            {
                // The target keeps the same offset from the pointer that it had at press time, so
                // the ball does not jump under the finger.
                cameraPoint = hit.point + cameraPointOffset;
                if (cameraPoint.x < -6f)
                {
                    cameraPoint.x = -6f;
                }
                else if (cameraPoint.x > 6f)
                {
                    cameraPoint.x = 6f;
                }
            }

            movement = cameraPoint - transform.position;
        }
        else
        {
            // After release, X and Z motion fades by 5% per frame: a movement.x of 2 becomes about
            // 1.2 after ten frames. Y is left as it is.
            if (movement.z != 0)
            {
                movement.z = movement.z * 0.95f;
            }

            if (movement.x != 0)
            {
                movement.x = movement.x * 0.95f;
            }
        }
    }

    private void FixedUpdate()
    {
        if (GameManager.gameIsRunning)
        {
            // Velocity is set directly and a force is also added on each physics step. Both scale
            // with movement, so a longer drag distance moves the ball faster.
            rigidbody.velocity = movement * speed;
            rigidbody.AddForce(movement * 2500);
        }
    }

    public void MoveForward()
    {
        movement = Vector3.forward;
    }


    public void Reset()
    {
        crashed = false;

        GetComponent<Collider>().isTrigger = true;
    }

    public void setDefaultMaterial()
    {
        GetComponent<MeshRenderer>().material = defaultMaterial;
    }

    public void MakeBallBigger(float Length)
    {
        // Each call adds 8.5 to every scale axis and schedules its own shrink after Length
        // seconds. Overlapping calls therefore stack and unwind one by one.
        transform.localScale += new Vector3(8.5f, 8.5f, 8.5f);
        Debug.Log("MakeBallBigger() function called");
        Invoke("MakeBallSmaller", Length);
    }

    public void MakeBallSmaller()
    {
        transform.localScale -= new Vector3(8.5f, 8.5f, 8.5f);
        Debug.Log("MakeBallSmaller() function called");
        BackToOriginalY();
    }

    public void MakeBallFly(float Length)
    {
        // Holds the ball at height 1.8 for Length seconds, then returns it with BackToOriginalY.
        // MakeBallSmaller also resets the height.
        transform.position = new Vector3(transform.position.x, 1.8f, transform.position.z);
        Invoke("BackToOriginalY", Length);
    }

    public void BackToOriginalY()
    {
        transform.position = new Vector3(transform.position.x, OriginalY, transform.position.z);
    }
}
