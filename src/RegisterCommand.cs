/*
 * Shows loading, sends a registration and waits retained for one bool CallBack. It removes its
 * listener before anything else, so a later CallBack can't reach this command again. It then opens
 * a success or failure popup, closes loading and releases.
 */
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// 注册
/// </summary>
public class RegisterCommand : EventCommand
{
    [Inject]
    public ILoginService LoginService { get; set; }
    public override void Execute()
    {
        Retain();
        WindowsManager.Instance.OpenWindow(WindowType.Loading_PopUp);
        LoginService.dispatcher.AddListener(ServiceEvent.CallBack, RequestCallBack);
        LoginService.RegisterRequest(evt);
    }

    protected override void RequestCallBack(IEvent evt)
    {
        LoginService.dispatcher.RemoveListener(ServiceEvent.CallBack, RequestCallBack);
        bool result = (bool)evt.data;
        if (result)
        {
            WindowsManager.Instance.OpenWindow(WindowType.RegisterSuccess_PopUp);
        }
        else
        {
            WindowsManager.Instance.OpenWindow(WindowType.RegisterFail_PopUp);
        }
        WindowsManager.Instance.CloseWindow(WindowType.Loading_PopUp);
        Release();
    }
}
