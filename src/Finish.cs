/*
 * When a Player-tagged ball enters this trigger, disables its Ball component, sends it forward at
 * 10 units per second and reports the win to GameManager.
 */
using UnityEngine;

public class Finish : MonoBehaviour
{
   

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.GetComponent<Ball>().enabled = false;
            other.GetComponent<Rigidbody>().velocity = Vector3.forward * 10;
            FindObjectOfType<GameManager>().PlayerWin();
        }
    }
}
