using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One shop tile. Start shows exactly one state: level lock, progress toward the price, buy button,
/// or bought (selected or with a select button).
/// </summary>
public class ShopItem : MonoBehaviour
{
    public int Price;
    public int AnotherCoinPrice;// we need this variable just for product to have 2 prices
    public string CoinType = "Trophy";
    public int Index;
    public int MinLevel;

    [HideInInspector]
    public bool IsBought;

    [HideInInspector]
    public bool IsSelected;

    public Shop ShopRef;
    public GameObject ProductRef; // reference to the actual model of the product
    public Text PriceDisplay;
    public string ProductName;
    public Text ProductNameLbl;
    public Button BuyingButton;
    public Slider ProgressSlider;
    public Button SelectBtn;
    public Image SelectedLbl;
    public Image Locked;
    public Text LockedText;

    public Sprite BGWithSlider;
    public Sprite BoughtItemBG;
    public Sprite SelectedItemBG;

    public GameObject CoinIcon;
    public Sprite TrophyIcon;
    public Sprite MedalIcon;

    public GameObject CantAffordPopup;


    // Use this for initialization
    void Start()
    {
        // in case medals are not used, swap to trophies and use the other price
        if (!GameManager.useChallenges && CoinType == "Medal")
        {
            // The shop sets the item's prices before Start, so the swap runs here, and the state
            // below and the purchase checks see the trophy price.
            CoinType = "Trophy";
            Price = AnotherCoinPrice;
        }

        ProductNameLbl.text = ProductName;
        // The level check comes first, so a level-locked item shows the lock even if it is bought.
        // The level is read from PlayerPrefs and defaults to 1, as on a first run.
        if (MinLevel > GetCurrentLevel())
        {
            LockedText.text = $"Unlocks on Level {MinLevel}";
            Locked.gameObject.SetActive(true);
        }
        else if (!IsBought && GetCurrentCoinsAmount(CoinType) < Price)
        {
            ProgressSlider.minValue = 0;
            // The slider spans 0 to Price and is filled with the current balance. For example,
            // with a price of 500 and a balance of 120, it shows 24% full.
            ProgressSlider.maxValue = Price;
            ProgressSlider.transform.Find("MaxValue").GetComponent<Text>().text = "Price: " + Price;
            CoinIcon.GetComponent<Image>().sprite = CoinType == "Medal" ? MedalIcon : TrophyIcon;
            ProgressSlider.value = GetCurrentCoinsAmount(CoinType);
            ProgressSlider.gameObject.SetActive(true);
        }
        else if (!IsBought && GetCurrentCoinsAmount(CoinType) >= Price)
        {
            PriceDisplay.text = "" + Price;
            PriceDisplay.gameObject.SetActive(true);
            BuyingButton.gameObject.SetActive(true);
        }
        else if (IsBought)
        {

            if (ShopRef.SelectedItem != this)
            {
                GetComponent<Image>().sprite = BoughtItemBG;
                SelectBtn.gameObject.SetActive(true);
            }
            else
            {
                GetComponent<Image>().sprite = SelectedItemBG;
                SelectedLbl.gameObject.SetActive(true);
            }

        }
        else
        {
            Debug.Log("problem with this product");
        }

        // This replaces any inspector value with the shop's child named "CantAffordPopup", so
        // popup calls need Start to have run.
        CantAffordPopup = ShopRef.transform.Find("CantAffordPopup").gameObject;
    }

    // on button Buy click
    public void OnBuyBtnClick()
    {
        if (!IsBought)
        {
            PriceDisplay.gameObject.SetActive(false);
            UnlockProduct(CoinType, Price);
            // OnSelectClick acts only if UnlockProduct set IsBought, so a failed purchase leaves
            // the selection unchanged.
            OnSelectClick();
        }
    }

    public void OnAltBuyBtnClick()
    {
        Debug.Log("ShopItem.cs - OnBuyClick() - 2");
        // The alternative currency is "Trophy" for medal items and "Medal" for any other CoinType.
        if (!IsBought && CheckIfGotEnoughToBuy(CoinType == "Medal" ? "Trophy" : "Medal", AnotherCoinPrice))
        {
            Debug.Log("ShopItem.cs - OnBuyClick() - inside condition - 3");
            PriceDisplay.gameObject.SetActive(false);
            UnlockProduct(CoinType == "Medal" ? "Trophy" : "Medal", AnotherCoinPrice);
            OnSelectClick();
            HideCantAffordPopup();
            ProgressSlider.gameObject.SetActive(false);
        }
    }



    public bool CheckIfGotEnoughToBuy(string _CoinType, int _price)
    {
        return (GetCurrentCoinsAmount(_CoinType) >= _price);
    }


    // on button Select click
    public void OnSelectClick()
    {
        Debug.Log("ShopItem.cs - OnSelectClick() - 4");
        if (IsBought)
        {
            Debug.Log("ShopItem.cs - OnSelectClick() - inside condition - 5");
            // hide select button and show game selected button
            ShopRef.SelectedItem.SelectedLbl.gameObject.SetActive(false);
            ShopRef.SelectedItem.ShowSelectButton();
            ShopRef.SelectedItem.GetComponent<Image>().sprite = BoughtItemBG;

            ShopRef.SelectedItem = this;
            BuyingButton.gameObject.SetActive(false);
            SelectBtn.gameObject.SetActive(false);

            GetComponent<Image>().sprite = SelectedItemBG;
            SelectedLbl.gameObject.SetActive(true);

			// The selection is stored per shop name and item index.
			GameManager.instance.SetSelectedProduct(ShopRef.ShopName, Index);
        }
    }

    public void ShowSelectButton()
    {
        SelectBtn.gameObject.SetActive(true);
    }


    public void ShowCantAffordPopup()
    {
        // Without challenges, Start has already switched medal items to trophies, so no second
        // currency is offered.
        if (GameManager.useChallenges)
        {
			Debug.Log("ShopItem.cs - ShowCantAffordPopup() - (-1)");
			if ((!IsBought && GetCurrentCoinsAmount(CoinType) < Price)
                || MinLevel > GetCurrentLevel())
            {
				Debug.Log("ShopItem.cs - ShowCantAffordPopup() - (0)");
				Debug.Log("inside if");
				CantAffordPopup.GetComponent<CantAffordPopup>().ShopItemRef = this;
                // These children are looked up by name, so renaming them in the hierarchy breaks
                // this lookup.
                CantAffordPopup.transform.Find("ProductImagePopup").gameObject.GetComponent<Image>().sprite = transform.Find("ProductImage").gameObject.GetComponent<Image>().sprite;
                CantAffordPopup.transform.Find("AnotherCoinImage").gameObject.GetComponent<Image>().sprite = CoinType == "Medal" ? TrophyIcon : MedalIcon;
                CantAffordPopup.transform.Find("PriceAnotherCoin").gameObject.GetComponent<Text>().text = "" + AnotherCoinPrice;

                string CoinToCheck = CoinType == "Medal" ? "Trophy" : "Medal";
                // An exactly equal balance counts as affordable.
                if (AnotherCoinPrice <= GetCurrentCoinsAmount(CoinToCheck))
                {
                    CantAffordPopup.transform.Find("BuyingBtnAlt").Find("Locked").gameObject.SetActive(false);
                }
                else
                {
                    CantAffordPopup.transform.Find("BuyingBtnAlt").Find("Locked").gameObject.SetActive(true);
                }

                CantAffordPopup.SetActive(true);
            }
        }
    }

    public void HideCantAffordPopup()
    {
        CantAffordPopup.SetActive(false);
    }

    /// <summary>
    /// Any currency name other than "Medal" reads the trophy balance.
    /// </summary>
    private int GetCurrentCoinsAmount(string _CoinType)
    {
        if (_CoinType == "Trophy")
        {
            return GameManager.Coins;
        }
        else if (_CoinType == "Medal")
        {
            return GameManager.Medals;
        }
        else
        {
            return GameManager.Coins;
        }
    }

    private int GetCurrentLevel()
    {
        return PlayerPrefs.GetInt("LastLevel", 1);
    }

    private void ReduceCoins(string _CoinType, int _amount)
    {
        if (_CoinType == "Trophy")
        {
            GameManager.Coins -= _amount;
        }
        else if (_CoinType == "Medal")
        {
            GameManager.Medals -= _amount;
        }
        else
        {
            GameManager.Coins -= _amount;
        }
        // The event logs the currency name as passed, even when it fell back to trophies.
        FirebaseEvents.SpendVirtualCurrency(ProductName, _CoinType, _amount);
    }



    // proc to buy (unlock) product.
    public void UnlockProduct(string _CoinType, int _price)
    {
        // This guard makes repeated clicks harmless, and a balance equal to the price is enough.
        if (!IsBought && (_price <= GetCurrentCoinsAmount(_CoinType)))                          // check if product isnt bought and we got enough of specific coin to buy it
        {
            ReduceCoins(_CoinType, _price);
            PurchaseSuccess();

			IsBought = true;
		}
    }

    // mark product as bought and play the purchase sound
    private void PurchaseSuccess()
    {
        GameManager.instance.SetProductBought(Index, ShopRef.ShopName);
        SoundManager.instance.PlayNewProduct();
    }

}
