/*
 * A WPF ListView that shows the configured functions and whether each one is registered. On
 * initialization outside the designer, it stores a built-in "Bitwise" check in a key-to-handler
 * table and hooks Loaded. On Loaded it builds a FunctionPermissionViewModel from that table, which
 * loads the function files and computes registration immediately. It then binds the items to the
 * model's list and selects the first row. Handlers added with TryAddOrUpdate therefore take effect
 * only if they are added before Loaded fires.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Controls.Common.FunctionRegister
{
    /// <summary>
    /// Function看图UI
    /// </summary>
    public class FunctionPermissionView : ListView
    {
        /// <summary>
        /// 注册状态检查委托
        /// </summary>
        /// <param name="function">Function信息</param>
        /// <returns>true表示已经注册，否则表示未注册</returns>
        public delegate bool RegisterStateCheckedHandler(Function function);

        private ICollectionView view;

        private FunctionPermissionViewModel viewModel;
		public FunctionPermissionViewModel ViewModel
		{
			get { return viewModel; }
			set { viewModel = value; }
		}

        private Hashtable registerStateCheckMethods;

        public FunctionPermissionView()
            : base()
        {
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // In the designer, neither the handler table nor the Loaded hook is set up.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            this.Loaded += new RoutedEventHandler(this.ViewLoaded);

            this.TryAddOrUpdate("Bitwise", this.BitwiseCheckFunction);
        }

        private void ViewLoaded(object sender, RoutedEventArgs e)
        {
            // Any ViewModel assigned before Loaded is replaced here.
            this.viewModel = new FunctionPermissionViewModel(this.registerStateCheckMethods);
            this.DoBinding();
        }

        /// <summary>
        /// 注册注册状态检查方法集
        /// </summary>
        public Hashtable RegisterStateCheckMethods
        {
            get
            {
                // Created lazily so that TryAddOrUpdate, called from OnInitialized, always finds a
                // table; assigning a table through the setter replaces it, including the Bitwise
                // entry.
                if (this.registerStateCheckMethods == null)
                {
                    this.registerStateCheckMethods = Hashtable.Synchronized(new Hashtable());
                }

                return this.registerStateCheckMethods;
            }
            set { this.registerStateCheckMethods = value; }
        }

        #region "默认注册状态检查方法集"
        /// <summary>
        /// 按位注册状态检查方法，比如13 -b1101
        /// </summary>
        internal RegisterStateCheckedHandler BitwiseCheckFunction
        {
            get
            {
                return (function) =>
                {
                    // Reads one byte from the bus at Spruce.SMB[Index]; a missing accessor or a
                    // null value counts as 0.
                    var accessor = G.GetAccessor(string.Format("Spruce.SMB[{0}]", function.Index));

                    int currentV = 0;
                    if (accessor != null)
                    {
                        byte? tmpV;
                        accessor.GetMemberValueT(out tmpV);
                        currentV = tmpV == null ? 0 : tmpV.Value;
                    }
                    // Value is a bit position. For a byte of 13 (1101), Value 2 tests mask 4 and
                    // gives true, while Value 1 tests mask 2 and gives false.
                    return (currentV & (1 << function.Value)) != 0;
                };
            }
        }

        #endregion

        #region "数据绑定"
        protected virtual void DoBinding()
        {
            // Binding through the default collection view ties ItemsSource one-way to the model's
            // function list.
            this.view = CollectionViewSource.GetDefaultView(this.viewModel.Functions);

            Binding binding = new Binding
            {
                Source = this.view,
                Mode = BindingMode.OneWay
            };

            BindingOperations.SetBinding(this, ItemsControl.ItemsSourceProperty, binding);

            //选择列表首行
            this.Focus();
            this.SelectedIndex = 0;
        }
        #endregion

        #region 添加或者更新注册状态检查方法
        /// <summary>
        /// 尝试添加或更新注册状态检查方法
        /// </summary>
        /// <param name="key">注册状态检查Key</param>
        /// <param name="handler">注册状态检查方法</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool TryAddOrUpdate(string key, RegisterStateCheckedHandler handler)
        {
            try
            {
                // Removing an existing key first turns the Add below into an update, since
                // Hashtable.Add throws on a duplicate key.
                if (this.RegisterStateCheckMethods.ContainsKey(key))
                {
                    this.RegisterStateCheckMethods.Remove(key);
                }

                this.RegisterStateCheckMethods.Add(key, handler);
                return true;
            }
            catch (Exception ex)
            {
                // Failures, for example a null key, are logged and reported as false instead of
                // being thrown.
                Log.Error(ex.Message);
                return false;
            }
        }
        #endregion
    }
}
