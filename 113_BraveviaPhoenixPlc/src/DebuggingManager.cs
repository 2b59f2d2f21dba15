/*
 * Streams live snapshots of selected program units to connected debug clients. MonitorON reads an
 * XML command, resolves the requested units through the PLC object registry into the socket's
 * MonitorPous list, and starts a 160 ms timer. On each tick, SendDebugInfo refreshes the realtime
 * inputs, serializes the list of every monitoring socket to UTF-16 XML wrapped in a CMD element,
 * and sends it. MonitorOFF clears one socket's list and, through UpdateState, stops the timer and
 * leaves debugging mode once no socket is monitoring any more. The constructor registers the
 * instance in the PLC registry, and Dispose releases the timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Plc.Tc6ToCSharp;

namespace Bravevia.Phoenix.Plc
{
  public class DebuggingManager : IDisposable
  {
    /// <summary>
    /// 开发平台是否关闭标记
    /// </summary>
    internal bool isServerClose = false;

    System.Threading.Timer timer = null;

    public Pous MonitorPous = new Pous();
    /// <summary>
    /// PLC单步调试执行器
    /// </summary>
    public PLCExecuter PlcExecuter;

    byte[] debuginfo;
    readonly object debuginfoLock = new object();
    byte[] head;
    byte[] end;
    XmlSerializer xs;
    XmlWriterSettings settings;
    XmlSerializerNamespaces nsp;

    internal bool IsModule { get; private set; }

    public string MonitorPou { get; private set; }

    public DebuggingManager()
    {
      // The timer is created stopped (infinite due time and period). MonitorON starts it and
      // UpdateState stops it again.
      this.timer = new Timer(SendDebugInfo, null, Timeout.Infinite, Timeout.Infinite);
      // The wrapper is encoded as UTF-16 to match settings.Encoding, so head, body and end form
      // one byte stream. Head is 44 bytes and end is 12 (22 and 6 characters, two bytes each).
      this.head = System.Text.Encoding.Unicode.GetBytes("<CMD CODE=\"DebugInfo\">");
      this.end = System.Text.Encoding.Unicode.GetBytes("</CMD>");
      this.settings = new XmlWriterSettings();
      this.settings.Indent = true;
      this.settings.OmitXmlDeclaration = true;
      this.settings.Encoding = System.Text.Encoding.Unicode;
      this.nsp = new XmlSerializerNamespaces();
      // Mapping an empty prefix to an empty namespace stops XmlSerializer from adding the default
      // xsi and xsd declarations to the root element.
      nsp.Add("", "");
      this.xs = new XmlSerializer(typeof(Bravevia.Phoenix.Plc.Tc6ToCSharp.Pous), new Type[] { typeof(Bravevia.Phoenix.Plc.Tc6ToCSharp.Pou), typeof(Bravevia.Phoenix.Plc.Tc6ToCSharp.Body), typeof(Bravevia.Phoenix.Plc.Tc6ToCSharp.Contact) });
      // The instance is registered under its lowercased type name, so creating a second
      // DebuggingManager throws in PLC.AddObj.
      PLC.AddObj(this);
    }

    /// <summary>
    /// Builds the debugging objects (Pou, Body and element views) of every loaded PLC, which MonitorON looks up.
    /// </summary>
    public void Initiate()
    {
      PlcExecuter = PLCExecuter.Instance;
      foreach (var entity in PlcExecuter.PlcEntities ?? new List<PLCEntity>())
      {
        entity.DebugInitialization();
      }
    }

    /// <summary>
    /// 设置PCWorks的Debug连接
    /// </summary>
    internal void SetCommunicateSocket(ReplySocket rSocket)
    {
      // Only a socket without a Guid is handled here. It is named Default and stored in the client
      // table, replacing any earlier Default entry.
      if (string.IsNullOrEmpty(rSocket.Guid))
      {
        rSocket.Guid = "Default";
        Dictionary<string, ReplySocket> dic = PLCExecuter.Instance.PLCServer.TransferSocket.Clients;
        if (dic.ContainsKey(rSocket.Guid))
        {
          dic[rSocket.Guid] = rSocket;
        }
        else
        {
          dic.Add(rSocket.Guid, rSocket);
        }
      }
    }

    /// <summary>
    /// 开启监视
    /// </summary>
    internal void MonitorON(XmlDocument doc, ReplySocket rSocket)
    {
      rSocket.IsMonitor = true;
      // The old selection is cleared first, so each MonitorON replaces the socket's list rather
      // than extending it.
      rSocket.MonitorPous.Clear();
      PLCExecuter.Instance.IsDebugging = true;
      try
      {
        XmlNode debugPous = doc.SelectSingleNode("CMD/Pous");
        // A missing CMD/Pous node or FileName attribute throws here and is reported by the catch
        // below. Only the name without its extension is used, so Main.xml gives Main.
        string fileName = Path.GetFileNameWithoutExtension(debugPous.Attributes["FileName"].Value);
        foreach (var item in debugPous.ChildNodes)
        {
          XmlElement xe = item as XmlElement;
          if (xe != null)
          {
            string pouName = xe.GetAttribute("Name");
            if (!string.IsNullOrEmpty(pouName))
            {
              Pou p = null;
              string type = xe.GetAttribute("Type");
              if (!string.IsNullOrEmpty(type))
              {
                if (type == "Module")
                {
                  // The lookup key is Debugging_{file}_Module_{pou}, and the registry lowercases
                  // keys, so case does not matter. Units that are not registered are skipped.
                  p = PLC.GetObj(PLC.GetDebugPouClassName(fileName, pouName, false)) as Pou;
                    if (p == null)
                    {
                        continue;
                    }
                    rSocket.IsModule = true;
                    rSocket.MonitorPou = pouName;
                }
                else if(type == "FunctionBlock")
                {
                    // FBInfo is read from the Pous node, not from the child, so every
                    // FunctionBlock child in one command resolves to the same object.
                    var fbName = debugPous.Attributes["FBInfo"].Value;
                    p = PLC.GetObj("Debugging_"+fbName) as Pou;
                    if (p == null)
                    {
                        continue;
                    }
                    rSocket.IsModule = false;
                    rSocket.MonitorPou = fbName;
                }
                else //PROGRAM
                {
                  // This is a linear scan for a Pou whose Type and Name both match. The break
                  // disposes the iterator and so releases the registry lock.
                  foreach (var _obj in PLC.GetObjectEnumerable())
                  {
                    Pou pp = _obj.Value as Pou;
                    if (pp != null && pp.Type == type && pp.Name == pouName)
                    {
                      p = pp;
                      break;
                    }
                  }
                    if (p == null)
                    {
                        continue;
                    }
                }
                rSocket.MonitorPous.Add(p);
                }
            }
          }
        }
        // A due time of 0 sends the first snapshot at once, then one every 160 ms. Calling this
        // again while the timer runs restarts the schedule.
        if (this.timer != null) this.timer.Change(0, 160);
      }
      catch (Exception ex)
      {
        // The full exception text goes back to the requesting socket, and the timer is not started
        // in that case.
        rSocket.PostbackProcessResult(ex.ToString());
      }
    }

    /// <summary>
    /// 关闭监视
    /// </summary>
    internal void MonitorOFF(ReplySocket rSocket = null)
    {
      Dictionary<string, ReplySocket> dic = PLCExecuter.Instance.PLCServer.TransferSocket.Clients;
      // The entry is looked up by Guid, so the socket object stored in the table is the one reset.
      // A null or unknown socket only triggers the recheck in UpdateState.
      if (rSocket != null && dic.ContainsKey(rSocket.Guid))
      {
        ReplySocket _rSocket = dic[rSocket.Guid];
        _rSocket.MonitorPous.Clear();
        _rSocket.IsMonitor = false;
      }
      this.UpdateState();
    }

    private void UpdateState()
    {
      bool isStop = false;
      // While the server is closing, the scan is skipped, so the timer stops whatever the clients
      // are doing. Otherwise isStop becomes true if at least one client still monitors.
      if (!this.isServerClose)
      {
        foreach (ReplySocket rSocket in PLCExecuter.Instance.PLCServer.TransferSocket.Clients.Values.ToArray())
        {
          if (rSocket.IsMonitor)
          {
            isStop = true;
            break;
          }
        }
      }
      if (!isStop)
      {
        this.timer?.Change(-1, -1);
        PLCExecuter.Instance.IsDebugging = false;
        PLC.Information(Localizer.LS("Plc.NormalWhenMonitorOFF", "PLC监控关闭，正常加工"));
      }
    }

    /// <summary>
    /// 发送调试信息
    /// </summary>
    private void SendDebugInfo(object obj)
    {
      // Inputs are refreshed before serializing, so each snapshot shows current values.
      PLCExecuter.Instance.RealtimeInput?.Read();
      ConnectSocket comsSocket = PLCExecuter.Instance.PLCServer.TransferSocket;
      List<ReplySocket> rsNeedRemove = new List<ReplySocket>();
      #region 发送调试信息
      foreach (ReplySocket rSocket in comsSocket.Clients.Values.ToArray())
      {
        // The buffer lock serializes use of the shared debuginfo array, because timer callbacks
        // can overlap.
        lock (rSocket.MonitorPous)
        lock (this.debuginfoLock)
        {
          MemoryStream stream = new MemoryStream(3000);
          try
          {
            // A continue inside the try still runs the finally block, so the stream is closed even
            // for sockets with nothing to send.
            if (rSocket.MonitorPous.Count() == 0) continue;
            XmlWriter xw = XmlWriter.Create(stream, this.settings);
            this.xs.Serialize(xw, rSocket.MonitorPous, this.nsp);
            // The buffer only grows and is reused. Example: a 1000-byte body needs 44 + 1000 + 12
            // = 1056 bytes, and a later 800-byte body reuses that array.
            if (this.debuginfo == null || this.debuginfo.Length < this.head.Length + stream.Length + this.end.Length)
            {
              this.debuginfo = new byte[this.head.Length + stream.Length + this.end.Length];
            }
            Buffer.BlockCopy(this.head, 0, this.debuginfo, 0, this.head.Length);
            stream.Position = 0;
            int l = (int)stream.Length;
            if (stream.Read(this.debuginfo, this.head.Length, l) != l)
            {
              throw new InvalidDataException();
            }
            Buffer.BlockCopy(this.end, 0, this.debuginfo, this.head.Length + (int)stream.Length, this.end.Length);
            // The explicit length sends just this message from a buffer that may be larger. A
            // failed send on a disconnected socket marks that socket for removal after the loop.
            if (!rSocket.PostbackProcessResult(this.debuginfo, this.head.Length + (int)stream.Length + this.end.Length) && !rSocket.Service.Connected)
            {
              rsNeedRemove.Add(rSocket);
              continue;
            }
          }
          catch
          {
            // Any failure while serializing or sending ends monitoring for this socket. It may
            // also stop the timer if this was the last monitoring socket.
            this.MonitorOFF(rSocket);
          }
          finally
          {
            stream.Close();
            if (this.debuginfo != null)
            {
              // The buffer is zeroed after each client, so the next message starts from a blank
              // array.
              Array.Clear(this.debuginfo, 0, this.debuginfo.Length);
            }
          }
        }
      }
      foreach (ReplySocket _rSocket in rsNeedRemove)
      {
        comsSocket.RemoveClient(_rSocket);
      }
      #endregion
    }

    #region IDisposable Members

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    private bool disposed = false;

    /// <summary>
    /// 清理对象
    /// </summary>
    protected virtual void Dispose(bool isDisposing)
    {
      // Repeat calls return at once. Only the timer is released.
      if (disposed)
      {
        return;
      }
      #region 清理托管资源
      if (this.timer != null)
      {
        this.timer.Dispose();
        this.timer = null;
      }
      #endregion
      this.disposed = true;
    }

    #endregion
  }
}
