/*
 * Contract returning a WPF Color for a double, plus a Range and a normalization flag.
 */
using System.Windows.Media;
namespace Bravevia.Phoenix.UI.Controls
{
    public interface IPalette
    {  
        Color GetColor(double value);
        bool IsNormalized { get; }
        Range Range { get; }       
    }    
}
