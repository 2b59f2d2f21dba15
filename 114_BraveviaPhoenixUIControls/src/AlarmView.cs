/*
 * A ListView that shows one of two alarm collections supplied through dependency properties: the
 * current collection by default, and the history collection when IsShowHistory is true. DoBinding
 * picks the collection, takes its default collection view and binds ItemsSource to that view. It
 * runs at initialization, except in the designer, and each time IsShowHistory changes value.
 * Assigning a new collection to either source property afterwards does not rebind, because neither
 * property registers a change callback.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using System.Windows;

namespace Bravevia.Phoenix.UI.Controls
{
    [Obsolete("已过时")]
    public class AlarmView : ListView
    {
        public static readonly DependencyProperty CurrentAlarmsSourceProperty = DependencyProperty.Register("CurrentAlarmsSource",
            typeof(ObservableCollection<AlarmItem>),
            typeof(AlarmView),
            new UIPropertyMetadata(null));

        public static readonly DependencyProperty HistoryAlarmsSourceProperty = DependencyProperty.Register("HistoryAlarmsSource",
            typeof(ObservableCollection<AlarmItem>),
            typeof(AlarmView),
            new UIPropertyMetadata(null));

        private bool isShowHistory;
        /// <summary>
        /// This is a plain CLR property, so it cannot be the target of a data binding. Assigning
        /// the value it already has skips the rebind.
        /// </summary>
        public bool IsShowHistory
        {
            get
            {
                return isShowHistory;
            }
            set
            {
                if (value == isShowHistory)
                {
                    return;
                }
                isShowHistory = value;
                DoBinding();
            }
        }

        public ObservableCollection<AlarmItem> CurrentAlarmsSource
        {
            get
            {
                return (ObservableCollection<AlarmItem>)GetValue(CurrentAlarmsSourceProperty);
            }
            set
            {
                SetValue(CurrentAlarmsSourceProperty, value);
            }
        }

        public ObservableCollection<AlarmItem> HistoryAlarmsSource
        {
            get
            {
                return (ObservableCollection<AlarmItem>)GetValue(HistoryAlarmsSourceProperty);
            }
            set
            {
                SetValue(HistoryAlarmsSourceProperty, value);
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // The default value of IsInDesignModeProperty's metadata tells whether the control is
            // being hosted by a designer; in that case no binding is made.
            var descriptor = DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject));
            if ((bool)descriptor.DefaultValue)
            {
                return;
            }

            DoBinding();
        }

        private void DoBinding()
        {
            var res = this.CurrentAlarmsSource;
            if (this.IsShowHistory)
            {
                res = this.HistoryAlarmsSource;
            }
            // CollectionViewSource hands back the same default view to every caller asking for the
            // same collection, so sorting or filtering applied to this view shows up everywhere
            // that collection is displayed through its default view.
            view = CollectionViewSource.GetDefaultView(res);
            Binding binding = new Binding();
            binding.Source = view;
            BindingOperations.SetBinding(this, ListView.ItemsSourceProperty, binding);
        }

        ICollectionView view;
    }
}
