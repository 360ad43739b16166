using System.Collections.Generic;
using System.Linq;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;

public class CardTests : System.IDisposable
{
    private readonly GameServer server = Scene.Server();

    public void Dispose() => server.Stop();

    /// <summary>
    /// Holds only an injected GameModel, so the context's injection binder can hand over the model
    /// the game itself uses.
    /// </summary>
    private class Probe
    {
        [Inject] public GameModel gameModel { get; set; }
    }

    /// <summary>
    /// A hand must be sorted by ascending cardWeight and laid out under CardsBeginPos 25 units
    /// apart in x, so the card at index 3 sits at (75, 0, 0).
    /// </summary>
    private static void AssertLaidOutInOrder(List<CardUI> hand)
    {
        Assert.Equal(hand.Select(c => c.card.cardWeight).OrderBy(w => w), hand.Select(c => c.card.cardWeight));
        for (int i = 0; i < hand.Count; i++)
        {
            Assert.Equal("CardsBeginPos", hand[i].transform.parent.name);
            Assert.Equal(new Vector3(i * 25, 0, 0), hand[i].transform.localPosition);
        }
    }

    [Fact]
    public void EnteringTheRoomDealsSeventeenCardsInOrder()
    {
        ServerTests.EnterRoom();
        Program.Do("wait 1");
        Assert.Equal(17, UserInfo.Instance.handCards.Count);
        AssertLaidOutInOrder(UserInfo.Instance.handCards);
    }

    [Fact]
    public void AClickLiftsACardAndASecondLowersIt()
    {
        ServerTests.EnterRoom();
        Program.Do("wait 1");
        CardUI card = UserInfo.Instance.handCards[3];
        Program.Do("click " + card.name);
        Assert.True(card.IsSelected);
        // Index 3 lies at x 3 × 25 = 75, and a selected card is raised 20 in y; the second click
        // puts it back to 0.
        Assert.Equal(new Vector3(75, 20, 0), card.transform.localPosition);
        Program.Do("click " + card.name);
        Assert.Equal(new Vector3(75, 0, 0), card.transform.localPosition);
    }

    /// <summary>carol, seat 3, bids and the other two pass: carol is the lord.</summary>
    private static void BecomeLord()
    {
        ServerTests.EnterRoom();
        Program.Do("wait 1");
        Program.Do("click QiangButton");
        Scene.Post("gamePrepare.do", "roomID=1&playerID=1&baseScore=0");
        Scene.Post("gamePrepare.do", "roomID=1&playerID=2&baseScore=0");
        Program.Do("wait 1.5");
    }

    [Fact]
    public void TheLordTakesTheThreeLordCards()
    {
        BecomeLord();
        Assert.Equal(GameObject.Find("CurPlayerIconBG").transform.position, GameObject.Find("LordIcon").transform.position);
        Assert.Equal(20, UserInfo.Instance.handCards.Count);
        // xUnit's Subset takes the superset first, so every lord card must be in the hand.
        Assert.Subset(UserInfo.Instance.handCards.ToHashSet(), CardPool.Instance.GetLordCard(CardOwnerType.Player).ToHashSet());
        AssertLaidOutInOrder(UserInfo.Instance.handCards);
        Assert.NotNull(GameObject.Find("ChuButton"));
    }

    [Fact]
    public void PlayingTakesAValidSelectionFromTheHandIntoTheGameModel_AndLeavesAnInvalidOne()
    {
        BecomeLord();
        GameModel gameModel = ((Probe)Object.FindObjectOfType<ContextView>().context.injectionBinder.Inject(new Probe())).gameModel;
        List<CardUI> hand = UserInfo.Instance.handCards;
        // Of 20 sorted cards, the first and last can never be a pair or the two jokers, since at
        // most four cards share a rank. Selecting both is therefore an invalid play that leaves
        // the hand and the model unchanged.
        CardUI low = hand[0], high = hand[19];

        Program.Do("click " + low.name);
        Program.Do("click " + high.name);
        Program.Do("click ChuButton");
        Assert.Equal(20, hand.Count);
        Assert.Null(gameModel.comboType);

        Program.Do("click " + high.name);
        Program.Do("click ChuButton");
        Assert.DoesNotContain(low, hand);
        Assert.Equal(19, hand.Count);
        // Carol, in seat 3, now holds the biggest play, and the turn moves on to seat 1.
        Assert.Equal(3, gameModel.biggestPlayerID);
        Assert.Equal(1, gameModel.curPlayerID);
        Assert.Equal("Single", gameModel.comboType);
        Assert.Equal(1, gameModel.cardsCount);
        // The model's weight is the rank index, (cardWeight - 1) / 4: weight 9, the first 5, gives
        // 2.
        Assert.Equal((low.card.cardWeight - 1) / 4, gameModel.cardsWeight);
    }

    /// <summary>Cards by rank, 3456789TJQKA2 then x and X the jokers.</summary>
    private static List<BaseCard> Cards(string ranks) =>
        ranks.Select((c, i) => new BaseCard
        {
            cardWeight = c == 'x' ? 53 : c == 'X' ? 54 : "3456789TJQKA2".IndexOf(c) * 4 + 1 + ranks.Take(i).Count(o => o == c)
        }).ToList();

    /// <summary>
    /// Cards gives each rank the weight index × 4 + 1, plus the count of earlier equal ranks, so
    /// "55" becomes 9 and 10. The expected weight is the rank index of the combo's main part, such
    /// as the triple in "6555" or the lowest card of a straight in any order, and 13 for the
    /// jokers.
    /// </summary>
    [Theory]
    [InlineData("5", ComboType.Single, 2)]
    [InlineData("55", ComboType.Pair, 2)]
    [InlineData("555", ComboType.Three, 2)]
    [InlineData("6555", ComboType.ThreeWithOne, 2)]
    [InlineData("55566", ComboType.ThreeWithPair, 2)]
    [InlineData("73645", ComboType.Straight, 0)]
    [InlineData("TJQKA", ComboType.Straight, 7)]
    [InlineData("334455", ComboType.DoubleStraight, 0)]
    [InlineData("555666", ComboType.Plane, 2)]
    [InlineData("55566634", ComboType.PlaneWithSingles, 2)]
    [InlineData("5556663344", ComboType.PlaneWithPairs, 2)]
    [InlineData("555534", ComboType.FourWithTwo, 2)]
    [InlineData("55553344", ComboType.FourWithTwoPairs, 2)]
    [InlineData("5555", ComboType.Boom, 2)]
    [InlineData("xX", ComboType.JokerBoom, 13)]
    [InlineData("", ComboType.None, 0)]
    [InlineData("3456", ComboType.None, 0)]
    [InlineData("JQKA2", ComboType.None, 0)]
    [InlineData("34", ComboType.None, 0)]
    [InlineData("55534", ComboType.None, 0)]
    [InlineData("555777", ComboType.None, 0)]
    [InlineData("QQKKAA22", ComboType.None, 0)]
    public void CardRules(string ranks, ComboType combo, int weight)
    {
        List<BaseCard> cards = Cards(ranks);
        Assert.Equal(combo, CardTool.CardsComboType(cards));
        Assert.Equal(combo != ComboType.None, CardTool.CardsCanPlay(cards));
        if (combo != ComboType.None) Assert.Equal(weight, CardTool.CardsWeight(cards));
    }
}
