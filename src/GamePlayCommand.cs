/*
 * Routes GamePlay events by the MediatorEvent in the first slot of an object array. BeginPlay
 * works out the left and right seats from the local player's seat, then dispatches InitGameView.
 * InitGameView deals the local hand and dispatches BeginPlay. QiangDiZhu sends a bid and keeps the
 * command retained, copying each reply into the shared model until a lord is set.
 */
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
public class GamePlayCommand : EventCommand
{
    [Inject]
    public IRoomService RoomService { get; set; }
    [Inject]
    public GameModel GameModel { get; set; }
    public override void Execute()
    {
        // evt.data must be an object[] with a MediatorEvent at index 0; QiangDiZhu also needs
        // three ints after it.
        object[] parameters = (object[])evt.data;
        switch ((MediatorEvent)parameters[0])
        {
            case MediatorEvent.BeginPlay:
                SetGameTable();
                break;
            case MediatorEvent.QiangDiZhu:
                QiangDiZhu(parameters);
                break;
            case MediatorEvent.InitGameView:
                CardTool.DealCards(CardOwnerType.Player);
                dispatcher.Dispatch(MediatorEvent.BeginPlay);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 设置游戏桌
    /// </summary>
    private void SetGameTable()
    {
        PlayerModel playerModel = UserInfo.Instance.curPlayerModel;

        int lastID, nextID;
        // Seats 1 to 3 wrap around: seat 1 gets left 3 and right 2, and seat 3 gets left 2 and
        // right 1.
        lastID = playerModel.gamePlayID - 1 > 0 ? playerModel.gamePlayID - 1 : 3;
        nextID = playerModel.gamePlayID + 1 <= 3 ? playerModel.gamePlayID + 1 : 1;

        foreach (PlayerModel item in GameModel.players)
        {
            if (item.gamePlayID == lastID)
            {
                UserInfo.Instance.leftPlayerModel = item;
            }
            else if (item.gamePlayID == nextID)
            {
                UserInfo.Instance.rightPlayerModel = item;
            }
        }

        dispatcher.Dispatch(MediatorEvent.InitGameView);
    }
    /// <summary>
    /// 叫地主
    /// </summary>
    private void QiangDiZhu(object[] parameters)
    {
        // Retain keeps the command alive after Execute, so UpdateDizhuInfo can take later replies;
        // only a reply with a lord set releases it.
        Retain();
        RoomService.dispatcher.AddListener(ServiceEvent.UpdateDiZhuInfo, UpdateDizhuInfo);

        int roomId = (int)parameters[1];
        int curPlayerID = (int)parameters[2];
        int baseScore = (int)parameters[3];
        RoomService.QiangDiZhu(new object[] { roomId, curPlayerID, baseScore });
    }

    /// <summary>
    /// 更新地主状态信息
    /// </summary>
    /// <param name="evt"></param>
    private void UpdateDizhuInfo(IEvent evt)
    {
        GameModel.SetGameModel((GameModel)evt.data);
        dispatcher.Dispatch(MediatorEvent.UpdateRoomInfo);
        // A lordID of 0 means no lord yet, so the listener stays for the next reply.
        if (GameModel.lordID != 0)
        {
            RoomService.dispatcher.RemoveListener(ServiceEvent.UpdateDiZhuInfo, UpdateDizhuInfo);
            Release();
        }
    }
}
