/*
 * Starts the MatchingRequest coroutine with this service's dispatcher first and the request data
 * second.
 */
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// 匹配后台交流service
/// </summary>
public class MatchingService : IMatchingService
{
    [Inject] public IEventDispatcher dispatcher { get; set; }

    public void MatchRequest(IEvent evt)
    {
        object[] parameters = { dispatcher, evt.data };
        CoroutineHelper.Instance.TryStartCoroutine("MatchingRequest", parameters);
    }
}
