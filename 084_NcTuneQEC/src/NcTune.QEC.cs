/*
 * Declares CheckType; its first member, NULL, is the enum's default value.
 */
namespace NcTune.QEC
{
    public enum CheckType
    {
        NULL,
        Check_Enum,
        Check_L_G,
        Check_LE_GE,
        Check_L_GE,
        Check_LE_G
    }
}
