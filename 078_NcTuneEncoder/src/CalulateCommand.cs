using System;
using System.Windows.Input;
using Bravevia.Phoenix.MotionControl.Core;
using ICSharpCode.Core;
using NcTune.DialogBox;

namespace NcTune.Encoder
{
    /// <summary>
    /// The "calculate" command of an axis row of the encoder view: opens the thread-pitch calculator
    /// for the axis (as the view's own calculate button does), titled with the axis name.
    /// </summary>
    public class CalulateCommand : ICommand
    {
        private readonly Axis axis;

        public CalulateCommand(Axis axis, EncoderType type)
        {
            this.axis = axis;
            Type = type;
        }

        public EncoderType Type { get; }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => axis != null;

        public void Execute(object parameter)
        {
            Input.ShowSingleDialog(string.Format("{0} {1}", ResourceService.GetString("NcTune.Encoder.Calculate"), axis.Name), new DialogBox.CaculateThreadPitch(), null);
        }
    }
}
