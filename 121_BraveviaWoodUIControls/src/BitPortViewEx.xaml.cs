/*
 * Code-behind for a control that pairs two port lists, inport and outport, declared in its XAML.
 * Selecting in one list clears the other's selection, and two flags keep that clear from bouncing
 * back. The Left and Right keys jump to the second item of the other list. The public command
 * methods forward only to a list that has a selection, except CancelAll, which goes to both lists.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// BitPortViewEx.xaml 的交互逻辑
    /// </summary>
    public partial class BitPortViewEx : UserControl
    {
        /// <summary>
        /// True only while outport's handler clears inport's selection, so inport's handler does
        /// not clear outport in return; outSelectedItemClear plays the same role the other way.
        /// </summary>
        private bool inSelectedItemClear = false;
        private bool outSelectedItemClear = false;
        public BitPortViewEx()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Left works only from outport and Right only from inport, and each moves to index 1, so
        /// the target list needs at least two items. Focus goes to the list, to the keyboard and
        /// then to the item container; if the container is not generated yet, the item is selected
        /// but not focused.
        /// </summary>
        private void ListView_KeyDown(object sender, KeyEventArgs e)
        {
            var view = sender as ListView;
            if (view == null)
                return;
            if (e.Key == Key.Left)
            {
                if (view == this.outport)
                {
                    var o = this.inport.Items.Count > 1 ? this.inport.Items[1] : null;
                    if (o == null)
                        return;
                    this.inport.SelectedItem = o;
                    this.inport.Focus();
                    Keyboard.Focus(this.inport);
                    var c = this.inport.ItemContainerGenerator.ContainerFromIndex(1) as Control;
                    if (c == null)
                        return;
                    c.Focus();
                }
            }
            else if (e.Key == Key.Right)
            {
                if (view == this.inport)
                {
                    var o = this.outport.Items.Count > 1 ? this.outport.Items[1] : null;
                    if (o == null)
                        return;
                    this.outport.SelectedItem = o;
                    this.outport.Focus();
                    Keyboard.Focus(this.outport);
                    var c = this.outport.ItemContainerGenerator.ContainerFromIndex(1) as Control;
                    if (c == null)
                        return;
                    c.Focus();
                }
            }
        }
        /// <summary>
        /// Setting SelectedItem to null raises inport's SelectionChanged during this call, which is
        /// why the flag is set around it.
        /// </summary>
        private void outport_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!outSelectedItemClear)
            {
                this.inSelectedItemClear = true;
                this.inport.SelectedItem = null;
                inSelectedItemClear = false;
            }
        }
        private void inport_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!inSelectedItemClear)
            {
                this.outSelectedItemClear = true;
                this.outport.SelectedItem = null;
                outSelectedItemClear = false;
            }
        }
        /// <summary>
        /// A list with no selection is skipped. TestOff, TestCancel and FixPolarity follow the same
        /// pattern.
        /// </summary>
        public void TestOn()
        {
            if (this.inport.SelectedItem != null)
                this.inport.TestOn = true;
            if (this.outport.SelectedItem != null)
                this.outport.TestOn = true;
        }
        public void TestOff()
        {
            if (this.inport.SelectedItem != null)
                this.inport.TestOff = true;
            if (this.outport.SelectedItem != null)
                this.outport.TestOff = true;
        }
        public void TestCancel()
        {
            if (this.inport.SelectedItem != null)
                this.inport.CancelTest = true;
            if (this.outport.SelectedItem != null)
                this.outport.CancelTest = true;
        }
        public void FixPolarity()
        {
            if (this.inport.SelectedItem != null)
                this.inport.ExchangePolarity = true;
            if (this.outport.SelectedItem != null)
                this.outport.ExchangePolarity = true;
        }
        /// <summary>
        /// Sent to both lists whatever their selection.
        /// </summary>
        public void CancelAll()
        {
            this.inport.CancelTestAll = true;
            this.outport.CancelTestAll = true;
        }
        /// <summary>
        /// Sends UpdateSampleInfo to each list that has a selection.
        /// </summary>
        public void Filter()
        {
            if (this.inport.SelectedItem != null)
                this.inport.UpdateSampleInfo = true;
            if (this.outport.SelectedItem != null)
                this.outport.UpdateSampleInfo = true;
        }
    }
}
