using System.Collections.Generic;
using System.Linq;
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
            playerCards.Add(CardPool.Instance.SpawnCardUI());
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
        return CardsComboType(cards) != ComboType.None;
    }

    /// <summary>
    /// 牌型判断: by how many cards of each rank there are
    /// </summary>
    public static ComboType CardsComboType(List<BaseCard> cards)
    {
        int[] counts = RankCounts(cards);
        int n = cards.Count;
        int max = counts.Max();
        // The ranks held max times: their number, and whether they run on without a gap up to A.
        int first = System.Array.IndexOf(counts, max);
        int k = counts.Count(c => c == max);
        bool run = System.Array.LastIndexOf(counts, max) - first == k - 1 && first + k - 1 <= 11;
        int rest = n - max * k;
        int pairs = counts.Count(c => c == 2);

        if (n == 2 && counts[13] == 1 && counts[14] == 1) return ComboType.JokerBoom;
        switch (max)
        {
            case 1:
                if (n == 1) return ComboType.Single;
                if (n >= 5 && run) return ComboType.Straight;
                break;
            case 2:
                if (n == 2) return ComboType.Pair;
                if (k >= 3 && run && rest == 0) return ComboType.DoubleStraight;
                break;
            case 3:
                if (k == 1 && rest == 0) return ComboType.Three;
                if (k == 1 && rest == 1) return ComboType.ThreeWithOne;
                if (k == 1 && rest == 2 && pairs == 1) return ComboType.ThreeWithPair;
                if (k >= 2 && run && rest == 0) return ComboType.Plane;
                if (k >= 2 && run && rest == k) return ComboType.PlaneWithSingles;
                if (k >= 2 && run && rest == 2 * k && pairs == k) return ComboType.PlaneWithPairs;
                break;
            case 4:
                if (k == 1 && rest == 0) return ComboType.Boom;
                if (k == 1 && rest == 2) return ComboType.FourWithTwo;
                if (k == 1 && rest == 4 && pairs == 2) return ComboType.FourWithTwoPairs;
                break;
        }
        return ComboType.None;
    }

    public static int CardsCount(List<BaseCard> cards)
    {
        return cards.Count;
    }

    /// <summary>
    /// The rank that decides between two plays of one combo: the lowest of the ranks held most
    /// often, so the three's, the four's, a straight's lowest.
    /// </summary>
    public static int CardsWeight(List<BaseCard> cards)
    {
        int[] counts = RankCounts(cards);
        return System.Array.IndexOf(counts, counts.Max());
    }

    /// <summary>
    /// How many cards of each rank: 0 the 3s (weights 1-4) up to 11 the As and 12 the 2s (49-52),
    /// 13 the small joker (53), 14 the big joker (54).
    /// </summary>
    private static int[] RankCounts(List<BaseCard> cards)
    {
        int[] counts = new int[15];
        foreach (var card in cards)
        {
            counts[card.cardWeight <= 52 ? (card.cardWeight - 1) / 4 : card.cardWeight - 40]++;
        }
        return counts;
    }
}
