/*
 * Runs the game's HTTP calls and timed card animations as coroutines on one scene object. Callers
 * start a method by name through TryStartCoroutine, passing an object array whose slot order each
 * method reads. Most network methods post a form and poll the request frame by frame. They then
 * report through the IEventDispatcher in slot 0, sending either a success flag or a GameModel
 * parsed by ReadJsonToGameModel. The heartbeat, room polling and lord waiting methods restart
 * themselves with StartCoroutine, so they keep running until StopCoroutines is called.
 */
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Networking;
using strange.extensions.dispatcher.eventdispatcher.api;

public class CoroutineHelper : MonoBehaviour
{
    /// <summary>
    /// Realtime waits ignore Time.timeScale, so these pauses keep their length even if the game is
    /// slowed or paused; each instance is created once and reused by every coroutine that yields
    /// it.
    /// </summary>
    WaitForSecondsRealtime heartBeatTimeWait = new WaitForSecondsRealtime(30);
    WaitForSecondsRealtime roomReadyTimeWait = new WaitForSecondsRealtime(1);
    WaitForSecondsRealtime qiangDiZhuTimeWait = new WaitForSecondsRealtime(1);
    WaitForSecondsRealtime dealCardTimeWait = new WaitForSecondsRealtime(0.04f);

    /// <summary>
    /// Set in Awake, so it stays null until an instance has awakened, and a later Awake replaces
    /// it.
    /// </summary>
    private static CoroutineHelper instance;

    public static CoroutineHelper Instance { get { return instance; } }

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The whole parameters array goes to StartCoroutine as its single argument, so the target
    /// method receives exactly that object[]; an unknown name is logged and the exception is
    /// rethrown to the caller.
    /// </summary>
    public void TryStartCoroutine(string methodName, object[] parameters)
    {
        try
        {
            StartCoroutine(methodName, parameters);
        }
        catch (System.Exception)
        {
            Debug.LogError(methodName + "doesn't exist!");
            throw;
        }
    }

    /// <summary>
    /// This also ends the self-restarting heartbeat, room polling and lord waiting loops, since
    /// each of them runs as a coroutine on this object.
    /// </summary>
    public void StopCoroutines()
    {
        StopAllCoroutines();
    }

    #region 协程方法

    /// <summary>
    /// Slot 0 is the dispatcher and slot 1 holds the credentials; on an exact "OK" body it saves
    /// the user to disk and into UserInfo, then dispatches CallBack with true, otherwise with
    /// false.
    /// </summary>
    IEnumerator LoginRequest(object[] parameters)
    {
        bool isSuccessful = false;

        WWWForm form = new WWWForm();
        // Expects "id psw" separated by one space, e.g. "u1 pw1" gives id "u1" and psw "pw1"; with
        // no space, str[1] is out of range and throws.
        var str = parameters[1].ToString().Split(' ');
        form.AddField("id", str[0]);
        form.AddField("psw", str[1]);
        UnityWebRequest request = UnityWebRequest.Post("game-server.example/userLogin.do", form);
        // The budget counts frames, not seconds: at 60 frames per second, 9000 frames is about 150
        // seconds.
        int waitTime = 9000;

        request.SendWebRequest();

        while (!request.isHttpError && !request.isDone && waitTime > 0)
        {
            waitTime--;
            yield return null;
        }

        if (request.isHttpError || !request.isDone || waitTime < 0)
        {
            Debug.Log("Http 登陆请求失败");
            yield return null;
        }

        string result = request.downloadHandler.text;
        if (result == "OK")
        {
            isSuccessful = true;
            
            // CreateText truncates any earlier file, so only the latest successful login is
            // stored, as one line of JSON.
            string filePath = Application.persistentDataPath + "//UserModel";
            FileInfo file = new FileInfo(filePath);
            StreamWriter sw = file.CreateText();
            UserModel userModel = new UserModel(str[0], str[1]);
            string json = LitJson.JsonMapper.ToJson(userModel);
            sw.WriteLine(json);
            sw.Close();
            sw.Dispose();
            UserInfo.Instance.userModel = userModel;
        }
        else
        {
            isSuccessful = false;
        }

        // CallBack is dispatched on both outcomes, so listeners must read the bool payload rather
        // than treat the event itself as success.
        IEventDispatcher dispatcher = (IEventDispatcher)parameters[0];
        dispatcher.Dispatch(ServiceEvent.CallBack, isSuccessful);
    }

    /// <summary>
    /// Same flow and slots as LoginRequest without saving anything; it then waits 30 realtime
    /// seconds and starts a fresh copy of itself with the same parameters.
    /// </summary>
    IEnumerator HeartBeatRequest(object[] parameters)
    {
        bool isSuccessful = false;

        WWWForm form = new WWWForm();
        var str = parameters[1].ToString().Split(' ');
        form.AddField("id", str[0]);
        form.AddField("psw", str[1]);
        UnityWebRequest request = UnityWebRequest.Post("game-server.example/hello", form);
        // 500 frames is roughly 8 seconds at 60 frames per second, a much shorter budget than the
        // other requests.
        int waitTime = 500;

        request.SendWebRequest();

        while (!request.isHttpError && !request.isDone && waitTime > 0)
        {
            waitTime--;
            yield return null;
        }

        if (request.isHttpError || !request.isDone || waitTime < 0)
        {
            Debug.Log("心跳包请求失败");
            yield return null;
        }

        string result = request.downloadHandler.text;
        if (result == "OK")
        {
            isSuccessful = true;
        }
        else
        {
            isSuccessful = false;
        }

        IEventDispatcher dispatcher = (IEventDispatcher)parameters[0];
        dispatcher.Dispatch(ServiceEvent.CallBack, isSuccessful);

        yield return heartBeatTimeWait;
        StartCoroutine("HeartBeatRequest", parameters);
    }

    /// <summary>
    /// Unlike the other requests, slot 0 holds the user id itself; the request is sent without
    /// waiting for a reply, and nothing is dispatched.
    /// </summary>
    IEnumerator SignOutRequest(object[] parameters)
    {
        WWWForm form = new WWWForm();
        form.AddField("id", parameters[0].ToString());
        UnityWebRequest request = UnityWebRequest.Post("game-server.example/userLogout", form);
        request.SendWebRequest();
        yield return null;
    }

    IEnumerator RegisterRequest(object[] parameters)
    {
        bool isSuccessful = false;

        WWWForm form = new WWWForm();
        var str = parameters[1].ToString().Split(' ');
        form.AddField("id", str[0]);
        form.AddField("psw", str[1]);
        UnityWebRequest request = UnityWebRequest.Post("game-server.example/userRegister.do", form);
        int waitTime = 9000;

        request.SendWebRequest();

        while (!request.isHttpError && !request.isDone && waitTime > 0)
        {
            waitTime--;
            yield return null;
        }

        if (request.isHttpError || !request.isDone || waitTime < 0)
        {
            Debug.Log("Http 注册请求失败");
            yield return null;
        }

        string result = request.downloadHandler.text;
        if (result == "OK")
        {
            isSuccessful = true;
        }
        else
        {
            isSuccessful = false;
        }

        IEventDispatcher dispatcher = (IEventDispatcher)parameters[0];
        dispatcher.Dispatch(ServiceEvent.CallBack, isSuccessful);
    }

    /// <summary>
    /// Slot 1 holds "id level"; when the request completes, the response body is parsed into a
    /// GameModel and dispatched as the CallBack payload.
    /// </summary>
    IEnumerator MatchingRequest(object[] parameters)
    {
        WWWForm form = new WWWForm();
        var str = parameters[1].ToString().Split(' ');
        form.AddField("id", str[0]);
        form.AddField("level", str[1]);
        UnityWebRequest request = UnityWebRequest.Post("game-server.example/gameRoom.do", form);
        int waitTime = 9000;

        request.SendWebRequest();

        while (!request.isHttpError && !request.isDone && waitTime > 0)
        {
            waitTime--;
            yield return null;
        }

        if (request.isHttpError || !request.isDone || waitTime < 0)
        {
            Debug.Log("Http 匹配请求失败");
            yield return null;
        }
        else
        {
            IEventDispatcher dispatcher = (IEventDispatcher)parameters[0];
            GameModel gameModelFromJson = ReadJsonToGameModel(request.downloadHandler.text);
            dispatcher.Dispatch(ServiceEvent.CallBack, gameModelFromJson);
        }
    }

    IEnumerator UpdateGameModelRequest(object[] parameters)
    {
        WWWForm form = new WWWForm();
        // Slot 1 must be a boxed int; the cast unboxes it and throws InvalidCastException for any
        // other boxed type, such as long.
        int roomId = (int)parameters[1];
        form.AddField("room", roomId);
        UnityWebRequest request = UnityWebRequest.Post("game-server.example/gameRoomPlayer.do", form);
        int waitTime = 9000;

        request.SendWebRequest();

        while (!request.isHttpError && !request.isDone && waitTime > 0)
        {
            waitTime--;
            yield return null;
        }

        if (request.isHttpError || !request.isDone || waitTime < 0)
        {
            Debug.Log("更新GameModel请求失败");
            yield return null;
        }
        else
        {
            IEventDispatcher dispatcher = (IEventDispatcher)parameters[0];
            GameModel gameModelFromJson = ReadJsonToGameModel(request.downloadHandler.text);
            // Only a room with exactly three players is reported; otherwise it waits one realtime
            // second and polls again, so a CallBack from here means the room is full.
            if (gameModelFromJson.players.Count == 3)
            {
                dispatcher.Dispatch(ServiceEvent.CallBack, gameModelFromJson);
            }
            else
            {
                yield return roomReadyTimeWait;
                StartCoroutine("UpdateGameModelRequest", parameters);
            }
        }
    }

    /// <summary>
    /// Slots hold the dispatcher, room id, player id and base score, all as boxed ints; the parsed
    /// reply is sent as UpdateDiZhuInfo.
    /// </summary>
    IEnumerator QiangDiZhuRequest(object[] parameters)
    {
        WWWForm form = new WWWForm();

        int roomID = (int)parameters[1];
        int playerID = (int)parameters[2];
        int baseScore = (int)parameters[3];
        form.AddField("roomID", roomID);
        form.AddField("playerID", playerID);
        form.AddField("baseScore", baseScore);

        UnityWebRequest request = UnityWebRequest.Post("game-server.example/gamePrepare.do", form);
        int waitTime = 9000;

        request.SendWebRequest();

        while (!request.isHttpError && !request.isDone && waitTime > 0)
        {
            waitTime--;
            yield return null;
        }

        if (request.isHttpError || !request.isDone || waitTime < 0)
        {
            Debug.Log("Http 准备请求失败");
            yield break;
        }

        IEventDispatcher dispatcher = (IEventDispatcher)parameters[0];
        GameModel gameModelFromJson = ReadJsonToGameModel(request.downloadHandler.text);
        dispatcher.Dispatch(ServiceEvent.UpdateDiZhuInfo, gameModelFromJson);

        // A lordID of 0 means no lord has been decided yet, so polling continues in
        // WaitLordRequest with the same parameters.
        if (gameModelFromJson.lordID == 0)
            StartCoroutine("WaitLordRequest", parameters);
    }

    /// <summary>
    /// Waits one realtime second, then posts the room and player ids without a base score. It
    /// restarts itself after a failed request or while lordID is still 0, so it ends only once a
    /// reply carries a nonzero lordID.
    /// </summary>
    IEnumerator WaitLordRequest(object[] parameters)
    {
        yield return qiangDiZhuTimeWait;

        IEventDispatcher dispatcher = (IEventDispatcher)parameters[0];
        WWWForm form = new WWWForm();
        form.AddField("roomID", (int)parameters[1]);
        form.AddField("playerID", (int)parameters[2]);
        UnityWebRequest request = UnityWebRequest.Post("game-server.example/gamePrepare.do", form);
        int waitTime = 9000;

        request.SendWebRequest();

        while (!request.isHttpError && !request.isDone && waitTime > 0)
        {
            waitTime--;
            yield return null;
        }

        if (request.isHttpError || !request.isDone || waitTime < 0)
        {
            Debug.Log("等待地主归属请求");
            StartCoroutine("WaitLordRequest", parameters);
            yield break;
        }

        GameModel gameModelFromJson = ReadJsonToGameModel(request.downloadHandler.text);
        dispatcher.Dispatch(ServiceEvent.UpdateDiZhuInfo, gameModelFromJson);

        if (gameModelFromJson.lordID == 0)
            StartCoroutine("WaitLordRequest", parameters);
    }

#endregion

    /// <summary>
    /// Slots hold the completion action, the cards and the parent. Each card sits 25 units right of
    /// the previous one, so 17 cards span x 0 to 400 and take about 0.68 realtime seconds before
    /// the action runs.
    /// </summary>
    IEnumerator DealCardsMotion(object[] parameters)
    {
        System.Action actionAfterDealCards = (System.Action)parameters[0];
        System.Collections.Generic.List<CardUI> cards = (System.Collections.Generic.List<CardUI>)parameters[1];
        RectTransform parent = (RectTransform)parameters[2];

        for (int i = 0; i < cards.Count; ++i)
        {
            CardUI cardUI = cards[i];
            cardUI.SetParent(parent);
            cardUI.SetPos(new Vector3(i * 25, 0, 0));
            yield return dealCardTimeWait;
        }

        actionAfterDealCards();
    }

    /// <summary>
    /// Same layout as DealCardsMotion, but the list is in slot 0 and the parent in slot 1, it moves
    /// one card per frame, and there is no completion action.
    /// </summary>
    IEnumerator ArrangeCards(object[] parameters)
    {
        System.Collections.Generic.List<CardUI> cards = (System.Collections.Generic.List<CardUI>)parameters[0];
        RectTransform parent = (RectTransform)parameters[1];
        for (int i = 0; i < cards.Count; ++i)
        {
            CardUI cardUI = cards[i];
            cardUI.SetParent(parent);
            cardUI.SetPos(new Vector3(i * 25, 0, 0));
            yield return 0;
        }
    }

    /// <summary>
    /// Uses scaled WaitForSeconds, so unlike the realtime fields the delay stretches with
    /// Time.timeScale; slot 1 must be a boxed float, because a boxed double or int fails the
    /// unboxing cast.
    /// </summary>
    IEnumerator InvokeAction(object[] parameters)
    {
        System.Action action = (System.Action)parameters[0];
        float timeWait = (float)parameters[1];
        yield return new WaitForSeconds(timeWait);
        action();
    }

    #region 工具方法

    /// <summary>
    /// Round-trips the server text through a file in persistentDataPath before parsing it. The
    /// parsed model is then written back out as JSON to a second file, or a failure note is written
    /// when parsing gave null; the returned model may be null.
    /// </summary>
    public GameModel ReadJsonToGameModel(string json)
    {
        string filePath = Application.persistentDataPath + "//JsonFromService.json";
        if (File.Exists(filePath))
            File.Delete(filePath);
        // Regex.Unescape turns escape sequences into real characters, e.g. \" becomes ", so
        // escaped JSON text becomes parseable JSON.
        File.WriteAllText(filePath, Regex.Unescape(json));
        StreamReader sr = new StreamReader(filePath);
        GameModel gameModel = null;
        try
        {
            gameModel = LitJson.JsonMapper.ToObject<GameModel>(sr.ReadToEnd());
        }
        catch (System.Exception)
        {
            Debug.LogWarning("GameModel Json格式不对");
            sr.Close();
            throw;
        }
        if (gameModel == null)
        { Debug.LogWarning("server json to gamemodel fail"); Debug.LogWarning(sr.ReadToEnd()); }
        sr.Close();
        sr.Dispose();

        filePath = Application.persistentDataPath + "//GameModelJson.json";
        if (File.Exists(filePath))
            File.Delete(filePath);

        if (gameModel == null)
            json = "服务器json转GameModel失败";
        else
            json = LitJson.JsonMapper.ToJson(gameModel);
        File.WriteAllText(filePath, Regex.Unescape(json));

        return gameModel;
    }

    #endregion
}
