/*
 * Grid with flicker reduction through double-buffering styles and composited window painting. It
 * also stores an empty List<Color> in the Tag of newly added rows.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 
    /// </summary>
    public class DataGridViewEx : DevComponents.DotNetBar.Controls.DataGridViewX
    {
        public DataGridViewEx() : base()
        {
            // 双缓冲  
            DoubleBuffered = true;
            // UserPaint together with AllPaintingInWmPaint does all painting in WM_PAINT and skips
            // the separate background erase.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            // Only the row at e.RowIndex gets a new list. When one event reports several rows
            // (RowCount above 1), the other rows keep their Tag.
            base.OnRowsAdded(e);

            //默认列表
            Rows[e.RowIndex].Tag = new List<Color>();
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            base.OnDataError(displayErrorDialogIfNoHandler, e);
        }

        /// <summary>
        /// 合成绘制（WS_EX_COMPOSITED）
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams handleparam = base.CreateParams;
                // This extended style makes Windows paint the window and its children bottom to
                // top through an off-screen buffer.
                handleparam.ExStyle |= 0x02000000;
                return handleparam;
            }
        }
    }
}
