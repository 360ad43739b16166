using strange.extensions.command.impl;

/// <summary>
/// 出牌
/// </summary>
public class PlayCardsCommand : EventCommand
{
    [Inject]
    public IRoomService RoomService { get; set; }
    [Inject]
    public GameModel GameModel { get; set; }
    public override void Execute()
    {
        //入参：最大者ID、当前玩家ID、牌的类型、牌的数量、牌的权重
        object[] datas = (object[])evt.data;
        // evt.data must hold five items in order: int, int, string, int, int. This only updates
        // the shared GameModel; nothing is sent.
        int biggestPlayerID = (int)datas[0];
        int curPlayerId = (int)datas[1];
        string comboType = (string)datas[2];
        int cardsCount = (int)datas[3];
        int cardsWeight = (int)datas[4];
        GameModel.biggestPlayerID = biggestPlayerID;
        GameModel.curPlayerID = curPlayerId;
        GameModel.comboType = comboType;
        GameModel.cardsCount = cardsCount;
        GameModel.cardsWeight = cardsWeight;
    }
}
