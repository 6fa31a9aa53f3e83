namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 配置统计点用到的采样模式
    /// </summary>
   public enum HDSampleMode
    {
         /// <summary>
         /// This is stored in the byte field nSampleMode, where -1 becomes 255.
         /// </summary>
         INVALID            =       -1,          //!<无效值

            INTERVAL = 0, //!<等间隔方式

            EVERY_DAY = 1, //!<每天范围

            EVERY_MONTH = 2, //!<每月范围

            TIME_MOVING = 3, //!<滑动时间段

            FOREVER = 4 //!<开始时间之后的所有数据
    }
}
