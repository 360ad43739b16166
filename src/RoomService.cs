using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// 房间内的一切交互与后台交流
/// </summary>
public class RoomService : IRoomService
{
    [Inject]
    public IEventDispatcher dispatcher { get; set; }
    public void QiangDiZhu(object[] parameters)
    {
        int roomID = (int)parameters[0];
        int curPlayerId = (int)parameters[1];
        int baseScore = (int)parameters[2];
        // The dispatcher comes first, so the reply is raised on this service's dispatcher; the
        // order is dispatcher, room, player, base score.
        object[] request = { dispatcher,roomID, curPlayerId, baseScore };
        CoroutineHelper.Instance.TryStartCoroutine("QiangDiZhuRequest", request);
    }

    public void UpdateGameModel(int roomID)
    {
        object[] parameters = { dispatcher, roomID };
        CoroutineHelper.Instance.TryStartCoroutine("UpdateGameModelRequest", parameters);
    }
}
