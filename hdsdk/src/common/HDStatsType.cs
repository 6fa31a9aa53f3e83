namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 统计方法
    /// </summary>
    public enum HDStatsType
    {
        /**
         * 无效状态
         */
        INVALID=-1,
        /**
		 * 统计方法下限
		 */
        HD3_STATS_TYPE_LIMIT_MIN = 0,
        /**
		 * 预设值
		 */
        HD3_STATS_TYPE_MAX = 0,
        /**
		 * 最小值
		 */
        HD3_STATS_TYPE_MIN = 1,
        /**
		 * 合计值
		 */
        HD3_STATS_TYPE_SUM = 2,
        /**
		 * 最近值
		 */
        HD3_STATS_TYPE_LAST = 3,
        /**
		 * 有效率
		 */
        HD3_STATS_TYPE_PCT_GOOD = 4,
        /**
		 * 算术平均值
		 */
        HD3_STATS_TYPE_ARITH_MEAN = 5,
        /**
		 * 加权平均时间
		 */
        HD3_STATS_TYPE_TIME_WEIGHTED_MEAN = 6,
        /**
		 * 积分运算
		 */
        HD3_STATS_TYPE_INTEGRAL = 7,
        /**
		 * 变化计数
		 */
        HD3_STATS_TYPE_COUNT_CHG_VALUE = 8,
        /**
		 * 小于指定值的次数
		 */
        HD3_STATS_TYPE_COUNT_CHG_FROM_LESS_TO_GREAT = 9,
        /**
		 * 大于指定值的次数
		 */
        HD3_STATS_TYPE_COUNT_CHG_FROM_GREAT_TO_LESS = 10,
        /**
		 * 增量
		 */
        HD3_STATS_TYPE_DIFF = 11,
        /**
		 * 在指定的范围内次数
		 */
        HD3_STATS_TYPE_COUNT_IN_RANGE = 12,
        /**
		 * 不在指定的范围内次数
		 */
        HD3_STATS_TYPE_COUNT_NOT_IN_RANGE = 13,
        /**
		 * 波动范围
		 */
        HD3_STATS_TYPE_RANGE = 14,
        /**
		 * 标准偏差
		 */
        HD3_STATS_TYPE_STANDARD_DEVIATION = 15,
        /**
		 * 超过指定值的时间
		 */
        HD3_STATS_TYPE_TIME_GT = 16,
        /**
		 * 大于或等于指定值的时间
		 */
        HD3_STATS_TYPE_TIME_GE = 17,
        /**
		 * 等于指定值的时间
		 */
        HD3_STATS_TYPE_TIME_EQ = 18,
        /**
		 * 不等于指定值的时间
		 */
        HD3_STATS_TYPE_TIME_NE = 19,
        /**
		 * 小于指定值的时间
		 */
        HD3_STATS_TYPE_TIME_LT = 20,
        /**
		 * 小于或等于指定值的时间
		 */
        HD3_STATS_TYPE_TIME_LE = 21,
        /**
		 * 在指定范围内的时间
		 */
        HD3_STATS_TYPE_TIME_IN_RANGE = 22,
        /**
		 * 不在指定范围内的时间
		 */
        HD3_STATS_TYPE_TIME_NOT_IN_RANGE = 23,
        /**
		 * 统计方法上限
		 */
        HD3_STATS_TYPE_LIMIT_MAX = 23
    }
}
