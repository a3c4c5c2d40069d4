/*
 * Drives Program's screen builders the way launches would and checks the PlayerPrefs file, the
 * static SceneManager and AdManager, and the UI fields they leave behind. Tests run one at a time
 * because that file and the engine's statics are shared, and FreshSave clears the save before each
 * test that needs it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share PlayerPrefs.txt and the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh save.
/// </summary>
public abstract class FreshSave
{
    /// <summary>
    /// xUnit builds a new test-class instance for each test, so this runs before every one;
    /// File.Delete does not throw when no save exists.
    /// </summary>
    protected FreshSave()
    {
        File.Delete("PlayerPrefs.txt");
    }
}

public class SplashTests : FreshSave
{
    [Fact]
    public void TutorialShowsOnFirstLaunchOnlyAndClosingItLoadsTheGame()
    {
        Timer first = Program.OpenSplash();
        Assert.True(first.tutorial.activeSelf);
        // OpenSplash set a Splash sprite, so null here means the first launch cleared it.
        Assert.Null(first.GetComponent<SpriteRenderer>().sprite);
        Assert.Null(SceneManager.loadedScene);
        Assert.True(AdManager.Instance.BannerShown);

        first.button();
        Assert.Equal(1, PlayerPrefs.GetInt("first", 0));
        // Closing the tutorial stores first=1, asks for build index 2 and drops the banner.
        Assert.Equal(2, SceneManager.loadedScene);
        Assert.False(AdManager.Instance.BannerShown);

        // A second launch in the same process reads the saved flag; OpenSplash reset loadedScene,
        // so the 1 comes from this run alone.
        Timer next = Program.OpenSplash();
        Assert.False(next.tutorial.activeSelf);
        Assert.Equal("Splash", next.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, SceneManager.loadedScene);
    }
}

public class ShopTests : FreshSave
{
    /// <summary>
    /// Color has no Equals of its own, so Assert.Equal compares its four fields.
    /// </summary>
    private static readonly Color Dark = new Color(0f, 0f, 0f, 0.3f);
    private static readonly Color Green = new Color(0f, 0.44f, 0f, 0.27f);

    [Fact]
    public void BuyTakesHexAndASecondPressEquipsInPlaceOfTheSkinBefore()
    {
        PlayerPrefs.SetInt("Balance", 30);
        StoreManager shop = Program.OpenShop();
        Assert.Equal("▲ 10 Hex", shop.trText.text);

        // The first press buys: 30 - 10 = 20 Hex, the label turns to the skin name, and Standard
        // stays the green, equipped one.
        shop.buyItem(1);
        Assert.Equal("Balance:  20 Hex", shop.balanceText.text);
        Assert.Equal("Red", shop.trText.text);
        Assert.Equal(Dark, shop.Fade.colors.normalColor);
        Assert.Equal(Green, shop.Standard.colors.normalColor);

        shop.buyItem(1);
        Assert.Equal("Balance:  20 Hex", shop.balanceText.text);
        Assert.Equal(Green, shop.Fade.colors.normalColor);
        Assert.Equal(Dark, shop.Standard.colors.normalColor);
        // Each default differs from the expected value, so these pass only if the keys were
        // written.
        Assert.Equal(1, PlayerPrefs.GetInt("standard", 2));
        Assert.Equal(2, PlayerPrefs.GetInt("fade", 0));
    }

    [Fact]
    public void BuyWithTooLittleHexChangesNothing()
    {
        // 19 is one Hex short of the 20 that item 2 costs.
        PlayerPrefs.SetInt("Balance", 19);
        StoreManager shop = Program.OpenShop();

        shop.buyItem(2);
        Assert.Equal("Balance:  19 Hex", shop.balanceText.text);
        Assert.Equal("▲ 20 Hex", shop.ciText.text);
        Assert.Equal(0, PlayerPrefs.GetInt("stripes", 0));
        Assert.Equal(Green, shop.Standard.colors.normalColor);
    }
}

public class PlayerTests : FreshSave
{
    [Fact]
    public void PlayerWearsTheSkinEquippedInTheShop()
    {
        Assert.Equal("Standard", Program.OpenPlayer().sprite.name);

        PlayerPrefs.SetInt("Balance", 30);
        StoreManager shop = Program.OpenShop();
        shop.buyItem(1);
        shop.buyItem(1);
        Assert.Equal("Fade", Program.OpenPlayer().sprite.name);

        // Pressing item 0 switches the worn skin back; each OpenPlayer builds a fresh player that
        // reads the save.
        shop.buyItem(0);
        Assert.Equal("Standard", Program.OpenPlayer().sprite.name);
    }
}

public class SwipeTests
{
    /// <summary>
    /// (50, -50) is a tie and must fire down; (40, 0) stays inside the dead zone and fires nothing.
    /// </summary>
    [Theory]
    [InlineData(0, 0, -100, 10, false, "left")]
    [InlineData(0, 0, 10, 100, true, "up")]
    [InlineData(0, 0, 50, -50, false, "down")]
    [InlineData(0, 0, 40, 0, false, "none")]
    public void DragFiresOneDirectionPastTheDeadZoneWithTiesVertical(float x0, float y0, float x1, float y1, bool touch, string direction)
    {
        Swipe swipe = Program.Drag(x0, y0, x1, y1, touch);

        // Each flag is checked against the expected direction, so at most one may be set.
        Assert.Equal(direction == "left", swipe.SwipeLeft);
        Assert.Equal(direction == "right", swipe.SwipeRight);
        Assert.Equal(direction == "up", swipe.SwipeUp);
        Assert.Equal(direction == "down", swipe.SwipeDown);
    }
}
