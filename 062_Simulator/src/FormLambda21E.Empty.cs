using System.Windows.Forms;
using System.IO.Ports;
using AxisConfigLibrary;

namespace Simulator
{
    public partial class FormLambda21E : Form
    {
    }
}
