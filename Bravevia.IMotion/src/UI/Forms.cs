using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Bravevia.IMotion.UI
{
    public enum VerticalMode
    {
        [Description("one vertical axis for all")] Joint,
        [Description("one vertical axis each")] Alone,
        [Description("one vertical axis per classification")] Classified
    }

    /// <summary>A window kept open while the drive is in the given mode.</summary>
    public interface IReserveModeChanged
    {
        DriverMode ReserveDriverMode { get; }
    }

    /// <summary>A window that may stay open when the drive disconnects.</summary>
    public interface IReserveDisonnected
    {
        bool Reservable { get; }
    }

    /// <summary>
    /// Base of the tuning windows. A window's settings (Extra) are kept as JSON in ConfigDirectory, named after the
    /// window type: they are read back before Load and written by SaveFormConfig, and when the window closes.
    /// </summary>
    public class BusinessForm : Office2007Form
    {
        public static string ConfigDirectory { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Bravevia", "IMotion", "Forms");

        string ConfigFile => Path.Combine(ConfigDirectory, GetType().Name + ".json");

        /// <summary>Whether the window may open now; a window refusing says why.</summary>
        public virtual bool AllowDisplay() => true;

        /// <summary>The window's own settings.</summary>
        public virtual object Extra { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                if (File.Exists(ConfigFile)) Extra = JToken.Parse(File.ReadAllText(ConfigFile));
            }
            catch (Exception ex)
            {
                LogHelper.Error(Lang.GetText("read window settings", Lang.Status.failed), ex.GetChainMessage());
            }
            base.OnLoad(e);
        }

        /// <summary>A window with settings keeps them when it closes.</summary>
        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            if (Extra != null) SaveFormConfig();
            base.OnFormClosed(e);
        }

        public void SaveFormConfig()
        {
            try
            {
                Directory.CreateDirectory(ConfigDirectory);
                File.WriteAllText(ConfigFile, JsonConvert.SerializeObject(Extra, Formatting.Indented));
            }
            catch (Exception ex)
            {
                LogHelper.Error(Lang.GetText("save window settings", Lang.Status.failed), ex.GetChainMessage());
            }
        }

        /// <summary>Takes the value into target when it is a T or JSON of one; otherwise target stays.</summary>
        protected bool TryConvert<T>(object value, ref T target)
        {
            try
            {
                if (value is T t) target = t;
                else if (value is JToken token) target = token.ToObject<T>();
                else return false;
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.Error(Lang.GetText("read window settings", Lang.Status.failed), ex.GetChainMessage());
                return false;
            }
        }
    }

    /// <summary>The program's message dialogs.</summary>
    public static class TaskDialogEx
    {
        public static eTaskDialogResult Info(string text) => Info(Lang.GetText("tip"), text);

        public static eTaskDialogResult Info(string title, string text) =>
            Show(new TaskDialogInfo(title, eTaskDialogIcon.Information, null, text, eTaskDialogButton.Ok));

        public static eTaskDialogResult Info(string text, eTaskDialogButton buttons) =>
            Show(new TaskDialogInfo(Lang.GetText("tip"), eTaskDialogIcon.Information, null, text, buttons));

        public static eTaskDialogResult Error(string text) => Error(Lang.GetText("error"), text);

        public static eTaskDialogResult Error(string title, string text) =>
            Show(new TaskDialogInfo(title, eTaskDialogIcon.Stop, null, text, eTaskDialogButton.Ok));

        public static eTaskDialogResult Show(TaskDialogInfo info) => TaskDialog.Show(info);
    }

    public static class ColorExtension
    {
        /// <summary>Black on a light colour, white on a dark one.</summary>
        public static Color GetContrastColor(this Color color) =>
            color.R * 0.299 + color.G * 0.587 + color.B * 0.114 > 150 ? Color.Black : Color.White;
    }
}
