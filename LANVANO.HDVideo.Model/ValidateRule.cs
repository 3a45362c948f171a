/// <summary>
/// 校验规则
/// </summary>
public enum ValidateRule
{
    /// <summary>
    /// 普通字符串
    /// </summary>
    NormalString = 0,
    /// <summary>
    /// 数字
    /// </summary>
    Number = 1,
    /// <summary>
    /// DateTime类型
    /// </summary>
    DateTime = 2,
    /// <summary>
    /// 统一操作码格式
    /// </summary>
    OperationCode = 3,
    /// <summary>
    /// 统一正整数校验
    /// </summary>
    IsPositiveInteger = 4
}
