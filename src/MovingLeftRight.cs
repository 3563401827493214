/*
 * Moves the object back and forth along x by speed units each frame, turning at XMin and XMax,
 * until it hits anything not tagged Floor, which stops it for good.
 */
using UnityEngine;

public class MovingLeftRight : MonoBehaviour
{
    private bool moveRight = true;
    public int XMin = -5;
    public int XMax = 5;
    public float speed = 0.1f;
    private bool Moving = true;

    void Start()
    {
    }

    void Update()
    {
        CheckSide();
        Move();
    }

    void CheckSide()
    {
        // A step can overshoot a bound by up to speed; the turn here then brings the object back.
        if (transform.position.x <= XMin)
            moveRight = true;

        if (transform.position.x >= XMax)
            moveRight = false;
    }

    void Move()
    {
        if (Moving)
        {
            if (moveRight)
            {
                transform.Translate(speed, 0, 0);
            }
            else
            {
                transform.Translate(speed * -1, 0, 0);
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag != "Floor")
            Moving = false;
    }
}
