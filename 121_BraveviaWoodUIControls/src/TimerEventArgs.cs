namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// Tag of LabelPreviewView's redraw timer: the view to redraw and whether to parse anew.
    /// </summary>
    internal class TimerEventArgs
    {
        public TimerEventArgs(LabelPreviewView previewView, bool isReparse)
        {
            PreviewView = previewView;
            IsReparse = isReparse;
        }

        public LabelPreviewView PreviewView { get; }

        public bool IsReparse { get; }
    }
}
