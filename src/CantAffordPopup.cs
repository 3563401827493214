/*
 * Popup whose buy button hands off to the linked ShopItem's alternate purchase, and whose close
 * only deactivates its own GameObject.
 */
using UnityEngine;

public class CantAffordPopup : MonoBehaviour
{
    public GameObject Product;
    public ShopItem ShopItemRef;
    public int MedalPrice;

    private void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    } 

    public void OnBuyClick()
    {
        Debug.Log("CantAffordPopup.cs - OnBuyClick() - 1");
        // ShopItemRef must be assigned before a click, or this call throws.
        ShopItemRef.OnAltBuyBtnClick();
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }
}
