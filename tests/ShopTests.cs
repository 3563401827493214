/*
 * Tests the shop. With 60 trophies and 12 medals, a ball is bought with trophies and another with
 * medals through the can't-afford popup, while locked or too costly items buy nothing. Each
 * purchase selects the ball and saves the bought flags. Switching the shop to fields and back
 * rebuilds only that list's tiles. Closing the shop puts the chosen ball into play and the chosen
 * field's model and floors into the level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// True only when the tile has this child and it is active.
    /// </summary>
    static bool Shows(int index, string child) => Item(index).Find(child) is Transform t && t.gameObject.activeSelf;

    [Fact]
    public void BuyingTakesTheTrophiesOrTheMedalsAndClosingLoadsTheNewBall()
    {
        Start();
        Do("click OnGetClick");
        GameManager.Coins = 60;
        GameManager.Medals = 12;
        Do("click OpenShop");
        Assert.Equal(5, GameObject.Find("ProductsContainer").transform.childCount);
        Assert.True(Shows(0, "Selected"));
        Assert.True(Shows(1, "OnBuyBtnClick"));
        // The progress slider shows the 60 trophies held; since it clamps to maxValue, the price
        // is at least 60.
        Assert.Equal(60, Item(2).Find("ShowCantAffordPopup").GetComponent<Slider>().value);
        ShopItem tennis = Item(4).GetComponent<ShopItem>();
        Assert.True(tennis.Locked.gameObject.activeSelf);
        Assert.Equal("Unlocks on Level 5", tennis.LockedText.text);

        // Too few trophies: the buy button does nothing.
        Item(2).GetComponent<ShopItem>().OnBuyBtnClick();
        Assert.Equal(60, GameManager.Coins);

        Do("click OnBuyBtnClick");
        // The buy click took tile 1 for 50: 60 − 50 = 10.
        Assert.Equal(10, GameManager.Coins);
        Assert.True(Shows(1, "Selected"));
        Assert.True(Shows(0, "OnSelectClick"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedBallsIndex"));

        // The popup offers the other price in medals; too few medals buy nothing.
        Do("click ShowCantAffordPopup 1");
        Assert.Equal("150", Find<Text>("PriceAnotherCoin").text);
        Assert.NotNull(GameObject.Find("Locked"));
        Do("click BuyingBtnAlt");
        Assert.Equal(10, GameManager.Coins);
        Do("click Close");
        Do("click ShowCantAffordPopup 0");
        Assert.Equal("10", Find<Text>("PriceAnotherCoin").text);
        Assert.Null(GameObject.Find("Locked"));
        Do("click BuyingBtnAlt");
        // 12 medals − 10 = 2, and the popup closes on success.
        Assert.Equal(2, GameManager.Medals);
        Assert.Null(GameObject.Find("CantAffordPopup"));
        Assert.True(Shows(2, "Selected"));
        // Tiles 0 to 2 are bought, while 3 and 4 are not.
        Assert.Equal("1,1,1,0,0", PlayerPrefs.GetString("BoughtBalls"));

        Do("click onClick 1");
        Assert.Equal("SoccerField", Item(0).Find("ProductNameLbl").GetComponent<Text>().text);
        // The shop set up again for another list keeps only that list's items.
        Shop shop = Find<Shop>("Shop(Clone)");
        shop.ChangeShop("Balls");
        shop.SetupShopUI();
        Frames(1);
        // Still five tiles, so the field tiles were removed and not added to.
        Assert.Equal(5, GameObject.Find("ProductsContainer").transform.childCount);
        Do("click CloseShop");
        Frames(2);
        Do("click StartGame");
        // Tile 2, the last ball bought, is the one spawned.
        Assert.Equal("Basketball(Clone)", GameManager.instance.CurrentBall.name);
    }

    [Fact]
    public void ANewFieldTakesEffectAfterTheShopCloses()
    {
        Start();
        Do("click OnGetClick");
        Do("click OpenShop");
        Do("click onClick 1");
        Do("click OnBuyBtnClick");
        Do("click CloseShop");
        Frames(2);
        Assert.Equal("BasketballCourtModel(Clone)", GameObject.Find("FieldObjectController").transform.GetChild(0).name);
        // Floors are searched in level order, and the one at index 1 is expected to belong to the
        // start piece, which takes the Start material.
        Assert.Equal("BasketballCourtStart", InLevel("Floor")[1].GetComponent<MeshRenderer>().material.name);
    }
}

