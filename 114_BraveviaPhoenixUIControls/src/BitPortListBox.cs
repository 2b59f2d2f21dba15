/*
 * Shows, as a ListBox, the bit ports whose paths are listed in an XML file, built once when the
 * control initializes. The code passes Source to BitPortListBoxModelView as the XML file path and
 * BitPortListSource as the Lua table path, then uses the view model's DataList as ItemsSource.
 */
using System.Windows;
using System.Windows.Controls;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 负责显示IO端口数据源集合
    /// </summary>
    [System.Obsolete("已过时")]
    public class BitPortListBox : ListBox
    {
        #region DependencyProperty

        /// <summary>
        /// 端口列表的lua路径
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source",
                                                                                                typeof(string),
                                                                                                typeof(BitPortListBox),
                                                                                                null);



        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public static readonly DependencyProperty BitPortListSourceProperty = DependencyProperty.Register("BitPortListSource",
                                                                                                           typeof(string),
                                                                                                           typeof(BitPortListBox),
                                                                                                           null);

        /// <summary>
        /// IO端口的xml内容地址
        /// </summary>
        public string BitPortListSource
        {
            get { return (string)GetValue(BitPortListSourceProperty); }
            set { SetValue(BitPortListSourceProperty, value); }
        }
        #endregion
        /// <summary>
        /// Runs only at initialization, so both properties must already be set. Neither property
        /// has a change callback, so later assignments do not reload the list. If either is blank,
        /// ItemsSource is left untouched.
        /// </summary>
        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);
            if (!string.IsNullOrWhiteSpace(this.Source) &&
                !string.IsNullOrWhiteSpace(this.BitPortListSource))
            {
                // The view model loads inside its constructor, so DataList is already filled when
                // it is assigned.
                var d = new BitPortListBoxModelView(Source, BitPortListSource);
                this.ItemsSource = d.DataList;
            }
        }
    }
}
