/*
 * xUnit tests that build the level selection scene with LevelSelectionScene.Load and drive it
 * through the stubbed store, Play Games, iTween and PlayerPrefs. xUnit makes a new class instance
 * per test, so the constructor wipes the static stores the stubs and GSConfig keep, which would
 * otherwise leak from one test to the next. Purchase tests check the saved flags and lock
 * visibility together through AssertGranted. It reads the handlers' static Instance, which the
 * most recent Load set.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScriptTests
{
    /// <summary>
    /// Product ids are this prefix plus a suffix such as noads.
    /// </summary>
    const string Sku = "com.gk.indian.driving.trainsimulator.2018.";

    public ScriptTests()
    {
        PlayerPrefs.DeleteAll();
        GoogleIAB.owned.Clear();
        iTween.tweens.Clear();
        // Reset to 18 zeros, the length the first Load is expected to save.
        GSConfig.objCollectList = new int[18];
        GSConfig.isSignG = false;
        PlayGameServices.achievements.Clear();
    }

    /// <summary>
    /// GetInt without a default gives 0 for an unset key, so 0 means not granted. A shown lock
    /// means activeSelf is true on every image.
    /// </summary>
    static void AssertGranted(int noAds, int levels, int trains, bool levelLocksShown, bool trainLocksShown)
    {
        Assert.Equal(noAds, PlayerPrefs.GetInt("NoAdsBuy"));
        Assert.Equal(levels, PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels));
        Assert.Equal(trains, PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked));
        Assert.All(LevelSelectionHandler.Instance.levelLocks, levelLock => Assert.Equal(levelLocksShown, levelLock.activeSelf));
        Assert.All(TrainSelectionHandler.Instance.trainLocks, trainLock => Assert.Equal(trainLocksShown, trainLock.activeSelf));
    }

    /// <summary>
    /// Each row owns one id, Sku plus the suffix, before Load. The "none" row expects nothing
    /// granted and all locks shown.
    /// </summary>
    [Theory]
    [InlineData("none", 0, 0, 0, true, true)]
    [InlineData("noads", 1, 0, 0, true, true)]
    [InlineData("unlockalllevels", 0, 35, 0, false, true)]
    [InlineData("unlockalltrains", 0, 0, 10, true, false)]
    [InlineData("unlockalllevelstrains", 0, 35, 10, false, false)]
    public void StartRestoresOwnedProducts(string owned, int noAds, int levels, int trains, bool levelLocksShown, bool trainLocksShown)
    {
        GoogleIAB.owned.Add(Sku + owned);
        LevelSelectionScene.Load();
        AssertGranted(noAds, levels, trains, levelLocksShown, trainLocksShown);
    }

    /// <summary>
    /// Lock images are expected to change only under LevelSelection. Under Gameplay the counts are
    /// still saved, but the locks stay as Load left them.
    /// </summary>
    [Theory]
    [InlineData("noads", "LevelSelection", 1, 0, 0, true, true)]
    [InlineData("unlockalllevels", "LevelSelection", 0, 35, 0, false, true)]
    [InlineData("unlockalllevels", "Gameplay", 0, 35, 0, true, true)]
    [InlineData("unlockalltrains", "Gameplay", 0, 0, 10, true, false)]
    [InlineData("unlockalllevelstrains", "LevelSelection", 0, 35, 10, false, false)]
    [InlineData("unlockalllevelstrains", "Gameplay", 0, 35, 10, true, false)]
    public void PurchaseSucceededGrantsTheProduct(string bought, string scene, int noAds, int levels, int trains, bool levelLocksShown, bool trainLocksShown)
    {
        LevelSelectionScene.Load();
        // Switches the recorded scene after Load so the purchase handler sees this name.
        SceneManager.LoadScene(scene);
        // Invoking the event field throws if Load subscribed no handler.
        GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = Sku + bought });
        AssertGranted(noAds, levels, trains, levelLocksShown, trainLocksShown);
    }

    [Fact]
    public void PurchaseFailedAsksTheInventoryAgain()
    {
        LevelSelectionScene.Load();
        // The product is owned only after Load. The expected grant must therefore come from a new
        // inventory query after the failure, not from one made during Start.
        GoogleIAB.owned.Add(Sku + "noads");
        GoogleIABManager.purchaseFailedEvent("cancelled", 1);
        AssertGranted(1, 0, 0, true, true);
    }

    [Fact]
    public void SetLockForImagesLocksLevelsPastTheUnlockedCount()
    {
        LevelSelectionScene.Load();
        // Load leaves the default count. Setting 3 then expects locks 0–2 hidden and 3–34 shown.
        PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, 3);
        LevelSelectionHandler.Instance.SetLockForImages();
        Assert.Equal(Enumerable.Range(0, 35).Select(i => i >= 3), LevelSelectionHandler.Instance.levelLocks.Select(levelLock => levelLock.activeSelf));
    }

    [Fact]
    public void LoadingWheelShowsSpinningAndFadingInThenHides()
    {
        LevelSelectionScene.Load();
        GameObject wheel = LevelSelectionScene.loading.wheel;
        // Hiding first means showme's effect is seen starting from a hidden wheel.
        LevelSelectionScene.loading.hideme();
        Assert.False(wheel.activeSelf);
        LevelSelectionScene.loading.showme();
        Assert.True(wheel.activeSelf);
        // showme is expected to ask for one rotation and two fades, in that order, all on the
        // wheel.
        Assert.Equal(new[] { "RotateBy", "FadeTo", "FadeTo" }, iTween.tweens.Select(tween => tween.which));
        Assert.All(iTween.tweens, tween => Assert.Same(wheel, tween.target));
        // The boxed types matter: 7 and 5 must be ints, because a 5f would not equal 5 when
        // compared as objects.
        Assert.Equal(new object[] { 7, 5, iTween.EaseType.linear, iTween.LoopType.none },
            new[] { "z", "time", "easetype", "looptype" }.Select(key => iTween.tweens[0].args[key]));
        // Expects a fade to alpha 0 with time 0, both ints, then a fade to 1f over time 1.
        Assert.Equal(new object[] { 0, 0, 1f, 1 }, new[] { iTween.tweens[1].args["alpha"], iTween.tweens[1].args["time"], iTween.tweens[2].args["alpha"], iTween.tweens[2].args["time"] });
        LevelSelectionScene.loading.hideme();
        Assert.False(wheel.activeSelf);
    }

    [Fact]
    public void GSConfigStartSavesOrLoadsCollectedCounts()
    {
        LevelSelectionScene.Load();
        // GetIntArray gives an empty array for an unsaved key, so 18 zeros here means the first
        // Load saved them.
        Assert.Equal(new int[18], PlayerPrefsX.GetIntArray("objCollectedCount"));
        PlayerPrefsX.SetIntArray("objCollectedCount", new[] { 4, 0, 2 });
        // The second Load finds {4, 0, 2} saved and is expected to load it over the constructor's
        // 18 zeros.
        LevelSelectionScene.Load();
        Assert.Equal(new[] { 4, 0, 2 }, GSConfig.objCollectList);
    }

    [Fact]
    public void GSConfigStartSignsIn()
    {
        LevelSelectionScene.Load();
        // Passes only because the stub's authenticate reports success synchronously during Load.
        Assert.True(GSConfig.isSignG);
    }

    [Fact]
    public void CheckAchievmentsUnlocksTheAchievementsReached()
    {
        PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, 25);
        PlayerPrefs.SetInt(GlobalVariables.sTotalStarsGained, 50);
        PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, 9);
        GamePlayManager.GAinedXp = 5000;
        // Called statically with no Load. With 25 levels, 50 stars, 9 trains and 5000 XP, exactly
        // these nine ids are expected.
        GSConfig.CheckAchievments();
        string[] expected = { GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3, GSConfig.ACH_6, GSConfig.ACH_7, GSConfig.ACH_9, GSConfig.ACH_10, GSConfig.ACH_12, GSConfig.ACH_13 };
        // Both sides are sorted so unlock order does not matter. The HashSet also drops repeated
        // unlocks.
        Assert.Equal(expected.OrderBy(id => id), PlayGameServices.achievements.OrderBy(id => id));
    }

    [Fact]
    public void SaveMyDataSavedGamesSavesTheProgress()
    {
        PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, 3);
        PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, 120);
        PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, 2);
        // Stars for levels 0, 1 and 2 are 3, 2 and 1.
        for (int i = 0; i < 3; i++) PlayerPrefs.SetInt(GlobalVariables.sStarsGainedInEachLevel + i, 3 - i);
        GSConfig.SaveMyDataSavedGames();
        // Levels, coins and trains are joined by underscores, then the stars of the three unlocked
        // levels follow as digits with no separator. Levels 3–34, which are unset, add nothing.
        Assert.Equal(System.Text.Encoding.UTF8.GetBytes("3_120_2_321"), PlayGameServices.snapshots["SavedGame"]);
    }
}
