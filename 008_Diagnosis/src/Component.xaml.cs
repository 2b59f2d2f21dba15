/*
 * Hosts the Component view as a CustomControl whose constructor only loads its XAML-defined
 * content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Bravevia.Phoenix.Framework;
using System.ComponentModel;

namespace Diagnosis
{
    /// <summary>
    /// Component.xaml 的交互逻辑
    /// </summary>
    public partial class Component : CustomControl
    {
        public Component()
        {
            InitializeComponent();
        }
    }
}
