using System;
using System.Windows.Input;

namespace NcTune
{
    /// <summary>The port pad's commands: each sets one of PortViewModel's action properties (write-only bools).</summary>
    public abstract class PortCommand : ICommand
    {
        protected PortCommand(PortViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        protected PortViewModel ViewModel { get; private set; }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        public abstract void Execute(object parameter);
    }

    public class TestOnCommand : PortCommand
    {
        public TestOnCommand(PortViewModel viewModel) : base(viewModel) { }
        public override void Execute(object parameter) { ViewModel.TestOn = true; }
    }

    public class TestOffCommand : PortCommand
    {
        public TestOffCommand(PortViewModel viewModel) : base(viewModel) { }
        public override void Execute(object parameter) { ViewModel.TestOff = true; }
    }

    public class CancelTestCommand : PortCommand
    {
        public CancelTestCommand(PortViewModel viewModel) : base(viewModel) { }
        public override void Execute(object parameter) { ViewModel.CancelTest = true; }
    }

    public class CancelTestAllCommand : PortCommand
    {
        public CancelTestAllCommand(PortViewModel viewModel) : base(viewModel) { }
        public override void Execute(object parameter) { ViewModel.CancelTestAll = true; }
    }

    public class ExchangePolarityCommand : PortCommand
    {
        public ExchangePolarityCommand(PortViewModel viewModel) : base(viewModel) { }
        public override void Execute(object parameter) { ViewModel.ExchangePolarity = true; }
    }

    public class UpdateSampleCommand : PortCommand
    {
        public UpdateSampleCommand(PortViewModel viewModel) : base(viewModel) { }
        public override void Execute(object parameter) { ViewModel.UpdateSampleInfo = true; }
    }

    public class ValveSwitchCommand : PortCommand
    {
        public ValveSwitchCommand(PortViewModel viewModel) : base(viewModel) { }
        public override void Execute(object parameter) { ViewModel.ValveSwitch = true; }
    }

    /// <summary>Switches between hiding the ports without a mapping and showing all ports (IsFilter).</summary>
    public class FilterPortCommand : PortCommand
    {
        public FilterPortCommand(PortViewModel viewModel) : base(viewModel) { }
        public override void Execute(object parameter) { ViewModel.IsFilter = !ViewModel.IsFilter; }
    }
}
