/// <summary>
/// Holds userName and psw, both set by the constructor.
/// </summary>
public class UserModel
{
    public string userName;
    public string psw;
    public UserModel(string userName,string psw)
    {
        this.userName = userName;
        this.psw = psw;
    }
}
