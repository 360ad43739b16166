/*
 * A Strange View that looks up widgets by name through a GameWindow and raises ViewEvents on its
 * injected dispatcher. Click handlers turn button presses into events. The public functions are
 * called by the mediator to fill in player names, score, multiple and room number, to move the
 * lord icon, and to start the deal animation. Buttons follow the round: all four are hidden at
 * Start, Qiang and BuQiang are shown by InitGameTable and hidden on click, and Chu is shown only
 * for the lord.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;
using UnityEngine;

public class GameView : View
{
    [Inject] public IEventDispatcher dispatcher { get; set; }


    protected override void Awake()
    {
        base.Awake();
        // The window is built and registered in Awake, so the Btn and Txt lookups in Start and
        // later calls find their widgets.
        window = new GameWindow(this);
        window.Register();
    }

    protected override void Start()
    {
        base.Start();
        window.Btn("ChuButton").gameObject.SetActive(false);
        window.Btn("BuChuButton").gameObject.SetActive(false);
        window.Btn("QiangButton").gameObject.SetActive(false);
        window.Btn("BuQiangButton").gameObject.SetActive(false);
    }
    #region 按钮触发方法
    public void QiangButtonOnClick(int qiang)
    {
        // Both buttons are hidden before dispatching, so one bid is sent per display. qiang goes
        // out boxed as an int.
        window.Btn("QiangButton").gameObject.SetActive(false);
        window.Btn("BuQiangButton").gameObject.SetActive(false);
        dispatcher.Dispatch(ViewEvent.QiangDiZhu, qiang);
    }

    public void ChuButtonOnClick()
    {
        var cards = UserInfo.Instance.handCards;
        var selectCards = new System.Collections.Generic.List<CardUI>();
        // Walking backwards collects the selected cards in reverse hand order.
        for (int i = cards.Count - 1; i >= 0; --i)
        {
            if (cards[i].IsSelected)
            {
                selectCards.Add(cards[i]);
            }
        }

        var selectBaseCards = new System.Collections.Generic.List<BaseCard>();
        foreach (var c in selectCards)
        {
            selectBaseCards.Add(c.card);
        }
        // An invalid combination returns before anything is removed, so the hand and the selection
        // stay as they were.
        if (!CardTool.CardsCanPlay(selectBaseCards)) return;

        foreach (var c in selectCards)
        {
            // This only drops the CardUI from UserInfo's handCards list. Nothing here destroys or
            // moves the card objects.
            cards.Remove(c);
        }

        int curPlayerID = UserInfo.Instance.curPlayerModel.gamePlayID;
        int rightPlayerID = UserInfo.Instance.rightPlayerModel.gamePlayID;
        var type = CardTool.CardsComboType(selectBaseCards);
        int count = CardTool.CardsCount(selectBaseCards);
        int weight = CardTool.CardsWeight(selectBaseCards);
        // The receiver must read these positions: current ID, right ID, combo type as a string,
        // count, weight.
        object[] parameters = new object[] { curPlayerID, rightPlayerID, type.ToString(), count, weight };
        dispatcher.Dispatch(ViewEvent.PlayCard, parameters);
    }
    #endregion

    #region 功能函数
    public void InitGameTable(GameModel gameModel)
    {
        window.Txt("CurPlayerName").text = UserInfo.Instance.curPlayerModel.name;
        window.Txt("LeftPlayerName").text = UserInfo.Instance.leftPlayerModel.name;
        window.Txt("RightPlayerName").text = UserInfo.Instance.rightPlayerModel.name;
        window.Txt("ScoreText").text = gameModel.baseScore.ToString();
        window.Txt("MultipleText").text = gameModel.multiple.ToString();
        window.Txt("RoomIDTxt").text = "房间号:" + gameModel.roomId;

        // The bid buttons appear only once the table is filled.
        window.Btn("QiangButton").gameObject.SetActive(true);
        window.Btn("BuQiangButton").gameObject.SetActive(true);
    }

    public void UpdateDiZhuInfo(GameModel gameModel)
    {
        window.Txt("ScoreText").text = gameModel.baseScore.ToString();
        window.Txt("MultipleText").text = gameModel.multiple.ToString();
        // A lordID of 0 skips the icon and card handling; only score and multiple are refreshed.
        int lordID = gameModel.lordID;
        if (lordID != 0)
        {
            Image lordIcon = window.Img("LordIcon");
            // The lord ID is matched against each seat in turn. If none matches, the icon stays
            // where it was.
            if (UserInfo.Instance.curPlayerModel.gamePlayID == lordID)
            {
                lordIcon.rectTransform.position = window.Img("CurPlayerIconBG").rectTransform.position;
                // 地主牌加入手牌
                var handCards = UserInfo.Instance.handCards;
                handCards.AddRange(CardPool.Instance.GetLordCard(CardOwnerType.Player));
                // Sorts ascending by cardWeight, so the lord cards are mixed in by weight before
                // ArrangeCards lays the hand out.
                handCards.Sort((CardUI A, CardUI B) => A.card.cardWeight.CompareTo(B.card.cardWeight));
                RectTransform cardsBeginPosRTransform = window.Img("CurPlayerCards").rectTransform.Find("CardsBeginPos").GetComponent<RectTransform>();
                // The coroutine is started by name, and its arguments are handCards then the start
                // position.
                CoroutineHelper.Instance.TryStartCoroutine("ArrangeCards", new object[] { handCards, cardsBeginPosRTransform });
                window.Btn("ChuButton").gameObject.SetActive(true);
            }
            else if (UserInfo.Instance.leftPlayerModel.gamePlayID == lordID)
            {
                lordIcon.rectTransform.position = window.Img("LeftPlayerIconBG").rectTransform.position;
            }
            else if (UserInfo.Instance.rightPlayerModel.gamePlayID == lordID)
            {
                lordIcon.rectTransform.position = window.Img("RightPlayerIconBG").rectTransform.position;
            }
        }
    }

    public void DealCardsUI()
    {
        RectTransform cardsBeginPosRTransform = window.Img("CurPlayerCards").rectTransform.Find("CardsBeginPos").GetComponent<RectTransform>();

        System.Action actionAfterDealCards = () =>
        {
            // This dispatch leads the mediator to send CommandEvent.UpdateGameModel.
            dispatcher.Dispatch(ViewEvent.UpdateGameModel);
        };
        // The argument order is callback, hand cards, start position.
        CoroutineHelper.Instance.TryStartCoroutine("DealCardsMotion",
                                                   new object[] { actionAfterDealCards, UserInfo.Instance.handCards, cardsBeginPosRTransform });
    }

    #endregion

}
