/*
 * Declares the two attributes used to tag protocol classes. One marks a property as sent, received
 * or both. The other marks a class as a command block with a text label and optional command and
 * mode numbers.
 */
using System;

namespace ServoDriverRS232
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class CommuicationDirectionAttribute : Attribute
    {
        /// <summary>
        /// 传输方向
        /// </summary>
        public CommuicationDirection Direction { get; set; }

        public CommuicationDirectionAttribute(CommuicationDirection direction)
        {
            Direction = direction;
        }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class CommuicationCommandAttribute : Attribute
    {
        /// <summary>
        /// 描述文件
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// The registry in CommunicationCommands does not read this property; it keys blocks by
        /// DataBlock.Command instead.
        /// </summary>
        public int Command { get; set; }

        public int Mode { get; set; }
    }
}
