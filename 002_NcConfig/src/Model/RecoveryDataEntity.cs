/*
 * Models one node of a tree of recovery items, where each node is itself an observable collection
 * of its child nodes and holds a reference to its parent. A node joins the tree by being
 * constructed with its parent, which adds it to the parent's list and raises the parent's
 * collection Add event. Setting IsCheck pushes the value down through every descendant, then walks
 * upward so that each ancestor is checked only when all of its children are checked. Property
 * changes are announced through the collection's own PropertyChanged event, with names taken from
 * lambda expressions.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;

namespace NcConfig.Model {
    /// <summary>
    /// データ区分列挙型
    /// </summary>
    public enum DataType {
        /// <summary>
        /// カテゴリ
        /// </summary>
        Category,

        /// <summary>
        /// ファイル
        /// </summary>
        File,

        /// <summary>
        /// フォルダ
        /// </summary>
        FDir
    };

    /// <summary>
    /// リカバリ対象データエンティティクラス
    /// </summary>
    public class RecoveryDataEntity : ObservableCollection<RecoveryDataEntity> {

        /// <summary>
        /// データ区分
        /// </summary>
        public string Descriptor {
            get { return this.descriptor; }
            set {
                // Returning before the raise means PropertyChanged fires only on a real change;
                // DataPath, DataType, IsExpanded and Parent follow the same rule.
                if (this.descriptor == value) {
                    return;
                }
                this.descriptor = value;
                RaisePropertyChanged(() => this.Descriptor);
            }
        }
        private string descriptor = string.Empty;

        /// <summary>
        /// チェック
        /// </summary>
        public bool IsCheck {
            get { return this.isCheck; }
            set {
                // Both flags are true here, so a value set from outside cascades to all
                // descendants and then recalculates the ancestors.
                SetCheckState(value, true, true);
            }
        }
        private bool isCheck = false;

        /// <summary>
        /// 展開
        /// </summary>
        public bool IsExpanded {
            get { return this.isExpanded; }
            set {
                if (this.isExpanded == value) {
                    return;
                }
                this.isExpanded = value;
                RaisePropertyChanged(() => this.IsExpanded);
            }
        }
        private bool isExpanded = false;

        /// <summary>
        /// データパス
        /// </summary>
        public string DataPath {
            get { return this.dataPath; }
            set {
                if (this.dataPath == value) {
                    return;
                }
                this.dataPath = value;
                RaisePropertyChanged(() => this.DataPath);
            }
        }
        private string dataPath = string.Empty;

        /// <summary>
        /// データ種別
        /// </summary>
        public DataType DataType {
            get { return this.dataType; }
            set {
                if (this.dataType == value) {
                    return;
                }
                this.dataType = value;
                RaisePropertyChanged(() => this.DataType);
            }
        }
        /// <summary>
        /// New nodes count as files until DataType is set.
        /// </summary>
        private DataType dataType = DataType.File;

        /// <summary>
        /// リストアイテム
        /// </summary>
        public new IList<RecoveryDataEntity> Items { get { return base.Items; } }

        /// <summary>
        /// 親
        /// </summary>
        public RecoveryDataEntity Parent {
            get { return this.parent; }
            private set {
                if (this.parent == value) {
                    return;
                }
                this.parent = value;
                RaisePropertyChanged(() => this.Parent);
            }
        }
        private RecoveryDataEntity parent;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">親</param>
        public RecoveryDataEntity(RecoveryDataEntity parent) {
            // The setter is private, so a node's parent is fixed at construction.
            this.Parent = parent;
            if (Parent != null) {
                Parent.Items.Add(this);
                // Adding to the inner list bypasses the collection's own notification, so the Add
                // event is raised by hand with the new last index, e.g. index 2 once the parent
                // holds three children.
                Parent.OnCollectionChanged(new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Add, this, Parent.Items.Count - 1));
            }
        }

        /// <summary>
        /// IsCheckセッター用
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="checkedItems">子IsCheck状態連動フラグ</param>
        /// <param name="checkedParent">親IsCheck状態連動フラグ</param>
        private void SetCheckState(bool value, bool checkedItems, bool checkedParent) {
            // The field is written directly and PropertyChanged is raised at the end even when the
            // value was already the same.
            this.isCheck = value;

            if (checkedItems && this.Items != null) {
                // Children are told not to update their parent, so the parent is recalculated once
                // below rather than once per child; ToList copies the list before it is walked.
                this.Items.ToList().ForEach(item => {
                    item.SetCheckState(value, true, false);
                });
            }
            if (checkedParent && this.Parent != null) {
                this.Parent.CheckParentCheckState();
            }

            RaisePropertyChanged(() => this.IsCheck);
        }

        /// <summary>
        /// IsCheck値を親へ通知
        /// </summary>
        private void CheckParentCheckState() {
            // Starts true and ANDs every child: children true and false give false, and checking
            // the second makes the parent true; with no children the result stays true.
            bool isCheck = true;
            foreach (RecoveryDataEntity item in this.Items) {
                isCheck &= item.IsCheck;
            }

            // Passing false for the children flag keeps the recomputed value from overwriting the
            // children's own states, while true carries the recalculation on to the next ancestor.
            SetCheckState(isCheck, false, true);
        }

        #region INotifyPropertyChanged実装

        protected virtual void RaisePropertyChanged(string propertyName) {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void RaisePropertyChanged<T>(
            System.Linq.Expressions.Expression<Func<T>> propertyExpression) {
            var propertyName = GetPropertyName(propertyExpression);
            if (!string.IsNullOrEmpty(propertyName)) {
                this.RaisePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// プロパティ名取得
        /// </summary>
        /// <typeparam name="T">プロパティ型</typeparam>
        /// <param name="propertyExpression">プロパティ表現</param>
        /// <returns>プロパティ名</returns>
        protected static string GetPropertyName<T>(System.Linq.Expressions.Expression<Func<T>> propertyExpression) {
            if (propertyExpression == null) {
                throw new ArgumentNullException("propertyExpression");
            }
            // The lambda body must be a member access such as this.IsCheck; a field access like
            // this.isCheck passes here but fails the property check below.
            var memberExpression = propertyExpression.Body as System.Linq.Expressions.MemberExpression;
            if (memberExpression == null) {
                throw new ArgumentException("Invalid argument", "propertyExpression");
            }
            var propertyInfo = memberExpression.Member as System.Reflection.PropertyInfo;
            if (propertyInfo == null) {
                throw new ArgumentException("Argument is not a property", "propertyExpression");
            }

            return propertyInfo.Name;
        }
        #endregion
    }
}
