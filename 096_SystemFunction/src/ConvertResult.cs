/*
 * Gives a file conversion's outcome a fixed integer code: zero for success, nonzero for which step
 * failed.
 */
using System;

namespace SystemFunction
{
    //转换导入
    public enum ConvertResult
    {
        Success = 0,                    //转换成功
        SourceFileNotExist = 1,        //源文件不存在或打开失败
        DestFileCreatFailed = 2,       //目标文件创建失败
        Exception = 3                   //转换过程中发生异常
    }	
}
