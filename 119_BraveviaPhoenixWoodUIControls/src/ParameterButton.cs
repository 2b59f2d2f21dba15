namespace Bravevia.Phoenix.Wood.UI.Controls
{
    /// <summary>
    /// The parameter button of the Phoenix UI controls, under this library's XAML namespace.
    /// </summary>
    public class ParameterButton : Bravevia.Phoenix.UI.Controls.ParameterButton
    {
    }
}
