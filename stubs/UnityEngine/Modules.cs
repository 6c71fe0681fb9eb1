// Stand-in for the Unity engine's UI, Audio and SceneManagement: only what is called.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }

    public class Slider : Component
    {
        float current;
        public float minValue, maxValue = 1;
        public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new();
        public void SetFloat(string name, float value) => values[name] = value;
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name, int buildIndex);

    public static class SceneManager
    {
        // Set by the start: each scene's name and layout, at its build index.
        public static List<(string name, Action layout)> buildList = new();
        static Scene active = new("", -1);

        public static Scene GetActiveScene() => active;
        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, sceneBuildIndex);
        public static void LoadScene(string sceneName) => Load(buildList.FindIndex(s => s.name == sceneName), sceneName);

        /// <summary>
        /// Loads at once, within the call; Unity's LoadScene finishes only in the next frame.
        /// </summary>
        static void Load(int index, object asked)
        {
            if (index < 0 || index >= buildList.Count) { Console.WriteLine($"Scene '{asked}' is not in the build list"); return; }
            active = new(buildList[index].name, index);
            Engine.objects.Clear(); Engine.invokes.Clear(); Engine.started.Clear(); Engine.touching.Clear();
            Time.timeSinceLevelLoad = 0;
            Engine.laying = true;
            buildList[index].layout();
            Engine.laying = false;
        }
    }
}
