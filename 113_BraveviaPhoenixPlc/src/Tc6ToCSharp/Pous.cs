/*
 * XML-serialisable collection of Pou objects, written as repeated Pou elements inside a Pous
 * element. Add skips an object that is already present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    [XmlType("Pous")]
    public class Pous
    {
        [XmlElement("Pou")]
        public List<Pou> list;

        public Pous()
        {
            // The constructor creates an empty list, so Add, Clear and Count work on a new
            // instance.
            list = new List<Pou>();
        }
        /// <summary>
        /// 往list中添加Pou对象
        /// </summary>
        /// <param name="pou">Pou对象</param>
        public void Add(Pou pou)
        {
            // Duplicates are detected with List.Contains, which uses Pou's Equals.
            if (!list.Contains(pou))
            {
                list.Add(pou);
            }
        }
        /// <summary>
        /// 清空list集合中的所有值
        /// </summary>
        public void Clear()
        {
            list.Clear();
        }
        /// <summary>
        /// 获得list中的实体数量
        /// </summary>
        /// <returns>list中的实体数量</returns>
        public int Count()
        {
            return (list.Count);
        }
    }
}
