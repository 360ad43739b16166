using System.Collections.Generic;
using UnityEngine;

public static class CardTool
{
    /// <summary>
    /// Draws 17 random cards and stores them as the local hand; three calls use all 51 pooled
    /// cards.
    /// </summary>
    public static List<BaseCard> DealCards(CardOwnerType ownerType)
    {
        List<CardUI> playerCards = new List<CardUI>();
        for (int i = 0; i < 17; i++)
        {
            var cardUI = CardPool.Instance.SpawnCardUI();
            playerCards.Add(cardUI);
        }

        // 按权重排序
        playerCards.Sort((CardUI A, CardUI B) => A.card.cardWeight.CompareTo(B.card.cardWeight));

        // Stored as CardUI; the returned BaseCards are the same objects in the same sorted order.
        UserInfo.Instance.handCards = playerCards;//手牌收集

        List<BaseCard> ret = new List<BaseCard>();
        foreach (var card in playerCards)
        {
            ret.Add(card.card);
        }
        return ret;
    }

    public static bool CardsCanPlay(List<BaseCard> cards)
    {
        return true;
    }

    public static ComboType CardsComboType(List<BaseCard> cards)
    {
        return ComboType.Boom;
    }

    public static int CardsCount(List<BaseCard> cards)
    {
        return cards.Count;
    }

    public static int CardsWeight(List<BaseCard> cards)
    {
        return 9;
    }
}
