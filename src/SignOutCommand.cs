/*
 * Stops all CoroutineHelper coroutines first, so the sign-out request started last is not stopped;
 * HeartBeatOver lets a retained HeartBeatCommand release.
 */
using strange.extensions.command.impl;
public class SignOutCommand : EventCommand
{
    [Inject]
    public ILoginService LoginService { get; set; }

    public override void Execute()
    {
        CoroutineHelper.Instance.StopAllCoroutines();
        LoginService.dispatcher.Dispatch(ServiceEvent.HeartBeatOver);
        LoginService.SignOutRequest(evt);
    }
}
