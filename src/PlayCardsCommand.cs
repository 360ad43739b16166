/*
 * Copies one play into the shared GameModel. evt.data must be a five-item object array in the
 * order listed below, and each item must match its cast exactly.
 */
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
        GameModel.biggestPlayerID = (int)datas[0];
        GameModel.curPlayerID = (int)datas[1];
        GameModel.comboType = (string)datas[2];
        GameModel.cardsCount = (int)datas[3];
        GameModel.cardsWeight = (int)datas[4];
    }
}
