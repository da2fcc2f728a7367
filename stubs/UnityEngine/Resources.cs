// Stands in for the Unity engine: scenes, resources and sound. Scenes and art are engine assets,
// so a level is only recorded, a clip is blank and a prefab is a new GameObject.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine {

    public static class Application {

        public static string loadedLevelName { get; private set; }

        public static void LoadLevelAdditive(string name)
        {
            loadedLevelName = name;
        }
    }

    public static class Resources {

        /// <summary>
        /// For a behaviour, a GameObject carrying the class named like the path's last part, else T.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string name = Path.GetFileName(path);
            if(typeof(T) == typeof(TextAsset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } as T : null;
            }
            if(typeof(T) == typeof(AudioClip))
            {
                return new AudioClip { name = name } as T;
            }
            var type = typeof(T).Assembly.GetTypes().FirstOrDefault(x => x.Name == name && typeof(T).IsAssignableFrom(x));
            return new GameObject(path).AddComponent(type != null ? type : typeof(T)) as T;
        }
    }

    public class TextAsset : Object {

        public string text { get; internal set; }
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Component {

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }
}
