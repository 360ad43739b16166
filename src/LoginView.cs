/*
 * Sends login or register requests as one string holding the id and the password joined by a
 * space. At Start, if a UserModel JSON file exists under persistentDataPath, it reads userName and
 * psw and logs in automatically.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using LitJson;
using System.IO;

public class LoginView : View
{
    [Inject] public IEventDispatcher dispatcher { get; set; }

    protected override void Awake()
    {
        base.Awake();
        window = new LoginWindow(this);
        window.Register();
    }

    protected override void Start()
    {
        base.Start();
        string filePath = UnityEngine.Application.persistentDataPath + "//UserModel";
        // With no saved file, nothing is dispatched and the user must log in by hand.
        if (!File.Exists(filePath)) return;
        StreamReader sr = new StreamReader(filePath);

        JsonData data = JsonMapper.ToObject(sr);
        LoginButtonOnClick(data["userName"].ToString(), data["psw"].ToString());
        sr.Close();
        sr.Dispose();
    }

    public void LoginButtonOnClick(string id, string psw)
    {
        // The receiver gets one string, with the id and the password separated by a single space.
        string IDAndPsw = id + " " + psw;
        dispatcher.Dispatch(ViewEvent.Login, IDAndPsw);
    }

    public void RegisterButtonOnClick(string id, string psw)
    {
        string IDAndPsw = id + " " + psw;
        dispatcher.Dispatch(ViewEvent.Register, IDAndPsw);
    }
}
