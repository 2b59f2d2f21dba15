/*
 * Contract exposing an untyped, settable Value and a parameterless Selection method.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    public interface IInputPanel
    {
        object Value { get; set; }

        void Selection();
    }
}
