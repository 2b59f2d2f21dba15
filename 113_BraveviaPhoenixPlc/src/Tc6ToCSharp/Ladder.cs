/*
 * Holds all elements of one network body and turns them into generated C# lines. AddElements
 * builds elements from deserialized items. GenerateLadderCode then runs four steps in a fixed
 * order: link point-ins, collect one logic set per output-like element, merge each set, and
 * generate code into Lines/LineID and DebuggingLines/DebuggingLineID. The order matters because
 * sets are found through links, and generation works on merged sets. GetDebugVarsString and
 * GetDebugVarsInit emit declarations and initializers for one debugging object per element. The
 * DebugInit strings they include are filled during code generation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    /// <summary>
    /// 梯形图生成
    /// </summary>
    public class Ladder
    {
        /// <summary>
        /// Every element built by AddElements, in item order.
        /// </summary>
        public List<Element> List;  //所有Element的集合
        /// <summary>
        /// One set per output-like element, ordered by IndependentLogicSet's own comparison.
        /// </summary>
        public List<IndependentLogicSet> Sets;

        public Ladder(Body ownerBody)
        {
            OwnerBody = ownerBody;
            List = new List<Element>();
            Lines = new List<string>();
            LineID = new List<ulong>();
            DebuggingLines = new List<string>();
            DebuggingLineID = new List<ulong>();
            Sets = new List<IndependentLogicSet>();
        }

        public Body OwnerBody { get; private set; }

        /// <summary>
        /// Builds an element for each item. An output variable with an empty expression whose first
        /// connection names the formal parameter "ET" is skipped, so an unnamed output wired to an
        /// ET pin creates no element.
        /// </summary>
        public void AddElements(object[] items, NetworkLevel level)
        {
            foreach (object item in items)
            {
                bodyFBDOutVariable Out = item as bodyFBDOutVariable;
                if (Out != null && string.IsNullOrEmpty(Out.expression))
                {
                    if (Out.connectionPointIn != null)
                    {
                        if (Out.connectionPointIn.Items != null)
                        {
                            connection conn = Out.connectionPointIn.Items[0] as connection;
                            if (conn != null && conn.formalParameter.Equals("ET"))
                                continue;
                        }
                    }
                }
                Element element = Element.GetElement(this, item,level);
                // Unrecognised items abort with an ElementException that carries the item's
                // localId, read dynamically.
                if (element == null)
                    throw new ElementException(OwnerBody, "无法识别的元件或指令", ((dynamic)item).localId);
                // A second element equal to one already in the list, by Element's Equals, aborts
                // the build with an error-flagged exception.
                if (List.Contains(element))
                    throw new ElementException(OwnerBody, "Network中指令ID重复", element.ID, CompileFlag.Error);
                List.Add(element);
            }
        }

        public void FillPointInOut()
        {
            foreach (Element element in List)
            {
                // Each element resolves its point-ins against the full list, so all elements must
                // be added first.
                element.FillPointIn(List);
            }
        }

        public void FillLogicSet()
        {
            foreach (Element element in List)
            {
                // Each output-like element roots its own logic set.
                if (IsElementAsOutput(element))
                {
                    Sets.Add(new IndependentLogicSet(this, element, List));
                }
            }
            Sets.Sort();
        }

        /// <summary>
        /// Counts as an output a Coil, a RET, or a Block whose point-outs are all OutVariable or
        /// InOutVariable, including a Block with none. For example, a timer that drives a coil is
        /// not a root, but the coil is.
        /// </summary>
        private bool IsElementAsOutput(Element element)
        {
            if (element is Coil)
                return true;
            if (element is RET)
                return true;
            if (element is Block)
            {
                if (element.PointOuts.Count == 0)
                    return true;
                else
                {
                    bool fbResult = true;
                    foreach (Element e in element.PointOuts)
                    {
                        if (!(e is OutVariable) && !(e is InOutVariable))
                            fbResult = false;
                    }
                    return fbResult;
                }
            }
            return false;
        }

        public void MergeLogicSet()
        {
            foreach (IndependentLogicSet set in Sets)
            {
                set.Merge();
            }
           
        }

        public void GenerateCode(NetworkLevel level)
        {
            foreach (IndependentLogicSet set in Sets)
            {
                set.GenerateCode(Lines,LineID,DebuggingLines,DebuggingLineID, level);
            }
        }

        public List<string> Lines { get; set; }
        public List<ulong> LineID { get; set; }
        public List<string> DebuggingLines { get; set; }
        public List<ulong> DebuggingLineID { get; set; }

        public void GenerateLadderCode(NetworkLevel level)
        {
            // The four steps must run in this order, as described above.
            FillPointInOut();
            FillLogicSet();
            MergeLogicSet();
            GenerateCode(level);
        }

        public string GetDebugVarsString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Element element in List)
            {
                // The declared type is the element's runtime class name, for example public Coil
                // <debugging name>;.
                sb.AppendLine(string.Format("public {0} {1};", element.GetType().Name, element.DebuggingName));
            }
            return sb.ToString();
        }

        public string GetDebugVarsInit()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Element element in List)
            {
                string typename = element.GetType().Name;
                if (element is Block)
                {
                    var block = element as Block;
                    // Blocks are constructed with their ID and input count. For types in the
                    // program's FBs table, the nested local's debugging is also initialised. A
                    // Block's DebugInit is not emitted.
                    sb.AppendLine(string.Format("this.{1} = new {0}({2},{3});", typename, element.DebuggingName, element.ID,block.InputCount));
                    if (Program.curProgram.FBs.ContainsKey(block.TypeName))
                        sb.AppendLine(string.Format("this.local_{0}.DebugInitialization();", block.LocalName));
                }
                else if (element is Contact)
                {
                    // Contacts also receive the number of their actual variables.
                    sb.AppendLine(string.Format("this.{1} = new {0}({2},{3});", typename,element.DebuggingName,element.ID,(element as Contact).ActualVariables.Count));
                    if (!string.IsNullOrEmpty(element.DebugInit))
                        sb.AppendLine(element.DebugInit);
                }
                else
                {
                    sb.AppendLine(string.Format("this.{1} = new {0}({2});", typename, element.DebuggingName, element.ID));
                    if (!string.IsNullOrEmpty(element.DebugInit))
                        sb.AppendLine(element.DebugInit);
                }
                    // Every debugging object is added to the body's debugging container, whatever
                    // its type.
                    sb.AppendLine(string.Format("this.{0}.Add(this.{1});",OwnerBody.DebuggingName,element.DebuggingName));
            }
            return sb.ToString();
        }

    }
}
