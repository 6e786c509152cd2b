// A stand-in for Unity's packages, not the packages: the members that src/ calls.
using System.Linq;

namespace UnityEngine.InputSystem
{
    public class KeyControl
    {
        public readonly string name;
        public bool isPressed, wasPressedThisFrame;
        public KeyControl(string name) => this.name = name;
    }

    /// <summary>Holds the keys that the caller of Engine.Frame says are down in this frame.</summary>
    public class Keyboard
    {
        public static Keyboard current = new Keyboard();
        public readonly KeyControl spaceKey = new KeyControl("space"), wKey = new KeyControl("w"),
            aKey = new KeyControl("a"), sKey = new KeyControl("s"), dKey = new KeyControl("d");

        public void Hold(string[] keys)
        {
            foreach (var key in new[] { spaceKey, wKey, aKey, sKey, dKey })
            {
                bool down = keys.Contains(key.name);
                key.wasPressedThisFrame = down && !key.isPressed;
                key.isPressed = down;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Replaces the live objects with the scene of that name from Engine.Scenes.</summary>
        public static void LoadScene(string sceneName)
        {
            if (!Engine.Scenes.TryGetValue(sceneName, out var build))
            {
                Debug.LogError("Scene '" + sceneName + "' is not in the list of scenes.");
                return;
            }
            Engine.live.Clear();
            build();
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}

namespace UnityEngine.UI { }

namespace Unity.VisualScripting { }
