namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 统计用到的过滤失效处理方式
    /// </summary>
   public enum HDStatsFilterFailMode
    {
        /// <summary>
        /// These values are stored in the byte field nFilterFailMode.
        /// </summary>
        INVALID        = -1,   //!< 无效值

        FIL      =0,    //!< 如果过滤时出错,那么该记录状态码为过滤失效

        NO_FIL   =1     //!< 如果过滤时出错,那么该记录状态码为正常
    }
}
