/*
 * Handles file transfers between this process and a remote client in fixed-size packets. PLCFile
 * holds the shared transfer state: the byte buffer, the file name, the size, the packet counts and
 * the request, execute and check flags. Each instance registers itself with PLC under a name.
 * DownLoadPLCFile validates a local file, loads it whole into the buffer, serves byte ranges of it
 * and then records the client's check result. UpLoadPLCFile copies each packet received after a
 * successful request into the buffer at the offset its header gives, and replies to each packet.
 * It writes the buffer to disk once a zero code arrives, and it can also extract and run a restart
 * script.
 */
namespace Bravevia.Phoenix.Plc
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using Bravevia.Phoenix.Localization;
    using Bravevia.Phoenix.Plc.Properties;

    /// <summary>
    /// 文件操作
    /// </summary>
    public class PLCFile
    {
        /// <summary>
        /// 字节数组域
        /// </summary>
        public byte[] bytes;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PLCFile(string name)
        {
            // Registration happens in the constructor, so every subclass instance can be reached
            // through PLC by the name passed to base.
            PLC.AddObj(name, this);
        }

        /// <summary>
        /// 方法
        /// </summary>
        public void Initiate()
        {
        }

        /// <summary>
        /// 文件被请求名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// 总包数
        /// </summary>
        public int Packages { get; set; }

        /// <summary>
        /// 每包大小
        /// </summary>
        public int PackageSize { get; set; }

        /// <summary>
        /// 请求开始标志
        /// </summary>
        /// <value>The beg flag.</value>
        public bool BegFlag { get; set; }

        /// <summary>
        /// 开始操作开始标志
        /// </summary>
        /// <value>The execute flag.</value>
        public bool ExecuteFlag { get; set; }

        /// <summary>
        /// CRC校验标志
        /// </summary>
        /// <value>The CRC flag.</value>
        public bool CheckFlag { get; set; }
    }

    /// <summary>
    /// 下载操作
    /// </summary>
    public class DownLoadPLCFile : PLCFile
    {
        /// <summary>
        /// 文件最大尺寸，100M
        /// </summary>
        public const int fileMaxSize = 104857600;

        /// <summary>
        /// 文件路径,只有文件被前端请求时才创建.
        /// </summary>
        private string FilePath;

        /// <summary>
        /// 初始化<see cref="DownLoadPLCFile"/>类新实例。
        /// </summary>
        public DownLoadPLCFile()
            : base("DownloadFileManagement")
        {
        }

        /// <summary>
        /// 前端请求后处理
        /// </summary>
        /// <param name="filePath">文件被请求名</param>
        public string ProcessRequest(string filePath)
        {
            // Rejects missing files and files that are empty or larger than fileMaxSize (104857600
            // bytes, 100 × 1024 × 1024). Both cases clear BegFlag and return a message; success
            // returns an empty string.
            var fi = new FileInfo(filePath);
            if (!fi.Exists)
            {
                BegFlag = false;
                return string.Format(Resources.R_NotExistFile, filePath);
            }
            else if (fi.Length > fileMaxSize || fi.Length == 0)
            {
                this.BegFlag = false;
                return Resources.R_PlcFileSizeAbnormal;
            }

            this.FilePath = fi.FullName;
            // The size check above keeps the length within Int32 range, so this conversion cannot
            // overflow.
            this.Size = Convert.ToInt32(fi.Length);
            this.PackageSize = 8192;
            // Packages is the ceiling of Size / PackageSize. For example, a 20000-byte file gives
            // 20000 / 8192 ≈ 2.44, which rounds up to 3 packets of at most 8192 bytes each.
            this.Packages = Convert.ToInt32(Math.Ceiling((double)this.Size / this.PackageSize));
            this.BegFlag = true;

            return string.Empty;
        }

        /// <summary>
        /// Method: public byte[] ReadBytes(string name, int start, int length)
        /// </summary>
        /// <param name="name">Param this: name</param>
        /// <param name="start">Param this: start</param>
        /// <param name="length">Param this: length</param>
        public byte[] ReadBytes(string name, int start, int length)
        {
            // The buffer acts as a single-file cache. Only a name that differs from FileName
            // triggers validation and a full reload; repeated calls for the same name slice the
            // bytes already loaded. A null name throws here before any check.
            if (!name.Equals(FileName))
            {
                this.ProcessRequest(name);
                this.FileName = name;
                bytes = new byte[this.Size];
                // The whole file is read in one call into a buffer sized from Size, and a short
                // read returns null. FileShare.ReadWrite lets other handles keep the file open for
                // writing while it is read.
                using (System.IO.FileStream fs = new System.IO.FileStream(name, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    if (fs.Read(bytes, 0, bytes.Length) != bytes.Length)
                    {
                        return null;
                    }
                }
            }

            // A range is served only when start lies in [0, bytes.Length) and end = start + length
            // lies in (start, bytes.Length]. With 20000 bytes, start 16384 and length 3616 ends
            // exactly at 20000 and is copied, while length 4000 ends at 20384 and yields null. A
            // zero or negative length also yields null.
            if (this.BegFlag)
            {
                int end = start + length;
                if (0 <= start && start < bytes.Length)
                {
                    if (start < end && end <= bytes.Length)
                    {
                        var data = new byte[length];
                        Buffer.BlockCopy(bytes, start, data, 0, length);
                        return data;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// CRC验证后处理
        /// </summary>
        /// <param name="code">返回码</param>
        [SuppressMessage("Microsoft.Design", "CA1062:VALIDATE ARGUMENTS OF PUBLIC METHODS", Justification = "<Pending>")]
        public string CRCFile(string code)
        {
            // Code "0" means the client's check passed and sets CheckFlag. Any other code clears
            // the flag and is returned unchanged as the result.
            if (code == "0")
            {
                this.CheckFlag = true;
                return "Success";
            }

            this.CheckFlag = false;
            return code;
        }
    }

    /// <summary>
    /// 上载操作
    /// </summary>
    public class UpLoadPLCFile : PLCFile
    {
        /// <summary>
        /// 获取或设置 UpFileHeader.
        /// </summary>
        /// <value>The up file header.</value>
        internal List<FileHeader> UpFileHeader { get; set; }

        /// <summary>
        /// 初始化<see cref="UpLoadPLCFile"/>类新实例。
        /// </summary>
        public UpLoadPLCFile()
            : base("UploadFileManagement")
        {
            // The header list starts empty and gains one entry per stored packet until SaveFile
            // clears it.
            this.UpFileHeader = new List<FileHeader>();
        }

        /// <summary>
        /// 前端请求后处理
        /// </summary>
        /// <param name="filePath">文件被请求名</param>
        public string ProcessRequest(string filePath)
        {
            // Only checks that the path exists. Unlike the download side, it sets no size or
            // packet values, and on failure it leaves BegFlag unchanged.
            if (!File.Exists(filePath))
            {
                return string.Format(Resources.R_NotExistFile, filePath);
            }

            this.BegFlag = true;

            return string.Empty;
        }

        /// <summary>
        /// Method: public void OnReceiveFile(ReplySocket rSocket, byte[] buf)
        /// </summary>
        /// <param name="rSocket">Param this: rSocket</param>
        /// <param name="buf">Param this: buf</param>
        public void OnReceiveFile(ReplySocket rSocket, byte[] buf)
        {
            // The packet carries the file name as 300 bytes of UTF-16 text (150 characters)
            // starting at offset 12.
            var tmpFileName = new byte[300];
            Buffer.BlockCopy(buf, 12, tmpFileName, 0, 300);
            // Trailing zero bytes decode to '\0' characters, which the next step trims off. A name
            // without any 'c' becomes empty there, because LastIndexOf returns -1.
            this.FileName = Encoding.Unicode.GetString(tmpFileName);

            // 截去文件名中最后一个'c'之后的内容
            this.FileName = this.FileName.Remove(this.FileName.LastIndexOf('c') + 1);
            var cmdData = new CommandData("UploadFile");
            try
            {
                // Packets are accepted only after ProcessRequest has set BegFlag. The payload
                // starts after the marshalled FileHeader plus the 300-byte name field and is
                // placed at hData.Start, so packets may arrive in any order. The buffer must
                // already hold Start + Length bytes, or BlockCopy throws into the catch below.
                if (this.BegFlag)
                {
                    var fileHeaderSize = Marshal.SizeOf(typeof(FileHeader));
                    var hData = ReplySocket.BytesToFileHeader(buf); // 包头
                    int totalHeaderLenth = fileHeaderSize + 300;
                    Buffer.BlockCopy(buf, totalHeaderLenth, this.bytes, hData.Start, hData.Length);
                    cmdData.Success = "Success";
                    this.UpFileHeader.Add(hData);
                    // Here Packages counts received packets rather than a planned total.
                    // ExecuteFlag reports whether the latest packet was stored.
                    this.Packages++;
                    this.ExecuteFlag = true;
                }
                else
                {
                    cmdData.Fail = Resources.R_UploadRequestFailed;
                    this.ExecuteFlag = false;
                }
            }
            catch (Exception ex)
            {
                cmdData.Fail = "UploadFileManagement.OnReceiveFile."; // Module
                cmdData.Fail += ex.Message;
                this.ExecuteFlag = false;
            }
            finally
            {
                // The reply is posted in finally, so the client gets a success or failure message
                // for each packet even when copying throws.
                rSocket.PostbackProcessResult(cmdData.ToString());
            }
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        internal string SaveFile(string code)
        {
            FileStream fs = null;
            try
            {
                // Only code "0" writes the file; any other code returns "Fail" without touching
                // the disk.
                if (code == "0")
                {
                    // 文件只读处理
                    if (System.IO.File.Exists(this.FileName))
                    {
                        FileInfo newFile = new FileInfo(this.FileName);
                        // Opening a read-only file for writing throws, so the attribute is reset
                        // first. Setting Normal also clears every other attribute of the file.
                        if (newFile.Attributes.ToString().IndexOf("ReadOnly", StringComparison.CurrentCulture) != -1)
                        {
                            newFile.Attributes = FileAttributes.Normal;
                        }
                    }

                    // 创建或覆盖一个文件 [Create]
                    fs = new FileStream(this.FileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                    // FileMode.Create truncates an existing file, so the whole buffer replaces its
                    // previous contents.
                    fs.Write(this.bytes, 0, this.bytes.Length);
                    return "Success";
                }
                else
                {
                    return "Fail";
                }
            }
            catch (Exception ex)
            {
                // Errors are returned as message text instead of being thrown.
                return ex.Message;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }

                // The stream is closed and the received headers are cleared on every path, so each
                // save, successful or not, ends the current upload's header list.
                this.UpFileHeader.Clear();
            }
        }

        /// <summary>
        /// 加入自动重启bat资源
        /// </summary>
        internal void DownLoadBatResource()
        {
            // The script is extracted from this assembly's embedded resources into the application
            // base directory only when no file exists there yet, so an existing copy is never
            // overwritten.
            var assembly = Assembly.GetAssembly(typeof(PLCFile));
            Action<string, string> downLoadBat = (s, f) =>
            {
                if (File.Exists(f))
                {
                    return;
                }

                using (var bat = assembly.GetManifestResourceStream(s))
                using (var fs = new FileStream(f, FileMode.Create, FileAccess.Write))
                {
                    bat.CopyTo(fs);
                }
            };

            downLoadBat("Bravevia.Phoenix.Plc.RestartPLC.bat", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RestartPLC.bat"));
        }

        /// <summary>
        /// 自动重启PLC启动程序
        /// </summary>
        internal void RestartPlc()
        {
            var process = new Process();
            try
            {
                // The executer is terminated and disposed before the script starts, so the restart
                // runs with the PLC already stopped. Any failure is logged through PLC.Error
                // rather than thrown.
                this.DoClose();
                process.StartInfo.CreateNoWindow = true;
                // The script is started directly, not through the shell, with no console window,
                // using the same file name that DownLoadBatResource writes.
                process.StartInfo.FileName = "RestartPLC.bat";
                process.StartInfo.UseShellExecute = false;
                process.Start();
            }
            catch (Exception ex)
            {
                PLC.Error(ex.Message);
            }
            finally
            {
                // Close only releases this Process component's resources; it does not stop the
                // started script.
                process.Close();
            }
        }

        private void DoClose()
        {
            PLCExecuter.Instance.Terminate();
            PLCExecuter.Instance.Dispose();
        }
    }
}
