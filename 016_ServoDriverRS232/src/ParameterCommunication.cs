/*
 * Moves single driver parameters between a ParameterEntry and the driver, with one reusable block
 * per operation: value read, EEP read, write and property read. Each method copies category and
 * number from the entry into its block and runs Update. On success it copies the reply back into
 * the entry. Each method locks only its own block, so two threads sharing an instance wait for
 * each other only when they call the same operation.
 */
using System;
using DevComponents.DotNetBar;

namespace ServoDriverRS232
{
    public class ParameterCommunication
    {
        /// <summary>
        /// Created once in the constructor and reused, so each keeps the last request and reply
        /// between calls.
        /// </summary>
        private ParamterPropertyDataBlock paramterPropertyDataBlock { get; set; }
        private ReadParamterDataBlock readParamterDataBlock { get; set; }
        private ReadParamterEepDataBlock readParamterEepDataBlock { get; set; }
        private ParamterWriteDataBlock paramterWriteDataBlock { get; set; }

        public ParameterCommunication()
        {
            paramterPropertyDataBlock = new ParamterPropertyDataBlock();
            readParamterDataBlock = new ReadParamterDataBlock();
            readParamterEepDataBlock = new ReadParamterEepDataBlock();
            paramterWriteDataBlock = new ParamterWriteDataBlock();
        }

        public bool ReceiveValue(ParameterEntry parameterValue)
        {
            lock (readParamterDataBlock)
            {
                readParamterDataBlock.Category = parameterValue.Assortment;
                readParamterDataBlock.No = parameterValue.No;
                if (readParamterDataBlock.Update())
                {
                    parameterValue.Value = readParamterDataBlock.Value;
                    Console.WriteLine("参数分类：{0}\t参数号码：{1}\t参数数值：{2}。", parameterValue.Assortment, parameterValue.No, parameterValue.Value);
                    return true;
                }

                // Failure here shows a DotNetBar message box; the other methods report failure
                // only through their return value.
                MessageBoxEx.Show(string.Format("获取参数失败。参数分类：{0}\t参数号码：{1}。", parameterValue.Assortment, parameterValue.No));
                return false;
            }
        }

        public bool ReceiveEepValue(ParameterEntry parameterValue)
        {
            lock (readParamterEepDataBlock)
            {
                readParamterEepDataBlock.Category = parameterValue.Assortment;
                readParamterEepDataBlock.No = parameterValue.No;
                if (readParamterEepDataBlock.Update())
                {
                    parameterValue.EepValue = readParamterEepDataBlock.Value;
                    return true;
                }

                return false;
            }
        }

        public bool SendValue(ParameterEntry parameterValue)
        {
            lock (paramterWriteDataBlock)
            {
                paramterWriteDataBlock.Category = parameterValue.Assortment;
                paramterWriteDataBlock.No = parameterValue.No;
                // Category and No travel as single bytes, so only their low 8 bits reach the
                // driver; Value is sent as four bytes.
                paramterWriteDataBlock.Value = parameterValue.Value;

                return paramterWriteDataBlock.Update();
            }
        }

        public bool Receive(ParameterEntry parameterValue)
        {
            lock (paramterPropertyDataBlock)
            {
                paramterPropertyDataBlock.Category = parameterValue.Assortment;
                paramterPropertyDataBlock.No = parameterValue.No;
                // The reply overwrites Category with the echoed byte, so a reply for another
                // category is rejected. For example, Assortment 256 is sent as 0 and can never
                // match.
                if (!paramterPropertyDataBlock.Update() || paramterPropertyDataBlock.Category != parameterValue.Assortment)
                {
                    return false;
                }

                parameterValue.Value = paramterPropertyDataBlock.Value;
                parameterValue.Min = paramterPropertyDataBlock.Min;
                parameterValue.Max = paramterPropertyDataBlock.Max;
                // Attribute receives the flag word as the int stored in the BitVector32.
                parameterValue.Attribute = paramterPropertyDataBlock.Property.Data;
            }

            return true;
        }
    }
}
