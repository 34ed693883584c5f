/*
 * Connects the game to Google Play Games services through the Prime31 plugin: signing in,
 * unlocking achievements from saved progress, and writing a saved-game snapshot. Start first
 * restores the collected-object counts from PlayerPrefsX, seeding storage when none exist, then
 * subscribes to the authentication events and starts sign-in, whose outcome is kept in isSignG.
 * The static methods need no instance; they read progress counters from PlayerPrefs and
 * GamePlayManager and pass achievement IDs or snapshot bytes to the plugin.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GSConfig : MonoBehaviour {
    
    private static GSConfig obj;
    
    //For Each Leaderboard
    public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";

    //Each Achievment Id In Google Play
    public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
    public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
    public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
    public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
    public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
    public static string ACH_6 = "YOUR_ACHIEVEMENT_ID_6";
    public static string ACH_7 = "YOUR_ACHIEVEMENT_ID_7";
    public static string ACH_8 = "YOUR_ACHIEVEMENT_ID_8";
    public static string ACH_9 = "YOUR_ACHIEVEMENT_ID_9";
    public static string ACH_10 = "YOUR_ACHIEVEMENT_ID_10";
    public static string ACH_11 = "YOUR_ACHIEVEMENT_ID_11";
    public static string ACH_12 = "YOUR_ACHIEVEMENT_ID_12";
    public static string ACH_13 = "YOUR_ACHIEVEMENT_ID_13";
    public static string ACH_14 = "YOUR_ACHIEVEMENT_ID_14";
    public static string ACH_15 = "YOUR_ACHIEVEMENT_ID_15";

    public static string[] Ach_all = new string[0];



    /// <summary>
    /// False until authenticationSucceededEvent sets it, and a failed sign-in sets it back to
    /// false.
    /// </summary>
    public static bool isSignG = false;

    /// <summary>
    /// Eighteen counters starting at zero; Start replaces the array with the stored one when
    /// storage has any entries.
    /// </summary>
    public static int[] objCollectList = new int[18];

    public static int[] UnlockAchievementLevel = new int[] { 5, 10, 20, 40, 50, 75, 90, 101, 125, 150 };
    public static int[] UnlockAchievementPowerups = new int[] { 50, 75, 50, 5, 75 };
    public static int[] UnlockAchievementUseBoosters = new int[] { 1, 3, 4, 1, 4 };


    // Use this for initialization
    void Awake() {
        obj = this;
    }
    void Start() {
        Debug.Log("------- GSCOnfig start::" + objCollectList.Length);
        print("------- GSCOnfig start 11::" + objCollectList.Length);
        // An empty stored array means nothing was saved yet, so the 18 zeros are written as the
        // starting data; otherwise the stored array replaces objCollectList, with whatever length
        // it was saved with.
        if (PlayerPrefsX.GetIntArray("objCollectedCount").Length > 0)
        {
            Debug.Log("--GSConfig already have data");
            objCollectList = PlayerPrefsX.GetIntArray("objCollectedCount");
        }
        else
        {
            Debug.Log("--GSConfig don't have data");
            PlayerPrefsX.SetIntArray("objCollectedCount", objCollectList);
        }
        print("------- GSCOnfig start 22::" + objCollectList.Length);

        // Handlers are attached before authenticate is called so the result event reaches them.
        Prime31.GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
        Prime31.GPGManager.authenticationFailedEvent += HandleAuthenticationFailedEvent;
        Prime31.PlayGameServices.authenticate();
    }



	// Update is called once per frame
	void Update () {
	    
	}

    void OnDisable()
    {
    }

    void authenticationSucceededEvent(string param)
    {
        isSignG = true;
    }
    void HandleAuthenticationFailedEvent(string param)
    {
        Debug.Log("Sign in failed GPG");
        isSignG = false;
    }


   

    /// <summary>
    /// Checks each threshold independently, with no else, so one call can unlock several
    /// achievements and repeats unlock requests for ones granted earlier. For example, 22 unlocked
    /// levels passes the 5, 6, 15 and 21 checks and unlocks ACH_1, ACH_6, ACH_2 and ACH_7, but not
    /// the 25, 30 or 31 ones.
    /// </summary>
    public static void CheckAchievments()
    {
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 5)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_1);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 15)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_2);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 25)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_3);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 30)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_4);
        }

        // Compared with the game's total level count rather than a fixed number, so this threshold
        // follows GlobalVariables.iTotalLevels.
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= GlobalVariables.iTotalLevels)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_5);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 6)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_6);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 21)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_7);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 31)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_8);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sTotalStarsGained) >= 10)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_9);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sTotalStarsGained) >= 50)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_10);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sTotalStarsGained) >= 80)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_11);
        }

        // XP comes from the static GamePlayManager.GAinedXp, not from PlayerPrefs, so it reflects
        // the value held in memory at call time.
        if (GamePlayManager.GAinedXp >= 1000)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_12);
        }

        if (GamePlayManager.GAinedXp >= 5000)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_13);
        }

        if (GamePlayManager.GAinedXp >= 10000)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_14);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked) >= GlobalVariables.iTotalTrainsAvalaiable)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_15);
        }
    }

    public static void checkResqueAndBlockersAchievements()
    {
    }

    public static void ShowSavedGames()
    {
        Prime31.PlayGameServices.showSavedGames();
    }

    /// <summary>
    /// Builds one text record and stores it, UTF-8 encoded, as the snapshot named SavedGame.
    /// </summary>
    public static void SaveMyDataSavedGames()
    {
        string levelStars = string.Empty;
        // Appends the star count of each unlocked level, keys sStarsGainedInEachLevel plus index 0
        // upward, with no separator; when the unlocked count is missing it reads 0, so the loop
        // runs zero times and levelStars stays empty.
        for (int i = 0; i < PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels); i++)
        {
            levelStars += PlayerPrefs.GetInt(GlobalVariables.sStarsGainedInEachLevel+i.ToString());
        }

        // Fields are joined with underscores as levels_coins_trains_stars, each missing counter
        // defaulting to 1; for example 3 levels, 250 coins, 2 trains and stars 3, 2, 1 give
        // 3_250_2_321.
        string savedGame = PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels, 1) + "_" + PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable, 1) + "_" + PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked, 1) + "_" + levelStars;
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(savedGame);
        Prime31.PlayGameServices.saveSnapshot("SavedGame", bytes);

  
     }
}
