/*
 * Turns a list of CompileItem objects into lines of generated source text. BuildMethods picks one
 * of two layouts from the read/write flags. An entity that is both readable and writable gets
 * per-item variable lines; any other gets per-item setter, getter and delegate-definition lines.
 * The names inside come from CompileItem's lazily numbered properties, so the order in which this
 * class reads them fixes the numbers. Items must be assigned before building.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 编译对象
    /// </summary>
    public class CompileEntity
    {
        /// <summary>
        /// 路径
        /// </summary>
        private string path;

        /// <summary>
        /// 路径
        /// </summary>
        public string Path { get { return path; } set { path = value; } }

        /// <summary>
        /// 是否可读
        /// </summary>
        private bool canRead = true;

        /// <summary>
        /// 是否可读
        /// </summary>
        public bool CanRead { get { return canRead; } set { canRead = value; } }

        /// <summary>
        /// 是否可写
        /// </summary>
        private bool canWrite = true;

        /// <summary>
        /// 是否可写
        /// </summary>
        public bool CanWrite { get { return canWrite; } set { canWrite = value; } }

        /// <summary>
        /// 是否是简单类型
        /// </summary>
        private bool isSimpleType = true;

        /// <summary>
        /// 是否是简单类型
        /// </summary>
        public bool IsSimpleType { get { return isSimpleType; } set { isSimpleType = value; } }

        /// <summary>
        /// The constructor leaves this null, and BuildStatic and BuildDynamic iterate it without a
        /// check, so it must be set before BuildMethods is called.
        /// </summary>
        private List<CompileItem> items;

        public List<CompileItem> Items { get { return items; } set { items = value; } }

        public CompileEntity()
        {
        }

        /// <summary>
        /// 生成方法代码
        /// </summary>
        /// <returns>代码</returns>
        public string BuildMethods()
        {
            List<string> lines = new List<string>();

            // MethodName yields g0 only when CanRead and CanWrite are both true, which is their
            // default, so read-only or write-only entities take the static layout.
            if (MethodName == "g0")
            {
                lines.Add(BuildDynamic());
            }
            else
            {
                lines.Add(BuildStatic());
            }

            return string.Join(Environment.NewLine + "\t\t", lines);
        }

        /// <summary>
        /// 获取静态实体
        /// </summary>
        /// <returns></returns>
        private string BuildStatic()
        {
            List<string> lines = new List<string>();

            // The setter name is read before the getter name. So with the shared counter at 0 and
            // no names read yet, the first item becomes set0 and get1 and the second becomes set2
            // and get3.
            foreach (CompileItem item in items)
            {
                lines.Add(item.ActionString);
                lines.Add(item.FuncString);
                lines.Add(item.ActionDefineString);
                lines.Add(item.FuncDefineString);
                lines.Add(string.Empty);
            }

            // Lines are separated by a newline followed by two tabs, so every line after the first
            // carries that indentation. The empty entries give whitespace-only separator lines
            // between items.
            return string.Join(Environment.NewLine + "\t\t", lines);
        }

        /// <summary>
        /// 获取动态实体
        /// </summary>
        /// <returns></returns>
        private string BuildDynamic()
        {
            List<string> lines = new List<string>();

            foreach (CompileItem item in items)
            {
                // With the shared counter at 5 and this name not yet read, the item's variable is
                // named item5.
                lines.Add(item.VarString);
                lines.Add(item.VarDefineString);
                lines.Add(string.Empty);

            }
            return string.Join(Environment.NewLine + "\t\t", lines);
        }

        /// <summary>
        /// 获取方法
        /// </summary>
        public string GetMethodNameString { get; } = "public _Property_ {G} get() {";

        /// <summary>
        /// 设置方法
        /// </summary>
        public string SetMethodNameString { get; } = "public void {S} (_Property_ value) {";

        /// <summary>
        /// 获取方法
        /// </summary>
        public string GetMethodDefineString { get; } = "public _Property_ {G} get() { return _property_; }";

        /// <summary>
        /// 设置方法
        /// </summary>
        public string SetMethodDefineString { get; } = "public void {S} (_Property_ value) {list[{I}] = value;}";

        /// <summary>
        /// 设置动态方法
        /// </summary>
        public string DynamicSetMethodDefineString { get; } = "public void {G} (_Property_ value) {list[{I}] = value;}";

        /// <summary>
        /// 获取动态方法
        /// </summary>
        public string DynamicGetMethodDefineString { get; } = "public _Property_ {S} get() {return _property_;}";

        /// <summary>
        /// 方法名称
        /// </summary>
        private string MethodName
        {
            get
            {
                // When CanRead is false the result is g2, whatever CanWrite is; BuildMethods does
                // not tell g1 and g2 apart.
                return CanRead ? (CanWrite ? "g0" : "g1") : "g2";
            }
        }
    }
}
