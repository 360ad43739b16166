/*
 * Swaps the main scene's windows for the game scene's, then dispatches UpdateGameModel to fetch
 * the room state for the new view.
 */
using strange.extensions.command.impl;

/// <summary>
/// 进入房间
/// </summary>
public class EnterRoomCommand : EventCommand
{
    [Inject]
    public IRoomService RoomService { get; set; }
    [Inject]
    public GameModel GameModel { get; set; }
    public override void Execute()
    {
        WindowsManager.Instance.CloseWindows(SceneType.Main_Scene);
        WindowsManager.Instance.OpenWindows(SceneType.Game_Scene);
        dispatcher.Dispatch(CommandEvent.UpdateGameModel);
    }
}
