/*
 * Sends a match request under a loading popup and waits retained for one CallBack carrying a
 * GameModel. It copies that reply into the shared model and takes the first player as the local
 * one. It then closes loading, dispatches EnterRoom, removes its listener and releases.
 */
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// 开始匹配
/// </summary>
public class MatchingCommand : EventCommand
{
    [Inject]
    public IMatchingService matchingService { get; set; }
    [Inject]
    public GameModel GameModel { get; set; }
    public override void Execute()
    {
        Retain();
        matchingService.dispatcher.AddListener(ServiceEvent.CallBack, RequestCallBack);
        matchingService.MatchRequest(evt);
        WindowsManager.Instance.OpenWindow(WindowType.Loading_PopUp);
    }

    protected override void RequestCallBack(IEvent evt)
    {
        // With any other payload type, as yields null and SetGameModel then throws on it.
        GameModel.SetGameModel(evt.data as GameModel);
        if (GameModel.players.Count == 0) UnityEngine.Debug.LogWarning("无当前玩家数据");
        else UserInfo.Instance.curPlayerModel = GameModel.players[0];
        WindowsManager.Instance.CloseWindow(WindowType.Loading_PopUp);
        dispatcher.Dispatch(CommandEvent.EnterRoom);
        matchingService.dispatcher.RemoveListener(ServiceEvent.CallBack, RequestCallBack);
        Release();
    }
}
