// Stand-in for the Unity engine's Resources, not the engine: reads the Resources folder shipped
// beside the game. A ".layout" file is a prefab, one object a line, indented two spaces a level
// under its parent: its name, its components' types, and "x,y" for its local position. A ".png"
// file is a Sprite named after the file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static string Folder(string path) => Path.Combine(AppContext.BaseDirectory, "Resources", path);

        /// <summary>The layout at that path as a prefab that is not alive.</summary>
        public static T Load<T>(string path) where T : Object => ReadLayout(Folder(path) + ".layout") as T;

        public static Object[] LoadAll(string path) =>
            Directory.GetFiles(Folder(path)).OrderBy(f => f, StringComparer.Ordinal)
                     .Select(f => f.EndsWith(".layout") ? (Object)ReadLayout(f) : new Sprite { name = Path.GetFileNameWithoutExtension(f) })
                     .ToArray();

        private static GameObject ReadLayout(string file)
        {
            List<GameObject> parents = new List<GameObject>();
            foreach (string line in File.ReadAllLines(file).Where(l => l.Trim() != ""))
            {
                int depth = (line.Length - line.TrimStart().Length) / 2;
                string[] words = line.Trim().Split(' ');
                GameObject o = new GameObject(false) { name = words[0] };
                foreach (string word in words.Skip(1))
                {
                    float[] xy = word.Contains(',') ? word.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray() : null;
                    if (xy != null) o.transform.localPosition = new Vector3(xy[0], xy[1], 0);
                    else o.AddComponent(typeof(Resources).Assembly.GetType(word) ?? typeof(Resources).Assembly.GetType("UnityEngine.UI." + word));
                }
                parents.RemoveRange(depth, parents.Count - depth);
                if (depth > 0) o.transform.SetParent(parents[depth - 1].transform, false);
                parents.Add(o);
            }
            return parents[0];
        }
    }
}
