/// <summary>
/// 已佩戴的头像信息
/// </summary>
public class CustomModel 
{
    /// <summary>
    /// Backing field for CustomElement; its setter stores any value without checks.
    /// </summary>
    private CustomElements customElement;
    private TitleElements titleElement;

    public CustomElements CustomElement { get => customElement; set => customElement = value; }
    public TitleElements TitleElement { get => titleElement; set => titleElement = value; }
}
