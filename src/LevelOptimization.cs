/*
 * Every half second, sorts each platform found with the Platform tag at load by its distance from
 * the Viewpoint object. A platform beyond drawDistance and behind the viewpoint in z is destroyed,
 * one beyond it and ahead is hidden, and one within range is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelOptimization : MonoBehaviour
{
    Transform viewpoint;
    public float drawDistance = 30.0f;
    List<GameObject> listOfPlatforms;


    void Awake() {
        viewpoint = GameObject.Find("Viewpoint").transform;
        listOfPlatforms = new List<GameObject>(GameObject.FindGameObjectsWithTag("Platform"));
        InvokeRepeating("UpdatePlatforms", 0, 0.5f);
    }

    void UpdatePlatforms() {
        // Loop over a copy, because removing from the list inside a foreach over that same list
        // would throw.
        var allPlatforms = listOfPlatforms.ToArray();
        foreach (GameObject g in allPlatforms) {
            float distance = Vector3.Distance(viewpoint.position, g.transform.position);

            // Destroy
            if (distance > drawDistance && (viewpoint.position.z > g.transform.position.z)) {
                listOfPlatforms.Remove(g);
                Destroy(g);
            }

            // Hide
            else if (distance > drawDistance && viewpoint.position.z <= g.transform.position.z) {
                g.SetActive(false);
            }

            // Show
            else {
                g.SetActive(true);
            }
        }
    }
}
