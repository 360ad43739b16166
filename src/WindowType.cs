/// <summary>
/// 窗口类型
/// </summary>
public enum WindowType
{
    Login_Window,
    MainMenu_Window,
    Game_Window,
    Loading_PopUp,
    LoginFail_PopUp,
    RegisterSuccess_PopUp,
    RegisterFail_PopUp,
    HeartBeatFail_PopUp
}
