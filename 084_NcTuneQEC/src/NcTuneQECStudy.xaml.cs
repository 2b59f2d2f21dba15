/*
 * Builds the UI, then binds the control's DataContext one-way to the DataContext property of a
 * fresh QECStudyViewModel, so the view follows whatever that model exposes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NcTune.QEC
{
    /// <summary>
    /// Interaction logic for NcTuneQECStudy.xaml
    /// </summary>
    public partial class NcTuneQECStudy : UserControl
    {
        public NcTuneQECStudy()
        {
            InitializeComponent();
            // Each control gets its own model instance.
            QECStudyViewModel m = new QECStudyViewModel();
            Binding binding = new Binding();
            binding.Source = m;
            binding.Path = new PropertyPath("DataContext");
            binding.Mode = BindingMode.OneWay;
            this.SetBinding(FrameworkElement.DataContextProperty, binding);
        }
    }
}
