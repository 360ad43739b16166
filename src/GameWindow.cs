/*
 * Builds the resident game-scene window and wires its bidding and play buttons to GameView; every
 * other override simply defers to BaseWindow.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

public class GameWindow : BaseWindow
{
    public GameWindow(View view) : base(view)
    {
        sceneType = SceneType.Game_Scene; windowType = WindowType.Game_Window;
        isResident = true;
    }

    /// <summary>
    /// Base wiring runs first. Each button in btnDic is then matched by its key plus "OnClick", so
    /// a key of "QiangButton" hits the first case, and keys without a case get no extra handler.
    /// </summary>
    public override void AddListener(View view)
    {
        base.AddListener(view);
        var gameView = view as GameView;
        foreach (var btn in btnDic)
        {
            switch (btn.Key + "OnClick")
            {
                case "QiangButtonOnClick":
                    // Both bidding buttons call the same view method, passing 1 for the Qiang
                    // button and 0 for BuQiang.
                    btn.Value.onClick.AddListener(() => { gameView.QiangButtonOnClick(1); });
                    break;
                case "BuQiangButtonOnClick":
                    btn.Value.onClick.AddListener(() => { gameView.QiangButtonOnClick(0); });
                    break;
                case "ChuButtonOnClick":
                    btn.Value.onClick.AddListener(() => { gameView.ChuButtonOnClick(); });
                    break;
            }
        }
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Register()
    {
        base.Register();
    }

    public override void RemoveListener()
    {
        base.RemoveListener();
    }

    public override void Show()
    {
        base.Show();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void OnShow()
    {
        base.OnShow();
    }
}
