/*
 * Closes the All_Scene windows and then opens the Login_Scene windows; GlobalContext runs this
 * when the context starts.
 */
using strange.extensions.command.impl;

/// <summary>
/// 应用开始调用
/// </summary>
public class AwakeCommand : EventCommand
{
    public override void Execute()
    {
        WindowsManager.Instance.CloseWindows(SceneType.All_Scene);
        WindowsManager.Instance.OpenWindows(SceneType.Login_Scene);
    }
}
