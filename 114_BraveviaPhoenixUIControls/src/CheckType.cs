/*
 * Lists six check kinds, from Check_Enum through Check_Func, valued 0 to 5.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    public enum CheckType
    {
        Check_Enum,
        Check_L_G,
        Check_LE_GE,
        Check_L_GE,
        Check_LE_G,
        Check_Func
    }
}
