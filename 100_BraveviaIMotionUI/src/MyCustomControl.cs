/*
 * Controls with fixed preferred sizes, plus a form that sizes its one child from that value.
 * ButtonX2 starts at 100 x 40 but reports 100 x 30, so any layout that applies preferred size
 * makes it shorter.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    public class ButtonX2 : Control
    {
        public ButtonX2()
        {
            this.Size = new Size(100, 40);
            this.BackColor = Color.Red;
        }
        // 重写GetPreferredSize方法
        public override Size GetPreferredSize(Size proposedSize)
        {
            // 根据控件首选大小返回合适的值
            return new Size(100, 30);
        }
    }
    public class MyCustomControl : Control
    {
        // 重写GetPreferredSize方法
        public override Size GetPreferredSize(Size proposedSize)
        {
            // 根据控件首选大小返回合适的值
            return new Size(100, 50);
        }
    }

    public class MyForm : Form
    {
        private MyCustomControl myControl;

        public MyForm()
        {
            myControl = new MyCustomControl();
            // GetPreferredSize ignores its argument, so the (0, 0) passed below still yields 100 x
            // 50.
            Controls.Add(myControl);

            // 调整控件大小
            myControl.Size = myControl.GetPreferredSize(new Size(0, 0));
        }
    }
}
