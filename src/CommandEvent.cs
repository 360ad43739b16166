/// <summary>
/// Command 事件
/// </summary>
public enum CommandEvent
{
    Login,
    HeartBeat,
    Register,
    Matching,
    EnterRoom,
    UpdateGameModel,
    GamePlay,
    SignOut,
    PlayCards
}
