using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Core;

namespace Bravevia.Phoenix.UI.TrackControlAdapter
{
    /// <summary>
    /// Joins the tool-path view (TrackControl, 116) to the first channel: its TrackDefinition holds, under the names of
    /// TrackControl.TrackComponentKey, the channel's axis data, state queries and the hooks by which the view receives
    /// the NC commands, track nodes and file load/unload of the channel. The CNC host creates it as a type engine of the
    /// program folder; it publishes itself as G.TrackControlAdapter, which TrackControl reads at start.
    /// </summary>
    [Export(typeof(ITypeEngine))]
    public class TrackControlAdapter : ITypeEngine
    {
        private const string ChannelsPath = "Phoenix.G.Channels";

        private Dictionary<string, object> trackDefinition;
        private Func<bool> isShowLineNumber;
        private string reportedMap;

        public string Type => "track";

        public IEnumerable<string> Filters => new[] { Type };

        /// <summary>Index of the channel whose track is shown.</summary>
        public int ChannelIndex { get; set; }

        /// <summary>Whether the view shows line numbers (as the view reports through RegisterIsShowLineNumber).</summary>
        public bool IsShowLineNumber => isShowLineNumber != null && isShowLineNumber();

        /// <summary>The view's interface functions; built from the channel on first read.</summary>
        public Dictionary<string, object> TrackDefinition
        {
            get
            {
                if (trackDefinition == null)
                {
                    var channels = Framework.Phoenix.GetObject(ChannelsPath) as Channels;
                    var channel = channels?[ChannelIndex];
                    if (channel == null)
                    {
                        LogService.Log.Warning(string.Format("TrackControlAdapter: {0}[{1}] 通道不存在", ChannelsPath, ChannelIndex));
                        return null;
                    }
                    trackDefinition = Create(channel);
                }
                return trackDefinition;
            }
        }

        /// <summary>
        /// The TrackDefinition of a channel: its Axes, and its Auto, Track and WorkCoor components.
        /// </summary>
        public Dictionary<string, object> Create(Channel channel)
        {
            var components = channel.Components.Cast<IComponent>().ToList();
            var auto = components.OfType<Auto>().First();
            var track = components.OfType<Track>().First();
            var workCoor = components.OfType<WorkCoor>().FirstOrDefault();
            Func<uint, Axis> axis = i => i < channel.Axes.Length ? channel.Axes[i] : null;
            return new Dictionary<string, object>
            {
                ["GetAreaMax"] = new Func<uint, double>(i => axis(i)?.UpperLimit ?? 0),
                ["GetAreaMin"] = new Func<uint, double>(i => axis(i)?.LowerLimit ?? 0),
                ["GetPostion"] = new Func<uint, double>(i => axis(i)?.Position ?? 0),
                ["GetPreplse"] = new Func<uint, double>(i => axis(i)?.PerPulse ?? 0),
                ["GetWorkcoorOrgin"] = new Func<uint, double>(i => workCoor?.Current?.WorkOriginToMachOrigin((int)i) ?? 0),
                ["GetDeviceT"] = new Func<double>(() => MCC.Instance.T),
                ["GetTrackIsIdle"] = new Func<bool>(() => !track.IsBusy),
                ["GetIsSimulating"] = new Func<bool>(() => auto.IsSimulation),
                ["GetIsChangeAxisIndex"] = new Func<bool>(() => reportedMap != null && reportedMap != channel.MapString),
                ["ResetAxisIndexState"] = new Action(() => reportedMap = channel.MapString),
                ["GetIsLoadFile"] = new Func<bool>(() => !string.IsNullOrEmpty(auto.FilePath)),
                ["GetLoadFileSize"] = new Func<int>(() => File.Exists(auto.FilePath) ? (int)(new FileInfo(auto.FilePath).Length / 1024) : 0),
                ["RegisterAppendCmd"] = new Action<Func<IntPtr, bool>>(append => auto.NcCmdDispatch += (s, e) => append(e.Code)),
                ["RegisterAppendTrack"] = new Action<Func<IntPtr, bool>>(append => track.ReadTrackCodeRaised += (s, e) => append(e.Code)),
                ["RegisterLoadFile"] = new Action<Action>(load => auto.FileLoaded += (s, e) => load()),
                ["RegisterUnloadFile"] = new Action<Action>(unload => auto.FileUnloaded += (s, e) => unload()),
                ["LoadTrack"] = new Action(() => track.LoadTrack(auto.FilePath)),
                ["ClearTrack"] = new Action(() => track.StopLoading()),
                ["IsIdleState"] = new Func<bool>(() => channel.State == ChannelState.Idle),
                ["GetAxisName"] = new Func<uint, string>(i => axis(i)?.Name ?? string.Empty),
                ["GetAxesNumber"] = new Func<double>(() => channel.Axes.Length),
                ["GetAxisMaping"] = new Func<IntPtr, bool>(WriteAxisMapping(channel)),
                ["RegisterIsShowLineNumber"] = new Action<Func<bool>>(f => isShowLineNumber = f),
            };
        }

        /// <summary>
        /// Writes the channel's axis mapping text (UTF-16, zero-terminated, at most 1000 bytes as the view's string
        /// buffers) into the native buffer and remembers it as the reported mapping.
        /// </summary>
        private Func<IntPtr, bool> WriteAxisMapping(Channel channel)
        {
            return buffer =>
            {
                if (buffer == IntPtr.Zero)
                {
                    return false;
                }
                reportedMap = channel.MapString ?? string.Empty;
                var bytes = System.Text.Encoding.Unicode.GetBytes(reportedMap + "\0");
                Marshal.Copy(bytes, 0, buffer, Math.Min(bytes.Length, 1000));
                return true;
            };
        }

        public void Create(Dictionary<string, string> env, ITocsSite tocsSite)
        {
            G.AddObject("TrackControlAdapter", this);
        }

        public void Initialize(AutoResetEvent initEvent)
        {
            initEvent.Set();
        }

        public void Launch()
        {
        }

        public void Terminate()
        {
        }

        public void Uninitialize(AutoResetEvent uninitEvent)
        {
            uninitEvent.Set();
        }

        public void Dispose()
        {
        }
    }
}
