using System;
using System.IO;
using System.Linq;
using strange.extensions.mediation.impl;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the scene as the start does, with a persistent data folder of its own.</summary>
static class Scene
{
    public static void Start(string dataPath = null)
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        Program.CreateScene();
        Program.Settle();
    }

    public static string[] OpenPanels() =>
        Host.liveObjects.Where(o => o.transform.parent == null && o.activeInHierarchy && o.GetComponent<View>() != null)
                        .Select(o => o.name).ToArray();

    public static T Get<T>() => Host.liveObjects.Select(o => o.GetComponent<T>()).First(c => c != null);
}
