/// <summary>
/// 校验方法
/// </summary>
public enum VmCheckMethod
{
    /// <summary>
    /// Values start at 1, so a default of zero matches no method.
    /// </summary>
    Process = 1,
    PhysicalAddress = 2,
    ComputerName = 3
}
