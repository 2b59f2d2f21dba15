using System;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>
    /// <see cref="ArrayData{T}"/>操作相关的异常类型
    /// </summary>
    [Serializable]
    public class ArrayDataException : Exception
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="message">异常信息</param>
        public ArrayDataException(string message) : base(message)
        {

        }
    }
}
