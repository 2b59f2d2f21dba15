using System.Collections.Generic;
using System.Linq;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public sealed partial class IndependentLogicSet
    {
        /// <summary>
        /// Drops the elements that lead nowhere in the set any more (e.g. the inputs of a block folded into its
        /// EndBlock), again until none is left.
        /// </summary>
        void DeleteElementWithoutPointOut(List<Element> set)
        {
            List<Element> dead;
            while ((dead = set.Where(ContainNoPointOut).ToList()).Count > 0)
                dead.ForEach(e => set.Remove(e));
        }
    }
}
