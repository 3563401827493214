/*
 * Trigger zone that tells its OponentBall whether an Obstacle-tagged collider is inside and how
 * far away it is. Enter sets touching and the distance, stay keeps the distance current, and exit
 * clears touching.
 */
using UnityEngine;

public class OponentRadar : MonoBehaviour
{
    public float ObstacleDistance = 100;
    public OponentBall father;
    public string RadarSide;
    public bool touching;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Obstacle")
        {
            ObstacleDistance = Vector3.Distance(transform.position, other.transform.position);
            Debug.Log("ObstacleDistance:" + ObstacleDistance);
            touching = true;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Obstacle")
        {
            ObstacleDistance = Vector3.Distance(transform.position, other.transform.position);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Obstacle")
        {
            // ObstacleDistance keeps its last value after exit.
            touching = false;
        }
    }
}
