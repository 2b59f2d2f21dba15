/*
 * Lays out one BitPortWrapPanelItem toggle for each BitPortWrapPannelData entry in the Source
 * collection. Each item gets its entry's size, path and content, plus the shared ItemStyle and
 * spacing. The children are rebuilt from scratch whenever Source is replaced or raises
 * CollectionChanged. Before initialization the Source change callback builds nothing, and
 * OnInitialized does the first build and subscription. This lets the panel work whether Source is
 * set before or after initialization.
 */
using System.Collections.Specialized;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 负责显示IO端口数据源集合
    /// </summary>
    [System.Obsolete("已过时")]
    public class BitPortWrapPanel : WrapPanel
    {
        #region 依赖属性

        /// <summary>
        /// Applied to each generated item while the children are built. It has no change callback,
        /// so changing it later takes effect only on the next rebuild.
        /// </summary>
        public static readonly DependencyProperty ItemStyleProperty = DependencyProperty.Register("ItemStyle",
                                                                                                  typeof(Style),
                                                                                                  typeof(BitPortWrapPanel),
                                                                                                  new UIPropertyMetadata(null));

        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source",
                                                                                               typeof(ObservableCollection<BitPortWrapPannelData>),
                                                                                               typeof(BitPortWrapPanel),
                                                                                               new UIPropertyMetadata(null, new PropertyChangedCallback(SourcePropertyChangedCallback)));

        /// <summary>
        /// Sets the left margin of each item, 5 by default. Like LineHeight, it is read only while
        /// building, so changing it alone does not re-lay the items.
        /// </summary>
        public static readonly DependencyProperty ColumnWidthProperty = DependencyProperty.Register("ColumnWidth",
                                                                                                    typeof(double),
                                                                                                    typeof(BitPortWrapPanel),
                                                                                                    new UIPropertyMetadata(5d));

        public static readonly DependencyProperty LineHeightProperty = DependencyProperty.Register("LineHeight",
                                                                                                   typeof(double),
                                                                                                   typeof(BitPortWrapPanel),
                                                                                                   new UIPropertyMetadata(5d));

        #endregion

        #region 依赖属性处理程序
        public Style ItemStyle
        {
            get { return (Style)GetValue(ItemStyleProperty); }
            set { SetValue(ItemStyleProperty, value); }
        }

        public ObservableCollection<BitPortWrapPannelData> Source
        {
            get { return (ObservableCollection<BitPortWrapPannelData>)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// Detaches from the old collection first, so a replaced collection no longer triggers
        /// rebuilds of this panel.
        /// </summary>
        private static void SourcePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var oldItems = e.OldValue as ObservableCollection<BitPortWrapPannelData>;
            if (oldItems != null)
            {
                oldItems.CollectionChanged -= new NotifyCollectionChangedEventHandler(((BitPortWrapPanel)d).BitPortWrapPanel_CollectionChanged);
            }
            // A null Source clears the children, even before initialization.
            if (e.NewValue == null)
            {
                ((BitPortWrapPanel)d).Children.Clear();
                return;
            }
            BitPortWrapPanel b = d as BitPortWrapPanel;
            // Before initialization nothing is built or subscribed here; OnInitialized does both
            // from the current Source.
            if (!b.IsInitialized)
            {
                return;
            }
            var items = e.NewValue as ObservableCollection<BitPortWrapPannelData>;    //ObservableCollection<BitPortWrapPannelData>对象e.NewValu
            if (items == null)
            {
                return;
            }
            b.AddItems(items);                                                       //添加Items到ObservableCollection集合中

            // Removing before adding keeps exactly one handler. This matters when the same
            // collection is assigned again or was already hooked up by OnInitialized.
            items.CollectionChanged -= new NotifyCollectionChangedEventHandler(b.BitPortWrapPanel_CollectionChanged);
            items.CollectionChanged += new NotifyCollectionChangedEventHandler(b.BitPortWrapPanel_CollectionChanged);
        }

        /// <summary>
        /// Clears and recreates every child, so per-item state such as IsChecked or a resolved
        /// accessor starts afresh. Each item's margin is ColumnWidth on the left and LineHeight on
        /// top; the defaults give Thickness(5,5,0,0).
        /// </summary>
        private void AddItems(ObservableCollection<BitPortWrapPannelData> collection)
        {
            this.Children.Clear();
            foreach (var item in collection)                                          //collection中有我们添加的添加的高度、宽度、路径和lua要读取的值
            {
                BitPortWrapPanelItem bpp = new BitPortWrapPanelItem();
                bpp.Path = item.Path;
                bpp.Width = item.Width;
                bpp.Height = item.Height;
                bpp.Content = item.Content;
                bpp.Margin = new Thickness(ColumnWidth, LineHeight, 0, 0);
                // A null ItemStyle leaves the item's default style in place.
                if (ItemStyle != null)
                {
                    bpp.Style = ItemStyle;                                             //通过数据模板添加按钮样式
                }
                this.Children.Add(bpp);                                                //显示的是BitPortWrapPanelItem
            }
        }

        public double ColumnWidth
        {
            get { return (double)GetValue(ColumnWidthProperty); }
            set { SetValue(ColumnWidthProperty, value); }
        }

        public double LineHeight
        {
            get { return (double)GetValue(LineHeightProperty); }
            set { SetValue(LineHeightProperty, value); }
        }
        #endregion

        #region 事件注册
        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);
            if (this.Source != null)
            {
                this.AddItems(this.Source);
                Source.CollectionChanged -= new NotifyCollectionChangedEventHandler(BitPortWrapPanel_CollectionChanged);
                Source.CollectionChanged += new NotifyCollectionChangedEventHandler(BitPortWrapPanel_CollectionChanged);
            }

        }
        #endregion

        /// <summary>
        /// Any change, whether an add, a remove or a reset, rebuilds all items rather than patching
        /// the one that changed.
        /// </summary>
        private void BitPortWrapPanel_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            AddItems(this.Source);
        }
    }
}
