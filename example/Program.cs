// The engine's part: loads the LevelSelection scene, creates its objects and sends them Awake, then Start.
using UnityEngine;
using UnityEngine.SceneManagement;

// Builds the scene once at start-up; tests call the same Load to get a fresh set of components
// each time.
LevelSelectionScene.Load();

public class LevelSelectionScene
{
    /// <summary>
    /// Static handle to the loading component, replaced with a new one on every Load.
    /// </summary>
    public static AsyncLevelLoadingAnim loading;

    public static void Load()
    {
        // Runs before any component exists, so the scene name is already set when Awake and Start
        // run.
        SceneManager.LoadScene("LevelSelection");
        GameObject[] objects = { new GameObject(), new GameObject(), new GameObject(), new GameObject(), new GameObject() };
        objects[0].AddComponent<AndroidInApps>();
        objects[1].AddComponent<GSConfig>();
        loading = objects[2].AddComponent<AsyncLevelLoadingAnim>();
        loading.wheel = new GameObject();
        // One lock image per level and per train, sized from GlobalVariables: 35 and 10.
        objects[3].AddComponent<LevelSelectionHandler>().levelLocks = LockImages(GlobalVariables.iTotalLevels);
        objects[4].AddComponent<TrainSelectionHandler>().trainLocks = LockImages(GlobalVariables.iTotalTrainsAvalaiable);
        // All Awake calls finish before any Start. The two handlers set their static Instance in
        // Awake, so it is in place before any Start runs.
        foreach (GameObject sceneObject in objects) sceneObject.SendMessage("Awake");
        foreach (GameObject sceneObject in objects) sceneObject.SendMessage("Start");
    }

    static GameObject[] LockImages(int count)
    {
        GameObject[] images = new GameObject[count];
        for (int i = 0; i < count; i++) images[i] = new GameObject();
        return images;
    }
}
