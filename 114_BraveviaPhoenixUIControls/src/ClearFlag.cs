/*
 * Internal three-value flag: None is 0 and the default, then Default and Input.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    internal enum ClearFlag
    {
        None,
        Default,
        Input
    }
}
