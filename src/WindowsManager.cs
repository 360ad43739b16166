using System.Collections.Generic;

/// <summary>
/// 窗口管理: one window a WindowType, opened and closed alone or by scene
/// </summary>
public class WindowsManager
{
    private static WindowsManager instance;
    public static WindowsManager Instance
    {
        get
        {
            if (instance == null)
                instance = new WindowsManager();
            return instance;
        }
    }

    private Dictionary<WindowType, BaseWindow> windows = new Dictionary<WindowType, BaseWindow>();

    public void AddWindow(BaseWindow window)
    {
        windows[window.windowType] = window;
    }

    /// <summary>
    /// All_Scene opens every window.
    /// </summary>
    public void OpenWindows(SceneType sceneType)
    {
        foreach (var window in windows.Values)
        {
            if (sceneType == SceneType.All_Scene || window.sceneType == sceneType)
                window.Show();
        }
    }

    public void CloseWindows(SceneType sceneType)
    {
        foreach (var window in windows.Values)
        {
            if (sceneType == SceneType.All_Scene || window.sceneType == sceneType)
                window.Close();
        }
    }

    public void OpenWindow(WindowType windowType)
    {
        windows[windowType].Show();
    }

    public void CloseWindow(WindowType windowType)
    {
        windows[windowType].Close();
    }
}
