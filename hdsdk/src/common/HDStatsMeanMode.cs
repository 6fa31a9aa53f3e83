namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 平均算法类型
    /// </summary>
    public enum HDStatsMeanMode
    {
        /**
		 * 时间积分的加权平均算法
		 */
        TIMED_WEIGHT_MODE = 1,
        /**
		 * 记录数加权平均算法
		 */
        RECORD_WEIGHT_MODE = 2
    }
}
