public class GlobalVariables {
    //PlayerPrefs Keys
    public static string sTotalUnlockedLevels = "TotalUnlockedLevels";
    public static string sTotalTrainsUnlocked = "TotalTrainsUnlocked";
    public static string sTotalStarsGained = "TotalStarsGained";
    public static string sTotalCoinsAvaliable = "TotalCoinsAvaliable";
    //Level i's Stars Are Saved Under This Plus i
    public static string sStarsGainedInEachLevel = "StarsGainedInLevel";

    public static int iTotalLevels = 35;
    public static int iTotalTrainsAvalaiable = 10;
}
