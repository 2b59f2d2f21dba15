/*
 * Contract exposing a settable untyped Value and a Selection method.
 */
namespace Bravevia.Phoenix.Wood.UI.Controls
{
    public interface IInputPanel
    {
        object Value { get; set; }
        void Selection();
    }
}
