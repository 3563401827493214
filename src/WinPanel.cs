/*
 * Shows the win panel's rewarded-video button only when the shop is enabled and an AdmobManager
 * reports a loaded reward; otherwise hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinPanel : MonoBehaviour
{
    public GameObject CollectedCoinsAmountText;
    public GameObject StartRvBtn;
    private bool useShop;

    // Use this for initialization
    void Start()
    {
        useShop = GameManager.useShop;
        // The instance is checked first, so isRewardLoaded is never called without a manager.
        if (AdmobManager.instance && AdmobManager.instance.isRewardLoaded() && useShop)
        {
            Debug.Log("rewarded video is loaded, show rv button");
            StartRvBtn.SetActive(true);
        }
        else
        {
            Debug.Log("rewarded video not loaded, hide rv button");
            StartRvBtn.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

}
