using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// 房间后台交流
/// </summary>
public interface IRoomService
{
    IEventDispatcher dispatcher { get; set; }
    void QiangDiZhu(object[] parameters);
    void UpdateGameModel(int roomID);
}
