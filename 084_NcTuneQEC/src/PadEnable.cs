/*
 * Gives a condition evaluator that treats an entry as valid only when its "path" property is
 * non-blank and PhoenixDelegate.Get<int> reads a non-zero value for it.
 */
using ICSharpCode.Core;
using Bravevia.Phoenix;

namespace NcTune.QEC
{
    /// <summary>
    /// UI元素的可视化表达
    /// </summary>
    public class PadEnable : IConditionEvaluator
    {
        /// <summary>
        /// 条件表达
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool IsValid(object parameter, Condition condition)
        {
            string paths = condition.Properties.Get("path", string.Empty);
            // A missing or whitespace "path" returns false before any read is tried.
            if (string.IsNullOrWhiteSpace(paths))
            {
                return false;
            }
            int var = PhoenixDelegate.Get<int>(paths, 0);
            // Any non-zero value, negative ones included, counts as valid.
            if (var == 0)
            {
                return false;
            }
            return true;
        }
    }
}
