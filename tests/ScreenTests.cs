/*
 * Tests for the screens around the battle, driven through the Play base class by loading scenes
 * and running clicks, frames and waits, then reading saved values through VariableSave and ES2.
 * Printed lines such as "[level]", "[url]", "[ad]", "[store]" and "hidden or locked" serve as
 * evidence of scene loads, links, ads, store calls and refused clicks. Session restarts and the
 * store's paying flag are used to check what survives a restart or a purchase. Tests within one
 * method build on state left by earlier steps, so their order matters.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// What the screens before the battle do: saving, the hero screen, the map, the reward dialog, the checkpoint
/// screen, the upgrades, the shop, the purchases and the interstitial.
/// </summary>
public class ScreenTests : Play
{
    [Fact]
    public void FirstStartWritesTheDefaultsAndSavedValuesComeBackOnTheNextStart()
    {
        // Before any scene is loaded, storage already holds the first-start values: sound 1, one
        // fire skill, the first-start flag true and rate 0.
        Assert.Equal(1, ES2.Load<int>("key_sound"));
        Assert.Equal(1, ES2.Load<int>("key_skillFire"));
        Assert.True(ES2.Load<bool>("key_isFirst"));
        Assert.Equal(0, ES2.Load<int>("rate"));

        VariableSave.key_Star_All = 7;
        // Pausing saves the current values but leaves the first-start flag set. Restarting the
        // session then loads 7 back over the unsaved 3.
        Run("pause");
        Assert.True(ES2.Load<bool>("key_isFirst"));
        VariableSave.key_Star_All = 3;
        session.Start();
        Assert.Equal(7, VariableSave.key_Star_All);

        VariableSave.upgradeBow1 = 2;
        // Quitting also saves, so the upgrade level survives the restart.
        Run("quit");
        VariableSave.upgradeBow1 = 0;
        session.Start();
        Assert.Equal(2, VariableSave.upgradeBow1);

        VariableSave.key_stage = 4;
        Scene("SelectMap");
        // Loading the map scene writes key_stage to storage.
        Assert.Equal(4, ES2.Load<int>("key_stage"));
    }

    [Fact]
    public void HeroScreenShowsStarsAndHeroTogglesSoundAndBeginLeadsThroughLoadingToTheMap()
    {
        VariableSave.key_Star_All = 12;
        VariableSave.index = 1;
        Scene("SelectHero");
        Assert.Equal("12", Text("starAll"));
        // With index 1 the boy is shown and the girl hidden, and the battle hint hand is visible.
        Assert.True(Obj("Boy").activeSelf);
        Assert.False(Obj("Girl").activeSelf);
        Assert.True(Obj("handBattle").activeSelf);
        // The first click on onClickMore opens a link after half a second. A second click opens
        // none.
        Assert.Contains("[url] https://", Run("click onClickMore", "wait 0.5"));
        Assert.DoesNotContain("[url] https://", Run("click onClickMore"));
        // Real time is moved forward by five seconds, and the later half-second wait must still
        // open no link.
        Time.realtimeSinceStartup += 5;
        Assert.DoesNotContain("[url] https://", Run("wait 0.5"));

        Run("click OnclickSoundOn");
        Assert.Equal(0, VariableSave.key_sound);
        Assert.True(Obj("SoundOff").activeSelf);
        // With sound off, firing an arrow in battle prints no sound lines.
        Assert.DoesNotContain("[sound]", Run("scene GamePlay", "press 672 224", "release 672 224"));

        Scene("SelectHero");
        Run("click OnclickSoundOff");
        Assert.Equal(1, VariableSave.key_sound);
        // Begin loads the Loading scene and raises index from 1 to 2. Loading then holds for 58
        // frames and switches to the map on the next frame.
        Assert.Contains("[level] Loading", Run("click OnclickBegin"));
        Assert.Equal(2, VariableSave.index);
        Assert.Equal("Loading", session.screen);
        Run("frame 58");
        Assert.Equal("Loading", session.screen);
        Run("frame");
        Assert.Equal("SelectMap", session.screen);
        Assert.Contains("[level] Loading", Run("click OnclickMap 1"));
    }

    [Fact]
    public void PaidHeroShowsOnlyOnceBought()
    {
        VariableSave.key_HeroGirl = 1;
        Scene("SelectHero");
        Assert.True(Obj("Girl").activeSelf);
        // A bought girl is shown on the hero screen while GameManager.key_Hero stays 0.
        Assert.Equal(0, GameManager.GetInstance().key_Hero);
    }

    [Fact]
    public void MapUnlocksStagesUpToKeyStageWithTheirStarsPicksABowAndStartsAStage()
    {
        VariableSave.key_stage = 3;
        VariableSave.index = 2;
        VariableSave.upgradeBow1 = 1;
        // The saved stars per stage are 3, 1, 0 and 2. With key_stage 3, stages 0 to 2 are
        // unlocked and stage 3 is locked, so its saved 2 stars do not show.
        ES2.Save(new int[] { 3, 1, 0, 2 }, "star_key");
        Scene("SelectMap");
        Assert.False(All("lock")[0].activeSelf);
        Assert.False(All("lock")[2].activeSelf);
        Assert.True(All("lock")[3].activeSelf);
        Assert.True(All("star3")[0].activeSelf);
        Assert.True(All("star1")[1].activeSelf);
        Assert.False(All("star2")[1].activeSelf);
        Assert.False(All("star1")[3].activeSelf);
        Assert.True(Obj("hand").activeSelf);

        // The ice bow cannot be picked while upgradeBow3 is 0. The fire bow is unlocked by
        // upgradeBow1 1, sets SelectBow to 2 and moves the highlight to select1.
        Assert.Contains("hidden or locked", Run("click PickBowIce"));
        Run("click PickBowFire");
        Assert.Equal(2, GameManager.GetInstance().SelectBow);
        Assert.True(Obj("select1").activeSelf);
        Assert.False(Obj("select0").activeSelf);

        Assert.Contains("hidden or locked", Run("click OnclickMap 4"));
        // Stage 3 starts, raising index from 2 to 3. GamePlay is the active screen after 150
        // frames.
        Run("click OnclickMap 3");
        Assert.Equal(3, GameManager.GetInstance().stage);
        Assert.Equal(3, VariableSave.index);
        Run("frame 150");
        Assert.Equal("GamePlay", session.screen);
    }

    [Fact]
    public void RewardDialogGrantsTheItemShownForAFinishedVideoAndNothingForASkippedOne()
    {
        // These entries map each reward icon's sprite name to the VariableSave field it grants, so
        // the test can check whichever item the dialog picked.
        Dictionary<string, FieldInfo> items = new Dictionary<string, FieldInfo>
        {
            { "star", typeof(VariableSave).GetField("key_Star_All") },
            { "baozha", typeof(VariableSave).GetField("key_skillFire") },
            { "bingfeng", typeof(VariableSave).GetField("key_skillIce") },
            { "chongjiqiang", typeof(VariableSave).GetField("key_SkillRecover") }
        };
        Scene("SelectMap");
        Run("click ShowAds");
        Assert.True(Obj("rewardDialog").activeSelf);
        FieldInfo item = items[Obj("icon").GetComponent<tk2dSprite>().spriteName];
        int before = (int)item.GetValue(null);
        Assert.Contains("[ad] rewardedVideo", Run("click Accept"));
        Assert.Equal(before + 1, (int)item.GetValue(null));
        // A finished video adds one to the field and saves it under the field's own name.
        Assert.Equal(before + 1, ES2.Load<int>(item.Name));
        Assert.False(Obj("rewardDialog").activeSelf);

        // A skipped video shows the failure message and leaves the item unchanged.
        Advertisement.viewerResult = ShowResult.Skipped;
        Scene("SelectMap");
        Run("click ShowAds");
        item = items[Obj("icon").GetComponent<tk2dSprite>().spriteName];
        before = (int)item.GetValue(null);
        Assert.Contains("Faild to receive gift!", Run("click Accept"));
        Assert.Equal(before, (int)item.GetValue(null));
    }

    [Fact]
    public void CheckpointPicksABowAndStartsTheEndlessStage()
    {
        VariableSave.upgradeBow3 = 1;
        Scene("CheckPoint");
        Assert.True(Obj("select0").activeSelf);
        // On the checkpoint screen the ice bow, unlocked by upgradeBow3 1, sets SelectBow to 4.
        // Start then loads stage 51.
        Run("click PickBowIce");
        Assert.Equal(4, GameManager.GetInstance().SelectBow);
        Assert.Contains("[level] GamePlay", Run("click Onclickstart"));
        Assert.Equal(51, GameManager.GetInstance().stage);
        Assert.Equal("GamePlay", session.screen);
    }

    [Fact]
    public void UpgradeShowsItsCostAndBuysWithEnoughStarsOnly()
    {
        VariableSave.key_Star_All = 2;
        Scene("Upgrade");
        Run("click OnclickUpgrade 0", "frame");
        // The first level of upgrade 0 costs 3. With 2 stars the purchase is refused, and both the
        // stars and the level stay as they were.
        Assert.Equal("3", Text("cost"));
        Assert.Equal("liliang", Obj("skill").GetComponent<tk2dSprite>().spriteName);
        Assert.Contains("[dialog] Message: Not enough star", Run("click OnclickUpdate"));
        Assert.Equal(2, VariableSave.key_Star_All);
        Assert.Equal(0, VariableSave.upgradePlayer1);

        VariableSave.key_Star_All = 5;
        // With 5 stars the purchase leaves 5 - 3 = 2 stars and level 1. The next level's cost
        // shows as 6, and the first level marker lights.
        Assert.DoesNotContain("Not enough star", Run("click OnclickUpdate", "frame"));
        Assert.Equal(2, VariableSave.key_Star_All);
        Assert.Equal(1, VariableSave.upgradePlayer1);
        Assert.Equal("6", Text("cost"));
        Assert.True(Obj("upgrade1_0").activeSelf);
    }

    [Fact]
    public void FireBowFourthLevelChargesTheEighteenStarsItShows()
    {
        VariableSave.upgradeBow1 = 3;
        VariableSave.key_Star_All = 17;
        Scene("Upgrade");
        Run("click OnclickUpgradeBow", "click OnclickUpgrade 6", "frame");
        // From level 3 the fire bow's next level shows 18. With 17 stars it is refused, and
        // exactly 18 buys it, leaving 0.
        Assert.Equal("18", Text("cost"));
        Assert.Contains("Not enough star", Run("click OnclickUpdate"));
        Assert.Equal(3, VariableSave.upgradeBow1);

        VariableSave.key_Star_All = 18;
        Run("click OnclickUpdate");
        Assert.Equal(4, VariableSave.upgradeBow1);
        Assert.Equal(0, VariableSave.key_Star_All);
    }

    [Fact]
    public void ShopSellsASkillChargeForFiveStarsUntilItsCap()
    {
        VariableSave.key_Star_All = 10;
        Scene("Upgrade");
        // Shop item 13 cannot be clicked until the shop panel is open.
        Assert.Contains("hidden or locked", Run("click OnclickShopAll 13"));
        Run("click OnclickShop", "click OnclickShopAll 13");
        Assert.Equal("5", Text("price"));
        // Buying the fire skill for 5 stars leaves key_skillFire at 3 and the stars at 10 - 5 = 5.
        Run("click OnclickBuy");
        Assert.Equal(3, VariableSave.key_skillFire);
        Assert.Equal(5, VariableSave.key_Star_All);

        VariableSave.key_skillFire = 48;
        Scene("Upgrade");
        Run("click OnclickShop", "click OnclickShopAll 13", "click OnclickBuy");
        // At 48 charges the purchase changes neither the charges nor the stars.
        Assert.Equal(48, VariableSave.key_skillFire);
        Assert.Equal(5, VariableSave.key_Star_All);
    }

    [Fact]
    public void StarPackGrantsNothingUnpaidAndItsStarsWhenPaid()
    {
        Scene("Upgrade");
        Run("click OnclickStar");
        // Without payment the 40-star pack prints a failed store line and grants nothing. Once the
        // store's paying flag is set, the pack grants 40 stars.
        Assert.Contains("[store] buy com.welritec.hero.shot.giant.40star: failed", Run("click OnclickBuy2"));
        Assert.Equal(0, VariableSave.key_Star_All);

        ISN_Singleton<IOSInAppPurchaseManager>.Instance.paying = true;
        Run("click OnclickBuy2");
        Assert.Equal(40, VariableSave.key_Star_All);
    }

    [Fact]
    public void RestoreOnANewDeviceBringsTheBoughtHeroBackAndNoStars()
    {
        ISN_Singleton<IOSInAppPurchaseManager>.Instance.paying = true;
        Scene("Upgrade");
        Run("click OnclickShop", "click OnclickShopAll 12", "click OnclickBuy", "click OnclickStar", "click OnclickBuy2");
        Assert.Equal(40, VariableSave.key_Star_All);

        // Clearing the controller's upgrade screen and restarting the session leaves the hero
        // unbought. Restore then brings back the girl but none of the 40 stars.
        InAppController.scriptUpgrade = null;
        session.Start();
        Scene("Upgrade");
        Assert.Equal(0, VariableSave.key_HeroGirl);
        Run("click Restore");
        Assert.Equal(1, VariableSave.key_HeroGirl);
        Assert.Equal(0, VariableSave.key_Star_All);
    }

    [Fact]
    public void HeroGirlBoughtLocksHerShopButton()
    {
        ISN_Singleton<IOSInAppPurchaseManager>.Instance.paying = true;
        Scene("Upgrade");
        Run("click OnclickShop", "click OnclickShopAll 12", "click OnclickBuy", "frame");
        Assert.Equal(1, VariableSave.key_HeroGirl);
        // After the girl is bought, the xich mark shows and her shop button refuses clicks.
        Assert.True(Obj("xich").activeSelf);
        Assert.Contains("hidden or locked", Run("click OnclickShopAll 12"));
    }

    [Fact]
    public void InterstitialLoadsFirstAndShowsOnceLoaded()
    {
        // The private ready flag is cleared so the first call starts from not loaded. Calls then
        // alternate between loading without showing and showing.
        typeof(AdsController).GetField("IsInterstisialsAdReady", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Assert.DoesNotContain("[ad] interstitial", Run("click CreateFullScreen"));
        Assert.Contains("[ad] interstitial", Run("click CreateFullScreen"));
        Assert.DoesNotContain("[ad] interstitial", Run("click CreateFullScreen"));
        Assert.Contains("[ad] interstitial", Run("click CreateFullScreen"));
    }
}
