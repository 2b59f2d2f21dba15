/*
 * Reduces the ladder elements that feed one output element into a single composite element, then
 * emits code from it. The constructor gathers the working set by walking PointIns back from the
 * output, keeping only elements from the given list. Merge rewrites that set in place: blocks and
 * NOT elements become nested sets first, then series pairs become And or Forward, parallel
 * branches with the same predecessors become Or, and the output finally becomes EndCoil,
 * EndReturn, EndBlock or Forward. GenerateCode needs Merge to have finished, since it only
 * forwards to the one element left. CompareTo orders sets by the output element's Y coordinate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    /// <summary>
    /// 独立逻辑辑集
    /// </summary>
    public sealed partial class IndependentLogicSet : IComparable
    {
        /// <summary>
        /// outputElement is the sink of the set. elementSet is the working set, and every merge
        /// changes it; GetPointIn and GetPointOut filter connections through it, so taking an
        /// element out of the set removes it from every later query.
        /// </summary>
        Element outputElement;
        List<Element> elementSet;
        /// <summary>
        /// 独立逻辑集拥有者
        /// </summary>
        public Ladder OwnerLadder
        {
            get;
            private set;
        }
        /// <summary>
        /// 独立逻辑集
        /// </summary>
        /// <param name="ladder">独立逻辑集拥有者</param>
        /// <param name="element">输出元件</param>
        /// <param name="list"></param>
        public IndependentLogicSet(Ladder ladder, Element element, List<Element> list)
        {
            OwnerLadder = ladder;
            outputElement = element;
            // 初始化元件集合
            elementSet = new List<Element>();
            FillElementSet(element, list);
        }
        /// <summary>
        /// 生成代码
        /// </summary>
        /// <param name="lines"></param>
        /// <param name="lineId"></param>
        /// <param name="debugingline"></param>
        /// <param name="debuginglineId"></param>
        /// <param name="level"></param>
        public void GenerateCode(List<string> lines, List<ulong> lineId, List<string> debugingline, List<ulong> debuginglineId, NetworkLevel level)
        {
            // mergedElement stays null until Merge completes, so calling this earlier emits
            // nothing into the lists.
            if (mergedElement != null)
            {
                mergedElement.GenerateCode(lines, lineId, debugingline, debuginglineId, level);
            }
        }
        Element mergedElement;
        /// <summary>
        /// 合并
        /// </summary>
        public void Merge()
        {
            // 优先处理功能块前驱
            var prevBlocks = elementSet.Where(e => e != outputElement && (e is Block || e.IsNOT)).ToList();
            // Each block or NOT predecessor is replaced in place by one element for its whole
            // reduced sub-network, either reused or built from a nested set, before the main loop
            // runs.
            prevBlocks.ForEach(e => MergeSubset(e));
            if (prevBlocks.Count > 0)
            {
                // 处理完前驱后清除无终点元件
                DeleteElementWithoutPointOut(elementSet);
            }
            // Each pass scans from the end of the set. A successful And or Or merge breaks out to
            // restart the scan, because the indices no longer match the changed list.
            while (elementSet.Count > 1)
            {
                int lastElementCount = elementSet.Count;
                for (int i = elementSet.Count - 1; i >= 0; i--)
                {
                    Element e = elementSet[i];
                    // 输入变量、输出变量、输入输出变量的逻辑门只有一个，不需要合并
                    if (e is InVariable || e is OutVariable || e is InOutVariable) continue;
                    if (e == outputElement)
                    {
                        // 当前元件为输出元件，则完结
                        var list = GetPointIn(e);
                        if (e is Block)
                        {
                            MergeBlockPointIn(e, list);
                        }
                        else
                        {
                            if (list.Count >= 2)
                            {
                                if (MergeByOr(list))
                                {
                                    // MergeByOr removed elements from the set, so the inputs of
                                    // the output are read again before the end check.
                                    list = GetPointIn(e);
                                }
                            }
                            // The output is closed only once none of its remaining inputs has
                            // inputs of its own in the set. A Coil becomes an EndCoil, a RET
                            // becomes an EndReturn, and anything else becomes a Forward from its
                            // first input.
                            if (list.All(e1 => GetPointIn(e1).Count == 0))
                            {
                                if (e is Coil)
                                {
                                    GenerateEndCoil(e);
                                }
                                else if (e is RET)
                                {
                                    GenerateEndReturn(e);
                                }
                                else
                                {
                                    GenerateForward(list.First(), e);
                                }
                            }
                        }
                    }
                    else
                    {
                        var pointIn = GetPointIn(e);
                        if (pointIn.Count == 1)
                        {
                            if (MergeByAnd(e, pointIn))
                            {
                                break;
                            }
                        }
                        else if (pointIn.Count >= 2)
                        {
                            if (MergeByOr(pointIn))
                            {
                                break;
                            }
                        }
                    }
                }
                // Most merges remove more elements than they add, so a pass that leaves the count
                // unchanged means nothing could be reduced; throwing here ends a loop that would
                // otherwise never stop.
                if (elementSet.Count == lastElementCount)
                {
                    throw new ElementException(OwnerLadder.OwnerBody, "元件的输入连接无法解析", outputElement.ID, CompileFlag.Error);
                }
            }
            // After the loop exactly one element remains, and it stands for the whole network
            // feeding the output.
            mergedElement = elementSet.First();
        }
        void MergeSubset(Element element)
        {
            Element subsetElement = null;
            if (element.PointOuts.Count > 0)
            {
                // If this element has already been reduced, an EndBlock or Forward whose Current
                // is this element appears among the elements fed by its first output, and that
                // element is reused.
                foreach (var endOrReturn in element.PointOuts[0].PointIns)
                {
                    if (endOrReturn is EndBlock && (endOrReturn as EndBlock).Current == element)
                    {
                        subsetElement = endOrReturn;
                        break;
                    }
                    else if (endOrReturn is Forward && (endOrReturn as Forward).Current == element)
                    {
                        subsetElement = endOrReturn;
                        break;
                    }
                }
            }
            if (subsetElement == null)
            {
                // The nested set uses this element as its output and the current working set as
                // its candidate list, so it only covers elements that have not yet been merged
                // away.
                IndependentLogicSet subset = new IndependentLogicSet(OwnerLadder, element, elementSet);
                subset.Merge();
                subsetElement = subset.mergedElement;
            }
            // The replacement is inserted at the element's index before the element is removed, so
            // its position in the set does not change.
            elementSet.Insert(elementSet.IndexOf(element), subsetElement);
            elementSet.Remove(element);
        }
        void MergeBlockPointIn(Element element, List<Element> pointIn)
        {
            Block block = element as Block;
            foreach (Element pin in pointIn)
            {
                // An input pin takes its formal parameter from block.Input directly. For an And,
                // EndBlock or Forward, the lookup uses its Current element instead, and the
                // composite is then also recorded in block.Input under that parameter.
                if (block.Input.ContainsKey(pin))
                {
                    pin.FormalParameter = block.Input[pin];
                }
                else if (pin is And || pin is EndBlock || pin is Forward)
                {
                    dynamic invertedPin = pin;
                    if (block.Input.ContainsKey(invertedPin.Current))
                    {
                        pin.FormalParameter = block.Input[invertedPin.Current];
                        if (!block.Input.ContainsKey(pin))
                        {
                            block.Input.Add(pin, pin.FormalParameter);
                        }
                    }
                    else
                    {
                        throw new ElementException(OwnerLadder.OwnerBody, "功能块连接异常", block.ID, CompileFlag.Error);
                    }
                }
            }
            // 移除输入列表中不在输入元件的外部端子
            for (int i = block.Input.Count - 1; i >= 0; i--)
            {
                KeyValuePair<Element, string> kv = block.Input.ElementAt(i);
                if (!elementSet.Contains(kv.Key))
                {
                    block.Input.Remove(kv.Key);
                }
            }
            // Inputs are grouped by formal parameter. If no parameter has two or more inputs, the
            // block is closed as an EndBlock once none of its inputs has further inputs.
            var inWithFParam = pointIn.GroupBy(p => p.FormalParameter).Where(g => g.Count() >= 2);
            // 如果不存在形参相同的输入元件
            if (inWithFParam.Count() == 0)
            {
                if (block.Input.All(e => GetPointIn(e.Key).Count == 0))
                {
                    GenerateEndBlock(block);
                }
            }
            else
            {
                foreach (var g in inWithFParam)
                {
                    // Inputs on one parameter whose in-set predecessors, ordered by ID and joined
                    // as text, are the same are combined into an Or. For example, two contacts
                    // that both hang off the same element and feed parameter IN become one Or
                    // registered under IN.
                    var pinWithSameCond = g.GroupBy(p => string.Join(",", GetPointIn(p)
                        .OrderBy(e => e.ID)))
                        .Where(g1 => g1.Count() >= 2);
                    foreach (var g1 in pinWithSameCond)
                    {
                        Or or = GenerateOr(g1.ToList());
                        // 使用or的形参
                        or.FormalParameter = g.Key;
                        // 添加or到输入元件列表
                        block.Input.Add(or, or.FormalParameter);
                    }
                }
            }
        }
        /// <summary>
        /// 与合并
        /// </summary>
        /// <param name="element"></param>
        /// <param name="pointIn"></param>
        /// <returns>是否发生合并</returns>
        bool MergeByAnd(Element element, List<Element> pointIn)
        {
            // 元件只有一个开始
            Element soleStart = pointIn[0];
            // 开始只对应一个终点
            List<Element> pOfSoleStart = GetPointOut(soleStart);
            // The merge is refused when the start feeds more than one element in the set, because
            // it is then a branch point; it is also refused for coils, blocks and NOT starts.
            if (element is Coil || element is Block || soleStart is Block || pOfSoleStart.Count != 1 || soleStart.IsNOT)
            {
                // 线圈和功能块不参与And合并
                return false;
            }
            // A NOT element is only merged as a Forward, and only when its single start has no
            // inputs of its own.
            if (element.IsNOT)
            {
                // 如果输出元件为非
                // 且输出元件前没有其他输入
                if (GetPointIn(soleStart).Count == 0)
                {
                    GenerateForward(soleStart, element);
                    return true;
                }
                return false;
            }
            GenerateAnd(soleStart, element);
            return true;
        }
        /// <summary>
        /// 或合并
        /// </summary>
        /// <param name="list"></param>
        bool MergeByOr(List<Element> list)
        {
            // 功能块、输入变量、输入输出变量及非元件不参与Or合并
            list.RemoveAll(element => element is Block || element is InVariable || element is InOutVariable || element.IsNOT);
            // Branches whose predecessor sets match give the same key; each group of two or more
            // becomes one Or.
            var pointInWithSamePre = list.GroupBy(p => string.Join(",", GetPointIn(p)
                        .OrderBy(e => e.ID)))
                        .Where(g1 => g1.Count() >= 2);
            foreach (var g in pointInWithSamePre)
            {
                GenerateOr(g.ToList());
            }
            return pointInWithSamePre.Count() > 0;
        }
        void GenerateEndCoil(Element coil)
        {
            // First needs the coil to have at least one input in the set; the coil and that input
            // are both replaced by one EndCoil.
            Element pnIn = GetPointIn(coil).First();
            elementSet.Add(new EndCoil(OwnerLadder, pnIn, coil));
            // 移除对输出元件的引用并移除输出元件
            elementSet.Remove(pnIn);
            elementSet.Remove(coil);
        }
        void GenerateEndReturn(Element ret)
        {
            Element pin = GetPointIn(ret).First();
            elementSet.Add(new EndReturn(OwnerLadder, pin, ret));
            // 移除对输出元件的引用并移除输出元件
            elementSet.Remove(pin);
            elementSet.Remove(ret);
        }
        void GenerateEndBlock(Element element)
        {
            // The EndBlock takes the block's position and stands in for the block, all its in-set
            // inputs, and the variable elements attached to its outputs.
            elementSet.Insert(elementSet.IndexOf(element), new EndBlock(OwnerLadder, element));
            GetPointIn(element).ForEach(e => elementSet.Remove(e));
            GetPointOut(element).ForEach(e =>
            {
                if (e is OutVariable || e is InOutVariable)
                {
                    elementSet.Remove(e);
                }
            });
            elementSet.Remove(element);
        }
        Or GenerateOr(List<Element> list)
        {
            // An Or that already has exactly these children is reused, so repeating a reduction
            // over the same elements produces the same object and not a duplicate.
            Or orOld = null;
            if (list.Count > 0 && list[0].PointOuts.Count > 0)
            {
                var pointOuts = list[0].PointOuts.First().PointIns;
                foreach (var o in pointOuts)
                {
                    var or = o as Or;
                    if (or != null && or.Children.Count == list.Count && or.Children.All(list.Contains))
                    {
                        orOld = or;
                        break;
                    }
                }
            }
            if (orOld == null)
            {
                orOld = new Or(OwnerLadder, list);
            }
            // list[0] must still be in the set, because its index decides where the Or goes before
            // the children are removed.
            elementSet.Insert(elementSet.IndexOf(list[0]), orOld);
            elementSet.RemoveAll(list.Contains);
            return orOld;
        }
        void GenerateForward(Element previous, Element element)
        {
            // As with Or, a Forward with the same Previous and Current is looked up among the
            // elements fed by the element's first output and reused when found.
            Forward forwardOld = null;
            if (element.PointOuts.Count > 0)
            {
                var pointOuts = element.PointOuts.First().PointIns;
                foreach (var o in pointOuts)
                {
                    var fd = o as Forward;
                    if (fd != null && fd.Previous == previous && fd.Current == element)
                    {
                        forwardOld = fd;
                        break;
                    }
                }
            }
            if (forwardOld == null)
            {
                forwardOld = new Forward(OwnerLadder, element, previous);
            }
            elementSet.Insert(elementSet.IndexOf(element), forwardOld);
            elementSet.Remove(element);
            elementSet.Remove(previous);
        }
        void GenerateAnd(Element previous, Element element)
        {
            // An And with the same Previous and Current is reused if one exists, and it replaces
            // both elements at the position of the current element.
            And andOld = null;
            if (element.PointOuts.Count > 0)
            {
                var pointOuts = element.PointOuts.First().PointIns;
                foreach (var o in pointOuts)
                {
                    var and = o as And;
                    if (and != null && and.Previous == previous && and.Current == element)
                    {
                        andOld = and;
                        break;
                    }
                }
            }
            if (andOld == null)
            {
                andOld = new And(OwnerLadder, element, previous);
            }
            elementSet.Insert(elementSet.IndexOf(element), andOld);
            elementSet.Remove(element);
            elementSet.Remove(previous);
        }
        void FillElementSet(Element element, List<Element> list)
        {
            // The recursion stops at null, at the left power rail, at elements already collected
            // (which prevents cycles) and at elements outside the candidate list.
            if (element == null || element is LeftPowerRail || elementSet.Contains(element)
                || !list.Contains(element))
            {
                // 如果当前元件为空或者为左母线或者已存在或者不属于当前网络
                return;
            }
            elementSet.Add(element);
            foreach (Element e in element.PointIns)
            {
                FillElementSet(e, list);
            }
            // 若元件为功能块
            // 将输入输出变量置入元件集合
            if (element is Block)
            {
                // Among a block's outputs, only OutVariable and InOutVariable elements are pulled
                // into the set; any other element after the block is not.
                foreach (var e in element.PointOuts)
                {
                    if (e is OutVariable || e is InOutVariable)
                    {
                        elementSet.Add(e);
                    }
                }
            }
        }
        /// <summary>
        /// 获取元件集中的输出
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        List<Element> GetPointOut(Element element)
        {
            // Intersect returns only connections that are still in the set, with duplicates
            // removed.
            return element.PointOuts.Intersect(elementSet).ToList();
        }
        /// <summary>
        /// 获取元件集中的输入
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        List<Element> GetPointIn(Element element)
        {
            return element.PointIns.Intersect(elementSet).ToList();
        }
        /// <summary>
        /// 实现CompareTo接口，根据元件y坐标比较
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            try
            {
                IndependentLogicSet set = obj as IndependentLogicSet;
                // Sorts by the output element's Y coordinate; equal Y values compare as 0. A
                // non-IndependentLogicSet argument throws NullReferenceException.
                return outputElement.Y.CompareTo(set.outputElement.Y);
            }
            catch (Exception)
            {
                throw;
            }
        }
        bool ContainNoPointOut(Element element)
        {
            // True for any element other than the output that feeds nothing in the current set.
            return element != outputElement && GetPointOut(element).Count == 0;
        }
    }
}
