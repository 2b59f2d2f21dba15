/*
 * Enums for a log entry's flag and for its type; the flag members carry DescriptionAttribute
 * display text that EnumHelper reads.
 */
namespace Log.AddIn.Model
{
    public enum EFlagType
    {
        [System.ComponentModel.Description("错误")]
        Error,
        [System.ComponentModel.Description("警告")]
        Warning,
        [System.ComponentModel.Description("信息")]
        Information,
        [System.ComponentModel.Description("内部信息")]
        Inner,
    }

    public enum ELogType
    {
        Event,
        StateIn,
    }
}
