/*
 * Code-behind for a recovery options panel derived from OptionPanel; its constructor only loads
 * the layout declared in XAML through InitializeComponent and adds no logic.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using NcConfig.Controls;
using NcConfig.ViewModel;
using System.Windows.Controls;
using System.Windows;
using NcConfig.ConfigHelper;

namespace NcConfig.OptionPanels
{
    /// <summary>
    /// Interaction logic for RecoveryOptionPanel.xaml
    /// </summary>
    public partial class RecoveryOptionPanel : OptionPanel
    {
        #region Constructor

        public RecoveryOptionPanel()
        {
            InitializeComponent();
        }

        #endregion
    }
}
