using strange.extensions.mediation.impl;

public class MainMenuWindow : BaseWindow
{
    public MainMenuWindow(View view) : base(view)
    {
        sceneType = SceneType.Main_Scene; windowType = WindowType.MainMenu_Window;
        isResident = true;
    }

    public override void AddListener(View view)
    {
        MainMenuView mainMenuView = view as MainMenuView;
        foreach (var btn in btnDic)
        {
            switch (btn.Key + "OnClick")
            {
                case "MatchingButtonOnClick":
                    btn.Value.onClick.AddListener(() => { mainMenuView.MatchingButtonOnClick(1); });
                    break;
            }
        }
    }
}
