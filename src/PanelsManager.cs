using UnityEngine;

/// <summary>
/// 面板加载
/// </summary>
public static class PanelsManager
{
    /// <summary>
    /// Instantiates each panel layout in Resources/Panels, so that its view wakes and registers its
    /// window.
    /// </summary>
    public static void LoadPanels()
    {
        foreach (var panel in Resources.LoadAll("Panels"))
        {
            Object.Instantiate(panel as GameObject);
        }
    }
}
