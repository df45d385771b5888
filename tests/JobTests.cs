/*
 * Runs each player job from the loading scene the way a player would, except the sheet caching
 * test, which drives a GoSheets component by itself. Each test feeds text commands through Run and
 * "wait" steps, then checks the scene name, PlayerPrefs, UI text, active objects, renderer
 * materials and the captured console lines. The tests depend on the base class having reset the
 * engine and set Advertisement.ready to false before each test, so ad readiness is switched on
 * only where a test needs it. Many tests reach a fight through Fight, which picks a mode and waits
 * 0.3 seconds for the fight scene to load.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using Keys = Constants.PlayerPrefs;

// One test a job, run from the start as a player would.
public class JobTests : GameTest
{
    [Fact]
    public void LaunchReadsTheSheetSetsUpAdsAndReachesTheMenu()
    {
        Launch();
        Assert.Equal("menu", Scene);
        Assert.True(Active("Adman"));
        // The 10 is read from the sheet that Scenes.SheetUrl names; RuleTests shows a sheet that
        // gives 5.
        Assert.Equal(10, AdmanReader.instance.time);
        Assert.Contains("AdMob (AdmobManager): banner created", Log);
        Assert.True(GameObject.Find("AdsKrakenManager").GetComponent<AdsKrakenManager>().IsReady());
        // The banner-shown line is checked only after a further "wait 1.5", while the
        // banner-created line is checked as soon as Launch returns.
        Run("wait 1.5");
        Assert.Contains("AdMob (AdmobManager): banner shown", Log);
    }

    [Fact]
    public void SheetCellIsReadAndTheSheetCached()
    {
        string sheet = Path.GetTempFileName();
        // A tab separates columns and a newline separates rows, and GetCell counts both from 1:
        // cell (2,2) is "d" and cell (1,1) is "a".
        File.WriteAllText(sheet, "a\tb\nc\td");
        GoSheets sheets = new GameObject("Sheets").AddComponent<GoSheets>();
        string cell = null;
        sheets.GetCell(sheet, 2, 2, (url, column, row, text) => cell = text);
        // The cell comes back through the callback, so the test advances time before it reads
        // cell.
        Run("wait 0.1");
        Assert.Equal("d", cell);
        // The file now holds "x\ty", yet (1,1) still gives "a", because the earlier read of this
        // path was cached.
        File.WriteAllText(sheet, "x\ty");
        sheets.GetCell(sheet, 1, 1, (url, column, row, text) => cell = text);
        Run("wait 0.1");
        Assert.Equal("a", cell);
        // Clearing the cache makes the next GetCell read the file again, so (1,1) gives "x".
        sheets.ClearCache();
        sheets.GetCell(sheet, 1, 1, (url, column, row, text) => cell = text);
        Run("wait 0.1");
        Assert.Equal("x", cell);
    }

    [Fact]
    public void BannerShowsAndHidesOnTheConfiguredNetwork()
    {
        Launch();
        Run("AdmanButtons HideBanner");
        Assert.Contains("AdMob (AdmobManager): banner hidden", Log);
        // Once androidBanner names the Audience Network eCPM entry, ShowBanner and HideBanner go
        // to AudienceNetworkManager_eCPM, whose hide logs that the banner was destroyed, where
        // AdMob logged that it was hidden.
        AdmanReader.instance.androidBanner = AdmanReader.networks.audienceNetwork_eCPM;
        Run("AdmanButtons ShowBanner", "AdmanButtons HideBanner");
        Assert.Contains("Audience Network (AudienceNetworkManager_eCPM): banner loaded", Log);
        Assert.Contains("Audience Network (AudienceNetworkManager_eCPM): banner destroyed", Log);
    }

    [Fact]
    public void InterstitialWaitsForTheCooldownAndRestartsIt()
    {
        Launch();
        Advertisement.ready = true;
        // Unity Ads is ready, but right after launch the cooldown has not run out, so no ad shows.
        Run("AdmanButtons ShowInterstitial");
        Assert.DoesNotContain("Unity Ads: showing an ad", Log);
        // After 10 seconds the first call shows an ad and restarts the cooldown, so the call
        // straight after it shows nothing: the count is 1, not 2.
        Run("wait 10", "AdmanButtons ShowInterstitial", "AdmanButtons ShowInterstitial");
        Assert.Equal(1, Count("Unity Ads: showing an ad"));
    }

    [Fact]
    public void FinishedRewardedVideoRaisesTheRewardLabel()
    {
        Launch();
        // While Advertisement.ready is false no rewarded ad is ready, so this ShowRewardedVideo
        // leaves the Reward label at 0.
        Assert.False(Adman.instance.CheckRewardedAdIsReady());
        Run("AdmanButtons ShowRewardedVideo");
        Assert.Equal("0", Text("Reward"));
        Advertisement.ready = true;
        Assert.True(Adman.instance.CheckRewardedAdIsReady());
        // With an ad ready, the finished video raises the label by one, from 0 to 1.
        Run("AdmanButtons ShowRewardedVideo");
        Assert.Equal("1", Text("Reward"));
    }

    [Fact]
    public void FirstRunSeedsProgressCleanStartWipesAndUnlocksStopAt12()
    {
        Launch();
        // A first run seeds FightersUnlocked as 2, CurrentFighter as 1, IA as 2 and Enviroment as
        // 1.
        Assert.Equal(new[] { 2, 1, 2, 1 }, new[] { Pref(Keys.FightersUnlocked), Pref(Keys.CurrentFighter), Pref(Keys.IA), Pref(Keys.Enviroment) });
        // Eleven unlocks from 2 would reach 13, but the count stops at 12.
        for (int i = 0; i < 11; i++)
            Run("Controller AddCharacterUnlocked");
        Assert.Equal(12, Pref(Keys.FightersUnlocked));
        // The object starts inactive so that CleanStart is set before activation runs the
        // component's start-up code, which then wipes progress back to the seeded 2 unlocked.
        GameObject clean = new GameObject("Clean");
        clean.SetActive(false);
        clean.AddComponent<GameController>().CleanStart = true;
        clean.SetActive(true);
        Assert.Equal(2, Pref(Keys.FightersUnlocked));
    }

    [Fact]
    public void FighterSelectionWrapsAndTheViewShowsTheFighter()
    {
        Launch();
        // Going back from fighter 1 wraps to 12, which is locked with only 2 unlocked, so the lock
        // shows and the mesh wears the Locked material.
        Run("Controller previousFighter false");
        Assert.Equal(12, Pref(Keys.CurrentFighter));
        Assert.Equal(new[] { "The Champ", "1.92 M", "104 KG", "32" }, new[] { Text("PlayerName"), Text("PlayerHeight"), Text("PlayerWeight"), Text("PlayerAge") });
        Assert.True(Active("PlayerLock"));
        Assert.Equal("Locked", Renderer("Player3DMesh").materials[0].name);
        // With false the player wraps from 12 to 1; with true the opponent (IA) moves instead,
        // from 2 to 3, which is locked.
        Run("Controller nextFighter false", "Controller nextFighter true");
        Assert.Equal(1, Pref(Keys.CurrentFighter));
        Assert.False(Active("PlayerLock"));
        Assert.Equal(new[] { "Skin1", "Cloth1" }, new[] { Renderer("Player3DMesh").materials[0].name, Renderer("Player3DMesh").materials[1].name });
        Assert.Equal(3, Pref(Keys.IA));
        Assert.Equal("Big Tuli", Text("EnemyName"));
        Assert.True(Active("EnemyLock"));
    }

    [Fact]
    public void StageSelectionWrapsAndIsSaved()
    {
        Launch();
        // Going back from stage 1 wraps to 7 and going forward from 7 wraps to 1, and each choice
        // is saved to Enviroment.
        Run("Controller ChangeEnviroment false");
        Assert.Equal(7, Pref(Keys.Enviroment));
        Run("Controller ChangeEnviroment true");
        Assert.Equal(1, Pref(Keys.Enviroment));
    }

    [Fact]
    public void ModeSetsTheBoxersHidesArrowsAndIsSaved()
    {
        Launch();
        // Mode 1, the championship, makes the opponent the highest unlocked fighter, 2, and puts
        // the player, moved to 2, back to 1; it also hides the enemy arrows so the opponent cannot
        // be changed, and mode 2 shows them again.
        Run("Controller nextFighter false", "UIController ShowScene 1");
        Assert.Equal(new[] { 1, 2, 1 }, new[] { Pref(Keys.CurrentFighter), Pref(Keys.IA), Pref(Keys.CurrentMode) });
        Assert.False(Active("EnemyArrowLeft") || Active("EnemyArrowRight"));
        Run("UIController ShowScene 2");
        Assert.True(Active("EnemyArrowLeft") && Active("EnemyArrowRight"));
        Assert.Equal(2, Pref(Keys.CurrentMode));
    }

    [Fact]
    public void FightStartsWithTheSelectedFighters()
    {
        Launch();
        Fight(1);
        Assert.Equal("scene", Scene);
        // Starting the fight copies the menu's choices into SelectedFighter and SelectedFighterIA
        // and sets isSurvivalMode to 0.
        Assert.Equal(new[] { 1, 2, 0 }, new[] { Pref("SelectedFighter"), Pref("SelectedFighterIA"), Pref("isSurvivalMode") });
    }

    [Fact]
    public void SurvivalStartsOnAFreshInstallAndContinues()
    {
        Launch();
        // A stale SelectedFighter of 5 is set first, but the survival start does not keep it: the
        // player wears Skin1 and the first opponent Skin2.
        PlayerPrefs.SetInt("SelectedFighter", 5);
        Run("UIController ShowScene 3", "LoadSurvivalMode LoadFightScene", "wait 0.3");
        Assert.Equal("scene", Scene);
        Assert.Equal(new[] { 1, 0 }, new[] { Pref("isSurvivalMode"), Pref("TotalSurvival") });
        Assert.Equal("Skin1", Renderer("PlayerMesh").materials[0].name);
        Assert.Equal("Skin2", Renderer("EnemyMesh").materials[0].name);
        // After the result and the continue button the next fight loads in the same scene without
        // the results panel, and TotalSurvival goes from 0 to 1.
        Run("Player EndFight 70", "wait 1", "SurvivalButton GotoFightSurvivalContinue", "wait 0.3");
        Assert.Equal("scene", Scene);
        Assert.False(Active("Results"));
        Assert.Equal(new[] { 1, 1 }, new[] { Pref("isSurvivalMode"), Pref("TotalSurvival") });
    }

    [Fact]
    public void FightDressesBothBoxersAndPicksTheRing()
    {
        Launch();
        // In mode 2 the opponent moves from 2 to 3, so the enemy wears Skin3 and Cloth3, matching
        // the opponent number as the player's Skin1 matches fighter 1.
        Run("UIController ShowScene 2", "Controller nextFighter true", "LoadFight LoadFightScene", "wait 0.3");
        Assert.Equal(new[] { "Skin1", "Cloth1" }, new[] { Renderer("PlayerMesh").materials[0].name, Renderer("PlayerMesh").materials[1].name });
        Assert.Equal(new[] { "Skin3", "Cloth3" }, new[] { Renderer("EnemyMesh").materials[0].name, Renderer("EnemyMesh").materials[1].name });
        // Only name prefixes are checked here, since no particular ring or stage is asserted.
        Assert.StartsWith("Ring", Renderer("Ring").material.name);
        Assert.StartsWith("RingTexture", Renderer("Ring").material.mainTexture.name);
        Assert.StartsWith("Enviroment", Renderer("Skybox").material.mainTexture.name);
    }

    [Fact]
    public void HudShowsTimerAndBarsPausesAndGoesBackToTheMenu()
    {
        Launch();
        Fight(2);
        // The bars take values out of 100: 75 fills PlayerHP to 0.75 and 10 fills IAST to 0.1.
        Run("HUD UpdateTimer 45", "HUD UpdateHP_P 75", "HUD UpdateST_P 50", "HUD UpdateHP_IA 25", "HUD UpdateST_IA 10");
        Assert.Equal("45", Text("Timer"));
        Assert.Equal(new[] { 0.75f, 0.5f, 0.25f, 0.1f }, new[] { "PlayerHP", "PlayerST", "IAHP", "IAST" }.Select(bar => GameObject.Find(bar).GetComponent<Image>().fillAmount));
        Run("HUD PauseTime");
        Assert.Equal(0, Time.timeScale);
        // Unpausing brings timeScale back from 0 to 1 before the menu loads; LoadMenu
        // LoadMenuScene is then checked as a second way back from a fight.
        Run("HUD UnpauseTime", "HUD LoadMainMenu");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("menu", Scene);
        Fight(2);
        Run("LoadMenu LoadMenuScene");
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void ControlsBecomeFighterCommands()
    {
        Launch();
        Fight(2);
        // An axis value of 1 becomes a Move of (1, 0, 0); each punch may log variant 1 or 2, hence
        // the regular expressions; pressing and releasing cover logs Cover1 True and then Cover1
        // False.
        Run("axis Horizontal 1", "press regular", "press upper", "press cover", "release cover");
        Assert.Contains("Fighter: Move (1.0, 0.0, 0.0)", Log);
        Assert.Matches("Fighter: Regular[12]", Log);
        Assert.Matches("Fighter: Upper[12]", Log);
        Assert.Contains("Fighter: Cover1 True", Log);
        Assert.Contains("Fighter: Cover1 False", Log);
    }

    [Fact]
    public void ResultsShowTheWinnerAndAChampionshipWinUnlocks()
    {
        Launch();
        Fight(1);
        // In mode 1 a win with 60 shows "You won!" and raises FightersUnlocked from 2 to 3, while
        // the loss with 0 below leaves it at 3.
        Run("Player EndFight 60", "wait 0.1");
        Assert.Equal("You won!", Text("ResultText"));
        Assert.Equal(3, Pref(Keys.FightersUnlocked));
        Run("LoadMenu LoadMenuScene");
        Fight(1);
        Run("Player EndFight 0", "wait 0.1");
        Assert.Equal("You lost!", Text("ResultText"));
        Assert.Equal(3, Pref(Keys.FightersUnlocked));
    }

    [Fact]
    public void SurvivalResultsOfferToContinueAndTheRecordIsShown()
    {
        Launch();
        Advertisement.ready = true;
        // Unity Ads is ready and the 10-second cooldown has passed, so the end of the survival
        // fight shows an interstitial before the results.
        Run("wait 10", "UIController ShowScene 3", "LoadSurvivalMode LoadFightScene", "wait 0.3", "Player EndFight 40", "wait 0.1");
        Assert.Contains("Unity Ads: showing an ad", Log);
        Assert.True(Active("SurvivalButton") && Active("MainMenuButton"));
        Assert.False(Active("HomeButton"));
        // After one survival fight the menu shows a record of 1.
        Run("MainMenuButton LoadMenuScene", "wait 0.1");
        Assert.Equal("1", Text("SurvivalRecord"));
    }

    [Fact]
    public void RatePromptShowsOnTheSecondResultsAndOpensTheStore()
    {
        // The prompt's private static counter is set to zero by reflection, so the count starts
        // from a known value in this test.
        typeof(OnEnableShowRate).GetField("count", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        Launch();
        Fight(2);
        // The first results screen does not show the prompt; the second one does.
        Run("Player EndFight 60", "wait 1");
        Assert.False(Active("RateMePanel"));
        Run("LoadMenu LoadMenuScene");
        Fight(2);
        Run("Player EndFight 60", "wait 1");
        Assert.True(Active("RateMePanel"));
        // Hovering lights every star up to the hovered one, so after Star5 and then Star3 only
        // Star1 to Star3 stay on.
        Run("hover Star5", "hover Star3");
        Assert.Equal(new[] { true, true, true, false, false }, new[] { "Star1", "Star2", "Star3", "Star4", "Star5" }.Select(star => GameObject.Find(star).GetComponent<Toggle>().isOn));
        // A click selects Star2; the hovered star still counts, not the selected one.
        Run("click Star2", "hover Star5");
        Assert.True(GameObject.Find("Star4").GetComponent<Toggle>().isOn);
        // Rating after a five-star hover opens the store link and closes the panel.
        Run("click RateButton");
        Assert.Contains("OpenURL https://play.example/", Log);
        Assert.False(Active("RateMePanel"));
        // Once a rating has been given, ShowRate keeps the panel closed.
        Run("RateMe ShowRate");
        Assert.False(Active("RateMePanel"));
    }

    [Fact]
    public void GameServicesLogInAndSubmitScores()
    {
        Launch();
        // A score sent while logged out fails with a 401 error line.
        Run("GameServices Logout", "GameServices SubmitScore best 10");
        Assert.Contains("Score submission failed: 401 / The player is not connected", Log);
        // Both logged-in submissions report a high score of 10, so the later score of 5 does not
        // lower the best.
        Run("GameServices Login", "GameServices SubmitScore best 10", "GameServices SubmitScore best 5", "GameServices ShowAchievements", "GameServices ShowLeaderboards best", "GameServices Logout");
        Assert.Contains("Player Connected", Log);
        Assert.Equal(2, Count("Score submitted, new player high score: 10"));
        Assert.Contains("Game services: achievements", Log);
        Assert.Contains("Game services: leaderboard best", Log);
        Assert.Contains("Player Disconnected", Log);
    }

    [Fact]
    public void SocialButtonShowsHidesAndRefreshes()
    {
        Launch();
        // The second Show logs nothing, so the shown line appears once.
        Run("GPlusButton Show", "GPlusButton Show", "GPlusButton Refresh", "GPlusButton Hide");
        Assert.Equal(1, Count("+1 button shown"));
        Assert.Contains("+1 button refreshed", Log);
        Assert.Contains("+1 button hidden", Log);
    }

    [Fact]
    public void NativeAdMeshShowsOnlyWhenTheAdIsReady()
    {
        Launch();
        Fight(2);
        Assert.True(Renderer("NativeAd").enabled);
        Run("LoadMenu LoadMenuScene", "UIController ShowScene 2", "LoadFight LoadFightScene");
        // The ready flag is cleared before the "wait 0.3" that finishes loading the fight, and
        // afterwards the ad mesh is disabled, where it was enabled while the ad stayed ready.
        GameObject.Find("NativeAd").GetComponent<AudienceNetworkNative>().ready = false;
        Run("wait 0.3");
        Assert.False(Renderer("NativeAd").enabled);
    }
}
