/*
 * Converts a DateTime to its offset from HDSdkConstants.BASETIME, either as an HDTime of whole
 * seconds plus leftover milliseconds or as one millisecond count, both measured after
 * ToUniversalTime.
 */
using System;
using com.pribeto.hdsdk.adapter;

namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 工具类
    /// </summary>
    class HDSdkUtils
    {
        /// <summary>
        /// 将DateTime类型转换成 HD库内部时间戳
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        internal static HDTime ConvertDateTimeToHDTime(DateTime dateTime)
        {
            HDTime hdTime=new HDTime();
            TimeSpan distanceTimeSpan = dateTime.ToUniversalTime() - HDSdkConstants.BASETIME;
            // Division followed by the int cast truncates toward zero: 1500.7 ms gives 1, and
            // -1500 ms gives -1.
            hdTime.nSec = (int) (distanceTimeSpan.TotalMilliseconds/1000);
   
            // The remainder keeps the sign: 1500.7 ms gives 500, and -1500 ms gives -500.
            hdTime.nMsec = (short)(distanceTimeSpan.TotalMilliseconds % 1000);
            
            return hdTime;
        }

        /// <summary>
        /// 获得距离1970/1/1 的UTC毫秒数
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        internal static long GetMilliSeconds(DateTime dateTime)
        {
            TimeSpan distanceTimeSpan = dateTime.ToUniversalTime() - HDSdkConstants.BASETIME;
            return (long)distanceTimeSpan.TotalMilliseconds;
        }
    }
}
