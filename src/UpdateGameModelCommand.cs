/*
 * Requests the room state for the shared model's roomId and waits retained for one CallBack. It
 * copies the reply into the model and dispatches GamePlay with BeginPlay. It then removes its
 * listener and releases.
 */
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
public class UpdateGameModelCommand : EventCommand
{
    [Inject]
    public IRoomService RoomService { get; set; }
    [Inject]
    public GameModel GameModel { get; set; }
    public override void Execute()
    {
        Retain();
        RoomService.dispatcher.AddListener(ServiceEvent.CallBack, RequestCallBack);

        RoomService.UpdateGameModel(GameModel.roomId);
    }

    protected override void RequestCallBack(IEvent evt)
    {
        GameModel.SetGameModel(evt.data as GameModel);
        dispatcher.Dispatch(CommandEvent.GamePlay, new object[] { MediatorEvent.BeginPlay });
        RoomService.dispatcher.RemoveListener(ServiceEvent.CallBack, RequestCallBack);
        Release();
    }
}
