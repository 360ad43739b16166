/*
 * Builds the resident login-scene window and connects its login and register buttons to LoginView.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LoginWindow : BaseWindow
{
    public LoginWindow(View view) : base(view)
    {
        sceneType = SceneType.Login_Scene; windowType = WindowType.Login_Window;
        isResident = true;
    }

    /// <summary>
    /// base.AddListener is not called here; only the LoginButton and RegisterButton keys get
    /// handlers.
    /// </summary>
    public override void AddListener(View view)
    {
        LoginView loginView = view as LoginView;
        foreach (var btn in btnDic)
        {
            switch (btn.Key + "OnClick")
            {
                case "LoginButtonOnClick":
                    // The fields are read at click time, so the current text is sent; inputDic
                    // must hold "IDField" and "PswField", or the click throws
                    // KeyNotFoundException.
                    btn.Value.onClick.AddListener(() => { loginView.LoginButtonOnClick(inputDic["IDField"].text, inputDic["PswField"].text); });
                    break;
                case "RegisterButtonOnClick":
                    btn.Value.onClick.AddListener(() => { loginView.RegisterButtonOnClick(inputDic["IDField"].text, inputDic["PswField"].text); });
                    break;
            }
        }
    }

    public override void Register()
    {
        base.Register();
    }

    /// <summary>
    /// These overrides are empty, so BaseWindow's OnClose and OnShow code does not run for this
    /// window.
    /// </summary>
    protected override void OnClose()
    {
    }

    protected override void OnShow()
    {
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Close()
    {
        base.Close();
    }
}
