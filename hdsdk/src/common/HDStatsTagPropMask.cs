/*
 * Defines the bit layout of the extended property mask for statistics tags. Each TAG_COL constant
 * is a bit position from 0 to 25. Each STATS_TAG_EXT_PROP constant is the 64-bit value with only
 * that bit set. Several of them can be ORed together to name a set of properties, and
 * STATSTAG_ALL_PROP has every one of those bits set.
 */
namespace com.pribeto.hdsdk.common
{
    /**
     * 后台服务器统计点的属性掩码
     */
    public class HDStatsTagPropMask
    {
        /// <summary>
        /// The class exposes only static values, and an instance holds no state.
        /// </summary>
        public HDStatsTagPropMask()
        {
        }

        //从统计点到对应源点的映射关系
        //各个属性在属性掩码中的位置
        public static readonly int TAG_COL_SOURCE_TAG_NAME = 0; //统计点对应的源点名称
        public static readonly int TAG_COL_STATS_TYPE = 1; //统计类型
        public static readonly int TAG_COL_SAMPLE_START_DATE = 2; //按日采样的起点时间
        public static readonly int TAG_COL_SAMPLE_MODE = 3; //按天/月统计时的起止时间设置方式
        public static readonly int TAG_COL_SAMPLE_INTERVAL = 4; //统计时间间隔
        public static readonly int TAG_COL_SAMPLE_BEGIN_OFFSET = 5; //统计时间范围的起点偏移
        public static readonly int TAG_COL_SAMPLE_END_OFFSET = 6; //统计时间范围的终止偏移
        public static readonly int TAG_COL_SAMPLE_MONTH_BEGIN_DAY = 7; //每月统计的开始时间
        public static readonly int TAG_COL_SAMPLE_MONTH_END_DAY = 8; //每月统计的结束时间
        public static readonly int TAG_COL_BEGIN_TIMESTAMP = 9; //开始时间
        public static readonly int TAG_COL_TIMESTAMP_OFFSET = 10; //时间偏移
        public static readonly int TAG_COL_SCAN_PERIOD = 11; //扫描周期
        public static readonly int TAG_COL_PCT_GOOD = 12; //统计值为“质量好”所需的源点数据的质量比
        public static readonly int TAG_COL_FILTER_EXPR = 13; //源数据过滤表达式
        public static readonly int TAG_COL_DROP_BAD_MODE = 14; //置质量坏处理方式
        public static readonly int TAG_COL_COUNT_PARAM1 = 15; //计算的数据范围下限
        public static readonly int TAG_COL_COUNT_PARAM2 = 16; //计算的数据范围上限
        public static readonly int TAG_COL_SAMPLE_TYPE = 17; //采样类型
        public static readonly int TAG_COL_INTERP_OFFSET = 18; //插值时间偏移
        public static readonly int TAG_COL_INTERP_PERIOD = 19; //插值周期
        public static readonly int TAG_COL_CONVER_TYPE = 20; //流量修正类型
        public static readonly int TAG_COL_CONVERSION = 21; //流量修正值
        public static readonly int TAG_COL_FILTER_FAIL_MODE = 22; //置过滤条件不满足处理方式
        public static readonly int TAG_COL_CALC_PERIOD = 23; //统计周期
        public static readonly int TAG_COL_RESET = 24; //重置采样值
        public static readonly int TAG_COL_USE_BAD_VALUE = 25; //左值质量坏时的处理方式

        /// <summary>
        /// Holds the highest bit position, so valid positions run from 0 to STATS_TAG_COL_MAX
        /// inclusive, 26 in all. A column added after TAG_COL_USE_BAD_VALUE must also move this
        /// value.
        /// </summary>
        public static readonly int STATS_TAG_COL_MAX = TAG_COL_USE_BAD_VALUE;
        //各个属性掩码的值
        public static readonly long STATSTAG_ALL_PROP = ((long)0x4fffffff) << 32 | ((long)0xffffffff);

        /// <summary>
        /// Static readonly fields are initialized in textual order, so each mask must stay below
        /// the index it shifts by. If it were moved above, the index would still read 0 and the
        /// mask would become 1. The 1L keeps the shift 64-bit. For example, TAG_COL_PCT_GOOD is 12,
        /// so its mask is 1L &lt;&lt; 12 = 4096, and STATS_TYPE | SAMPLE_INTERVAL is 2 | 16 = 18.
        /// In STATSTAG_ALL_PROP, (long)0xffffffff converts to 4294967295 without sign extension, so
        /// its low 32 bits are all ones and every mask here is contained in it.
        /// </summary>
        public static readonly long STATS_TAG_EXT_PROP_SOURCE_TAG_NAME       = (1L << TAG_COL_SOURCE_TAG_NAME);
        public static readonly long STATS_TAG_EXT_PROP_STATS_TYPE            = (1L << TAG_COL_STATS_TYPE);
        public static readonly long STATS_TAG_EXT_PROP_SAMPLE_START_DATE     = (1L << TAG_COL_SAMPLE_START_DATE);
        public static readonly long STATS_TAG_EXT_PROP_SAMPLE_MODE           = (1L << TAG_COL_SAMPLE_MODE);
        public static readonly long STATS_TAG_EXT_PROP_SAMPLE_INTERVAL       = (1L << TAG_COL_SAMPLE_INTERVAL);
        public static readonly long STATS_TAG_EXT_PROP_SAMPLE_BEGIN_OFFSET   = (1L << TAG_COL_SAMPLE_BEGIN_OFFSET);
        public static readonly long STATS_TAG_EXT_PROP_SAMPLE_END_OFFSET     = (1L << TAG_COL_SAMPLE_END_OFFSET);
        public static readonly long STATS_TAG_EXT_PROP_SAMPLE_MONTH_BEGIN_DAY= (1L << TAG_COL_SAMPLE_MONTH_BEGIN_DAY);
        public static readonly long STATS_TAG_EXT_PROP_SAMPLE_MONTH_END_DAY  = (1L << TAG_COL_SAMPLE_MONTH_END_DAY);
        public static readonly long STATS_TAG_EXT_PROP_BEGIN_TIMESTAMP       = (1L << TAG_COL_BEGIN_TIMESTAMP);
        public static readonly long STATS_TAG_EXT_PROP_TIMESTAMP_OFFSET      = (1L << TAG_COL_TIMESTAMP_OFFSET);
        public static readonly long STATS_TAG_EXT_PROP_SCAN_PERIOD           = (1L << TAG_COL_SCAN_PERIOD);
        public static readonly long STATS_TAG_EXT_PROP_PCT_GOOD              = (1L << TAG_COL_PCT_GOOD);
        public static readonly long STATS_TAG_EXT_PROP_FILTER_EXPR           = (1L << TAG_COL_FILTER_EXPR);
        public static readonly long STATS_TAG_EXT_PROP_DROP_BAD_MODE         = (1L << TAG_COL_DROP_BAD_MODE);
        public static readonly long STATS_TAG_EXT_PROP_COUNT_PARAM1          = (1L << TAG_COL_COUNT_PARAM1);
        public static readonly long STATS_TAG_EXT_PROP_COUNT_PARAM2          = (1L << TAG_COL_COUNT_PARAM2);
        public static readonly long STATS_TAG_EXT_PROP_SAMPLE_TYPE           = (1L << TAG_COL_SAMPLE_TYPE);
        public static readonly long STATS_TAG_EXT_PROP_INTERP_OFFSET         = (1L << TAG_COL_INTERP_OFFSET);
        public static readonly long STATS_TAG_EXT_PROP_INTERP_PERIOD         = (1L << TAG_COL_INTERP_PERIOD);
        public static readonly long STATS_TAG_EXT_PROP_CONVER_TYPE           = (1L << TAG_COL_CONVER_TYPE);
        public static readonly long STATS_TAG_EXT_PROP_CONVERSION            = (1L << TAG_COL_CONVERSION);
        public static readonly long STATS_TAG_EXT_PROP_FILTER_FAIL_MODE      = (1L << TAG_COL_FILTER_FAIL_MODE);
        public static readonly long STATS_TAG_EXT_PROP_CALC_PERIOD           = (1L << TAG_COL_CALC_PERIOD);
        public static readonly long STATS_TAG_EXT_PROP_RESET                 = (1L << TAG_COL_RESET);
        /// <summary>
        /// Bit 25 gives 1L &lt;&lt; 25 = 33554432, the largest mask defined here.
        /// </summary>
        public static readonly long STATS_TAG_EXT_PROP_USE_BAD_VALUE         = (1L << TAG_COL_USE_BAD_VALUE);

    }
}
