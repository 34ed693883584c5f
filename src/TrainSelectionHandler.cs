/*
 * Exposes the scene's train lock images through a static instance set in Awake. UnlockAllTrains
 * hides every one of them.
 */
using UnityEngine;

public class TrainSelectionHandler : MonoBehaviour {
    public static TrainSelectionHandler Instance;
    //One Lock Image For Each Train
    public GameObject[] trainLocks;

    void Awake() {
        Instance = this;
    }

    public void UnlockAllTrains()
    {
        foreach (GameObject trainLock in trainLocks)
        {
            trainLock.SetActive(false);
        }
    }
}
