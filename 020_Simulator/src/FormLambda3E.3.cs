using System.Windows.Forms;

namespace Simulator
{
    public partial class FormLambda3E : Form
    {
    }
}
