/*
 * Describes one seat: its ID, its hand as ints, its name and its property. Both constructors that
 * take data copy the hand list, so later edits to the source list don't change this player. A null
 * hand makes them throw.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerModel
{
    public int gamePlayID;
    public List<int> handCards;//手牌
    public string name;
    public int property;
    public PlayerModel()
    {

    }
    public PlayerModel(string name, int gamePlayID, List<int> handCards, int property)//单人状态
    {
        this.name = name;
        this.gamePlayID = gamePlayID;
        this.handCards = new List<int>(handCards);
        this.property = property;
    }

    public PlayerModel(PlayerModel playerModel) //用于实例化
    {
        this.name = playerModel.name;
        this.gamePlayID = playerModel.gamePlayID;
        this.handCards = new List<int>(playerModel.handCards);
        this.property = playerModel.property;
    }
}
