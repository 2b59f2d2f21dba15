/*
 * Exposes one servo parameter described by a native ParamInfo record, reading and writing its
 * value through the ServoParam controller. Raw device values are scaled by Multiple: reads divide
 * by it and writes multiply by it. The integer paths (Val, ForceVal) use the controller's int
 * overload. The typed paths (ValEx, ForceValEx) read into a pinned 8-byte buffer and decode it by
 * nDataType. Every read sets ValidParam, and the string properties test it right after reading, so
 * the read must come first. nValueType selects decimal (0), 4-digit hex (1) or 8-digit hex (other)
 * display; for Val and ValEx, a value of 2 also forces the read.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    public partial class ServoParamInfo : ModelBase
    {
        private ServoParam paramController;
        internal unsafe ParamInfo* paramInfo;

        public unsafe string IDStr
        {
            get => $"{Marshal.PtrToStringAnsi(paramInfo->pszID):X3}";
        }
        public unsafe int ID
        {
            get
            {
                return paramInfo->nID;
            }
        }

        private string name = string.Empty;
        public unsafe string Name
        {
            get
            {
                // The name is cached after the first non-blank read; a blank native name is
                // re-read on each access.
                if (string.IsNullOrWhiteSpace(name))
                    name = Marshal.PtrToStringAnsi(paramInfo->pszName);
                return name;
            }
        }

        private string unit = string.Empty;
        public unsafe string Unit
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unit))
                    unit = Marshal.PtrToStringAnsi(paramInfo->pszUnit);
                return unit;
            }
        }

        internal unsafe int Multiple
        {
            get
            {
                var x = paramInfo->nMultiple;
                // Only powers of ten from 1 to 10000 are accepted; anything else, including 0,
                // counts as 1, so the divisions below never divide by zero. Example: raw 1234 with
                // nMultiple 100 reads as 12, since integer division truncates.
                return x == 1 || x == 10 || x == 100 || x == 1000 || x == 10000 ? x : 1;
            }
        }

        public unsafe int ForceVal
        {
            get
            {
                int i = 0;
                // Always a forced read (third argument true); a failed read returns 0 and clears
                // ValidParam.
                bool r = paramController.GetParamValue(paramInfo, ref i, true);
                ValidParam = r;
                return r ? i / Multiple : 0;
            }
        }

        public unsafe object ForceValEx
        {
            get
            {
                // The buffer is pinned so the native side can write into it by address; it is
                // freed in finally on every path.
                byte[] value = new byte[8];
                GCHandle hObject = GCHandle.Alloc(value, GCHandleType.Pinned);
                IntPtr item = hObject.AddrOfPinnedObject();
                try
                {
                    ValidParam = paramController.GetParamValue(paramInfo, item, true);
                    if (ValidParam)
                    {
                        // dynamic selects the arithmetic for the decoded type. Example: Single
                        // 12.5 with Multiple 10 gives 1.25, while Int16 1234 with Multiple 10
                        // gives int 123.
                        return (dynamic)GetValue(paramInfo->nDataType, value) / Multiple;
                    }
                }
                catch (Exception ex)
                {
                    LogService.Log.Inner($"Read servo params error.{ex}");
                }
                finally
                {
                    hObject.Free();
                }

                // Failure or exception yields 0 here, whereas ValEx yields null.
                return 0;
            }
        }

        public unsafe int Val
        {
            get
            {
                int i = 0;
                // Forced only for nValueType 2; other types use the controller's normal read.
                bool r = paramController.GetParamValue(paramInfo, ref i, paramInfo->nValueType == 2);
                ValidParam = r;
                return r ? i / Multiple : 0;
            }
            set
            {
                // Example: setting 12 with Multiple 100 sends 1200. Clearing ValueStr raises its
                // notification before Val's.
                value *= Multiple;
                this.paramController.SetParamValue(paramInfo, value);
                this.ValueStr = "";
                this.OnPropertyChanged(nameof(Val));
            }
        }
        public unsafe object ValEx
        {
            get
            {
                byte[] value = new byte[8];
                GCHandle hObject = GCHandle.Alloc(value, GCHandleType.Pinned);
                IntPtr item = hObject.AddrOfPinnedObject();
                bool force = paramInfo->nValueType == 2;
                try
                {
                    bool ret = paramController.GetParamValue(paramInfo, item, force);
                    ValidParam = ret;
                    if (ret)
                    {
                        return (dynamic)GetValue(paramInfo->nDataType, value) / Multiple;
                    }
                }
                catch (Exception ex)
                {
                    LogService.Log.Inner($"Read servo params error.{ex}");
                }
                finally
                {
                    hObject.Free();
                }


                // Reached on a failed read or an exception; ValueStr handles this through its
                // null-conditional call.
                return null;

            }
            set
            {
                object val = new object();
                // Parsing runs before the try, so a malformed value.ToString() throws to the
                // caller instead of being logged. Example: "1.5" for a Single with Multiple 10
                // becomes 15.
                val = (dynamic)GetValue(paramInfo->nDataType, value.ToString()) * Multiple;

                // Eight bytes hold the marshaled value for the native call; freed in finally even
                // if marshaling throws.
                var ptr = Marshal.AllocHGlobal(8);
                try
                {
                    Marshal.StructureToPtr(val, ptr, false);
                    paramController.SetParamValue(paramInfo, ptr);
                }
                catch (Exception ex)
                {
                    LogService.Log.Inner($"Write servo params error.{ex}");
                }
                finally
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }
        }

        private string valStr = string.Empty;
        public unsafe string ValueStr
        {
            get
            {
                // Reading ValEx first sets the ValidParam tested next. Hex types re-parse the
                // decimal text, so 255 with nValueType 1 becomes "00FF".
                string val = this.ValEx?.ToString();
                if (ValidParam)
                {
                    if (this.paramInfo->nValueType == 0)
                    {
                        this.valStr = val;
                    }
                    else if (this.paramInfo->nValueType == 1)
                    {
                        this.valStr = int.Parse(val).ToString("X4");
                    }
                    else
                    {
                        this.valStr = int.Parse(val).ToString("X8");
                    }
                }
                else
                {
                    this.valStr = "--";
                }
                return this.valStr;
            }
            set
            {
                // The getter recomputes from the device each time, so this assignment mainly
                // raises the change notification.
                this.valStr = value;
                this.OnPropertyChanged(nameof(ValueStr));
            }
        }
        public unsafe string ForceValueStr
        {
            get
            {
                string value;
                // ForceVal performs the forced read and sets ValidParam before the branch below
                // checks it.
                int i = ForceVal;
                if (ValidParam)
                {
                    if (paramInfo->nValueType == 0)
                    {
                        value = i.ToString();
                    }
                    else if (paramInfo->nValueType == 1)
                    {
                        value = i.ToString("X4");
                    }
                    else
                    {
                        value = i.ToString("X8");
                    }
                }
                else
                {
                    value = "--";
                    OnPropertyChanged(nameof(ForceValueStr));
                }
                return value;
            }
            // Writes the text through the controller's indexer keyed by this parameter's ID.
            set => paramController[ID] = value;
        }

        public unsafe bool Visibility
        {
            get => this.paramInfo->nUsual == 1;
        }
        public unsafe EffectType Effect
        {
            get => (EffectType)this.paramInfo->nEffect;
        }
        public string EffectStr
        {
            get
            {
                switch (Effect)
                {
                    case EffectType.Now:
                        return Phoenix.Localization.Localizer.LS("BusServo.Param_Effect_Now", "立即生效");
                    case EffectType.Restart:
                        return Phoenix.Localization.Localizer.LS("BusServo.Param_Effect_Restart", "重启生效");
                }

                // Any effect other than Now or Restart, including values outside the enum, gets
                // the power-restart text.
                return Phoenix.Localization.Localizer.LS("BusServo.Param_Effect_RestartPower", "断电重启生效");
            }
        }

        private string minStr = string.Empty;
        private string maxStr = string.Empty;

        public unsafe string RangeStr
        {
            get
            {
                // GetRange runs first so minStr and maxStr are current; decimal display uses those
                // strings, and hex display formats the scaled Min and Max. Example: Min 0, Max
                // 65535, nValueType 1 gives "0000~FFFF".
                this.GetRange();
                string value;
                if (paramInfo->nValueType == 0)
                {
                    value = minStr + "~" + maxStr;
                }
                else if (paramInfo->nValueType == 1)
                {
                    value = $"{Min:X4}~{Max:X4}";
                }
                else
                {
                    value = $"{Min:X8}~{Max:X8}";
                }
                return value;

            }
        }

        public unsafe int Min
        {
            // Scaled like values, with truncation: nMin 1505 with Multiple 10 gives 150.
            get => this.paramInfo->nMin / Multiple;
        }
        public unsafe int Max
        {
            get => this.paramInfo->nMax / Multiple;
        }

        public unsafe byte ValueType
        {
            get => this.paramInfo->nValueType;
        }


        public unsafe Type DataType
        {
            get
            {
                // Maps the native data code to a CLR type, with SPDT_CHAR reported as Byte; an
                // unlisted code returns null.
                switch ((ServoParamDataType)this.paramInfo->nDataType)
                {
                    case ServoParamDataType.SPDT_CHAR:
                        return Type.GetType("System.Byte");
                    case ServoParamDataType.SPDT_SBYTE:
                        return Type.GetType("System.SByte");
                    case ServoParamDataType.SPDT_BYTE:
                        return Type.GetType("System.Byte");
                    case ServoParamDataType.SPDT_INT16:
                        return Type.GetType("System.Int16");
                    case ServoParamDataType.SPDT_UINT16:
                        return Type.GetType("System.UInt16");
                    case ServoParamDataType.SPDT_INT32:
                        return Type.GetType("System.Int32");
                    case ServoParamDataType.SPDT_UINT32:
                        return Type.GetType("System.UInt32");
                    case ServoParamDataType.SPDT_SINGLE:
                        return Type.GetType("System.Single");
                    default:
                        return null;
                }
            }
        }

        [System.Obsolete]
        public string Desc { get => string.Empty; }

        internal unsafe ServoParamInfo(ParamInfo* paramInfo, ServoParam servoParamController)
        {
            this.paramInfo = paramInfo;
            this.paramController = servoParamController;
        }

        public bool ValidParam { get; set; }

        public void Update()
        {
            this.OnPropertyChanged(nameof(Val));
            this.OnPropertyChanged(nameof(ValueStr));
        }

        public bool CheckValue(int value)
        {
            // Inclusive range check against the scaled Min and Max.
            return value < Min || value > Max ? false : true;
        }

        /// <summary>
        /// Compares against the text bounds minStr and maxStr, not Min and Max, so these must
        /// already be filled (for example by reading RangeStr); int.Parse and similar throw on an
        /// empty string. A type outside the three groups returns false.
        /// </summary>
        public bool CheckValue(object value)
        {
            var ret = false;
            switch (DataType.FullName)
            {
                case "System.SByte":
                case "System.Int16":
                case "System.Int32":
                    var int32val = int.Parse(value.ToString());
                    var int32Min = int.Parse(minStr);
                    var int32Max = int.Parse(maxStr);
                    ret = int32val >= int32Min && int32val <= int32Max ? true : false;
                    break;
                case "System.Byte":
                case "System.UInt16":
                case "System.UInt32":
                    var uint32val = uint.Parse(value.ToString());
                    var uint32Min = uint.Parse(minStr);
                    var uint32Max = uint.Parse(maxStr);
                    ret = uint32val >= uint32Min && uint32val <= uint32Max ? true : false;
                    break;
                case "System.Single":
                    var singleMin = float.Parse(minStr);
                    var singleMax = float.Parse(maxStr);
                    var singleval = float.Parse(value.ToString());
                    // Each bound allows a 1e-6 tolerance: with min 0, -0.0000005 is accepted
                    // because it lies within 1e-6 of the bound.
                    ret = singleval >= singleMin + 0.000001 || Math.Abs(singleval - singleMin) < 0.000001 ?
                        singleval <= singleMax - 0.000001 || Math.Abs(singleval - singleMax) < 0.000001 ? true : false : false;
                    break;


            }
            return ret;
        }
        /// <summary>
        /// Besides the numeric range, each of the first four lowercase hex digits must lie between
        /// the matching digits of Min and Max. Example: Min 0x0000, Max 0x0012, value 0x0003 passes
        /// the range but fails because its last digit '3' exceeds '2'. Any exception returns false.
        /// </summary>
        public bool CheckYaskawaParam(int setValue)
        {
            try
            {
                var maxS = Max.ToString("x4");
                var minS = Min.ToString("x4");
                if (setValue < Min || setValue > Max) return false;
                var valS = setValue.ToString("x4");
                for (int i = 0; i < 4; i++)
                {
                    if (valS.ElementAt(i) < minS.ElementAt(i) || valS.ElementAt(i) > maxS.ElementAt(i))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public override string ToString()
        {
            return this.ID.ToString() + " - " + this.Name;
        }

        /// <summary>
        /// Decodes the buffer with BitConverter, so multi-byte types use the machine's byte order.
        /// SPDT_CHAR reads a 2-byte char, and an unknown type returns the raw array.
        /// </summary>
        private object GetValue(int type, byte[] value)
        {
            switch ((ServoParamDataType)type)
            {
                case ServoParamDataType.SPDT_CHAR:
                    return BitConverter.ToChar(value, 0);
                case ServoParamDataType.SPDT_SBYTE:
                    // Signed bytes are reinterpreted as signed, so negative values read as -128
                    // to -1.
                    return unchecked((sbyte)value[0]);
                case ServoParamDataType.SPDT_BYTE:
                    return value[0];
                case ServoParamDataType.SPDT_INT16:
                    return BitConverter.ToInt16(value, 0);
                case ServoParamDataType.SPDT_UINT16:
                    return BitConverter.ToUInt16(value, 0);
                case ServoParamDataType.SPDT_INT32:
                    return BitConverter.ToInt32(value, 0);
                case ServoParamDataType.SPDT_UINT32:
                    return BitConverter.ToUInt32(value, 0);
                case ServoParamDataType.SPDT_SINGLE:
                    return BitConverter.ToSingle(value, 0);
                default:
                    return value;
            }
        }

        /// <summary>
        /// Parses with the current culture; malformed or out-of-range text throws, and an unknown
        /// type returns the string itself.
        /// </summary>
        private object GetValue(int type, string value)
        {
            switch ((ServoParamDataType)type)
            {
                case ServoParamDataType.SPDT_CHAR:
                    return char.Parse(value);
                case ServoParamDataType.SPDT_SBYTE:
                    return sbyte.Parse(value);
                case ServoParamDataType.SPDT_BYTE:
                    return byte.Parse(value);
                case ServoParamDataType.SPDT_INT16:
                    return Int16.Parse(value);
                case ServoParamDataType.SPDT_UINT16:
                    return UInt16.Parse(value);
                case ServoParamDataType.SPDT_INT32:
                    return Int32.Parse(value);
                case ServoParamDataType.SPDT_UINT32:
                    return UInt32.Parse(value);
                case ServoParamDataType.SPDT_SINGLE:
                    return Single.Parse(value);
                default:
                    return value;
            }
        }
    }
}
