using UnityEngine;
using UnityEngine.UI;

public class FixedTop : MonoBehaviour
{
    public GameObject MedalsCounter;
    public GameObject TrophiesCounter;

    void Start()
    {
        TrophiesCounter.SetActive(GameManager.useShop);
        // Medals show only when both the shop and challenges are enabled.
        MedalsCounter.SetActive(GameManager.useShop && GameManager.useChallenges); // medals are relevant only if both useShop and useChallenge are true
    }

    // Update is called once per frame
    void Update()
    {

    }
}
