/*
 * Bridges a peripheral and the CNC by key. The constructor loads the persisted settings and saves
 * them again. Setting Start builds the dictionary and the Outputs and Inputs links, starts both
 * sides, and then starts a thread-pool timer that runs Exchange. Exchange runs on timer threads
 * and uses outputs, inputs, written and, through WriteByKey, dict. Stop disposes the timer before
 * stopping the CNC and then the peripheral.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Bravevia.Phoenix.CommunicationDevice.CmtContract;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.CommunicationDevice
{
    /// <summary>
    /// A communication device: the cmtDevice a peripheral protocol plug-in (IPeripheralInCmt, e.g. ModbusTcpMaster's
    /// ModbusTcpMasterImp) and the CNC side (PhoenixAccessImp) are started with. Its keys are the peripheral's
    /// dictionary. While it runs, every Period ms each Outputs link "Key=CNC address" whose CNC value changed is written
    /// to the peripheral, and each Inputs link's peripheral value to its CNC address. Its settings are kept by the
    /// persistence service (CmtDevice_&lt;Name&gt;.xml) and take effect at Start.
    /// </summary>
    public class CmtDevice : IAccessByKey, ISerializableObject
    {
        private readonly IPeripheralInCmt peripheral;
        private readonly ICncInCmt cnc;
        private readonly ILog log;
        /// <summary>
        /// Last value sent for each output Key; cleared on each successful Start, so the first tick
        /// resends every non-null output.
        /// </summary>
        private readonly Dictionary<string, object> written = new Dictionary<string, object>();
        /// <summary>
        /// Replaced at Start. ToDictionary throws on a duplicate Key, which Start catches and logs,
        /// leaving the device stopped.
        /// </summary>
        private Dictionary<string, IDictConfigItem> dict = new Dictionary<string, IDictConfigItem>();
        /// <summary>
        /// Pairs of peripheral key and CNC address; null until the first Start.
        /// </summary>
        private KeyValuePair<string, string>[] outputs, inputs;
        private Timer timer;
        private int busy;
        private string lastError;

        public CmtDevice(string name, IPeripheralInCmt peripheral, ICncInCmt cnc, ILog log)
        {
            Name = name;
            this.peripheral = peripheral;
            this.cnc = cnc;
            this.log = log;
            Load = true;
        }

        public string Name { get; set; }

        public bool Load
        {
            set
            {
                if (!value)
                    return;
                SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this));
                Save = true;
            }
        }

        public bool Save
        {
            set
            {
                if (value)
                    PresistenceService.Save(this, SerializationContext.GetContext(this).Serialize());
            }
        }

        [Param("Control"), Attr("Name", "${LS:Cdm.Enable, Start with the program}"), Attr("Tag", "Manufacturer"), Attr("EffectTime", "Restart")]
        public bool Enable { get; set; }

        [Param("Control"), Attr("Name", "${LS:Cdm.DictFiles, Dictionary files (';' between them)}"), Attr("Tag", "Manufacturer")]
        public string DictFiles { get; set; } = string.Empty;

        [Param("Control"), Attr("Name", "${LS:Cdm.AttachInfo, Connection}"), Attr("Tag", "Manufacturer")]
        public string AttachInfo { get; set; } = "Target:127.0.0.1;Port:502;DataFormat:ABCD;";

        [Param("Control"), Attr("Name", "${LS:Cdm.Outputs, CNC to device (Key=address;...)}"), Attr("Tag", "Manufacturer")]
        public string Outputs { get; set; } = string.Empty;

        [Param("Control"), Attr("Name", "${LS:Cdm.Inputs, Device to CNC (Key=address;...)}"), Attr("Tag", "Manufacturer")]
        public string Inputs { get; set; } = string.Empty;

        [Param("Control"), Attr("Name", "${LS:Cdm.Period, Exchange period}"), Attr("Unit", "ms"), Attr("Tag", "Manufacturer")]
        public int Period { get; set; } = 100;

        public bool IsRun => timer != null;

        public bool Start
        {
            set
            {
                // A second Start while running does nothing, so changed settings take effect only
                // after Stop and then Start.
                if (!value || IsRun)
                    return;
                try
                {
                    // For example, "a.xml; b.xml;;" gives "a.xml" and "b.xml".
                    var files = DictFiles.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(f => f.Trim());
                    dict = peripheral.LoadDictConfig(files).ToDictionary(i => i.Key);
                    outputs = Links(Outputs);
                    inputs = Links(Inputs);
                    // The dictionary and links are built before either side starts, so an
                    // exception while building them leaves both sides unstarted.
                    peripheral.Start(this, AttachInfo);
                    cnc.Start(this, AttachInfo);
                }
                catch (Exception ex)
                {
                    log.Error(Name + ": " + ex.Message);
                    peripheral.Stop();
                    return;
                }
                written.Clear();
                // A due time of 0 runs the first exchange at once. The period is clamped to at
                // least 1 ms, e.g. a Period of 0 becomes 1.
                timer = new Timer(Exchange, null, 0, Math.Max(Period, 1));
                log.Information(Name + " started: " + AttachInfo);
            }
        }

        public bool Stop
        {
            set
            {
                if (!value || !IsRun)
                    return;
                timer.Dispose();
                timer = null;
                cnc.Stop();
                peripheral.Stop();
                log.Information(Name + " stopped");
            }
        }

        private static KeyValuePair<string, string>[] Links(string text)
        {
            // Example: " A = D100 ; B" gives (A, D100) and (B, empty). Splitting only at the first
            // '=' keeps "K=x=y" as (K, x=y).
            return text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split(new[] { '=' }, 2))
                .Select(l => new KeyValuePair<string, string>(l[0].Trim(), l.Length > 1 ? l[1].Trim() : string.Empty)).ToArray();
        }

        private void Exchange(object state)
        {
            // Interlocked.Exchange sets the flag and returns its old value, so a tick that fires
            // while the previous one is still running returns at once instead of overlapping it.
            if (Interlocked.Exchange(ref busy, 1) == 1)
                return;
            try
            {
                foreach (var link in outputs)
                {
                    var value = cnc.ReadByKey<object>(link.Value);
                    object last;
                    // && binds before ||, so a null CNC value is never written and a value equal
                    // to the last one sent is skipped. For example, with a last value of 5, a new
                    // 5 is skipped and a new 6 is written.
                    if (value == null || written.TryGetValue(link.Key, out last) && Equals(last, value))
                        continue;
                    WriteByKey(link.Key, value);
                    // Recorded only after the write succeeds. A throwing write ends this tick, and
                    // the value is tried again on the next tick.
                    written[link.Key] = value;
                }
                foreach (var link in inputs)
                    cnc.WriteByKey(link.Value, ReadByKey<object>(link.Key));
                lastError = null;
            }
            catch (Exception ex)
            {
                // A fault that stays is logged once.
                if (ex.Message != lastError)
                    log.Warning(Name + ": " + ex.Message);
                lastError = ex.Message;
            }
            finally
            {
                busy = 0;
            }
        }

        public bool IsKeyExists(string accessKey)
        {
            // Only the part before the first dot is looked up, e.g. "X.3" checks "X".
            return dict.ContainsKey(accessKey.Split('.')[0]);
        }

        public T ReadByKey<T>(string accessKey)
        {
            return peripheral.ReadByKey<T>(accessKey);
        }

        /// <summary>
        /// Writes the value to the peripheral as the key's dictionary type: its element type, a bit (bool) of a plain
        /// value, or the array as given.
        /// </summary>
        public bool WriteByKey<T>(string accessKey, T value)
        {
            var key = new AccessKeyInfo(accessKey);
            IDictConfigItem item;
            if (!dict.TryGetValue(key.DictKey, out item))
                throw new CdmKeyException($"Key<{accessKey}> is not in the dictionary of <{Name}>");
            var info = DictItemDataTypeInfoHelper.GetDataTypeInfo(item);
            // Example: a plain item addressed with a target index converts 1 to true, while an
            // array item without one is passed through unconverted.
            if (info.IsArray && !key.HasTargetIndex)
                return peripheral.WriteByKey<object>(accessKey, value);
            return peripheral.WriteByKey(accessKey, Convert.ChangeType(value, key.HasTargetIndex && !info.IsArray ? TypeCode.Boolean : info.ElementType));
        }
    }
}
