using UnityEngine;

public class Product : MonoBehaviour
{
    public int Price;
    public int AnotherCoinPrice;
    public int MinLevel;
    public string CoinType = "Trophy";
    public Sprite ShopIcon;
    public bool IsBought;
    public string ProductName;

    // Start is called before the first frame update
    void Start()
    {
        // Without challenges, medal prices convert to trophies at ten to one, e.g. 30 becomes 300.
        if (CoinType == "Medal" && !GameManager.useChallenges) {
            Price *= 10;
            CoinType = "Trophy";
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
