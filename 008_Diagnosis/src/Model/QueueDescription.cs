/*
 * Presents the main queue's length and a command that shows a snapshot of that queue's contents.
 * Count and the command both read monitor variables through GetPathValue, which caches accessors
 * per path and returns null after showing a message box when a lookup or read fails. Update raises
 * a change notification so a binding reads Count again.
 */
using Bravevia.Phoenix.Framework;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Input;
using Diagnosis.Util;
using System.Windows;
using Microsoft.Win32;
using System.Threading;

namespace Diagnosis.Model
{
    public class QueueDescription : BaseModel
    {
        private const string QueueName  = "主队列长度" ;
        public string Name { get { return QueueName; } }

        /// <summary>
        /// A failed read returns null, which Convert.ToInt32 turns into 0.
        /// </summary>
        public int Count { get { return Convert.ToInt32(GetPathValue("Phoenix.G.PLC.Monitor.QueueCount")); } }

        public ICommand SnapshotCommand { get; private set; }

        ConcurrentDictionary<string, MemberAccessor> accessorDic = new ConcurrentDictionary<string, MemberAccessor>();
        public QueueDescription()
        {
            // Reads the snapshot variable as text. A null or empty result shows a message and
            // stops. Otherwise a non-modal dialog, centred on screen, is given the queue name and
            // text, and any exception from creating or showing it is reported in a message box.
            SnapshotCommand = new RelyCommand(o =>
            {
                string txt = string.Empty;
                var accessor = GetPathValue("Phoenix.G.PLC.Monitor.SnapshotMajorQueue");
                if(accessor != null)
                {
                    txt = accessor.ToString();

                }
                if(string.IsNullOrEmpty(txt))
                {
                    MessageBox.Show("未找到任何数据");
                    return;
                }
                try
                {
                    var wnd = new Snapshot_View_Dialog(QueueName, txt);
                    wnd.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    wnd.Show();
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            });


        }

        
        object GetPathValue(string path)
        {
            MemberAccessor acc = null;
            // Only successful lookups are cached, so a failing path is looked up again on each
            // call.
            if(!accessorDic.TryGetValue(path,out acc))
            {
                acc = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(path);
                if(acc == null)
                {
                    MessageBox.Show("无法获取到寻址(" + path + ")的访问器");
                    return null;
                }
                accessorDic.TryAdd(path, acc);
            }
            object v = null;
            if( !acc.GetMemberValue(out v))
            {
                MessageBox.Show("无法获取到寻址(" + path + ")的值");
                return null;
            }            
            return v;
        }

        public void Update()
        {
            NotifyPropertyChanged("Count");
        }

    }
}
