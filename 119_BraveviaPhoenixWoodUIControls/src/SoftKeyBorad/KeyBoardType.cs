/*
 * Keyboard layouts numbered from 1: NUM 1, ABC 2, SYMBOL 3.
 */
namespace Bravevia.Phoenix.Wood.UI.Controls.SoftKeyBorad
{
    public enum KeyBoardType
    {
        NUM = 1,
        ABC,
        SYMBOL
    }
}
