/*
 * Holds a user's account fields, game counts and owned cosmetics. Plain fields are set through the
 * properties, and jobs, titles and frames are filled by the Init methods. Those methods copy the
 * given collections, so a caller's later changes don't leak in. HasTitle and HasCustomEle index
 * the dictionaries directly. They throw before InitTitleDic or InitCustomDic has run, and they
 * throw for a key that isn't present instead of returning false.
 */
using System.Collections.Generic;

/// <summary>
/// 用户个人信息模型
/// </summary>
public class UserInfoModel
{
    private string id;
    private string psw;
    private string name;
    private int property;
    private CustomModel custom;//已佩戴
    private int gameNumbers;//总局数
    private int winNumbers;//获胜数
    private List<JobsElements> jobs;
    private Dictionary<TitleElements, bool> titleDic;//已获得头衔
    private Dictionary<CustomElements, bool> customDic;//已获得头像框

    public string Id { get => id; set => id = value; }
    public string Psw { get => psw; set => psw = value; }
    public string Name { get => name; set => name = value; }
    public int Property { get => property; set => property = value; }
    public CustomModel Custom { get => custom; set => custom = value; }
    public int GameNumbers { get => gameNumbers; set => gameNumbers = value; }
    public int WinNumbers { get => winNumbers; set => winNumbers = value; }

    public void InitJobs(JobsElements[] jobs)
    {
        this.jobs = new List<JobsElements>(jobs);
    }

    /// <summary>
    /// Stores the reference, not a copy, so later changes to the passed CustomModel show here.
    /// </summary>
    public void InitCustom(CustomModel customModel)
    {
        custom = customModel;
    }

    public void InitTitleDic(Dictionary<TitleElements, bool> dic)
    {
        titleDic = new Dictionary<TitleElements, bool>(dic);
    }

    public void InitCustomDic(Dictionary<CustomElements, bool> dic)
    {
        customDic = new Dictionary<CustomElements, bool>(dic);
    }

    public bool HasTitle(TitleElements title)
    {
        return titleDic[title];
    }

    public bool HasCustomEle(CustomElements customEle)
    {
        return customDic[customEle];
    }
}
