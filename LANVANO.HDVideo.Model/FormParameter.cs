/// <summary>
/// Params is a plain string, so its format is left to whoever reads it for the chosen operation.
/// </summary>
public class FormParameter
{
    public FormOperation Operation { get; set; }

    public string Params { get; set; }
}

public enum FormOperation
{
    /// <summary>
    /// 添加
    /// </summary>
    Add = 1,
    /// <summary>
    /// 修改
    /// </summary>
    Modify = 2,
    /// <summary>
    /// 查看
    /// </summary>
    View = 3
}
