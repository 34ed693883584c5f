/*
 * Hides level lock images up to the saved unlocked count and shows the rest. Awake stores the
 * instance statically so callers can reach SetLockForImages.
 */
using UnityEngine;

public class LevelSelectionHandler : MonoBehaviour {
    public static LevelSelectionHandler Instance;
    //One Lock Image For Each Level
    public GameObject[] levelLocks;

    void Awake() {
        Instance = this;
    }

    public void SetLockForImages()
    {
        int unlockedLevels = PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels, 1);
        for (int i = 0; i < levelLocks.Length; i++)
        {
            // With 3 unlocked, locks 0–2 hide and 3–34 show. A count never saved is taken as 1,
            // which leaves only level 0 open.
            levelLocks[i].SetActive(i >= unlockedLevels);
        }
    }
}
