/// <summary>
/// Service 事件
/// </summary>
public enum ServiceEvent
{
    CallBack,
    HeartBeatOver,
    UpdateDiZhuInfo
}
