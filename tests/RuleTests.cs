/*
 * Tests the limits of trading, travel and jumping, one rule per test. Each test replays typed
 * lines and checks what the texts, the loaded scene name or the player's height show afterwards.
 */
using UnityEngine.SceneManagement;
using Xunit;

public class TradeRuleTests : SceneTest
{
    [Fact]
    public void BuyLimitIsTheMoney()
    {
        Run("exchange InputMenu 1", "exchange pokypka");
        // Six presses of plus leave 5, so with the starting money the amount stops before the
        // sixth.
        for (int i = 0; i < 6; i++) { Run("exchange pluseSumm"); }
        Assert.Equal("5", Shown("text1"));
    }

    [Fact]
    public void SellLimitFollowsTheStockAfterEachOrder()
    {
        Run("hud Add_ruda", "hud Add_ruda", "hud Add_ruda", "exchange InputMenu 1", "exchange prodaga");
        // The stock is 3, so the fourth press of plus has no effect.
        Run("exchange pluseSumm", "exchange pluseSumm", "exchange pluseSumm", "exchange pluseSumm");
        Assert.Equal("3", Shown("text1"));
        Run("exchange Zacaz", "button OnMouseUpAsButton", "exchange prodaga", "exchange pluseSumm");
        // Selling all 3 brings the money to 148, 48 above the starting 100, and leaves nothing to
        // sell.
        Assert.Equal(("0", "0", "148"), (Shown("text1"), Shown("textruda"), Shown("textmany")));
        // One unit bought after the sale raises the sell limit from 0 to 1.
        Run("exchange pokypka", "exchange pluseSumm", "button OnMouseUpAsButton", "exchange prodaga", "exchange pluseSumm");
        Assert.Equal(("1", "1"), (Shown("text1"), Shown("textruda")));
    }

    [Fact]
    public void MinusSummStopsAtZero()
    {
        // One press of plus followed by two of minus leaves 0, not -1.
        Run("exchange InputMenu 1", "exchange pokypka", "exchange pluseSumm", "exchange minusSumm", "exchange minusSumm");
        Assert.Equal("0", Shown("text1"));
    }

    [Fact]
    public void PolycenieWithNoGoodsOrNoModeChangesNothing()
    {
        // Confirming with no InputMenu first, and later after InputMenu 0, changes no money or
        // stock.
        Run("exchange pokypka", "exchange pluseSumm", "button OnMouseUpAsButton");
        Run("exchange InputMenu 1", "exchange pokypka", "exchange pluseSumm", "exchange InputMenu 0", "button OnMouseUpAsButton");
        Assert.Equal(("100", "0", "0", "0"), (Shown("textmany"), Shown("textruda"), Shown("textgas"), Shown("texttoplivo")));
    }
}

public class TravelRuleTests : SceneTest
{
    [Fact]
    public void FlyWithNoDestinationOrNoFuelDoesNothing()
    {
        Run("exchange InputMenu 3", "exchange pokypka", "exchange pluseSumm", "button OnMouseUpAsButton", "travel Fly");
        // With no destination chosen, Fly leaves the scene null as Scene set it, and the one fuel
        // bought is kept.
        Assert.Equal((null, "1"), (SceneManager.loaded, Shown("texttoplivo")));
        Run("travel aster", "travel Fly", "travel upiter", "travel Fly");
        // Only one fuel was bought, so the second Fly stays at the first destination.
        Assert.Equal(("asrer", "0"), (SceneManager.loaded, Shown("texttoplivo")));
    }
}

public class WalkRuleTests : SceneTest
{
    [Fact]
    public void JumpRisesAndLandsBackOnTheFloor()
    {
        var player = scene.objects["player"].transform;
        Run("frames 1", "frames 1 Space", "frames 10");
        Assert.Equal(1.1, player.position.y, 3);
        Run("frames 30");
        // CharacterController sets y to 0 whenever the move ends at or below the floor, so an
        // exact comparison holds.
        Assert.Equal(0f, player.position.y);
    }
}
