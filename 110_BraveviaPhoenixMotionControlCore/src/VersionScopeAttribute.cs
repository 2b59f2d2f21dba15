/*
 * Marks any code element, at most once and without passing to derived types, with a Scope value
 * that code in this assembly can read or reassign.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    ///  支持版本属性
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = false)]
    internal class VersionScopeAttribute : Attribute
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        internal VersionScopeAttribute(Scope scope)
        {
            // Keeps the constructor argument as is.
            Scope = scope;
        }

        /// <summary>
        /// 支持版本
        /// </summary>
        internal Scope Scope { get; set; }
    }
}
