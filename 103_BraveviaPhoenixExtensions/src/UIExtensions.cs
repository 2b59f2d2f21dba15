using System;
using System.Threading;
using System.Windows.Forms;

namespace Bravevia.Phoenix.Extensions
{
    /// <summary>
    /// Plain message boxes for code without a window of its own (e.g. the automatic firmware update at start).
    /// </summary>
    public interface IGenericUIExtension
    {
        /// <summary>True when the operator confirms.</summary>
        bool ShowOKCancel(string text, string caption, string okText, string cancelText);

        /// <summary>icon: a MessageBoxIcon name such as "Information" or "Warning".</summary>
        void ShowOK(string text, string caption, string icon);
    }

    /// <summary>
    /// A progress window for long work run on the caller's thread: Begin shows it, End closes it.
    /// </summary>
    public interface IProgressUIExtension
    {
        void Begin(uint maximum);
        void SetDescription(string text);
        void SetProcessInfo(string info);
        void SetProcess(uint value);
        void End();
    }

    public static class GenericUIFactory
    {
        public static IGenericUIExtension Create()
        {
            return new GenericUIImpl();
        }
    }

    public static class ProcessUIFactory
    {
        public static IProgressUIExtension Create()
        {
            return new ProgressUIImpl();
        }
    }

    class GenericUIImpl : IGenericUIExtension
    {
        public bool ShowOKCancel(string text, string caption, string okText, string cancelText)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        public void ShowOK(string text, string caption, string icon)
        {
            MessageBoxIcon boxIcon;
            if (!Enum.TryParse(icon, true, out boxIcon))
                boxIcon = MessageBoxIcon.None;
            MessageBox.Show(text, caption, MessageBoxButtons.OK, boxIcon);
        }
    }

    /// <summary>
    /// The window runs its own message loop on a separate thread, as the work blocks the caller's.
    /// </summary>
    class ProgressUIImpl : IProgressUIExtension
    {
        Form form;
        Label description, info;
        ProgressBar bar;

        public void Begin(uint maximum)
        {
            End();
            var shown = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                form = new Form { Width = 420, Height = 150, FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, StartPosition = FormStartPosition.CenterScreen, TopMost = true };
                description = new Label { Dock = DockStyle.Top, Height = 30 };
                info = new Label { Dock = DockStyle.Top, Height = 30 };
                bar = new ProgressBar { Dock = DockStyle.Top, Maximum = (int)Math.Min(maximum, int.MaxValue) };
                form.Controls.AddRange(new Control[] { bar, info, description });
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            shown.WaitOne(5000);
        }

        void Post(Action action)
        {
            Form f = form;
            if (f != null && f.IsHandleCreated)
                f.BeginInvoke(action);
        }

        public void SetDescription(string text) { Post(() => description.Text = text); }

        public void SetProcessInfo(string text) { Post(() => info.Text = text); }

        public void SetProcess(uint value) { Post(() => bar.Value = (int)Math.Min(value, (uint)bar.Maximum)); }

        public void End()
        {
            Post(() => form.Close());
            form = null;
        }
    }
}
