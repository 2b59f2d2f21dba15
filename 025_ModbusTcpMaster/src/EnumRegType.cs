namespace ModbusTcpMaster
{
    /// <summary>
    /// The four Modbus data tables. None means no type is set. Coils and holding registers can be
    /// written; discrete inputs and input registers are read-only.
    /// </summary>
    public enum EnumRegType
    {
        None,
        /// <summary>
        /// <para>Discrete Output Coils; bit, single bit</para>
        /// <para>离散输出线圈</para>
        /// </summary>
        Coil,
        /// <summary>
        /// <para>Discrete Input Contacts; bit, single bit</para>
        /// <para>离散输入触点</para>
        /// </summary>
        DiscreteInput,
        /// <summary>
        /// <para>Analog Output Holding Registers; 16-bit word, 2 bytes</para>
        /// <para>模拟量输出保持寄存器（16位字，2字节）</para>
        /// </summary>
        HoldingRegister,
        /// <summary>
        /// <para>Analog Input Registers; 16-bit word, 2 bytes</para>
        /// <para>模拟量输入保持寄存器（16位字，2字节）</para>
        /// </summary>
        InputRegister,
    }
}
