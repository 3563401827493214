/*
 * Tab button that, when clicked, asks the ShopsController found two levels above it to show its
 * shop.
 */
using UnityEngine;

public class ShopTabBtn : MonoBehaviour
{
    public ShopsController sc;
    public string RefShopName;

    void Start()
    {
        sc = transform.parent.parent.GetComponent<ShopsController>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void onClick()
    {
        sc.ChangeShop(RefShopName);
    }
}
