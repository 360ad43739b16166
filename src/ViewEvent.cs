/// <summary>
/// View 事件
/// </summary>
public enum ViewEvent
{
    Login,
    Register,
    Matching,
    PopUp,
    UpdateGameModel,
    PlayCard,
    QiangDiZhu
}
