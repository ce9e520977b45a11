// Stand-in for the Unity engine: Resources and the assets it hands out. A file Resources/PATH.* next
// to the program loads as a TextAsset; missing art is a blank Sprite; a prefab (engine data, not
// written) whose name is a script of the game loads as a blank one, filled as the editor would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static List<Type> scripts;

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        // The same path gives the same asset.
        public static Object Load(string path, Type type)
        {
            string key = type == typeof(Sprite) ? "Sprite:" + path : path;
            if (loaded.TryGetValue(key, out Object asset))
            {
                return asset;
            }
            string name = Path.GetFileName(path);
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*") : new string[0];
            Type script = GameScripts().Find(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
            if (type == typeof(Sprite))
            {
                asset = new Sprite { name = name };
            }
            else if (files.Length > 0)
            {
                asset = new TextAsset(File.ReadAllBytes(files[0])) { name = name };
            }
            else if (script is not null)
            {
                GameObject prefab = new GameObject(name);
                prefab.asset = true;
                Fill(prefab, script);
                asset = prefab;
            }
            loaded[key] = asset;
            return asset;
        }

        static List<Type> GameScripts()
        {
            if (scripts is null)
            {
                try
                {
                    Assembly.Load(new AssemblyName("Assembly-CSharp"));
                }
                catch (IOException)
                {
                }
                scripts = new List<Type>();
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (a != typeof(Object).Assembly && !a.IsDynamic)
                    {
                        foreach (Type t in a.GetTypes())
                        {
                            if (t.IsSubclassOf(typeof(MonoBehaviour)) && !t.IsAbstract)
                            {
                                scripts.Add(t);
                            }
                        }
                    }
                }
            }
            return scripts;
        }

        // Adds the script and fills each serialised field as the editor makes it: objects and
        // transforms as children named after the field, components on such a child, a Button with its
        // Image and Text, blank assets; arrays and lists stay empty.
        public static Component Fill(GameObject g, Type script) => Fill(g, script, new List<Type>());

        static Component Fill(GameObject g, Type script, List<Type> filling)
        {
            Component c = g.AddComponent(script);
            filling.Add(script);
            foreach (FieldInfo f in script.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                if (f.IsNotSerialized || f.IsDefined(typeof(HideInInspectorAttribute)))
                {
                    continue;
                }
                object value = null;
                if (t == typeof(GameObject))
                {
                    value = Child(g, f.Name);
                }
                else if (t == typeof(Transform) || t == typeof(RectTransform))
                {
                    value = Child(g, f.Name).transform;
                }
                else if (t == typeof(Button))
                {
                    value = Button(Child(g, f.Name));
                }
                else if (t == typeof(Text) || t == typeof(Image) || t == typeof(InputField) || t == typeof(Animator) ||
                    t == typeof(AudioSource) || t == typeof(Canvas))
                {
                    value = Child(g, f.Name).AddComponent(t);
                }
                else if (t.IsSubclassOf(typeof(MonoBehaviour)) && t.Assembly != typeof(Object).Assembly && !filling.Contains(t))
                {
                    value = Fill(Child(g, f.Name), t, filling);
                }
                else if (t == typeof(Material) || t == typeof(Sprite) || t == typeof(AudioClip))
                {
                    value = Activator.CreateInstance(t);
                }
                if (value is not null)
                {
                    f.SetValue(c, value);
                }
            }
            filling.Remove(script);
            return c;
        }

        public static GameObject Child(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            child.transform.SetParentRaw(parent.transform);
            return child;
        }

        // As the editor makes a button: an Image and the Button, and a child Text.
        public static Button Button(GameObject g)
        {
            g.AddComponent<Image>();
            Child(g, "Text").AddComponent<Text>();
            return g.AddComponent<Button>();
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; }

        public string text => Encoding.UTF8.GetString(bytes);
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
    }
}
