/*
 * Holds the per-flag display settings that LogBar and LogBarManager use, and pairs each log item
 * with those settings. ViewScope is keyed by Flag and holds MinTime and DefaultTime in seconds,
 * with DefaultTime -1 marking a resident scope. It also holds brushes as dependency properties and
 * clear flags parsed from a string separated by '|'. ViewItem wraps one LogItem with its
 * ViewScope, plus an IsStatus mark for the copy kept in the status rotation.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 视图范围
    /// </summary>
    public class ViewScope : DependencyObject
    {
        /// <summary>
        /// 范围标识
        /// </summary>
        public string Flag { get; set; }

        /// <summary>
        /// 最少显示时间
        /// </summary>
        public double MinTime { get; set; }

        /// <summary>
        /// 默认时间
        /// </summary>
        public double DefaultTime { get; set; }

        /// <summary>
        /// 清除方式
        /// </summary>
        public string ClearMode
        {
            // Write-only and additive: each assignment appends the parsed flags to ClearModeList
            // without clearing it.
            set
            {
                this.InitializeClearModeList(value);
            }
        }
        /// <summary>
        /// LogBar reads this to decide whether input clears the shown resident, and LogBarManager
        /// reads it when removing residents by ClearFlag.
        /// </summary>
        internal System.Collections.Generic.List<ClearFlag> ClearModeList
            = new System.Collections.Generic.List<ClearFlag>();

        /// <summary>
        /// Identifies the Foreground dependency property.
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty =
            DependencyProperty.Register("Foreground", typeof(Brush), typeof(ViewScope));
        /// <summary>
        /// Gets or sets the Foreground property. This property specifies foreground brush to paint graphical content.
        /// </summary>
        public Brush Foreground
        {
            get
            {
                return (Brush)GetValue(ForegroundProperty);
            }
            set
            {
                SetValue(ForegroundProperty, value);
            }
        }

        /// <summary>
        /// Identifies the Background dependency property.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty =
            DependencyProperty.Register("Background", typeof(Brush), typeof(ViewScope));
        /// <summary>
        /// Gets or sets the Background property. This property specifies background brush to paint the background.
        /// </summary>
        public Brush Background
        {
            get
            {
                return (Brush)GetValue(BackgroundProperty);
            }
            set
            {
                SetValue(BackgroundProperty, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewScope"/> class.
        /// </summary>
        public ViewScope()
        {
            // With MinTime 0 any waiting message replaces the item at once, and with DefaultTime 0
            // a timed item with nothing after it clears at its first check.
            this.Flag = string.Empty;
            MinTime = 0;
            DefaultTime = 0;
        }

        private void InitializeClearModeList(string clearMode)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(clearMode)) return;

                var modeList = clearMode.Split('|');

                foreach (var name in modeList)
                {
                    // Numeric names are rejected before Enum.TryParse, which would otherwise
                    // accept a number as a ClearFlag value. An empty segment, as in
                    // "Input||Default", throws here, and the catch ends parsing with a warning,
                    // dropping the names after it.
                    if (char.IsDigit(name[0]))
                    {
                        Bravevia.Phoenix.LogService.Log.Warning(string.Format("清除方式“{0}”无效，请检查！", name));
                        continue;
                    }

                    ClearFlag cf;
                    // Names match ClearFlag members ignoring case, so "input|DEFAULT" yields Input
                    // and Default.
                    if (Enum.TryParse<ClearFlag>(name, true, out cf) == false)
                    {
                        Bravevia.Phoenix.LogService.Log.Warning(string.Format("清除方式“{0}”无效，请检查！", name));
                        continue;
                    }

                    this.ClearModeList.Add(cf);
                }
            }
            catch (Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Warning(string.Format("清除方式解析出错！{0}", ex.Message));
            }
        }
    }

    /// <summary>
    /// ViewItem
    /// </summary>
    class ViewItem : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// 切换时间间隔
        /// </summary>
        public const double SwitchInterval = 1;

        /// <summary>
        /// 状态表展示
        /// </summary>
        public bool IsStatus { get; set; }

        /// <summary>
        /// 推送的信息项
        /// </summary>
        public Bravevia.Phoenix.LogService.LogItem Item
        {
            get { return item; }
            set
            {
                item = value;
                OnPropertyChanged("Item");
            }
        }

        Bravevia.Phoenix.LogService.LogItem item;

        /// <summary>
        /// 范围内容
        /// </summary>
        public ViewScope ViewScope
        {
            get { return viewScope; }
            set
            {
                viewScope = value;
                this.OnPropertyChanged("ViewScope");
            }
        }
        /// <summary>
        /// Non-null by default, so an empty ViewItem still has a scope that LogBar can read:
        /// MinTime 0, DefaultTime 0 and no brushes.
        /// </summary>
        ViewScope viewScope = new ViewScope();

        public ViewItem()
        {

        }

        /// <summary>
        /// status true marks the separate copy that LogBarManager puts in the status rotation.
        /// </summary>
        public ViewItem(Bravevia.Phoenix.LogService.LogItem item, ViewScope presentation, bool status = false)
        {
            this.IsStatus = status;
            this.Item = item;
            this.ViewScope = presentation;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised by the Item and ViewScope setters; changing IsStatus raises nothing.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
