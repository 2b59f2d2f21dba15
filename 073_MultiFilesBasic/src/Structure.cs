/// <summary>
/// Declares shared data types with no behavior of their own: a delegate that takes three values
/// plus a fourth by reference, a struct that pairs a FileItem with a string, and enums for board
/// state, code type, work coordinate system, arrangement type and placement. Every enum member has
/// an explicit number, so the integer values stay the same if members are reordered.
/// </summary>
internal delegate TResult RefFunc<Arg1, Arg2, Arg3, Arg4, TResult>(Arg1 arg1, Arg2 arg2, Arg3 arg3, ref Arg4 arg4);

namespace MultiFilesBasic
{
    #region ********表头存储结构********
    /// <summary>
    /// Because this is a struct, it is copied on assignment, so assigning to fileItem or fileHead
    /// on a copy leaves the original unchanged.
    /// </summary>
    internal struct FileItemWithHead
    {
        public FileItem fileItem;
        public string fileHead;
    }
    #endregion

    /// <summary>
    /// 当前板材的状态
    /// </summary>
    public enum StateType
    {
        /// <summary>
        /// Values run from 0 to 32 with no gaps. An int outside that range still casts to StateType
        /// but matches no member.
        /// </summary>
        NoProcess = 0,
        Wait = 1,           
        LoadMCompleted = 2,
        Processing = 3,     
        UnloadMCompleted = 4,
        Completed = 5,
        PauseProcess = 6,
        Abnormal = 7,       //不仅是加工异常，也有软件本身的异常，按照流程必须取消加工的情况

        BackProcessing = 8,
        BackAbnormal = 9,
        BackCompleted = 10,
        LabelProcessing = 11,
        LabelAbnormal = 12,
        LabelCompleted = 13,
        FrontProcessing = 14,
        FrontAbnormal = 15,
        FrontCompleted = 16,

        LoadProcessing  =17,  //上料机正在上料
        UnloadProcessing=18,   //下料机正在下料
        Cut1TransferCompleted=19,   //1#加工CCD定位中
        Cut2TransferCompleted=20,   //2#加工CCD定位中
        Cut1LoadCompleted=21,       //1#上料结束
        Cut2LoadCompleted=22,       //2#上料结束

        Cut1ProcessCompleted=23,   //1#加工结束
        Cut2ProcessCompleted=24,    //2#加工结束
        Cut1UnloadCompleted=25,     //1#下料结束
        Cut2UnloadCompleted=26,     //2#下料结束

        Cut1Loading=27,               //PhoenixDoubleCut用     1#机正在上料中
        Cut2Loading=28,               //PhoenixDoubleCut用     2#机正在上料中
        Cut1Processing = 29,            //PhoenixDoubleCut用     1#机正在加工中
        Cut2Processing = 30,         //PhoenixDoubleCut用     2#机正在加工中
        Cut1ProcessError=31,            //PhoenixDoubleCut用     1#机正在加工中出错了,急停了
        Cut2ProcessError=32,             //PhoenixDoubleCut用     2#机 正在加工中出错了,急停了
    }

    /// <summary>
    /// 二维码或条码
    /// </summary>
    public enum BarcodeType
    {
        QRCode=0,
        Barcode=1,
    }

    /// <summary>
    /// 当前板材排版所在的坐标系
    /// </summary>
    public enum Coordinate
    {
        /// <summary>
        /// Each value is the G-code number minus 54. For example, G57 is 3.
        /// </summary>
        G54 = 0,
        G55 = 1,
        G56 = 2,
        G57 = 3,
        G58 = 4,
        G59 = 5
    }

    /// <summary>
    /// 加工排列类型
    /// </summary>
    public enum SortType
    {
        /// <summary>
        /// Numbering starts at 1, so default(SortType) is 0 and matches none of these members.
        /// </summary>
        OneAreaSortType=1,      //单多个面积类型相同的排列
        TwoAreaSortType=2,      //两种面积排列
        OrderSortAreaType=3     //按顺序排列
    }

    public enum Placement
    {
        /// <summary>
        /// default(Placement) is N, not None, because None is -1.
        /// </summary>
        None = -1, 
        N = 0,//不放置
        M = 1,//直接放置
        N1 = 2,
        M1 = 3,
        S = 4,//直接竖放
        R = 5,
        S1 = 6,//90度竖放
        R1 = 7,
    }
}
