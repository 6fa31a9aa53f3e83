namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 统计方式
    /// </summary>
    public enum HDStatsSampleType
    {
        /**
         * 无效状态
         */
        INVALID = -1,
        /**
		 * 原始值
		 */
        RAW = 0,
        /**
		 * 线性插值
		 */
        LINER_INTERP = 1,
        /**
		 * 插入前值
		 */
        PREV_INTERP = 2
    }
}
