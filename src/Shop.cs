/*
 * Builds a shop's item list from GameManager. SetupShopUI reads the product list from the
 * GameManager field named by ShopName and clears the container. It then creates one ShopItem per
 * product, copying its price, coin type, level and name and marking it as bought or selected.
 * ChangeShop only sets the name, so SetupShopUI must run afterwards to show the new shop.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    public string ShopName;
    public int RandomPrice;

    Sprite Icon;

    public ShopItem SelectedItem;
    public Slider ProgressSlider;
    public Transform ProductsContainer;
    public ShopItem ShopItemTemplate;

    public Sprite TrophyIcon;
    public Sprite MedalIcon;

    public GameObject CantAffordPopup;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetupShopUI() {
        int i;

            // This uses reflection: ShopName must match a public instance field of GameManager
            // that holds a List<GameObject>. Otherwise GetField returns null and GetValue throws.
            List<GameObject> ProductsList = (List<GameObject>)GameManager.instance.GetType().GetField(ShopName).GetValue(GameManager.instance);
            int SelectedProductIndex = GameManager.instance.GetSelectedProductIndex(ShopName);
        int ProductsAmount = ProductsList.Count;

        // Items of an earlier setup, as after ChangeShop, make way for the new ones.
        foreach (Transform oldItem in ProductsContainer)
        {
            // Destroy takes effect at the end of the frame, so old items stay in the container
            // until then.
            Destroy(oldItem.gameObject);
        }

        for (i = 0; i < ProductsAmount; i++)
        {
            ShopItem item = Instantiate(ShopItemTemplate);
            item.ShopRef = this;

            item.transform.GetChild(0).GetComponent<Image>().sprite = ProductsList[i].GetComponent<Product>().ShopIcon;
            item.GetComponentInChildren<Text>().text = "" + ProductsList[i].GetComponent<Product>().Price;
            item.Index = i;

            item.IsBought = GameManager.instance.IsProductBought(i, ShopName);

            item.Price = ProductsList[i].GetComponent<Product>().Price;
            item.AnotherCoinPrice = ProductsList[i].GetComponent<Product>().AnotherCoinPrice;
            item.CoinType = ProductsList[i].GetComponent<Product>().CoinType;
            item.MinLevel = ProductsList[i].GetComponent<Product>().MinLevel;
            item.ProductName = ProductsList[i].GetComponent<Product>().ProductName;
            item.ProductRef = ProductsList[i];


            item.transform.SetParent(ProductsContainer);

            // If no index matches, SelectedItem keeps whatever it held before.
            if (i == SelectedProductIndex) {
                SelectedItem = item;
                Debug.Log(ShopName + "Shop is initializing. Selected product index is: " + i);
            }
        }
    }

    public void ChangeShop(string NewShopName) {
        ShopName = NewShopName;
    }
}
