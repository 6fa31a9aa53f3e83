namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 配置统计点用到、坏值剔除方式
    /// </summary>
   public enum HDStatsDropBadMode
    {
        /// <summary>
        /// These values are stored in the byte field nDropBadMode.
        /// </summary>
        DROP_BAD_MODE_REC   = 0,   //!< 坏值被当作BAD记录处理

        DROP_BAD_MODE_AREA  = 1    //!< 坏值处理后，认为该段数据是一个BAD状态
    }
}
