/*
 * Each test wires by hand the fields and objects a scene would hold, runs frames, and checks
 * labels, prefs, statics and printed lines in Out. Many checks read back through the stubs, so
 * expected strings follow the stub formats: an analytics line is name: key=value, and an engine
 * error is Class.Method: message. Statics such as PlayerPrefs, Server.notices and the singletons
 * carry state between calls within a test.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// What each script does, through the scripts as the engine joins them.
public class Features : Scene
{
    [Fact]
    public void RepairReminderIsScheduledInTheChosenLanguageAndCancelled()
    {
        var repair = Add<NotifEndRepair>();
        // The language pref changes between the two calls, so each reminder takes the language set
        // when it is scheduled: the English log line for 1 and the other title for 2.
        PlayerPrefs.SetInt("Launguage", 1);
        repair.LocalNotif("BMX", 60, 3);
        PlayerPrefs.SetInt("Launguage", 2);
        repair.LocalNotif("Moto", 30, 4);
        // Cancelling id 3 drops only its entry from the scheduled map; the line logged when it was
        // scheduled stays in Out.
        repair.CancelLocal(3);
        var scheduled = AndroidNotificationManager.Instance.scheduled;
        Assert.False(scheduled.ContainsKey(3));
        Assert.Equal("Твой Moto отремонтирован!", scheduled[4].title);
        Assert.Contains("Notification 3 in 60 s: Your BMX is repired!", Out.ToString());
    }

    [Fact]
    public void MainMenuShowsAnAdWhenItOpens()
    {
        Add<IAPPromoOnOpen>();
        Frames(2);
        // Two frames pass but exactly one line starts with the placement name, so the ad is shown
        // once and not every frame.
        Assert.Single(Out.ToString().Split('\n'), l => l.StartsWith("Ad mainMenuOpen"));
    }

    [Fact]
    public void LeaderboardsShowAfterConnectingAndOnlyLogAFailure()
    {
        var boards = Add<Leaderboards>();
        boards.Open();
        // With no device account the stub's Connect reports SIGN_IN_REQUIRED, so the failure is
        // only logged and the boards stay closed.
        Assert.Contains("Cnnection failed with code: SIGN_IN_REQUIRED", Out.ToString());
        Assert.DoesNotContain("leaderboards shown", Out.ToString());
        // One account makes the next Connect succeed, which opens the boards and stores AuthGP as
        // 1.
        GooglePlayManager.deviceAccounts.Add("rider@mail");
        boards.Open();
        Assert.Contains("leaderboards shown", Out.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("AuthGP"));
    }

    [Fact]
    public void DeviceAccountsAreListedInTheLabel()
    {
        GooglePlayManager.deviceAccounts.AddRange(new[] { "a@mail", "b@mail" });
        var service = Add<StartGooglePlayService>();
        service.login = Add<Text>();
        Frames();
        // Each account is expected on its own line at the end of the label; EndsWith leaves room
        // for text before the list.
        Assert.EndsWith("a@mail\nb@mail\n", service.login.text);
    }

    [Fact]
    public void PushRegistrationShowsTheIdOrTheFailure()
    {
        Add<TestNotif>();
        Frames();
        // The popup carries the id the stub made in Init, read back from the same singleton.
        Assert.Contains("Popup Regstred: GCM REG ID: " + GoogleCloudMessageService.instance.registrationId, Out.ToString());
        // Reachability is a static, so only the second TestNotif, added after the change, sees no
        // network and shows the failure.
        Application.internetReachability = NetworkReachability.NotReachable;
        Add<TestNotif>();
        Frames();
        Assert.Contains("Popup Reg Failed: GCM Registration failed :(", Out.ToString());
    }

    [Fact]
    public void RiderAnimationFollowsTheTricksOnceTheRunStarts()
    {
        var cont = Add<ControllerStates>("gui", "GUI");
        cont.tr = Add<TrickState>("bike");
        cont.tr.fork = new GameObject("fork").transform;
        cont.num_trick = 3;
        var anim = Add<Anim>("rider");
        anim._animator = anim.gameObject.AddComponent<Animator>();
        Frames();
        // Before any key, nothing reaches the animator, even after a frame.
        Assert.Empty(anim._animator.parameters);
        Input.anyKey = true;
        anim.ViewLocation();
        Frames();
        // Once started, num_trick takes the controller's count of 3; after tr.trick becomes 5 and
        // the fork turns 60 degrees about z, the next frame gives 5.
        Assert.Equal(3, anim._animator.parameters["num_trick"]);
        cont.tr.trick = 5;
        cont.tr.fork.localRotation = new Quaternion { eulerAngles = new Vector3(0, 0, 60) };
        Frames();
        Assert.Equal(5, anim._animator.parameters["num_trick"]);
    }

    [Fact]
    public void IntroCameraGlidesThenAKeyStartsTheRun()
    {
        Add<ControllerStates>("gui", "GUI").currentLevel = 1;
        var intro = Add<AnimStart>("camera");
        intro._animator = intro.gameObject.AddComponent<Animator>();
        intro.gameObject.AddComponent<Camera>().depth = 1.1f;
        intro.camPerson = new GameObject("person").transform;
        intro.camPerson.position = new Vector3(0, 0, 10);
        Frames(1, true);
        Assert.Equal(1, intro._animator.parameters["level_num"]);
        // The camera starts at z 0, and one frame takes it to z 1, a tenth of the way to the
        // person at z 10.
        Assert.Equal(1f, intro.transform.position.z, 3);
        Assert.Equal(0.04f, intro._animator.GetFloat("speed"));
        // The first frame sets the level and speed but not the start flag.
        Assert.False(intro._animator.parameters.ContainsKey("start"));
        Frames(200);
        // After the glide, the camera's depth has dropped from 1.1 to -1.
        Assert.Equal(-1f, intro.GetComponent<Camera>().depth);
        Frames(2, true);
        Assert.True((bool)intro._animator.parameters["start"]);
        // Two more frames set start and raise speed from 0.04 to 1.2.
        Assert.Equal(1.2f, intro._animator.GetFloat("speed"), 3);
    }

    [Fact]
    public void EnergyShopLocksWhatGoldCantBuyAndSellsTheChosenOne()
    {
        Player.gold = 30;
        Application.loadedLevelName = "Splash";
        var shop = Add<BuyEnergy>("shop");
        shop.items = new Energytic[4];
        for (int i = 0; i < 4; i++)
            shop.items[i] = new Energytic { cost = i * 20, powerful = i * 0.5f, btn = Add<Button>(), closeImage = new GameObject { activeSelf = false } };
        var choose = shop.gameObject.AddComponent<UIChooseEnergy>();
        choose.goldValue = Add<Text>();
        choose.UIObjects = new[] { new panel { bg = Add<Image>(), border_active = new GameObject() }, new panel { bg = Add<Image>(), border_active = new GameObject() } };
        Frames();
        Assert.Equal("30", choose.goldValue.text);
        Assert.True(shop.items[1].btn.interactable);
        Assert.False(shop.items[2].btn.interactable || shop.items[3].btn.interactable);
        Assert.True(shop.items[3].closeImage.activeSelf);
        choose.click(2);
        // click(2) is expected to light the second panel at alpha 25/255 and dim the first to
        // 13/255 with its border off.
        Assert.Equal(25 / 255f, choose.UIObjects[1].bg.color.a);
        Assert.Equal(13 / 255f, choose.UIObjects[0].bg.color.a);
        Assert.False(choose.UIObjects[0].border_active.active);
        shop.Choose(1);
        shop.Buy();
        // Buying item 1 takes its cost of 20 from 30 gold, leaving 10.
        Assert.Equal(10, Player.gold);
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("BuyEnergy"));
        // Read as name: key=value, this is an Energy event whose key, powerful 0.5, holds 1; 0.5
        // is item 1's power.
        Assert.Contains("Analytics Energy: powerful 0.5=1", Out.ToString());
    }

    [Fact]
    public void CarouselSpreadsSpinsCoastsAndScalesByDepth()
    {
        var ring = Add<Carusel>("ring");
        ring.buttons = new Image[3];
        ring.sprites = new Sprite[3];
        for (int i = 0; i < 3; i++)
        {
            ring.sprites[i] = new Sprite();
            ring.buttons[i] = Add<Image>();
            ring.buttons[i].transform.parent = ring.transform;
            // The three buttons sit at local z -100, 0 and 100 around the ring's centre.
            ring.buttons[i].transform.localPosition = new Vector3(0, 0, 100 * i - 100);
        }
        Frames();
        Assert.Same(ring.sprites[2], ring.buttons[2].sprite);
        Assert.Equal(1f, ring.buttons[0].transform.localScale.x, 3);
        // Scale follows (2 - z / 100) / 3: z -100 gives 1, z 0 gives 2/3 and z 100 gives 1/3.
        Assert.Equal(1 / 3f, ring.buttons[2].transform.localScale.x, 3);
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(100, 0) } };
        Frames();
        // A touch moving 100 to the right turns the ring to 350 degrees, that is by -10, in one
        // frame.
        Assert.Equal(350f, ring.transform.localRotation.eulerAngles.y, 3);
        Frames(2);
        // With no touch the ring keeps turning, 19 more degrees in two frames, down to 331.
        Assert.Equal(331f, ring.transform.localRotation.eulerAngles.y, 3);
        foreach (Image button in ring.buttons)
        {
            // IEEERemainder maps the angle into -180 to 180, so 359.99 counts as 0: every button's
            // world y angle stays at 0 whatever the ring's turn.
            Assert.Equal(0, Math.IEEERemainder(button.transform.rotation.eulerAngles.y, 360), 2);
            Assert.Equal((2 - button.transform.position.z / 100) / 3, button.transform.localScale.x, 3);
        }
        // At 331 degrees, button 0 has moved to a world z of about -87.5, so its scale is about
        // 0.96, no longer 1.
        Assert.NotEqual(1f, ring.buttons[0].transform.localScale.x, 3);
    }

    [Fact]
    public void ContestPrizeIsPaidOnceAndAKeyGoesToTheSplash()
    {
        PlayerPrefs.SetInt("PrizeContest", 500);
        PlayerPrefs.SetInt("PlaceContest", 2);
        var prize = Add<GetPrizeContest>();
        prize.placeText = Add<Text>();
        prize.prizeText = Add<Text>();
        prize.prizeText.text = "Place ";
        Frames();
        // The prize amount goes to placeText as 500$, and the place is appended to the text
        // already in prizeText.
        Assert.Equal("500$", prize.placeText.text);
        Assert.Equal("Place 2", prize.prizeText.text);
        Assert.Equal(500, Player.cash);
        // Both keys are deleted once the 500 is paid, so a second visit pays nothing.
        Assert.False(PlayerPrefs.HasKey("PrizeContest") || PlayerPrefs.HasKey("PlaceContest"));
        Frames(1, true);
        Assert.Equal("splash", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelForLoad"));
    }

    [Fact]
    public void StartUpSpawnsTheLowQualityPrefabAndRemovesItself()
    {
        var init = Add<Initialized>("init");
        // Both prefabs are inactive objects in GameObject.all, so frames skip them; only a clone
        // of the low one is expected.
        init.prefabHigh = new GameObject("High") { activeSelf = false };
        init.prefabLow = new GameObject("Low") { activeSelf = false };
        init.prefabLow.AddComponent<Text>().text = "low";
        Frames();
        // Single expects exactly one clone, named by the stub's Instantiate, carrying a copy of
        // the prefab's Text.
        Assert.Equal("low", GameObject.all.Single(o => o.name == "Low(Clone)").GetComponent<Text>().text);
        // The starting object has removed itself, and no high clone was made.
        Assert.DoesNotContain(GameObject.all, o => o.name == "init" || o.name == "High(Clone)");
    }

    [Fact]
    public void ServerNoticesArePolledEvery500StepsAndShown()
    {
        // Server.notices is static, so any leftovers are cleared first.
        Server.notices.Clear();
        Server.Send(1, "Bot", "Play a bot?");
        Server.Send(0, "GOB", "Play GOB?");
        Add<NotfServer>();
        var ui = Add<UINotification>();
        ui.notifRect = new[] { new GameObject { activeSelf = false }, new GameObject { activeSelf = false } };
        // Nothing shows during the first 499 frames; the 500th takes the first notice, the bot
        // offer of type 1, into slot 1.
        Frames(499);
        Assert.False(ui.notifRect[1].activeSelf);
        Frames();
        Assert.True(ui.notifRect[1].activeSelf);
        Assert.Equal("Play a bot?", Notification.mesage);
        Assert.False(ui.notifRect[0].activeSelf);
        // 500 frames later, the GOB notice of type 0 shows in slot 0.
        Frames(500);
        Assert.True(ui.notifRect[0].activeSelf);
        ui.Close();
        Assert.DoesNotContain(ui.notifRect, o => o.activeSelf);
    }

    [Fact]
    public void GobInvitationIsAnsweredToTheServer()
    {
        // After one frame, this pending notice's message and title are expected in the two labels.
        Notification.Active(0, "GOB", "Join the game?");
        PlayerPrefs.SetString("RoomID", "r42");
        Rooms.countRoom = 3;
        var gob = Add<NotifGOB>();
        gob.notifTextUI = Add<Text>();
        gob.titleTextUI = Add<Text>();
        Frames();
        Assert.Equal("Join the game?", gob.notifTextUI.text);
        Assert.Equal("GOB", gob.titleTextUI.text);
        gob.DontAgree();
        // Declining sends 0 to the server, and accepting sends 1.
        Assert.Equal(0, Server.GOBApi.agree);
        gob.Agree();
        Assert.Equal(1, Server.GOBApi.agree);
        Assert.Equal(1, Rooms.countRoom);
        Assert.Equal("r42", Rooms.IDRooms[0]);
        // Accepting resets the room list to one entry, the RoomID pref r42, which takes countRoom
        // from 3 to 1, and stores -1 as lastRun.
        Assert.Equal(-1, PlayerPrefs.GetInt("lastRun"));
    }

    [Fact]
    public void BotMatchIsOfferedAgainstANamedBot()
    {
        Notification.Active(1, "Bot", "Ride against %BOTNAME%!");
        Application.isMobilePlatform = true;
        var offer = Add<NotifBot>();
        offer.bot = Add<GOBot>();
        // The login is picked at random, so the checks read BOT.logins[0], where GOBot.createRoom
        // puts the chosen one.
        offer.bot.botLogins = new[] { "Max", "Rex" };
        offer.notifTextUI = Add<Text>();
        offer.titleTextUI = Add<Text>();
        Frames();
        Assert.Contains(BOT.logins[0], offer.bot.botLogins);
        // The %BOTNAME% placeholder is replaced by that login.
        Assert.Equal("Ride against " + BOT.logins[0] + "!", offer.notifTextUI.text);
        Assert.Equal("bot_" + BOT.logins[0], Rooms.IDRooms[0]);
        Assert.Equal(1, PlayerPrefs.GetInt("EnableBot"));
        offer.Agree();
        // Read as name: key=value, the event Game Of B.I.K.E. carries Create Room BOT with value
        // 1.
        Assert.Contains("Analytics Game Of B.I.K.E.: Create Room BOT=1", Out.ToString());
        offer.DontAgree();
        Assert.Equal(0, PlayerPrefs.GetInt("EnableBot"));
    }

    [Fact]
    public void NewLevelPaysThePrizeAndAKeyRefreshesTheCash()
    {
        Player.raiting = 7;
        var ui = Add<TestUI>("ui");
        ui.cashText = Add<Text>();
        var level = Add<NotifNewLevel>("panel");
        level.transform.parent = ui.transform;
        level.levelText = Add<Text>();
        level.prizeText = Add<Text>();
        // A frame is expected to clear this static flag once the prize is paid.
        Notification.active = true;
        Frames();
        // With raiting 7, the expected prize is 700 cash and one score update.
        Assert.Equal("Your prize 700 cash and 1 score update", level.prizeText.text);
        Assert.Equal(1, Player.scoreUpdate);
        Assert.False(Notification.active);
        Frames(1, true);
        // The label belongs to the parent TestUI and is refreshed from the 700 stored cash; the
        // panel then hides itself.
        Assert.Equal("700", ui.cashText.text);
        Assert.False(level.gameObject.activeSelf);
    }

    [Fact]
    public void BikeColoursComeFromTheEncryptedFile()
    {
        PlayerPrefs.SetInt("Bike", 2);
        var bike = Add<setColor>();
        // Colour set 1 names its parts Frame, Stem and Fork, so parts[0] is the frame and parts[2]
        // the fork.
        bike.colors = new[] { new BikeMat(), new BikeMat { name = new[] { "Frame", "Stem", "Fork" }, parts = new[] { new Material { mainTexture = new Texture() }, new Material(), new Material { color = new Color() } } } };
        Frames();
        // Without a file, Start must not fail; Engine.Call would log a failure as setColor.Start:
        // message.
        Assert.DoesNotContain("Start:", Out.ToString());
        // WriteAllLines adds a line break, which Crypt.Decrypt trims. Each part gives a name, a
        // texture and a colour as r_g_b_a, and with Bike 2 this colors_1.kod file is the one read.
        File.WriteAllLines(Application.persistentDataPath + "/colors_1.kod", new[] { Crypt.Encrypt("<parts><Frame texture='none'>1_0_0.5_1</Frame><Fork texture='carbon'>0</Fork></parts>") });
        // The second script shares the same materials, so the checks read them through
        // bike.colors.
        Add<setColor>().colors = bike.colors;
        Frames();
        // 1_0_0.5_1 becomes Color(1, 0, 0.5, 1), and the texture none clears the frame's texture.
        Assert.Equal(new Color(1, 0, 0.5f, 1), bike.colors[1].parts[0].color);
        Assert.Null(bike.colors[1].parts[0].mainTexture);
        // carbon loads customPaint/carbon on white, as CustomPaint.ApplyPaint does; the stub's
        // Resources.Load names the texture after its path, which this check reads.
        Assert.Equal("customPaint/carbon", bike.colors[1].parts[2].mainTexture.name);
        Assert.Equal(Color.white, bike.colors[1].parts[2].color);
    }

    [Fact]
    public void BmxColoursComeFromTheXmlFile()
    {
        var bmx = Add<setColorBmx>();
        bmx.colors = Enumerable.Range(0, 6).Select(i => new Material()).ToArray();
        Frames();
        Assert.DoesNotContain("Start:", Out.ToString());
        // The path climbs from the test's output folder to the data folder; persistentDataPath is
        // a fresh temporary directory per process.
        File.Copy("../../../../data/colors_BMX.xml", Application.persistentDataPath + "/colors_BMX.xml");
        Add<setColorBmx>().colors = bmx.colors;
        Frames();
        // The file's first two parts make material 0 red and material 1 green.
        Assert.Equal(new Color(1, 0, 0, 1), bmx.colors[0].color);
        Assert.Equal(new Color(0, 1, 0, 1), bmx.colors[1].color);
        // This file is plain XML, not encrypted; a Stem of 1_1_1_0 sets material 2 to white with
        // alpha 0.
        File.WriteAllText(Application.persistentDataPath + "/colors_BMX.xml", "<parts><Stem>1_1_1_0</Stem></parts>");
        Add<setColorBmx>().colors = bmx.colors;
        Frames();
        Assert.Equal(new Color(1, 1, 1, 0), bmx.colors[2].color);
    }

    [Fact]
    public void FreeGoldIsPaidForAWatchedAdOncePerDay()
    {
        Player.gold = 3;
        var button = Add<UIAddGold>("free");
        button.ad = UnityAdsManager.Instance;
        // With the stub's default Finished result, the reward is paid through buyItemByGold with a
        // negative cost: 3 + 10 = 13.
        button.Show();
        Assert.Equal(3 + button.ad.reward, Player.gold);
        // After paying, the button removes its object.
        Assert.DoesNotContain(button.gameObject, GameObject.all);
        Add<UIAddGold>("again");
        // A second button added after the ad was watched is gone at once.
        Assert.DoesNotContain(GameObject.all, o => o.name == "again");
    }

    [Fact]
    public void StorePricesAreShownFromTheInventory()
    {
        AndroidInAppPurchaseManager.Client.Inventory.products = new[] { new ProductDetails { id = "gold100", LocalizedPrice = "$0.99" }, new ProductDetails { id = "gold500", LocalizedPrice = "$3.99" } };
        var small = Add<UICostIAP>();
        var big = Add<UICostIAP>();
        small.idItem = "gold100";
        big.idItem = "gold500";
        small.price = Add<Text>();
        big.price = Add<Text>();
        Frames();
        // Each label shows the localized price of its own product id.
        Assert.Equal("$0.99", small.price.text);
        Assert.Equal("$3.99", big.price.text);
    }

    [Fact]
    public void ButtonIsOffOnlyWithoutNetworkAtStart()
    {
        var online = Add<UIDisableWithOutNet>();
        online.btn = Add<Button>();
        online.btn.interactable = false;
        Frames();
        Application.internetReachability = NetworkReachability.NotReachable;
        var offline = Add<UIDisableWithOutNet>();
        offline.btn = Add<Button>();
        Frames();
        // online is still enabled after a frame with no network, so reachability is checked once
        // at start, not every frame.
        Assert.True(online.btn.interactable);
        Assert.False(offline.btn.interactable);
    }

    [Fact]
    public void ErrorBoxOpensOnATextAndStaysOpen()
    {
        var box = Add<UIRedrror>();
        box.txtEr = Add<Text>();
        box.rect = new GameObject { activeSelf = false };
        Frames();
        // An empty message keeps the box closed.
        Assert.False(box.rect.activeSelf);
        box.txtEr.text = "No connection";
        Frames();
        box.txtEr.text = "";
        Frames();
        // Once opened, the box stays open after the text is cleared.
        Assert.True(box.rect.activeSelf);
    }
}
