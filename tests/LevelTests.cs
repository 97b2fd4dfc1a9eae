/*
 * Plays levels through the host and checks shops, controls, damage, rewards, pause and camera
 * against PlayerPrefs and scene state. Each test opens a level with Level, which sets Money first,
 * so later money checks are differences from that seeded amount. Prefs other than Money carry over
 * between Level calls inside one test, while each test starts on an empty prefs file. Steps depend
 * on timed waits, so the order of Run commands and their wait lengths is part of what is checked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void LanguageSwitchesTheShopAndScoreTexts()
    {
        // Language index 0 is chosen before the level loads so the shop and score labels are built
        // in that language; switching to index 1 afterwards must relabel the open shop without a
        // reload.
        Run("call GameSettings GameSettings.OnLanguage 0");
        Level("1K");
        Run("click MMask/2", "call ScoreDamage ScoreDamageOut.scoreDamageOut", "wait 2");
        Assert.Equal("КУПИТЬ", Get<Text>("BuyText").text);
        Assert.Equal("УРОН:0", Get<Text>("ScoreDamage").text);
        // Picking the first mask after the switch shows EQUIP instead of BUY for that mask.
        Run("call GameSettings GameSettings.OnLanguage 1", "click MMask/1");
        Assert.Equal("EQUIP", Get<Text>("BuyText").text);
    }

    [Fact]
    public void GarderobePreviewsBuysAndDressesThePlayer()
    {
        Level("1K", 500);
        Assert.Equal("500", Get<Text>("Coins").text);
        // Button numbers run one above model indices: MMask/3 previews Masks2.
        Run("click MMask/3");
        Assert.True(Obj("Presenter/Skin0/Model/Masks/Masks2").activeSelf);
        Assert.Equal("BUY", Get<Text>("BuyText").text);
        // The previewed mask also sets the Bullet/Fill width to 2.4, checked to three decimals.
        Assert.Equal(2.4f, Obj("Bullet/Fill").transform.localScale.x, 3);
        // Buying from 500 leaves 100, so this mask costs 400; ownership is saved as O_Mask2, the
        // worn mask as G_Mask = 2, and the player's head swaps from Masks0 to Masks2 while the
        // shop lock on that button hides.
        Run("call Garderobe ControllerShop.BuyItem");
        Assert.Equal(100, Pref("Money"));
        Assert.Equal(1, Pref("O_Mask2"));
        Assert.Equal(2, Pref("G_Mask"));
        Assert.True(Obj("Player/Head/Masks/Masks2").activeSelf);
        Assert.False(Obj("Player/Head/Masks/Masks0").activeSelf);
        Assert.False(Obj("MMask/3/Lock").activeSelf);

        // With 100 left the second skin is refused and Skin stays 0; after topping up to 200 the
        // same call succeeds, so its price lies between 101 and 200.
        Run("click MSkins/2", "call Garderobe ControllerShop.BuyItem");
        Assert.Equal(100, Pref("Money"));
        Assert.Equal(0, Pref("Skin"));
        PlayerPrefs.SetInt("Money", 200);
        Run("call Garderobe ControllerShop.BuyItem");
        Assert.Equal(1, Pref("Skin"));
        // Buying the skin swaps the whole player object, so GameController and ShowComplete must
        // both point at the PlayerHulk parts afterwards.
        Assert.True(Obj("PlayerHulk").activeSelf);
        Assert.False(Obj("Player").activeSelf);
        Assert.Same(Get<PlayerAnimatorController>("PlayerHulk"), GameController.instance.currentController);
        Assert.Same(Obj("PlayerHulk/Head").GetComponent<Rigidbody2D>(), ShowComplete.instance.headRB);
    }

    [Fact]
    public void VehicleShopBuysThenPicksAndTheVehicleDrives()
    {
        Level("1K", 700);
        Run("call ShopOpen ShopOpenBtn.showMagazine", "wait 0.5");
        Assert.True(Obj("ShopPanel").activeSelf);
        // Clicking Auto2 leaves Money at 700 and the skin panel up; Auto1 costs 500 (700 → 200),
        // closes the shop, sets the player state to Auto, shows the car and hides Skins.
        Run("click Auto2");
        Assert.Equal(700, Pref("Money"));
        Assert.True(Obj("Skins").activeSelf);
        Run("click Auto1", "wait 0.5");
        Assert.Equal(200, Pref("Money"));
        Assert.Equal(1, Pref("Auto1"));
        Assert.False(Obj("ShopPanel").activeSelf);
        Assert.Equal(ChangePlayer.state.Auto, ChangePlayer.instance.statePlayer);
        Assert.True(Obj("Players/Auto").activeSelf);
        Assert.False(Obj("Skins").activeSelf);
        Assert.Equal(1, Pusher.instance.countChr);

        // Holding power for 0.3 s and then pushing starts the car: StartMachine reports over, the
        // body moves right and the front wheel motor turns forward.
        Run("click PowerButton 0.3", "call Pusher Pusher.pushing", "wait 0.1");
        StartMachine machine = Get<StartMachine>("Players/Auto/Body");
        Assert.True(machine.over);
        Assert.True(Get<Rigidbody2D>("Players/Auto/Body").velocity.x > 0);
        Assert.True(Get<WheelJoint2D>("Players/Auto/Body/FrontWheel").motor.motorSpeed > 0);
        // A ground hit of 700 explodes the car, disabling the axle joint and switching off the
        // front wheel motor.
        Run("hit Players/Auto/Body Ground 700");
        Assert.True(Get<ParticleSystem>("Players/Auto/Body/Explosion").isPlaying);
        Assert.False(Get<WheelJoint2D>("Players/Auto/Axle").enabled);
        Assert.False(Get<WheelJoint2D>("Players/Auto/Body/FrontWheel").useMotor);
    }

    [Fact]
    public void WeaponShopBuysAndPutsTheWeaponInHand()
    {
        // 299 is one short of the 300 price, so the purchase is refused and WeaponOpen1 stays 0;
        // exactly 300 leaves 0 money.
        Level("1K", 299);
        Run("call BuyAutomatic WeaponShop.paymentWeapon");
        Assert.Equal(0, Pref("WeaponOpen1"));
        PlayerPrefs.SetInt("Money", 300);
        Run("call BuyAutomatic WeaponShop.paymentWeapon");
        Assert.Equal(0, Pref("Money"));
        Assert.Equal(1, Pref("WeaponOpen1"));
        Assert.Equal("OK", Get<Text>("BuyAutomatic/Price").text);
        Assert.Equal(new Color(214 / 255f, 0, 21 / 255f, 255), Get<Image>("BuyAutomatic").color);
        Transform hand = Obj("Player/Arm_L/Hand_Upper").transform;
        // The bought gun becomes the third child (index 2) of the left upper hand, and a repeated
        // purchase call must not add another.
        Assert.Equal(3, hand.childCount);
        Assert.NotNull(hand.GetChild(2).GetComponent<Automatic>());
        Run("call BuyAutomatic WeaponShop.paymentWeapon");
        Assert.Equal(3, hand.childCount);

        // WeaponOpen1 is still 1 here because Level resets only Money; with Auto1 chosen (800 →
        // 300), paymentWeapon closes the skin panel and the gun is again child 2 of the hand.
        Level("3K", 800);
        Run("call ShopOpen ShopOpenBtn.showMagazine", "wait 0.5", "click Auto1", "wait 0.5", "call BuyAutomatic WeaponShop.paymentWeapon");
        Assert.False(Obj("Skins").activeSelf);
        Assert.NotNull(Obj("Player/Arm_L/Hand_Upper").transform.GetChild(2).GetComponent<Automatic>());
    }

    [Fact]
    public void ReadyChargeRunJumpAndPush()
    {
        Level("1P");
        // Return dismisses the ready screen; the state stays Starting through about three seconds
        // of countdown, then switches to InGame with the timer showing GO.
        Run("key Return", "wait 0.5");
        Assert.False(Obj("Ready_UI").activeSelf);
        Assert.Equal(GameController.GameState.Starting, GameController.instance.currentState);
        Run("wait 3");
        Assert.Equal(GameController.GameState.InGame, GameController.instance.currentState);
        Assert.Equal("GO", Get<Text>("TimerText").text);

        // Holding power for 0.4 s fills the force bar to about 0.8 (one decimal); 0.4 s later the
        // bar is hidden and the player covers more than 5 units within 0.5 s.
        Run("click PowerButton 0.4");
        Assert.Equal(0.8f, Get<Image>("ForceBar").fillAmount, 1);
        Run("wait 0.4");
        Assert.False(Obj("ForceBar").activeSelf);
        float start = Obj("Player").transform.position.x;
        Run("wait 0.5");
        Assert.True(Obj("Player").transform.position.x > start + 5);

        // Touching the Start trigger slows time to 0.3 and shows the jump button; pressing it
        // turns off the animator so physics takes over, launches the lower spine faster than 100
        // to the right and restores normal time.
        Assert.False(Obj("JumpPanel/JumpButton").activeSelf);
        Run("hit Player/Spine_Lower Start 5");
        Assert.Equal(0.3f, Time.timeScale, 3);
        Assert.True(Obj("JumpPanel/JumpButton").activeSelf);
        Run("click JumpPanel/JumpButton");
        Assert.False(Get<Animator>("Player").enabled);
        Assert.True(Get<Rigidbody2D>("Player/Spine_Lower").velocity.x > 100);
        Assert.Equal(1f, Time.timeScale);

        // Space then pushes, throwing the head faster than 1000.
        Run("key Space");
        Assert.True(Pusher.instance.over);
        Assert.True(Get<Rigidbody2D>("Player/Head").velocity.x > 1000);

        // On 2P the ready and blur overlays are hidden by hand before Return, and the level must
        // still reach InGame after 4 s.
        Level("2P");
        Obj("Ready_UI").SetActive(false);
        Obj("Blur_UI").SetActive(false);
        Run("key Return", "wait 4");
        Assert.Equal(GameController.GameState.InGame, GameController.instance.currentState);
    }

    [Fact]
    public void EndTriggerJumps()
    {
        // The End trigger on a lower leg alone marks the current controller as jumping.
        Level("1P");
        Run("trigger Player/Leg_L/Leg_L_Lower End");
        Assert.True(GameController.instance.currentController.jumpingB);
    }

    [Fact]
    public void ArrowTurnsOnlyWithinTheRangeUpgrade()
    {
        Level("1P");
        // rotation.z is the quaternion component (sine of half the angle), not degrees; with no
        // range upgrade 2 s of K stops near 0.40.
        Run("key K 2");
        float narrow = Obj("Arrow").transform.rotation.z;
        Assert.InRange(narrow, 0.39f, 0.42f);
        // Range 5 widens the same 2 s turn to about 0.65, and 4 s of L swings the arrow past zero
        // to about -0.25.
        PlayerPrefs.SetInt("Range", 5);
        Level("1P");
        Run("key K 2");
        Assert.InRange(Obj("Arrow").transform.rotation.z, 0.64f, 0.67f);
        Run("key L 4");
        Assert.InRange(Obj("Arrow").transform.rotation.z, -0.27f, -0.24f);
    }

    [Fact]
    public void UpgradedHealthAndSpeedActInPlay()
    {
        // Health level 3 gives the head 180 health, shown as 180%; Speed 10 makes the 0.4 s charge
        // and jump launch the lower spine at 360–365.
        PlayerPrefs.SetInt("Health", 3);
        PlayerPrefs.SetInt("Speed", 10);
        Level("1P");
        Assert.Equal(180f, Get<BodyPart>("Player/Head").health);
        Assert.Equal("180%", Get<Text>("HeadHealth").text);
        Run("click PowerButton 0.4", "hit Player/Spine_Lower Start 5", "click JumpPanel/JumpButton");
        Assert.InRange(Get<Rigidbody2D>("Player/Spine_Lower").velocity.x, 360, 365);
    }

    [Fact]
    public void HitsDamageOnlyFromTenAndWithXRayAboveEighty()
    {
        // Hits under 10 do nothing: 9 leaves 100 health, while 25 takes exactly 25 and shows a
        // damage popup without slowing time.
        Level("1K");
        Run("hit Dummy1/Body Ground 9");
        Assert.Equal(100f, Get<BodyPart>("Dummy1/Body").health);
        Run("hit Dummy1/Body Ground 25");
        Assert.Equal(75f, Get<BodyPart>("Dummy1/Body").health);
        Assert.True(Obj("Damage(Clone)").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // A second hit of 40 right after the first does no damage: health stays 75 and the popup
        // is gone after 2.1 s.
        Run("hit Dummy1/Body Ground 40", "wait 2.1");
        Assert.Equal(75f, Get<BodyPart>("Dummy1/Body").health);
        Assert.False(Obj("Damage(Clone)").activeSelf);
        // Damage tags scale the impact: VeryDamage 31 removes 93 (100 → 7) and slows time to 0.2,
        // while ProngerDamage 10 removes 50.
        Run("hit Dummy2/Body VeryDamage 31");
        Assert.Equal(0.2f, Time.timeScale, 3);
        Assert.Equal(7f, Get<BodyPart>("Dummy2/Body").health);
        Run("hit Dummy3/Body ProngerDamage 10");
        Assert.Equal(50f, Get<BodyPart>("Dummy3/Body").health);
        // After time recovers, a head hit of 81 drops health to 0, turns on X-ray with time at 0.3
        // and counts one kill, shown as 1/2.
        Run("wait 3", "hit Dummy4/Head Ground 81", "wait 0.1");
        Assert.Equal(0f, Get<BodyPart>("Dummy4/Head").health);
        Assert.True(GameCamera.instance.inXRay);
        Assert.Equal(0.3f, Time.timeScale, 3);
        Assert.Equal(1, GameController.instance.Score);
        Assert.Equal("1/2", Get<Text>("Score").text);

        // With the head made tough, a second 81 hit with 7.5 s waits on both sides must leave the
        // next hit dealing plain damage: 25 removes exactly 25 from whatever remained.
        BodyPart head = Get<BodyPart>("Dummy1/Head");
        head.health = 1000;
        Run("wait 7.5", "hit Dummy1/Head Ground 81", "wait 7.5");
        float afterXRay = head.health;
        Run("hit Dummy1/Head Ground 25");
        Assert.Equal(afterXRay - 25, head.health);
    }

    [Fact]
    public void CompleteAtRestPaysTheLevelMoneyOnce()
    {
        // Starting from 10, the balance is 160 after completion, matching the 3KM default of 150;
        // it is still 160 three seconds later, so the level pays once. ShowX is 1 after this first
        // completion.
        Level("3K", 10);
        Run("hit Dummy1/Head ProngerDamage 20", "hit Dummy2/Head ProngerDamage 20", "wait 1.5");
        Assert.True(Obj("CompleteUI").activeSelf);
        Assert.True(Obj("Confetti(Clone)").activeSelf);
        Run("wait 2");
        Assert.Equal(160, Pref("Money"));
        Assert.Equal(1, Pref("ShowX"));
        Assert.Equal(1f, Get<CanvasGroup>("CompleteGroup").alpha, 1);
        Run("wait 3");
        Assert.Equal(160, Pref("Money"));
        // ShowStars(false) here lights only the first star.
        Run("call Stars StarsCalculate.ShowStars false", "wait 2.5");
        Assert.True(Get<Image>("Stars/Star0").color.a > 0.9f);
        Assert.Equal(0f, Get<Image>("Stars/Star1").color.a);
    }

    [Fact]
    public void StarsFollowTheScoreBounds()
    {
        Level("1K");
        // On 1K a score of 3 lights Star1 but not Star2; with ShowStars(true) a score of 2 gives 3
        // stars on 1K and a score of 4 gives 1 star on 1P.
        GameController.instance.Score = 3;
        Run("call Stars StarsCalculate.ShowStars false", "wait 2.5");
        Assert.True(Get<Image>("Stars/Star1").color.a > 0.9f);
        Assert.Equal(0f, Get<Image>("Stars/Star2").color.a);
        GameController.instance.Score = 2;
        Run("call Stars StarsCalculate.ShowStars true", "wait 0.1");
        Assert.Equal(3, StarsCalculate.instance.star);
        Level("1P");
        GameController.instance.Score = 4;
        Run("call Stars StarsCalculate.ShowStars true", "wait 0.1");
        Assert.Equal(1, StarsCalculate.instance.star);
    }

    [Fact]
    public void FailAfterAJumpAtRestPaysATenth()
    {
        // Triggering End with the head on 4P fails the level after 2.5 s and pays 10 a second
        // later, with no completion screen.
        Level("4P", 0);
        Run("trigger Player/Head End", "wait 2.5");
        Assert.True(Obj("FailGroup").activeSelf);
        Run("wait 1");
        Assert.Equal(10, Pref("Money"));
        Assert.False(Obj("CompleteUI").activeSelf);

        // On 1P with score 5 and the head moving, the fail panel shows; once the head is put at
        // rest, end is set within 3.5 s and 2 money is paid without the completion screen.
        Level("1P", 0);
        GameController.instance.Score = 5;
        Get<Rigidbody2D>("Player/Head").velocity = Vector2.right;
        Run("wait 2.5");
        Assert.True(Obj("FailGroup").activeSelf);
        Run("rest Player/Head", "wait 3.5");
        Assert.True(ShowComplete.instance.end);
        Assert.False(Obj("CompleteUI").activeSelf);
        Assert.Equal(2, Pref("Money"));
    }

    [Fact]
    public void LandingOnTheFinishCompletes()
    {
        // Touching the finish and leaving the ground is not enough while the head moves; end is
        // set only once it rests, and 3.5 s later 50 is paid. The final leave must run without
        // throwing, since the log is checked on dispose.
        Level("2P", 0);
        Get<Rigidbody2D>("Player/Head").velocity = Vector2.right;
        Run("hit Finish Player/Head 1", "leave Finish Ground");
        Assert.False(ShowComplete.instance.end);
        Run("rest Player/Head");
        Assert.True(ShowComplete.instance.end);
        Run("wait 3.5");
        Assert.Equal(50, Pref("Money"));
        Run("leave Finish Player/Head");
    }

    [Fact]
    public void AdRewardsCycleAndUnlockTheNextLevel()
    {
        Level("1K");
        // Each MoneyAd click pays the next amount in a fixed sequence and shows it in the money
        // window; the sixth equals the first, so the sequence repeats after five.
        int[] rewards = { 999, 639, 845, 723, 820, 999 };
        int money = 0;
        foreach (int reward in rewards)
        {
            Run("click MoneyAd");
            money += reward;
            Assert.Equal(money, Pref("Money"));
            Assert.Equal(reward.ToString(), Get<Text>("MoneyWindow/Amount").text);
        }
        // InterstitialAd writes its shown line to the log; NextLevelAd marks 2K unlocked and loads
        // it.
        Run("click InterstitialAd");
        Assert.Contains("AdsMaster: interstitial shown", log);
        Run("click NextLevelAd", "wait 1.3");
        Assert.Equal(1, Pref("2K"));
        Assert.Equal("2K", Scene);
    }

    [Fact]
    public void RewardMultiplierFollowsTheCompletedCount()
    {
        // ShowX seeded to 3 becomes 4 on completion; the reward button then offers x2 and doubles
        // 100 to 200 before hiding. The next run starts from 0 again because Level resets Money,
        // and x4 turns 100 into 400.
        PlayerPrefs.SetInt("ShowX", 3);
        Level("2K", 0);
        Run("hit Dummy1/Head ProngerDamage 20", "hit Dummy2/Head ProngerDamage 20", "wait 3.5");
        Assert.Equal(100, Pref("Money"));
        Assert.Equal(4, Pref("ShowX"));
        Assert.Equal("x2", Get<Image>("RewardX").sprite.name);
        Run("click RewardX");
        Assert.Equal(200, Pref("Money"));
        Assert.False(Obj("RewardX").activeSelf);
        Level("2K", 0);
        Run("hit Dummy1/Head ProngerDamage 20", "hit Dummy2/Head ProngerDamage 20", "wait 3.5");
        Assert.Equal("x4", Get<Image>("RewardX").sprite.name);
        Run("click RewardX");
        Assert.Equal(400, Pref("Money"));
    }

    [Fact]
    public void PauseResumeRestartAndBackToTheMenu()
    {
        Level("1K");
        // Pausing scales time to 0.001 and hides the game UI; resume restores 1.
        Run("click PauseButton");
        Assert.True(Obj("PausePanel").activeSelf);
        Assert.False(Obj("GameUI").activeSelf);
        Assert.Equal(0.001f, Time.timeScale, 4);
        Run("click ResumeButton");
        Assert.False(Obj("PausePanel").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // R reloads the level, seen as the dummy back at 100 health.
        Run("hit Dummy1/Body Ground 25", "key R", "wait 1.1");
        Assert.Equal(100f, Get<BodyPart>("Dummy1/Body").health);
        // MainMenuButton loads MainMenu, while Escape in a level, either opening pause and then
        // resume or alone, ends in MainMenuKiller.
        Run("click PauseButton", "click MainMenuButton", "wait 1.3");
        Assert.Equal("MainMenu", Scene);
        Level("1K");
        Run("key Escape");
        Assert.True(Obj("PausePanel").activeSelf);
        Run("click ResumeButton", "wait 1.3");
        Assert.Equal("MainMenuKiller", Scene);
        Level("1K");
        Run("key Escape", "wait 1.3");
        Assert.Equal("MainMenuKiller", Scene);
    }

    [Fact]
    public void BonusLevelButtonOpensFromLevelTen()
    {
        // The bonus level button stays locked on 9K and opens, with its lock hidden, on 10K.
        Level("9K");
        Assert.False(Get<Button>("BonusLevel").interactable);
        Level("10K");
        Assert.True(Get<Button>("BonusLevel").interactable);
        Assert.False(Obj("BonusLevel/Lock").activeSelf);
    }

    [Fact]
    public void ShootButtonAppearsAfterAJumpWithAGunAndFires()
    {
        // A gun bought for all 300 keeps the shoot button invisible until a jump; firing spawns a
        // bullet and slows time to 0.3 for about 1.2 s.
        Level("1K", 300);
        Run("call BuyAutomatic WeaponShop.paymentWeapon", "wait 0.5");
        Assert.Equal(0f, Get<CanvasGroup>("ShootBtn").alpha);
        Run("hit Player/Spine_Lower Start 5", "click JumpPanel/JumpButton", "wait 0.5");
        Assert.True(Get<CanvasGroup>("ShootBtn").alpha > 0.9f);
        Run("click ShootBtn");
        Assert.NotNull(GameObject.Find("Bullet(Clone)"));
        Assert.Equal(0.3f, Time.timeScale, 3);
        Run("wait 1.2");
        Assert.Equal(1f, Time.timeScale);

        // WeaponOpen1 is still set since Level resets only Money, yet after the vehicle rider
        // jumps the shoot button stays hidden.
        Level("1K", 500);
        Run("call ShopOpen ShopOpenBtn.showMagazine", "wait 0.5", "click Auto1", "trigger Players/Auto/Rider/Head End", "wait 0.1");
        Assert.True(GameController.instance.currentController.jumpingB);
        Assert.Equal(0f, Get<CanvasGroup>("ShootBtn").alpha);
    }

    [Fact]
    public void GrabJoinsOnContactAndZacepReleases()
    {
        Level("1K");
        // Hand-to-hand contact enables the left hand's hinge onto the right hand and fades in
        // Zacep; clicking it and then a ground hit releases the joint and fades the button out.
        Run("hit Player/Arm_L/Hand_Lower Player/Arm_R/Hand_Lower_R 1", "wait 0.5");
        HingeJoint2D joint = Get<HingeJoint2D>("Player/Arm_L/Hand_Lower");
        Assert.True(joint.enabled);
        Assert.Same(Get<Rigidbody2D>("Player/Arm_R/Hand_Lower_R"), joint.connectedBody);
        Assert.True(Get<CanvasGroup>("Zacep").alpha > 0.9f);
        Run("click Zacep", "hit Player/Arm_L/Hand_Lower Ground 25", "wait 0.5");
        Assert.False(joint.enabled);
        Assert.True(Get<CanvasGroup>("Zacep").alpha < 0.1f);
        // After another 0.5 s the same contact grabs again.
        Run("wait 0.5", "hit Player/Arm_L/Hand_Lower Player/Arm_R/Hand_Lower_R 1");
        Assert.True(joint.enabled);
    }

    [Fact]
    public void CameraFollowsThePlayerHead()
    {
        Level("1K");
        // Moving the head to x = 20 pulls the camera to x 15–21 within 3 s; the target list holds
        // one or two entries.
        Obj("Player/Head").transform.position = new Vector3(20, 0, 0);
        Run("wait 3");
        Assert.InRange(Obj("Main Camera").transform.position.x, 15, 21);
        Assert.InRange(GameCamera.instance.targets.Count, 1, 2);
    }
}
