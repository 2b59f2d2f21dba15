/*
 * Holds one quad-saw item's size, repeat count, remark and barcode type. Each property raises a
 * change notification with its own name whenever it is set, so bound views refresh.
 */
using System;

namespace MultiFilesBasic
{
    [Serializable]
    public class QuadSawFileItem : FileItem
    {
        public QuadSawFileItem() { }
        /// <summary>
        /// Every value is assigned through its property, so each raises its notification. The
        /// barcode type defaults to QRCode when it is not given.
        /// </summary>
        public QuadSawFileItem(string name, double high, double width, int cycleTimes,string remark,BarcodeType barcodeType= BarcodeType.QRCode)
        {
            Name = name;
            High = high;
            Width = width;
            CycleTimes = cycleTimes;
            Remark = remark;
            BarcodeType = barcodeType;
        }

        private double high;
        /// <summary>
        /// 高度，贴标单拼版
        /// </summary>
        public double High
        {
            get { return this.high; }
            set { this.high = value; NotifyPropertyChanged("High"); }
        }

        private double width;
        /// <summary>
        /// 宽度，贴标单拼版
        /// </summary>
        public double Width
        {
            get { return this.width; }
            set { this.width = value; NotifyPropertyChanged("Width"); }
        }

        private string remark = string.Empty;
        /// <summary>
        /// 备注,用于打印条码时的扫描
        /// </summary>
        public string Remark
        {
            get { return this.remark; }
            set { this.remark = value; NotifyPropertyChanged("Remark"); }
        }

        /// <summary>
        /// Left unset by the parameterless constructor, so it holds the enum's zero value until
        /// assigned.
        /// </summary>
        private BarcodeType barcodeType;
        /// <summary>
        /// 条码类型
        /// </summary>
        public BarcodeType BarcodeType
        {
            get { return barcodeType; }
            set { barcodeType = value; NotifyPropertyChanged("BarcodeType"); }
        }
    }
}
