/*
 * Builds one tab button per shop name, then keeps one shop shown at a time, created from the
 * template. Switching destroys the current shop and builds a new one; the name is set before
 * SetupShopUI is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopsController : MonoBehaviour
{
    public List<Sprite> ShopsIcons;
    public string[] shops = { "Balls", "Fields" };
    public GameObject TabsToolbar;
    public ShopTabBtn TabTemplate;
    public Shop ShopTemplate;
    private Shop TempShop;

    public string ActiveShopName;

    // Start is called before the first frame update
    void Start()
    {
        ActiveShopName = "Balls";

        // Generate shop category buttons  then generate shop for first category

        for (int i = 0; i < shops.Length; i++)
        {
            ShopTabBtn newBtn = Instantiate(TabTemplate);
            // ShopsIcons is indexed alongside shops, so it needs at least as many sprites as there
            // are names.
            newBtn.GetComponent<UnityEngine.UI.Image>().sprite = ShopsIcons[i];
            newBtn.RefShopName = shops[i];
            newBtn.transform.SetParent(TabsToolbar.transform);
        }
        
        SetupUI();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetupUI()
    {
        InstantiateNewShop();
        SetNameOfNewShop(ActiveShopName);
        SetupUIWithNewShop();
    }

    public void ChangeShop(String NewShopName)
    {
        // Clicking the already active tab returns early, so its shop is not rebuilt.
        if (ActiveShopName == NewShopName)
        {
            return;
        }
        else
        {
            ActiveShopName = NewShopName;
            HideCurrentShop();
            SetupUI();
        }
    }

    void HideCurrentShop()
    {
        // Destroys the first Shop found under this object, the one SetupUI created.
        Destroy(GetComponentInChildren<Shop>().gameObject);
    }

    void InstantiateNewShop()
    {
        TempShop = Instantiate(ShopTemplate, transform);
    }

    void SetNameOfNewShop(String name)
    {
        TempShop.ShopName = name;
    }

    void SetupUIWithNewShop()
    {
        TempShop.SetupShopUI();
    }

}
