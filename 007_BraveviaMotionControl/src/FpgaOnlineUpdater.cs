/*
 * Loads FPGA flash programming data from Intel Hex .mcs files or encrypted .mcse/.mcsex files into
 * m_Blocks, and provides timed FIFO helpers for sending packets. Each block is a run of contiguous
 * bytes that starts on a 4 KB sector boundary. LoadFile picks a loader by extension; each loader
 * checks the file against the controller, decodes every line with Str2Hex, verifies its checksum
 * and appends data records to the last block or a new one. LoadFile then rejects overlapping
 * blocks and writes SectorInfo.txt. ChangeData can blank a run of sectors, SetUpdatePercent turns
 * progress into a percentage and SaveSentData dumps each block to disk. WaitForUpdateResult and
 * WriteDownFifo poll every 100 ms, share FunWatch and stop on Abort or Timeout, leaving the reason
 * in Error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Threading;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// FPGA在线更新
    /// </summary>
    public partial class FpgaOnlineUpdater
    {
        #region Constants : public

        /// <summary>
        /// 扇区大小
        /// </summary>
        public const int SECTOR_SIZE = 4 * 1024;

        /// <summary>
        /// 数据包的数据段大小
        /// </summary>
        public const int PACKAGE_DATA_SIZE = 64;

        #region Error Code

        /// <summary>
        /// 发生错误
        /// </summary>
        public const uint DEVICEERR = 0x00000000;

        /// <summary>
        /// 异常终止
        /// </summary>
        public const uint ABORTED = 0x01000000;

        /// <summary>
        /// 超时
        /// </summary>
        public const uint TIMEOUT = 0x02000000;

        #endregion

        #region 文件读写相关错误
        /// <summary>
        /// Error codes use separate bytes. File errors use the second byte (0x100 to 0x700) and
        /// ABORTED and TIMEOUT use the top byte. Device errors use the low byte, because DEVICEERR
        /// is zero and is ORed with the device's error byte.
        /// </summary>
        public const uint DeviceUnmatch = 0x00000100; // 文件设备不匹配，专门用于mcsex文件

        /// <summary>
        /// mcs文件格式错误
        /// </summary>
        public const uint FileFormat = 0x00000200;

        /// <summary>
        /// Record中数据个数（字符数）为奇数，无法转换
        /// </summary>
        public const uint OddNumofChar = 0x00000300;

        /// <summary>
        /// 校验和错误
        /// </summary>
        public const uint CheckSum = 0x00000400;

        /// <summary>
        /// Record Type 错误
        /// </summary>
        public const uint RecordType = 0x00000500;

        /// <summary>
        /// 数据重合，检查Intel格式mcs文件的数据完整性
        /// </summary>
        public const uint OverlappedData = 0x00000600;

        /// <summary>
        /// 文件格式不支持
        /// </summary>
        public const uint UnsupportedFile = 0x00000700;
        #endregion

        #endregion
        /// <summary>
        /// 数据块代表连续的一段FLASH空间的编程数据
        /// </summary>
        private class Block : IDisposable
        {
            public readonly uint m_nBaseAddr;   // 与扇区对齐的起始地址
            public MemoryStream m_Data;

            /// <summary>
            /// Throws ArgumentException for an unaligned base; Error is not set on this path.
            /// </summary>
            public Block(uint baseAddr)
            {
                if (baseAddr % FpgaOnlineUpdater.SECTOR_SIZE != 0)
                    throw new ArgumentException("Argument_NotSectorAlign");

                m_nBaseAddr = baseAddr;
                m_Data = new MemoryStream();
            }

            ~Block()
            {
                // Finalizer calls Dispose(false)
                Dispose(false);
            }

            public uint BeginSector { get { return m_nBaseAddr / FpgaOnlineUpdater.SECTOR_SIZE; } }

            /// <summary>
            /// EndSector divides the end address, one past the last byte, so it can name the
            /// following sector. Base 4096 with 100 bytes gives sectors 1 to 1, while base 4096
            /// with 4096 bytes gives 1 to 2.
            /// </summary>
            public uint EndSector { get { return (m_nBaseAddr + (uint)m_Data.Length) / FpgaOnlineUpdater.SECTOR_SIZE; } }

            /// <summary>
            ///    追加数据
            /// </summary>
            /// <param name="addr">起始地址</param>
            /// <param name="record">记录的数据</param>
            /// <param name="offset">数据开始的偏移</param>
            /// <param name="count">数据的个数</param>
            /// <returns>记录的起始地址应与当前数据块连续才能添加成功，否则返回false插入数据块失败</returns>
            public bool Append(uint addr, byte[] record, int offset, int count)
            {
                // Data is accepted only when addr equals the current end of the block. A gap or a
                // backward jump returns false, so the caller opens a new block.
                if (m_nBaseAddr + (uint)m_Data.Length != addr)
                    return false;    // 数据不连续

                if (record.Length == 0)
                    return true;
                m_Data.Write(record, offset, count);
                return true;
            }

            public void Dispose()
            {
                // 以非终结器方式调用自定义的资源释放代码。
                Dispose(true);

                // Tell the GC that the Finalize process no longer needs to be run for this object.
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Disposes the stream whether called from Dispose or the finalizer, and nulls it so a
            /// second call does nothing.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (m_Data != null)
                {
                    m_Data.Dispose();
                    m_Data = null;
                }
            }
        }

        /// <summary>
        /// 数据块列表，以起始地址升序排布，保证地址不重叠
        /// </summary>
        private List<Block> m_Blocks;

        /// <summary>
        /// WriteDownFifo writes through m_pDownFifo, so it must point to a ring buffer before any
        /// send. Both pointers start null.
        /// </summary>
        private unsafe BLOCKRINGBUFFER* m_pUpFifo = null;
        private unsafe BLOCKRINGBUFFER* m_pDownFifo = null;

        #region 更新所需包
        const ushort Pnn_UPDATE_START = 0xFF00;     // 启动更新
        const ushort Pnn_UPDATE_DATA = 0xFF01;      // 主机下发的更新的数据
        const ushort Pnn_UPDATE_END = 0xFF02;       // 结束更新，终止对FLASH的访问
        #endregion

        /// <summary>
        /// WaitForUpdateResult and WriteDownFifo share this stopwatch and each restarts it, so
        /// Timeout limits every single call, not a whole update.
        /// </summary>
        private Stopwatch FunWatch = new Stopwatch();

        public FpgaOnlineUpdater()
        {

        }

        /// <summary>
        /// Checked at the top of each polling loop. Setting it true from another thread ends the
        /// current wait with Error set to ABORTED.
        /// </summary>
        public bool Abort { get; set; }

        /// <summary>
        /// Measured in milliseconds, 30000 by default; the setter rejects negative values.
        /// </summary>
        private int m_nTimeout = 30000;

        public int Timeout
        {
            get { return m_nTimeout; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("ArgumentOutOfRange_Negative");

                m_nTimeout = value;
            }
        }

        public UInt32 Error { get; private set; }

        /// <summary>
        /// Starts with a fresh block list, so data from an earlier load is dropped before the new
        /// file is read.
        /// </summary>
        private void LoadFile(string filePath, Controller controller)
        {
            m_Blocks = new List<Block>();

            // EndsWith compares case-sensitively, so a name ending in .MCS falls into the
            // unsupported branch.
            if (filePath.EndsWith(".mcs"))
            {
                LoadMcsFile(filePath, controller);
            }
            else if (filePath.EndsWith(".mcse") || filePath.EndsWith(".mcsex")) // 加密好的文件
            {
                LoadEncryptedFile(filePath, controller);
            }
            else
            {
                Error = UnsupportedFile;    // 文件格式不支持
                throw new InvalidDataException("InvalidData_UnsupportedFile");
            }


            #region Debug Message 打印

            // A relative path, so SectorInfo.txt is created or overwritten in the current
            // directory.
            string writePath = string.Format("SectorInfo.txt");
            using (StreamWriter sw = File.CreateText(writePath))
            {
                try
                {
                    // 检查数据块是否有扇区重叠
                    for (int i = 0; i < m_Blocks.Count; i++)
                    {
                        // Each block is checked against every later block before its line is
                        // written. An overlap therefore leaves the file holding only the blocks
                        // before the first offending one.
                        var blockA = m_Blocks[i];
                        var beginA = blockA.BeginSector;
                        var endA = blockA.EndSector;

                        for (int j = i + 1; j < m_Blocks.Count; j++)
                        {
                            var blockB = m_Blocks[j];
                            var beginB = blockB.BeginSector;
                            var endB = blockB.EndSector;

                            // Blocks that start on the same sector, or whose address ranges
                            // intersect (also inside a partly filled last sector), trigger
                            // OverlappedData. Blocks where one ends exactly where another begins
                            // do not.
                            if (beginA == beginB || (blockA.m_nBaseAddr < blockB.m_nBaseAddr + blockB.m_Data.Length && blockB.m_nBaseAddr < blockA.m_nBaseAddr + blockA.m_Data.Length))
                            {
                                Error = OverlappedData;
                                throw new InvalidDataException("InvalidData_OverlappedData");
                            }
                        }

                        sw.WriteLine("Index:{0}", i);
                        sw.WriteLine("BeginAddress:{0}", blockA.m_nBaseAddr);
                        sw.WriteLine("BeginSector:{0}\tEndSector:{1}", beginA, endA);
                    }
                    sw.Flush();
                }
                catch { throw; }
            }
            #endregion
        }

        /// <summary>
        /// 加载mcs文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="controller"></param>
        private void LoadMcsFile(string filePath, Controller controller)
        {
            // The file name must match the controller before any line is read.
            CheckFileName(filePath, controller);
            UInt32 baseAtAddr = 0;
            UInt32 addr;
            using (StreamReader sr = new StreamReader(filePath))
            {
                try
                {
                    #region Intel Hex 格式的文件检查
                    // 首先判断是否为Intel Hex32格式的mcs文件
                    bool isFirstLine = true;

                    // The stream must begin with an End of File record. Data and address records
                    // before it are skipped, data after it is loaded, and the second End of File
                    // record returns normally.
                    string line;

                    // 读取数据，检查Intel格式mcs文件的数据完整性
                    while ((line = sr.ReadLine()) != null)
                    {
                        // An empty line makes line[0] throw IndexOutOfRangeException instead of a
                        // FileFormat error.
                        if (line[0] != ':')
                        {
                            Error = FileFormat;    // 文件格式错误
                            throw new InvalidDataException("InvalidData_FileFormat");
                        }

                        byte[] record = Str2Hex(line);

                        // 校验
                        byte check = 0;
                        // Every byte of the record, including the trailing checksum, must sum to
                        // zero modulo 256. For :00000001FF the bytes 00 00 00 01 FF add to 0x100,
                        // which wraps to 0.
                        for (int i = 0; i < record.Length; i++)
                        {
                            check += record[i];
                        }
                        if (check != 0)
                        {
                            Error = CheckSum;  // 校验错误
                            throw new InvalidDataException("InvalidData_CheckSum");
                        }

                        // As in Intel Hex, record[0] is the data byte count, record[1..2] is the
                        // 16-bit offset and record[3] is the type.
                        switch (record[3]) // Record Type
                        {
                            case 0:  // Data Record
                                if (!isFirstLine)
                                {
                                    // The offset is added to the current linear base: base 0x10000
                                    // with offset bytes 0x12 0x34 gives address 0x11234.
                                    UInt32 addrShift = record[1] * 0x100u + (UInt32)record[2];
                                    addr = baseAtAddr + addrShift;

                                    if (m_Blocks.Count == 0 || !m_Blocks.Last().Append(addr,
                                        record, 4, record[0]))   // 数据未能添加到先前的数据块
                                    {
                                        // A record that does not continue the last block starts a
                                        // new one. The Block constructor throws unless that
                                        // address is a multiple of 4096.
                                        m_Blocks.Add(new Block(addr));
                                        m_Blocks.Last().Append(addr, record, 4, record[0]); // 添加数据必定成功
                                    }
                                }
                                break;
                            case 1:  // End of File Record
                                if (isFirstLine)
                                {
                                    isFirstLine = false;
                                    continue;
                                }
                                else
                                {
                                    return;
                                }
                            case 4:  // Extended Linear Address
                                if (!isFirstLine)
                                {
                                    // Addition binds tighter than the shift, so the two bytes form
                                    // a 16-bit value that becomes the upper half: bytes 0x00 0x01
                                    // give base 0x10000.
                                    baseAtAddr = record[4] * 0x100u + (UInt32)record[5] << 16; // Linear Base Address in Field 5,6
                                }
                                break;
                            default: // 除 00 01 04 以外的Record Type不支持
                                Error = RecordType;    // Record Type错误
                                throw new InvalidOperationException("InvalidData_RecordType");
                        }
                    }
                    #endregion
                }
                catch { throw; }
            }

            // Reached only when the stream ends before the closing End of File record.
            Error = FileFormat;    // 文件格式错误
            throw new InvalidDataException("InvalidData_FileFormat");

        }

        /// <summary>
        /// 加载被加密的文件
        /// </summary>
        /// <param name="filePath">文件的路径</param>
        /// <param name="controller">被更新的设备</param>
        private void LoadEncryptedFile(string filePath, Controller controller)
        {
            string outType = string.Empty;
            string outVer = string.Empty;
            string outContent = string.Empty;
            // A .mcsex file carries device type, version and encrypted content as XML and is
            // checked against TypeName. A .mcse file holds only the encrypted content and is
            // checked by file name.
            if (filePath.EndsWith(".mcsex"))
            {
                EncryptAndDecrypt.GlobalInEAndD.LoadXMLFile(filePath, ref outType, ref outVer, ref outContent);
                CheckFileData(outType, outVer, controller);
            }
            else
            {
                outContent = File.ReadAllText(filePath);
                CheckFileName(filePath, controller);
            }
            EncryptAndDecrypt.Transformer transformer = new EncryptAndDecrypt.Transformer();
            // The decrypted bytes are read as text in the system default encoding and parsed with
            // the same record rules as LoadMcsFile.
            byte[] dataByte = transformer.Decrypt(outContent);
            UInt32 baseAtAddr = 0;
            UInt32 addr;

            // Running out of lines without the closing End of File record falls through to the
            // FileFormat exception after the try block.
            using (StreamReader sr = new StreamReader(new MemoryStream(dataByte), Encoding.Default))
            {
                try
                {
                    #region Intel Hex 格式的文件检查
                    // 首先判断是否为Intel Hex32格式的mcs文件
                    bool isFirstLine = true;

                    string line;

                    // 读取数据，检查Intel格式mcs文件的数据完整性
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line[0] != ':')
                        {
                            Error = FileFormat;    // 文件格式错误
                            throw new InvalidDataException("InvalidData_FileFormat");
                        }

                        byte[] record = Str2Hex(line);

                        // 校验
                        byte check = 0;
                        for (int i = 0; i < record.Length; i++)
                        {
                            check += record[i];
                        }
                        if (check != 0)
                        {
                            Error = CheckSum;  // 校验错误
                            throw new InvalidDataException("InvalidData_CheckSum");
                        }

                        switch (record[3]) // Record Type
                        {
                            case 0:  // Data Record
                                if (!isFirstLine)
                                {
                                    UInt32 addrShift = record[1] * 0x100u + (UInt32)record[2];
                                    addr = baseAtAddr + addrShift;

                                    if (m_Blocks.Count == 0 || !m_Blocks.Last().Append(addr,
                                        record, 4, record[0]))   // 数据未能添加到先前的数据块
                                    {
                                        m_Blocks.Add(new Block(addr));
                                        m_Blocks.Last().Append(addr, record, 4, record[0]); // 添加数据必定成功
                                    }
                                }
                                break;
                            case 1:  // End of File Record
                                if (isFirstLine)
                                {
                                    isFirstLine = false;
                                    continue;
                                }
                                else
                                {
                                    return;
                                }
                            case 4:  // Extended Linear Address
                                if (!isFirstLine)
                                {
                                    baseAtAddr = record[4] * 0x100u + (UInt32)record[5] << 16; // Linear Base Address in Field 5,6
                                }
                                break;
                            default: // 除 00 01 04 以外的Record Type不支持
                                Error = RecordType;    // Record Type错误
                                throw new InvalidOperationException("InvalidData_RecordType");
                        }
                    }
                    #endregion
                }
                catch { throw; } Error = FileFormat; throw new InvalidDataException("InvalidData_FileFormat");
            }
        }


        /// <summary>
        /// Drops the leading colon and turns each pair of hex digits, in either case, into one
        /// byte: ":0A1b" gives 0x0A, 0x1B. A blank string gives an empty array.
        /// </summary>
        private byte[] Str2Hex(string str)
        {
            List<byte> ret = new List<byte>();
            if (string.IsNullOrWhiteSpace(str))
                return ret.ToArray();

            var charList = str.ToList();
            charList.RemoveAt(0); // 移除起始字符 ':'
            int i = 0;
            byte b = 0;

            foreach (char c in charList)
            {
                byte tmpHex = 0;
                if (('0' <= c) && (c <= '9'))
                {
                    tmpHex = (byte)(c - '0');
                }
                else if (('a' <= c) && (c <= 'f'))
                {
                    tmpHex = (byte)(c - 'a' + 10);
                }
                else if (('A' <= c) && (c <= 'F'))
                {
                    tmpHex = (byte)(c - 'A' + 10);
                }
                else
                {
                    // Any character that is not a hex digit, including a space, fails the whole
                    // line with FileFormat.
                    Error = FileFormat;    // 文件格式错误
                    throw new InvalidDataException("InvalidData_FileFormat");
                }

                if (i % 2 == 0)
                {
                    b = tmpHex;
                }
                else
                {
                    b = (byte)(b * 16 + tmpHex);
                    ret.Add(b);
                }

                i += 1;
            }

            // An odd digit count leaves a half byte in b that was never added, so the line is
            // rejected.
            if (i % 2 != 0)
            {
                Error = OddNumofChar;    // Record中数据个数（字符数）为奇数，无法转换
                throw new InvalidDataException("InvalidData_OddNumofChar");
            }
            else
            {
                return ret.ToArray();
            }
        }

        /// <summary>
        /// Drains every packet from the up FIFO on each pass and counts those whose id equals Pnn.
        /// The first non-zero error byte among them ends the wait with that byte in Error.
        /// </summary>
        private bool WaitForUpdateResult(UInt16 Pnn, int count, out int received)
        {
            received = 0;
            FunWatch.Restart();

            while (true)
            {
                if (Abort)
                {
                    this.Error = ABORTED;
                    return false;
                }
                else if (FunWatch.ElapsedMilliseconds > Timeout)
                {
                    this.Error = TIMEOUT;
                    return false;
                }

                UInt16 pnn = 0;
                byte pnError = 0;

                while (ReadUpFifo(ref pnn, ref pnError))
                {
                    if (pnn == Pnn)
                    {
                        received += 1;
                        if (pnError != 0)
                        {
                            this.Error = DEVICEERR | (UInt16)pnError;
                            return false;
                        }
                    }
                }

                // With count 0 one drain pass is enough. Otherwise the loop sleeps 100 ms and
                // repeats until exactly count matching packets have arrived.
                if (count == 0 || count == received)
                {
                    break;
                }

                Thread.Sleep(100);
            }

            return true;
        }

        /// <summary>
        /// 发送数据，支持超时和中断
        /// </summary>
        /// <param name="package">数据</param>
        /// <param name="count">数据个数</param>
        /// <returns>发送成功返回true，中断或超时返回false</returns>
        unsafe private bool WriteDownFifo(byte* package, byte count)
        {
            FunWatch.Restart();

            while (true)
            {
                if (Abort)
                {
                    this.Error = ABORTED;
                    return false;
                }
                else if (FunWatch.ElapsedMilliseconds > Timeout)
                {
                    this.Error = TIMEOUT;
                    return false;

                }

                // Retries every 100 ms while the FIFO refuses the package, so a full FIFO turns
                // into a wait bounded by Timeout and Abort.
                if (m_pDownFifo->Write(package, count))
                {
                    break;
                }

                Thread.Sleep(100);
            }

            return true;
        }

        /// <summary>
        /// 保存发送的数据到SendedData.txt中，采用覆盖的方式，用于不同FPGA程序的对比
        /// </summary>
        public void SaveSentData()
        {
            // Path.GetFullPath resolves the name against the current directory, so removing the
            // file name leaves that directory. Every file there whose name contains SendedData is
            // deleted first.
            string dirName = Path.GetFullPath("DeviceTool.exe").Replace("\\DeviceTool.exe", "");
            string[] filesName = Directory.GetFiles(dirName);

            foreach (var fileName in filesName)
            {
                if (fileName.Contains("SendedData"))
                {
                    File.Delete(fileName);
                }
            }

            // Writes the raw bytes of block i to SendedData{i+1}.txt in the current directory, so
            // m_Blocks must already be loaded.
            for (int i = 0; i < m_Blocks.Count; i++)
            {
                FileStream fs = new FileStream(string.Format("SendedData{0}.txt", i + 1), FileMode.Create);
                m_Blocks[i].m_Data.WriteTo(fs);
                fs.Flush();
                fs.Close();
            }
        }

        /// <summary>
        /// 设置更新进度
        /// </summary>
        /// <param name="completedLength">块内已完成的长度</param>
        /// <param name="blockIndex">已完成的块数</param>
        private void SetUpdatePercent(int completedLength, int blockIndex)
        {
            // sectorCount holds the number of blocks. With 4 blocks, blockIndex 1, a block of 8192
            // bytes and 4096 done, 1*100/4 = 25 plus 4096*100/(8192*4) = 12 after integer division
            // gives 37.
            int sectorCount = m_Blocks.Count;
            int curBlockLength = (int)m_Blocks[blockIndex].m_Data.Length;
            int percent = blockIndex * 100 / sectorCount + completedLength * 100 / (curBlockLength * sectorCount);
            UpdatePercent = percent;
        }

        public int UpdatePercent
        {
            get;
            set;
        }

        /// <summary>
        /// 起始地址
        /// </summary>
        public UInt32 StartAddr { get; set; }

        /// <summary>
        /// 错误扇区数
        /// </summary>
        public int SectorCount { get; set; }

        /// <summary>
        /// 检查文件名中前缀是否匹配，如果不匹配则抛出异常
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="controller">设备</param>
        private void CheckFileName(string filePath, Controller controller)
        {
            // Only the part after the last backslash is compared. The device name is TypeName up
            // to its first hyphen, so TypeName X-2 requires a file name starting with X-.
            var folders = filePath.Split('\\');
            var fileName = folders[folders.Length - 1];
            var deviceName = controller.TypeName.Split('-')[0];
            if (!fileName.StartsWith(deviceName + "-"))
            {
                Error = DeviceUnmatch; // 文件设备不匹配
                throw new InvalidDataException("InvalidData_DeviceUnmatch");
            }
        }

        /// <summary>
        /// 检查文件数据中前缀是否匹配，如果不匹配则抛出异常
        /// </summary>
        /// <param name="type">文件头的设备号</param>
        /// <param name="version">文件头的版本号, 子类可实现版本检测</param>
        /// <param name="controller">设备</param>
        private void CheckFileData(string type, string version, Controller controller)
        {
            // Passes when TypeName starts with the type from the file header, so a short type
            // matches every longer name that has it as a prefix.
            if (!controller.TypeName.StartsWith(type))
            {
                Error = DeviceUnmatch; // 文件设备不匹配
                throw new InvalidDataException("InvalidData_DeviceUnmatch");
            }
        }

        /// <summary>
        /// 错误扇区置成空白
        /// </summary>
        private void ChangeData()
        {
            if (this.SectorCount == 0)
            {
                return;
            }

            // SectorCount sectors from StartAddr are overwritten with 0xFF inside the block that
            // holds StartAddr. Example: block base 0x10000 with 0x1800 bytes, StartAddr 0x11000
            // and SectorCount 2 make 8192 bytes due. Offsets 0x1000 to 0x17FF are filled, n stops
            // at 2048 and the remaining 6144 spill over.
            int length = (int)(this.SectorCount * SECTOR_SIZE);
            int blockIndex = 0;

            //判断StartAddr的起始扇区在哪个块里
            for (int i = 0; i < m_Blocks.Count; i++)
            {
                var tmpBlock = m_Blocks[i];
                // Picks the first block whose end lies past StartAddr. If none does, blockIndex stays 0.
                if (tmpBlock.m_nBaseAddr + tmpBlock.m_Data.Length > StartAddr)
                {
                    blockIndex = i;
                    break;
                }
            }

            // MemoryStream.ToArray copies the data, so the filled copy must replace the block's
            // stream afterwards.
            Byte[] DataTemp = m_Blocks[blockIndex].m_Data.ToArray();
            uint startOffset = StartAddr - m_Blocks[blockIndex].m_nBaseAddr;

            //数据置成全FF
            int n;
            for (n = 0; n < length; n++)
            {
                if (startOffset + n >= DataTemp.Length)
                {
                    break;
                }
                DataTemp[startOffset + n] = 0xFF;
            }
            m_Blocks[blockIndex].m_Data = new MemoryStream(DataTemp);

            // The spill goes to the next block, at the addresses it covers there, and stops at
            // that block's end.
            if (n < length && blockIndex + 1 < m_Blocks.Count)
            {
                // Continuing the example, the spill covers up to 0x13000. A next block at 0x12000
                // gets addresses 0x12000 to 0x12FFF blanked, and 0x11800 to 0x11FFF, which no
                // block holds, is skipped.
                int spillLength = length - n;
                uint baseNext = m_Blocks[blockIndex + 1].m_nBaseAddr;
                DataTemp = m_Blocks[blockIndex + 1].m_Data.ToArray();
                for (long a = Math.Max((long)baseNext, (long)StartAddr + n); a < (long)StartAddr + n + spillLength && a - baseNext < DataTemp.Length; a++)
                {
                    DataTemp[a - baseNext] = 0xFF;
                }
                m_Blocks[blockIndex + 1].m_Data = new MemoryStream(DataTemp);
            }
        }
    }
}
