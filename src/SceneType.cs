/// <summary>
/// 场景类型; All_Scene names every scene's windows, and the popups, which belong to none
/// </summary>
public enum SceneType
{
    All_Scene,
    Login_Scene,
    Main_Scene,
    Game_Scene
}
