namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 统计结果转换方式
    /// </summary>
   public enum HDStatsConversionType
    {
             /// <summary>
             /// This selects whether dConversion multiplies or divides the result.
             /// </summary>
             INVALID                 = -1,       //!< 无效值

            AMPLIFICATION = 0, //!< 放大

            MINIFICATION = 1 //!< 缩小
    }
}
