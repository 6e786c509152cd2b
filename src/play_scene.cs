using UnityEngine;
using UnityEngine.SceneManagement;

public class play_scene : MonoBehaviour
{
    public string sceneToLoad;  // Name of the scene to load, set this in the Inspector.

    /// <summary>
    /// Meant to be called from a UI button. It loads by name and replaces the current scene.
    /// </summary>
    public void LoadScene()
    {
        if (string.IsNullOrEmpty(sceneToLoad))
        {
            Debug.LogError("Scene name is not set in the Inspector!");
            return;
        }

        // The name must match a scene included in the build settings, or loading fails.
        SceneManager.LoadScene(sceneToLoad);  // Load the scene
    }
}
