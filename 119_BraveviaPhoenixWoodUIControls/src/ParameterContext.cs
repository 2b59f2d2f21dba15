using System.Collections.Generic;

namespace Bravevia.Phoenix.Wood.UI.Controls
{
    /// <summary>
    /// A row of ParameterSetContext: the Wood parameter context (Bravevia.Wood.UI.Controls) plus
    /// its place in the ParameterView layout (ParameterPathInfo), or a group header row (IsNode).
    /// </summary>
    public class ParameterContext : Bravevia.Wood.UI.Controls.ParameterContext
    {
        private static readonly Dictionary<string, ParameterContext> contexts = new Dictionary<string, ParameterContext>();

        public ParameterPathInfo ParameterPathInfo { get; set; }

        public bool IsNode { get; private set; }

        /// <summary>
        /// The context of a parameter path; newInstance: a context of its own (the row sets its
        /// number and place), else the one shared by every caller of this path. Null when the path
        /// cannot be parsed.
        /// </summary>
        public static ParameterContext Create(string path, bool newInstance)
        {
            ParameterContext context;
            if (!newInstance && contexts.TryGetValue(path, out context))
            {
                return context;
            }
            context = new ParameterContext();
            try
            {
                context.SetContext(path);
            }
            catch (System.Exception ex)
            {
                LogService.Log.Warning(string.Format(Localization.Localizer.LS("UI.Controls.ParameterContext_PathError", "ParameterContext解析Path路径错误! 异常信息:{0}"), ex.Message));
                context.Dispose();
                return null;
            }
            if (!newInstance)
            {
                contexts[path] = context;
            }
            return context;
        }

        /// <summary>
        /// A group header row showing header, found by the group's tags.
        /// </summary>
        public static ParameterContext CreateNode(string header, List<string> tags)
        {
            return new ParameterContext { IsNode = true, Name = header, Desc = header, Tags = tags };
        }
    }
}
