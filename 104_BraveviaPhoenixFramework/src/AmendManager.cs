/*
 * Reads a comma-separated list of group names from the ModAmend setting. For each name it copies
 * the entries of the Dictionary<string, string> property of that name on a new InternalAmend into
 * GCMM. Amend walks amendItems and writes each value into the cached PhoenixItem under the same
 * key, but only when that item's ValueType is a BF or UI instance. Amend does nothing until
 * Initialize has run, and Dispose only sets a flag.
 */
using System.Collections.Generic;

using Bravevia.Phoenix.Carrier;
using Bravevia.Phoenix.Infastructure;

namespace Bravevia.Phoenix.Framework
{
    [System.Obsolete]
    public class AmendManager : System.IDisposable
    {
        bool IsInilialized = false;

        Dictionary<string, object> amendItems = new Dictionary<string, object>();

        public Dictionary<string, object> AmendItems => amendItems;

        /// <summary>
        /// 内置的初始化
        /// </summary>
        public void Initialize()
        {
            string amendSet = PhoenixCarrier.IPHOSetting[PhoenixSetting.ModAmend] as string;
            // A missing or non-string setting gives null, so no group is read, while "A,B" reads
            // the properties A and B. The second lambda shows the setting-error message.
            amendSet?.Split(',')?.Each(groupName =>
            {
                void amend(IAmend iam)
                {
                    // A group name with no matching public property, or whose property holds
                    // another type, is skipped.
                    object grp = iam.GetType().GetProperty(groupName)?.GetValue(iam, null);
                    if (grp is Dictionary<string, string>)
                    {
                        var t_grp = grp as Dictionary<string, string>;
                        t_grp.Keys.Each(key =>
                        {
                            GCMM.Add(key, t_grp[key]);
                        });
                    }
                }
                amend(new InternalAmend());
            }, () =>
            {
                ZDSZ.显示对话框信息("Phoenix中Amend项在设置中错误，请检查设置值。");
            });
            IsInilialized = true;
        }

        public void Amend()
        {
            if (!IsInilialized) return;
            amendItems.Each(pair =>
            {
                var pho = CacheForm.格式按明(CacheForm.明缓存)[pair.Key] as Effectlv.ModServices.PhoenixItem;
                if (pho != null && (pho.ValueType.GetType() == typeof(Effectlv.ModServices.BF)
                    || pho.ValueType.GetType() == typeof(Effectlv.ModServices.UI)))
                    pho.Value = pair.Value;
            }, () =>
            {
                ZDSZ.显示对话框信息("Phoenix中未知错误");
            });
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // No resources are held, so disposing only marks the instance.
                disposedValue = true;
            }
        }

        #region IDisposable Support
        private bool disposedValue = false; // 要检测冗余调用

        public void Dispose()
        {
            // 请勿更改此代码。将清理代码放入以上 Dispose(bool disposing) 中。
            Dispose(true);
        }
        #endregion

    }
}
