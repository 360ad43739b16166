/*
 * Checks the state right after start: only the login panel is open, and the card pool holds each
 * of the 54 weights once, each card showing the sprite named after it. A second test checks that
 * the main menu's PopUp opens the named window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsTheLoginPanelAloneAndPoolsTheCards()
    {
        Scene.Start();
        Assert.Equal(new[] { "LoginPanel" }, Scene.OpenPanels());

        List<CardUI> cards = new List<CardUI>();
        for (int i = 0; i < 3; i++)
        {
            // Three deals of 17 take 51 cards and empty the pool, so the next spawn throws, and
            // the 3 lord cards bring the total to 54.
            CardTool.DealCards(CardOwnerType.Player);
            cards.AddRange(UserInfo.Instance.handCards);
        }
        Assert.ThrowsAny<ArgumentOutOfRangeException>(() => CardPool.Instance.SpawnCardUI());
        cards.AddRange(CardPool.Instance.GetLordCard(CardOwnerType.Player));
        Assert.Equal(Enumerable.Range(1, 54), cards.Select(c => c.card.cardWeight).OrderBy(w => w));
        Assert.All(cards, c => Assert.Equal(c.name, c.GetComponent<Image>().sprite.name));
    }

    [Fact]
    public void MainMenuPopUpOpensItsWindow()
    {
        Scene.Start();
        WindowsManager.Instance.OpenWindows(SceneType.Main_Scene);
        Program.Settle();
        Scene.Get<MainMenuView>().PopUp(WindowType.RegisterFail_PopUp);
        Assert.Contains("RegisterFail_PopUp", Scene.OpenPanels());
    }
}
