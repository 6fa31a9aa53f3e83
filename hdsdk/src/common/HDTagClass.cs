namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 点类型
    /// </summary>
    public enum HDTagClass : byte
    {
        /**
         * 无效状态
         */
        INVALID = 255,
        /**
         * 数据点
         */
        BASIC = 0,
        /**
		 * 报警点
		 */
        ALARM = 1,
        /**
		 * 统计点
		 */
        STATS = 2,
        /**
		 * 计算点
		 */
        CALC = 3,
        /**
		 * 统计分析点
		 */
        SPC = 4,
        /**
		 * 系统点
		 */
        SYS = 5,
        /**
		 * ALL
		 */
        ALL = 6
    }
}
