/*
 * SuperGrid text editor whose EditorValue can be reshaped by an optional Func applied to the typed
 * text.
 */
using System;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 文本框控件
    /// </summary>
    public class GridTextBoxXEditControlEx : DevComponents.DotNetBar.SuperGrid.GridTextBoxXEditControl
    {
        public Func<string, object> Func { get; set; }

        public GridTextBoxXEditControlEx():base()
        {

        }

        public override object EditorValue
        {
            // If Func returns null, the raw editor value is returned instead.
            get => Func == null ? base.EditorValue : (Func((string)base.EditorValue) ?? base.EditorValue);
            set => base.EditorValue = value;
        }
    }
}
