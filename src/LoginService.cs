/*
 * Each request puts the injected dispatcher first and the event data second in an object array. It
 * then starts a CoroutineHelper coroutine named after the method, giving the coroutine this
 * dispatcher to reply on. SignOutRequest passes the data alone.
 */
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// 登录注册后台交流Service
/// </summary>
public class LoginService : ILoginService
{
    [Inject] public IEventDispatcher dispatcher { get; set; }

    public void LoginRequest(IEvent evt)
    {
        object[] parameters = { dispatcher, evt.data };
        // nameof keeps the coroutine name equal to the method name, so renaming the method changes
        // which coroutine starts.
        CoroutineHelper.Instance.TryStartCoroutine(nameof(LoginRequest), parameters);
    }

    public void HeartBeatRequest(IEvent evt)
    {
        object[] parameters = { dispatcher, evt.data };
        CoroutineHelper.Instance.TryStartCoroutine(nameof(HeartBeatRequest), parameters);
    }

    public void SignOutRequest(IEvent evt)
    {
        object[] parameters = { evt.data };
        CoroutineHelper.Instance.TryStartCoroutine(nameof(SignOutRequest), parameters);
    }

    public void RegisterRequest(IEvent evt)
    {
        object[] parameters = { dispatcher, evt.data };
        CoroutineHelper.Instance.TryStartCoroutine(nameof(RegisterRequest), parameters);
    }
}
