using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 窗口基类: a view's panel, its objects found by name
/// </summary>
public class BaseWindow
{
    public SceneType sceneType;
    public WindowType windowType;
    public bool isResident;
    protected View view;
    protected Dictionary<string, Button> btnDic;
    protected Dictionary<string, InputField> inputDic;
    private Dictionary<string, Text> txtDic;
    private Dictionary<string, Image> imgDic;

    public BaseWindow(View view)
    {
        this.view = view;
    }

    /// <summary>
    /// Collects the view's objects, inactive ones too, hands the window to WindowsManager and adds
    /// the listeners.
    /// </summary>
    public virtual void Register()
    {
        btnDic = Collect<Button>();
        inputDic = Collect<InputField>();
        txtDic = Collect<Text>();
        imgDic = Collect<Image>();
        WindowsManager.Instance.AddWindow(this);
        AddListener(view);
    }

    private Dictionary<string, T> Collect<T>() where T : Component
    {
        Dictionary<string, T> dic = new Dictionary<string, T>();
        foreach (var item in view.GetComponentsInChildren<T>(true))
        {
            dic[item.name] = item;
        }
        return dic;
    }

    public virtual void AddListener(View view)
    {
    }

    public virtual void RemoveListener()
    {
        foreach (var btn in btnDic.Values)
        {
            btn.onClick.RemoveAllListeners();
        }
    }

    public virtual void Show()
    {
        view.gameObject.SetActive(true);
        OnShow();
    }

    public virtual void Close()
    {
        view.gameObject.SetActive(false);
        OnClose();
    }

    protected virtual void OnShow()
    {
    }

    protected virtual void OnClose()
    {
    }

    public Button Btn(string name) => btnDic[name];

    public Text Txt(string name) => txtDic[name];

    public Image Img(string name) => imgDic[name];
}
