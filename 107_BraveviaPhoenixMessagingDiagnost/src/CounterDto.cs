/*
 * Holds diagnostics data for the message channel: per-timestamp throughput counts, per-call stage
 * timings and aggregate timing statistics per address, plus helpers for Stopwatch ticks and
 * averages. TimeCostDto rows are written as CSV via ToString with GetHeader supplying the matching
 * column line, and rows are tied to a TimeCostGroupDto by Address.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Bravevia.Phoenix.Messaging.Diagnostics
{
    /// <summary>
    /// One sample of channel counters, each integer a count for the period named by Timestamp.
    /// </summary>
    class CounterDto
    {
        public string Timestamp { set; get; }

        /// <summary>
        /// 请求吞吐量
        /// </summary>
        public int Request { set; get; }
        /// <summary>
        /// 完成请求吞吐量
        /// </summary>
        public int Response { set; get; }
        /// <summary>
        /// 待执行请求吞吐量
        /// </summary>
        public int Queue { set; get; }
        /// <summary>
        /// 推送消息吞吐量
        /// </summary>
        public int Publish { set; get; }
        /// <summary>
        /// 错误请求
        /// </summary>
        public int ClientError { set; get; }
        /// <summary>
        /// 异常消息
        /// </summary>
        public int ServerError { set; get; }

        /// <summary>
        /// 本通道服务数量
        /// </summary>
        public int Throughput { set; get; }
    }

    static class TimeStampExtension
    {
        /// <summary>
        /// 获取微秒时间缀
        /// </summary>
        internal static long GetMicroSeconds(this long timeStamp)
        {
            return timeStamp / (Stopwatch.Frequency / (1000L * 1000L));
        }

        /// <summary>
        /// 计算平均值
        /// </summary>
        internal static int AverageEx<T>(this IEnumerable<T> values, Func<T, int> selector)
        {
            var valueList = values.ToList();
            if (valueList != null && valueList.Count() > 0)
                return Convert.ToInt32(valueList.Average(selector));
            else
                return 0;
        }
    }

    /// <summary>
    /// Timings of one call broken into stages, plus the whole-transaction time.
    /// </summary>
    class TimeCostDto
    {
        public string Timestamp { set; get; }
        public long TransactionTimeCost { set; get; }
        /// <summary>
        /// Sum of the eight stage timings minus the whole-transaction time; e.g. stages totalling
        /// 120 with a transaction of 100 give 20. This value is not included in the CSV output.
        /// </summary>
        public long TimeGap
        {
            get
            {
                return RequestSerializeTimeCost + RequestTimeCost + RequestDeserializeTimeCost
                    + QueueTimeCost + ExecuteTimeCost + ResponseSerializeTimeCost + ResponseTimeCost + ResponseDeserializeTimeCost
                    - TransactionTimeCost;
            }
        }

        /// <summary>
        /// 序列化耗时
        /// </summary>
        public Int64 RequestSerializeTimeCost { set; get; }
        /// <summary>
        /// 请求耗时
        /// </summary>
        public Int64 RequestTimeCost { set; get; }
        /// <summary>
        /// 反序列耗时
        /// </summary>
        public Int64 RequestDeserializeTimeCost { set; get; }
        /// <summary>
        /// 请求等待耗时
        /// </summary>
        public Int64 QueueTimeCost { set; get; }
        /// <summary>
        /// 执行耗时
        /// </summary>
        public Int64 ExecuteTimeCost { set; get; }
        /// <summary>
        /// 返回反序列耗时
        /// </summary>
        public Int64 ResponseDeserializeTimeCost { set; get; }
        /// <summary>
        /// 返回耗时
        /// </summary>
        public Int64 ResponseTimeCost { set; get; }

        /// <summary>
        /// 返回序列化
        /// </summary>
        public Int64 ResponseSerializeTimeCost { set; get; }

        public string Address { set; get; }

        /// <summary>
        /// Emits one CSV row whose column order must stay identical to GetHeader, including
        /// response deserialize before response and response serialize; Address is not written.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0},{1},{2},{3},", Timestamp, TransactionTimeCost, RequestSerializeTimeCost, RequestTimeCost)
                + String.Format("{0},{1},{2},", RequestDeserializeTimeCost, QueueTimeCost, ExecuteTimeCost)
                + String.Format("{0},{1},{2}", ResponseDeserializeTimeCost, ResponseTimeCost, ResponseSerializeTimeCost);
        }

        public string GetHeader()
        {
            return "Timestamp,TransactionTimeCost,RequestSerializeTimeCost,RequestTimeCost,RequestDeserializeTimeCost,QueueTimeCost,ExecuteTimeCost,ResponseDeserializeTimeCost,ResponseTimeCost,ResponseSerializeTimeCost";
        }
    }

    /// <summary>
    /// Aggregate timing statistics for the calls to one Address.
    /// </summary>
    class TimeCostGroupDto
    {
        /// <summary>
        /// 调用次数
        /// </summary>
        public long Called { set; get; }
        /// <summary>
        /// 平均请求
        /// </summary>
        public long Avg { set; get; }
        /// <summary>
        /// 最大请求
        /// </summary>
        public long Max { set; get; }
        /// <summary>
        /// 最小请求
        /// </summary>
        public long Min { set; get; }
        /// <summary>
        /// 超时请求
        /// </summary>
        public long Exceed { set; get; }

        /// <summary>
        /// Share of calls that exceeded the limit, formatted as a percentage with two decimals in
        /// invariant culture; e.g. Exceed 3 and Called 200 give 1.50 percent. Zero calls return a
        /// fixed string to avoid dividing by zero.
        /// </summary>
        public string ExceedPercent
        {
            get
            {
                if (Called == 0)
                {
                    return "0.00%";
                }
                return (((double)Exceed / (double)Called)).ToString("P", System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public string Address { set; get; }
    }
}
