using strange.extensions.mediation.impl;

/// <summary>
/// 弹窗: the panel's name is its WindowType; its CloseButton closes it
/// </summary>
public class PopUpView : View
{
    protected override void Awake()
    {
        base.Awake();
        window = new BaseWindow(this);
        window.windowType = (WindowType)System.Enum.Parse(typeof(WindowType), name);
        window.Register();
        window.Btn("CloseButton").onClick.AddListener(window.Close);
    }
}
