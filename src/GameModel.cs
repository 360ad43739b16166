/*
 * Holds the room, lord and current-play state that the context shares as one singleton.
 * SetGameModel copies another instance field by field and builds new lord-card and player lists.
 * Later changes to the source therefore don't reach this model.
 */
using System.Collections.Generic;

public class GameModel
{
    // 房间信息
    public int roomId; // 当前房间Id
    public int baseScore; // 底分
    public int multiple; // 倍数
    public List<PlayerModel> players; //当前房间玩家状态
    //地主信息
    public int lordID;
    public List<BaseCard> lordCards;//保存地主牌
    //非静态广播信息
    public int biggestPlayerID;//最大出牌玩家
    public int curPlayerID;//此刻玩家
    public string comboType;//牌型
    public int cardsCount;//牌数
    public int cardsWeight;//权值

    /// <summary>
    /// Throws if the source's lordCards or players is null; each PlayerModel copy also copies its
    /// hand list.
    /// </summary>
    public void SetGameModel(GameModel gameModel)
    {
        this.roomId = gameModel.roomId;
        this.baseScore = gameModel.baseScore;
        this.multiple = gameModel.multiple;
        this.lordID = gameModel.lordID;
        this.biggestPlayerID = gameModel.biggestPlayerID;
        this.curPlayerID = gameModel.curPlayerID;
        this.comboType = gameModel.comboType;
        this.cardsCount = gameModel.cardsCount;
        this.cardsWeight = gameModel.cardsWeight;
        this.lordCards = new List<BaseCard>(gameModel.lordCards);
        this.players = new List<PlayerModel>();
        foreach (var item in gameModel.players)
        {
            players.Add(new PlayerModel(item));
        }
    }
}
