/*
 * Unlocks paid content from Google Play billing purchases through the Prime31 plugin. Start
 * initialises billing, subscribes the handlers to the plugin's purchase and inventory events, then
 * asks for the inventory of four SKUs. A successful purchase and each owned item returned by the
 * inventory query write the same PlayerPrefs counters and refresh the level or train selection
 * screens. A failed purchase sends a fresh inventory query, so items the store already records as
 * owned still reach queryInventorySucceededEvent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AndroidInApps : MonoBehaviour {
    /// <summary>
    /// Set in Start, so it is null until an instance has started, and a later instance overwrites
    /// it.
    /// </summary>
    public static AndroidInApps obj;
    // Use this for initialization
    void Start () {
        obj = this;
        string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

        Prime31.GoogleIAB.init( key );

        Prime31.GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        Prime31.GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;

        Prime31.GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        Prime31.GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

        // Pass existing inventory via 'queryInventory' once event handlers are registered.
        string[] skus = new string[] { "com.gk.indian.driving.trainsimulator.2018.noads" ,
                                       "com.gk.indian.driving.trainsimulator.2018.unlockalllevels",
                                        "com.gk.indian.driving.trainsimulator.2018.unlockalltrains",
                                        "com.gk.indian.driving.trainsimulator.2018.unlockalllevelstrains"};
        Prime31.GoogleIAB.queryInventory(skus);
    }

    /// <summary>
    /// Maps one completed purchase to its unlock by comparing productId against the four SKUs, and
    /// an id matching none changes nothing. The combined SKU writes both the level and the train
    /// counters, setting each to its total so every level and train reads as unlocked.
    /// </summary>
    void purchaseSucceededEvent(Prime31.GooglePurchase purchase)
    {
        if (purchase.productId == "com.gk.indian.driving.trainsimulator.2018.noads") //IAP Key For Removing AD
        {
            PlayerPrefs.SetInt("NoAdsBuy", 1);
        }

        if (purchase.productId == "com.gk.indian.driving.trainsimulator.2018.unlockalllevels")
        {
            // Storing the total level count as the unlocked count opens every level; the lock
            // images are refreshed only while the LevelSelection scene is loaded.
            PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
            if (Application.loadedLevelName == "LevelSelection")
            {
                LevelSelectionHandler.Instance.SetLockForImages();
            }
        }

        if (purchase.productId == "com.gk.indian.driving.trainsimulator.2018.unlockalltrains")
        {
            PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);
            TrainSelectionHandler.Instance.UnlockAllTrains();
        }

        if (purchase.productId == "com.gk.indian.driving.trainsimulator.2018.unlockalllevelstrains")
        {
            PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
            PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);
            TrainSelectionHandler.Instance.UnlockAllTrains();
            if (Application.loadedLevelName == "LevelSelection")
            {
                LevelSelectionHandler.Instance.SetLockForImages();
            }
        }
    }


    /// <summary>
    /// Ignores error and errorcode and re-queries the same four SKUs, so any item the store already
    /// lists as owned is still applied by queryInventorySucceededEvent.
    /// </summary>
    void purchaseFailedEvent(string error, int errorcode)
    {
        string[] skus = new string[] { "com.gk.indian.driving.trainsimulator.2018.noads" ,
                                       "com.gk.indian.driving.trainsimulator.2018.unlockalllevels",
                                        "com.gk.indian.driving.trainsimulator.2018.unlockalltrains",
                                        "com.gk.indian.driving.trainsimulator.2018.unlockalllevelstrains"};
        Prime31.GoogleIAB.queryInventory(skus);
    }

    void queryInventoryFailedEvent(string error)
    {
      
    }

    /// <summary>
    /// Replays the unlock logic of purchaseSucceededEvent for every purchase the store reports as
    /// owned, which restores unlocks when PlayerPrefs lacks them; the skus list is only counted and
    /// logged. Running it again for an item already applied rewrites the same values.
    /// </summary>
    void queryInventorySucceededEvent(List<Prime31.GooglePurchase> purchases, List<Prime31.GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);


        // With an empty purchases list the loop does nothing and no PlayerPrefs value changes.
        foreach (Prime31.GooglePurchase purchase in purchases)
        {
            if (purchase.productId == "com.gk.indian.driving.trainsimulator.2018.noads") //IAP Key For Removing AD
            {
                PlayerPrefs.SetInt("NoAdsBuy", 1);
            }


            if (purchase.productId == "com.gk.indian.driving.trainsimulator.2018.unlockalllevels")
            {
                PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
                if (Application.loadedLevelName == "LevelSelection")
                {
                    LevelSelectionHandler.Instance.SetLockForImages();
                }

            }


            if (purchase.productId == "com.gk.indian.driving.trainsimulator.2018.unlockalltrains")
            {
                PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);
                TrainSelectionHandler.Instance.UnlockAllTrains();
            }



            if (purchase.productId == "com.gk.indian.driving.trainsimulator.2018.unlockalllevelstrains")
            {
                PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
                PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);
                TrainSelectionHandler.Instance.UnlockAllTrains();
                if (Application.loadedLevelName == "LevelSelection")
                {
                    LevelSelectionHandler.Instance.SetLockForImages();
                }
            }
        }
    }
}
