/// <summary>
/// 任务
/// </summary>
public enum JobsElements
{
}
