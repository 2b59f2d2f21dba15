/*
 * Raises PropertyChanged with a name read from a lambda that accesses a property, so subclasses
 * avoid string names.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;

namespace Bravevia.Wood.UI.Controls {
    // 此类可由子类继承以获得INotifyPropertyChanged的实现
    // 然后在属性的set方法中，同时使用NotifyChanged方法通知属性更改
    public class NotifyPropertyChangedIMPL : INotifyPropertyChanged {
        #region INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyChanged<T>(Expression<Func<T>> propertyName) {
            // Without subscribers the expression is never inspected.
            if (PropertyChanged != null) {
                // For () => Count the body is a MemberExpression naming Count; any other body
                // shape raises nothing.
                MemberExpression member = propertyName.Body as MemberExpression;

                if (member != null) {
                    PropertyChanged(this, new PropertyChangedEventArgs(member.Member.Name));
                }
            }
        }

        #endregion
    }
}
