/*
 * Extends ParameterContext with an IsEnabled flag that raises a change notification, and keeps a
 * static cache so each path maps to one shared instance. Create fills a new instance through
 * SetContext, which copies metadata and value from the matching
 * ParameterContext.ParameterContextDics entry, or parses the path with DoParse when there is none.
 */
using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.UI.Controls
{
    public class ParameterContextEx : ParameterContext
    {
        /// <summary>
        /// Shared by every caller of Create, so all views that load a path share one instance and
        /// its IsEnabled state.
        /// </summary>
        internal static Dictionary<string, ParameterContextEx>
            ParameterContextExDics = new Dictionary<string, ParameterContextEx>();

        /// <summary>
        /// Only a successful SetContext puts an instance into the cache; on an exception the
        /// failure is logged, null is returned and a later call tries again.
        /// </summary>
        internal static ParameterContextEx Create(string path)
        {
            ParameterContextEx results;
            try
            {
                if (ParameterContextExDics.ContainsKey(path))
                {
                    results = ParameterContextExDics[path];
                }
                else
                {
                    ParameterContextEx pContext = new ParameterContextEx();
                    pContext.SetContext(path);
                    ParameterContextExDics.Add(path, pContext);
                    results = pContext;
                }
            }
            catch (Exception ex)
            {
                LogService.Log.Warning(string.Format("{0}异常，异常信息：{1}", "DiscommonParameterView", ex.Message));
                results = null;
            }
            return results;
        }

        /// <summary>
        /// Path is assigned last, after SetValue; the error message from SetValue is not used.
        /// </summary>
        public void SetContext(string value)
        {
            var dics = ParameterContext.ParameterContextDics;
            if (dics.ContainsKey(value) && dics[value] != null)
            {
                string errorMessage = string.Empty;
                Tags = dics[value].Tags;
                Number = dics[value].Number;
                Desc = dics[value].Desc;
                Unit = dics[value].Unit;
                FormatString = dics[value].FormatString;
                FormatValue = dics[value].FormatValue;
                Editor = dics[value].Editor;
                EffectTime = dics[value].EffectTime;
                Multiple = dics[value].Multiple;
                Check = dics[value].Check;
                Condition = dics[value].Condition;
                CanNotify = dics[value].CanNotify;
                SetValue(dics[value].Value, ref errorMessage);
                Path = value;
            }
            else
            {
                DoParse(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            // Raises the notification on every set, even when the value is unchanged.
            set
            {
                isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Starts true, so entries are visible until a common file or DeleteItems disables them.
        /// </summary>
        private bool isEnabled = true;
    }
}
