// Stand-in for the Unity engine, written for this project: Resources.Load of Resources/<path>.json prefabs and .txt texts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        /// <summary>The folder read as Unity reads Assets/Resources: Resources/ beside the program.</summary>
        static string ResourcesRoot => Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>The prefab (a template GameObject outside the scene) or TextAsset at that path; null when there is none.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(ResourcesRoot, path);
            Object o;
            if (cache.TryGetValue(file, out o))
            {
                return o;
            }
            if (File.Exists(file + ".json"))
            {
                o = PrefabLoader.Load(file + ".json", path);
            }
            else if (File.Exists(file + ".txt"))
            {
                o = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".txt", Encoding.UTF8) };
            }
            return o == null ? null : cache[file] = o;
        }

        public static void UnloadUnusedAssets()
        {
        }
    }
}
