/*
 * Checks the rules and error paths beneath the jobs: sheet reads that fall outside the sheet or
 * hit a missing file, empty sheet cells, the mediation order and its AdsKraken fallback, opponent
 * choice per mode, locked fighters, unlock and championship limits, the results buttons and the
 * rate threshold. Most tests launch from the loading scene, drive the game with text commands and
 * then check PlayerPrefs, the scene, active objects and log lines.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Keys = Constants.PlayerPrefs;

// The rules and error paths that the jobs rest on.
public class RuleTests : GameTest
{
    [Fact]
    public void SheetCellOutOfRangeOrEmptySheetIsEmptyText()
    {
        GoSheets sheets = new GameObject("Sheets").AddComponent<GoSheets>();
        List<string> cells = new List<string>();
        // Column 3 of row 1, row 4 of column 2 and a file that does not exist all call back with
        // empty text rather than failing.
        sheets.GetCell(Scenes.SheetUrl, 3, 1, (url, column, row, text) => cells.Add(text));
        sheets.GetCell(Scenes.SheetUrl, 2, 4, (url, column, row, text) => cells.Add(text));
        sheets.GetCell(Path.Combine(Path.GetTempPath(), "no-such-sheet.tsv"), 1, 1, (url, column, row, text) => cells.Add(text));
        Run("wait 0.2");
        Assert.Equal(new[] { "", "", "" }, cells);
    }

    [Fact]
    public void AdmanReaderKeepsInspectorValuesForEmptyCells()
    {
        Scenes.SheetUrl = Path.GetTempFileName();
        // Rows are a key, a tab and a value: time gets 5, while banner and mediation have empty
        // values, so the inspector's none and empty list stay.
        File.WriteAllText(Scenes.SheetUrl, "time\t5\nbanner\t\nmediation\t");
        Launch();
        Assert.Equal("menu", Scene);
        Assert.Equal(5, AdmanReader.instance.time);
        Assert.Equal(AdmanReader.networks.none, AdmanReader.instance.androidBanner);
        Assert.Empty(AdmanReader.instance.androidMediation);
    }

    [Fact]
    public void MediationTakesTheFirstReadyNetworkAndFallsBackToAdsKraken()
    {
        Launch();
        // With both AdMob and Unity Ads ready AdMob shows the interstitial, and with neither ready
        // AdsKraken shows it; each call first waits 10 seconds for the cooldown.
        GameObject.Find("AdmobManager").GetComponent<AdmobManager>().interstitialIsLoaded = true;
        Advertisement.ready = true;
        Run("wait 10", "AdmanButtons ShowInterstitial");
        Assert.Contains("AdMob (AdmobManager): interstitial shown", Log);
        Assert.DoesNotContain("Unity Ads: showing an ad", Log);
        GameObject.Find("AdmobManager").GetComponent<AdmobManager>().interstitialIsLoaded = false;
        Advertisement.ready = false;
        Run("wait 10", "AdmanButtons ShowInterstitial");
        Assert.Contains("AdsKraken (AdsKrakenManager): interstitial shown", Log);
    }

    [Fact]
    public void ChampionshipFacesTheHighestUnlockedAndQuickFightResetsOutOfRangeBoxers()
    {
        Launch();
        // With 4 unlocked, championship mode keeps the player at 2 and makes the opponent 4, the
        // highest unlocked.
        Run("Controller AddCharacterUnlocked", "Controller AddCharacterUnlocked", "Controller nextFighter false", "UIController ShowScene 1");
        Assert.Equal(new[] { 2, 4 }, new[] { Pref(Keys.CurrentFighter), Pref(Keys.IA) });
        // The player moves to 4 and the opponent past 4, and quick fight mode puts them back to 1
        // and 2.
        Run("Controller nextFighter false", "Controller nextFighter false", "Controller nextFighter true", "UIController ShowScene 2");
        Assert.Equal(new[] { 1, 2 }, new[] { Pref(Keys.CurrentFighter), Pref(Keys.IA) });
    }

    [Fact]
    public void LockedFightersShowThePopupInsteadOfTheFight()
    {
        Launch();
        // With the championship opponent moved to 3, past the 2 unlocked, both loaders show the
        // popup and the menu stays.
        Run("UIController ShowScene 1", "Controller nextFighter true", "LoadFight LoadFightScene", "LoadSurvivalMode LoadFightScene");
        Assert.True(UIController.instance.PopUp.activeSelf);
        Assert.Equal("menu", Scene);
        UIController.instance.PopUp.SetActive(false);
        // Player 12 is locked, so survival is refused too and isSurvivalMode stays 0.
        Run("Controller previousFighter false", "UIController ShowScene 3", "LoadFight LoadFightScene", "LoadSurvivalMode LoadFightScene");
        Assert.True(UIController.instance.PopUp.activeSelf);
        Assert.Equal("menu", Scene);
        Assert.Equal(0, Pref("isSurvivalMode"));
        // In quick fight, with the player reset to 1, the same loader starts the fight.
        Run("UIController ShowScene 2", "Controller nextFighter true", "LoadFight LoadFightScene", "wait 0.1");
        Assert.Equal("scene", Scene);
    }

    [Fact]
    public void PlayerViewLocksTheHighestUnlockedUntilTheChampionshipIsWon()
    {
        Launch();
        // Fighter 2 is the highest unlocked, so it shows as locked.
        Run("Controller nextFighter false");
        Assert.True(Active("PlayerLock"));
        PlayerPrefs.SetInt(Keys.WonChampionship, 1);
        // With WonChampionship set, stepping back and forth redraws fighter 2 as unlocked.
        Run("Controller previousFighter false", "Controller nextFighter false");
        Assert.False(Active("PlayerLock"));
    }

    [Fact]
    public void WinAt12WinsTheChampionshipAndQuickFightWinsUnlockNothing()
    {
        Launch();
        Fight(2);
        // A quick fight win leaves FightersUnlocked at 2.
        Run("Player EndFight 60", "wait 0.1");
        Assert.Equal(2, Pref(Keys.FightersUnlocked));
        PlayerPrefs.SetInt(Keys.FightersUnlocked, 12);
        Run("LoadMenu LoadMenuScene");
        Fight(1);
        Run("Player EndFight 60", "wait 0.1");
        // At 12 unlocked a championship win cannot raise the count, and it sets WonChampionship to
        // 1.
        Assert.Equal(new[] { 12, 1 }, new[] { Pref(Keys.FightersUnlocked), Pref(Keys.WonChampionship) });
    }

    [Fact]
    public void ResultsOutsideSurvivalOfferHomeOnlyAndRestoreSurvivalLife()
    {
        Launch();
        // SurvivalLife is lowered to 30 so the test can see that results outside survival restore
        // it to 100.
        PlayerPrefs.SetInt("SurvivalLife", 30);
        Fight(2);
        Run("Player EndFight 0", "wait 0.1");
        Assert.True(Active("HomeButton"));
        Assert.False(Active("SurvivalButton") || Active("MainMenuButton"));
        Assert.Equal(100, Pref("SurvivalLife"));
    }

    [Fact]
    public void RateOpensTheStoreOnlyAtTheRequiredStarsAndLaterJustCloses()
    {
        Launch();
        Fight(2);
        // Closing with Later stores no rating, so RateValue stays 0.
        Run("RateMe ShowRate", "click Star2", "click LaterButton");
        Assert.False(Active("RateMePanel"));
        Assert.Equal(0, Pref("RateValue"));
        // Rating with two stars opens no store link but still closes the panel and sets RateValue
        // to 1, while the five-star rating in JobTests opens the store.
        Run("RateMe ShowRate", "click RateButton");
        Assert.DoesNotContain("OpenURL", Log);
        Assert.False(Active("RateMePanel"));
        Assert.Equal(1, Pref("RateValue"));
    }
}
