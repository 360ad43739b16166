/// <summary>
/// Mediator 事件
/// </summary>
public enum MediatorEvent
{
    InitGameView,
    UpdateRoomInfo,
    BeginPlay,
    QiangDiZhu
}
