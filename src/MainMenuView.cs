using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

public class MainMenuView : View
{
    [Inject] public IEventDispatcher dispatcher { get; set; }

    protected override void Awake()
    {
        base.Awake();
        window = new MainMenuWindow(this);
        window.Register();
    }

    public void MatchingButtonOnClick(int level)
    {
        string IDAndLevel = UserInfo.Instance.userModel.userName + " " + level;
        dispatcher.Dispatch(ViewEvent.Matching, IDAndLevel);
    }

    public void PopUp(WindowType windowType)
    {
        dispatcher.Dispatch(ViewEvent.PopUp, windowType);
    }
}
