using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravevia.Phoenix.Extensions.PhoenixItem
{
    /// <summary>
    /// 函数节点
    /// <code>FUNC={exe; xxx.func("x" "y" "z")}</code>
    /// </summary>
    public interface IPhoenixMethod : IPhoenixItemElement
    {
        /// <summary>
        /// 函数的返回值类型
        /// </summary>
        Type ReturnType { get; }
        /// <summary>
        /// Runs asynchronously; param holds the positional arguments in call order.
        /// </summary>
        Task<object> Invoke(IReadOnlyList<object> param);
    }
}
