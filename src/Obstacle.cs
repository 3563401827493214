/*
 * When a Player collides while the game is running and outside GameManager's protected time, marks
 * its Ball crashed, stops both its rigidbody and this obstacle's, and asks GameManager to resolve
 * a possible loss.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player" && !GameManager.instance.IsProtectedTime && GameManager.gameIsRunning)
        {
            if (collision.gameObject.GetComponent<Ball>())
            {
                collision.gameObject.GetComponent<Ball>().crashed = true;
            }

            if (collision.gameObject.GetComponent<Rigidbody>())
            {
                collision.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
            }

            this.GetComponent<Rigidbody>().velocity = Vector3.zero;
            GameObject.FindObjectOfType<GameManager>().PlayerTryToLose();
        }
    }

    void update()
    {


    }
}
