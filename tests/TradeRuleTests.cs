using Xunit;

public class TradeRuleTests : SceneTest
{
    [Fact]
    public void SellLimitFollowsTheStockAfterEachOrder()
    {
        Run("hud Add_ruda", "hud Add_ruda", "hud Add_ruda", "exchange InputMenu 1", "exchange prodaga");
        Run("exchange pluseSumm", "exchange pluseSumm", "exchange pluseSumm", "exchange pluseSumm");
        Assert.Equal("3", Shown("text1"));
        Run("exchange Zacaz", "button OnMouseUpAsButton", "exchange prodaga", "exchange pluseSumm");
        Assert.Equal(("0", "0", "148"), (Shown("text1"), Shown("textruda"), Shown("textmany")));
        Run("exchange pokypka", "exchange pluseSumm", "button OnMouseUpAsButton", "exchange prodaga", "exchange pluseSumm");
        Assert.Equal(("1", "1"), (Shown("text1"), Shown("textruda")));
    }
}
