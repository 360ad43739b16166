/*
 * Connects GameView to the shared dispatcher in both directions. View events are passed on as
 * command events, and mediator events update the view. OnRegister attaches the listeners and then
 * asks for GamePlay with InitGameView. OnRemove detaches exactly the same six listener pairs.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class GameMediator : EventMediator
{
    [Inject] public GameView gameView { get; set; }
    [Inject] public GameModel GameModel { get; set; }

    public override void OnRegister()
    {
        gameView.dispatcher.AddListener(ViewEvent.UpdateGameModel, CallUpdateGameModelCommand);
        gameView.dispatcher.AddListener(ViewEvent.PlayCard, CallPlayCardsCommand);
        gameView.dispatcher.AddListener(ViewEvent.QiangDiZhu, CallQiangDiZhuCommand);
        dispatcher.AddListener(MediatorEvent.InitGameView, InitGameView);
        dispatcher.AddListener(MediatorEvent.UpdateRoomInfo, UpdateRoomUI);
        dispatcher.AddListener(MediatorEvent.BeginPlay, SetTableUI);
        // This is dispatched only after all listeners are attached, so any
        // MediatorEvent.InitGameView raised in response reaches InitGameView.
        dispatcher.Dispatch(CommandEvent.GamePlay, new object[] { MediatorEvent.InitGameView });
    }

    public override void OnRemove()
    {
        // Each pair must mirror OnRegister, or the shared dispatcher keeps calling methods on this
        // removed mediator.
        gameView.dispatcher.RemoveListener(ViewEvent.UpdateGameModel, CallUpdateGameModelCommand);
        gameView.dispatcher.RemoveListener(ViewEvent.PlayCard, CallPlayCardsCommand);
        gameView.dispatcher.RemoveListener(ViewEvent.QiangDiZhu, CallQiangDiZhuCommand);
        dispatcher.RemoveListener(MediatorEvent.InitGameView, InitGameView);
        dispatcher.RemoveListener(MediatorEvent.UpdateRoomInfo, UpdateRoomUI);
        dispatcher.RemoveListener(MediatorEvent.BeginPlay, SetTableUI);
    }

    void InitGameView(IEvent evt)
    {
        gameView.InitGameTable(GameModel);
    }
    void SetTableUI()
    {
        gameView.DealCardsUI();
    }
    void CallUpdateGameModelCommand()
    {
        dispatcher.Dispatch(CommandEvent.UpdateGameModel);
    }
    void CallPlayCardsCommand(IEvent evt)
    {
        // The object[] built by GameView.ChuButtonOnClick is passed through unchanged as the
        // command's data.
        dispatcher.Dispatch(CommandEvent.PlayCards, evt.data);
    }
    void CallQiangDiZhuCommand(IEvent evt)
    {
        // The payload order is event, room, player, score. evt.data must be a boxed int, as
        // GameView.QiangButtonOnClick sends; any other type makes the unboxing cast throw.
        int roomID = GameModel.roomId;
        int playerID = UserInfo.Instance.curPlayerModel.gamePlayID;
        int baseScore = (int)evt.data;
        object[] parameters = new object[] { MediatorEvent.QiangDiZhu, roomID, playerID, baseScore };
        dispatcher.Dispatch(CommandEvent.GamePlay, parameters);
    }

    void UpdateRoomUI(IEvent evt)
    {
        gameView.UpdateDiZhuInfo(GameModel);
    }
}
