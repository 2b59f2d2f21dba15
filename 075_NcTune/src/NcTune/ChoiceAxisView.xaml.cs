/*
 * Shows a list of axis names in a dialog and lets the user pick one. The constructor binds a new
 * view model over the given list and preselects the first entry. The view model's command sets the
 * hosting CommonDialog's result to "Yes" and closes it, while Cancel closes the window without
 * setting that result.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using GalaSoft.MvvmLight.CommandWpf;
using Bravevia.Phoenix.LogService;
using NcTune.DialogBox;


namespace NcTune
{
    /// <summary>
    /// Description of ChoiceAxisView.xaml
    /// </summary>
    public partial class ChoiceAxisView : UserControl
    {
        public ChoiceAxisView(List<string> list)
        {
            this.DataContext = new ChoiceAxisViewModel(list);

            InitializeComponent();

            this.Axes.SelectedIndex = 0;
        }
        /// <summary>
        /// Closes without touching CloseDialogResult, unlike EnsureCommand.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).Close();
        }
        
    }
    class ChoiceAxisViewModel
    {
        public ChoiceAxisViewModel(List<string> list)
        {
            Axes = new List<string>();
            Axes = list;
        }

        public List<string> Axes
        {
            get;
            set;
        }
        public string Axis
        {
            get;
            set;
        }


        ICommand ensureCommand;
        public ICommand EnsureCommand
        {
            get
            {
                // The command is created on first access and cached in ensureCommand, so every
                // binding gets the same instance. Its can-execute predicate always returns true.
                return ensureCommand ?? (ensureCommand = new RelayCommand<object>((o) =>
                {
                    try
                    {
                        // The command parameter must be a button inside the dialog; its window is
                        // cast to CommonDialog so the confirmed result can be recorded before
                        // closing.
                        var window = Window.GetWindow(o as Button);
                        
                        (window as CommonDialog).CloseDialogResult ="Yes";

                        
                        window.Close();

                    }
                    catch (Exception ex)
                    {
                        // Any failure, such as a parameter whose window is not a CommonDialog, is
                        // logged, and the window stays open because Close is never reached.
                        Log.Error(ex.Message, null);
                    }
                }, (o) => { return true; },false));
            }
        }
    }

}
