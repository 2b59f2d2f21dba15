/*
 * Lists when a changed parameter takes effect, from immediately through reset and restart to power
 * cycle, and the kinds of validity check for parameters.
 */
namespace NcTune
{
    /// <summary>
    /// 参数修改后的生效时间（立即生效，复位有效，重新启动，重新上电）
    /// </summary>
    public enum EffectTimes
    {
        Now,
        Reloaded,
        Restart,
        RestartPower
    }


    /// <summary>
    /// 参数有效判断表基本枚举类型
    /// </summary>
    public enum CheckType
    {
        Check_Enum,
        Check_L_G,
        Check_LE_GE,
        Check_L_GE,
        Check_LE_G,
        Check_Func,
    }
}
