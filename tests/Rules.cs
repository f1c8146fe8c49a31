using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The paint shop, then the rules and branches that the features rest on.
public class Rules : Scene
{
    static PaintController PaintShop()
    {
        var shop = Add<PaintController>("paint");
        shop.bike = Enumerable.Range(0, 2).Select(b => new Material()).Select(body => new BikePaint
        {
            paints = Enumerable.Range(0, 5).Select(c => new CustomPaint { parts = new[] { body }, color = new Color(c / 4f, 0, 0, 1) }).ToArray()
        }).ToArray();
        shop.Awake();
        return shop;
    }

    [Fact]
    public void PaintShopSellsAColourAndTheFileKeepsItAcrossARestart()
    {
        PlayerPrefs.SetInt("Bike", 1);
        Player.gold = 5;
        var shop = PaintShop();
        Material body = shop.bike[0].paints[0].parts[0];
        body.color = Color.white;
        Frames();
        Assert.Equal(0f, body.color.r);
        shop.ButtonPaint(2);
        Assert.Equal(0.5f, body.color.r);
        shop.ButtonPaint(0);
        Assert.Equal(4, Player.gold);
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentColor1"));
        Assert.DoesNotContain("openedColor", File.ReadAllText(Application.persistentDataPath + "/customPaint.kod"));
        PlayerPrefs.DeleteKey("OpenedColor1");
        PlayerPrefs.DeleteKey("OpenedColor2");
        PaintShop();
        Assert.Equal("10100", PlayerPrefs.GetString("OpenedColor1"));
        Assert.Equal("10000", PlayerPrefs.GetString("OpenedColor2"));
    }

    [Fact]
    public void PaintIsNotSoldWithoutEnoughGold()
    {
        PlayerPrefs.SetInt("Bike", 2);
        var shop = PaintShop();
        shop.ButtonPaint(3);
        Assert.Equal("10000", PlayerPrefs.GetString("OpenedColor2"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentColor2"));
    }

    [Fact]
    public void OpeningAPaintKeepsColourZeroAndTheOthersUnlocked()
    {
        var shop = PaintShop();
        PlayerPrefs.SetString("OpenedColor0", "01100");
        shop.OpenPaint(4);
        Assert.Equal("11101", PlayerPrefs.GetString("OpenedColor0"));
    }

    [Fact]
    public void CryptReadsBackALineWrittenByWriteAllLines()
    {
        string path = Application.persistentDataPath + "/line.kod", text = "<settings>кириллица|10000</settings>";
        File.WriteAllLines(path, new[] { Crypt.Encrypt(text) });
        Assert.DoesNotContain("settings", File.ReadAllText(path));
        Assert.Equal(text, Crypt.Decrypt(new WWW("file://" + path).text));
    }

    [Fact]
    public void GoldIsTakenOnlyWhenItCoversTheCostAndANegativeCostPays()
    {
        Player.gold = 10;
        Assert.False(Player.buyItemByGold(15));
        Assert.Equal(10, Player.gold);
        Assert.True(Player.buyItemByGold(10));
        Assert.Equal(0, Player.gold);
        Assert.True(Player.buyItemByCash(-5));
        Assert.Equal(5, Player.cash);
    }

    [Theory]
    [InlineData(1, "FirstPlayVienna")]
    [InlineData(3, "FirstPlayCity")]
    public void IntroIsSkippedByAKeyFromTheSecondPlayOn(int level, string flag)
    {
        var cont = Add<ControllerStates>("gui", "GUI");
        cont.currentLevel = level;
        for (int play = 0; play < 2; play++)
        {
            var intro = Add<AnimStart>("camera");
            intro._animator = intro.gameObject.AddComponent<Animator>();
            intro.gameObject.AddComponent<Camera>();
            intro.camPerson = new GameObject("person").transform;
            intro.camPerson.position = new Vector3(0, 0, 10);
            Frames(1, true);
            Assert.Equal(play, intro.firstPlay);
            Assert.Equal(play, intro._animator.parameters["played"]);
            Assert.Equal(play == 1, cont.START);
        }
        Assert.Equal(1, PlayerPrefs.GetInt(flag));
    }

    [Fact]
    public void EnergyChoicesAreIgnoredOutsideTheSplash()
    {
        var shop = Add<BuyEnergy>();
        var choose = shop.gameObject.AddComponent<UIChooseEnergy>();
        choose.UIObjects = new[] { new panel { bg = Add<UnityEngine.UI.Image>(), border_active = new GameObject() } };
        shop.Choose(2);
        choose.click(1);
        Assert.Equal(0, shop.choose);
        Assert.Equal(0, choose.oldActive);
        Assert.True(choose.UIObjects[0].border_active.active);
    }

    [Fact]
    public void EveryTenthRatingGrantsThreeScoreUpdates()
    {
        Player.raiting = 10;
        var level = Add<NotifNewLevel>();
        level.levelText = Add<UnityEngine.UI.Text>();
        level.prizeText = Add<UnityEngine.UI.Text>();
        Frames();
        Assert.Equal(3, Player.scoreUpdate);
        Assert.Equal("Your prize 1000 cash and 3 score update", level.prizeText.text);
    }

    [Fact]
    public void AnAdNotWatchedToTheEndPaysNothingButUsesTheOffer()
    {
        Advertisement.result = ShowResult.Skipped;
        var button = Add<UIAddGold>();
        button.ad = UnityAdsManager.Instance;
        button.Show();
        Assert.Equal(0, Player.gold);
        Assert.Equal(1, PlayerPrefs.GetInt("FreeGoldPerDay"));
    }
}
