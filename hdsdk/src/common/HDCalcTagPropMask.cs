/*
 * Defines the column indices of calculation-tag extended properties and, for each index, a
 * single-bit mask equal to 1L << index. Masks can be combined with OR to select several
 * properties; for example, CALC_TAG_EXT_PROP_CALC_EXPR is 1 << 2 = 4. The values are static
 * readonly, not const, so they cannot serve as case labels.
 */
namespace com.pribeto.hdsdk.common
{
    public class HDCalcTagPropMask
    {
        //记录在 m_calcTagExtendedProps 中的索引            
        public static readonly int TAG_COL_CALC_MODE = 0;        
        public static readonly int TAG_COL_CALC_PERIOD = 1;     
        public static readonly int TAG_COL_CALC_EXPR   = 2;      
        public static readonly int TAG_COL_CALC_HISTORY = 3;     
        public static readonly int TAG_COL_CALC_START_DATE = 4; 
        public static readonly int TAG_COL_CALC_END_DATE   = 5;  
        public static readonly int TAG_COL_HAVE_END_TIME   = 6;  
        public static readonly int TAG_COL_SOURCE_TAG      = 7;

        /// <summary>
        /// Highest valid index, 7, as an inclusive bound rather than a count.
        /// </summary>
        public static readonly int CALC_TAG_COL_MAX = TAG_COL_SOURCE_TAG;

        //计算点的所有属性
        public static readonly long CALCTAG_ALL_PROP = 0x4FFFFFFFFFFFFFFF;

        //属性掩码
        public static readonly long CALC_TAG_EXT_PROP_MODE = 1L << TAG_COL_CALC_MODE;
        /// <summary>
        /// Same value, 1, as CALC_TAG_EXT_PROP_MODE; both select bit 0.
        /// </summary>
        public static readonly long CALC_TAG_EXT_PROP_CALC_MODE = 1L << TAG_COL_CALC_MODE;
        public static readonly long CALC_TAG_EXT_PROP_CALC_PERIOD = 1L << TAG_COL_CALC_PERIOD;
        public static readonly long CALC_TAG_EXT_PROP_CALC_EXPR = 1L << TAG_COL_CALC_EXPR;
        public static readonly long CALC_TAG_EXT_PROP_CALC_HISTORY = 1L << TAG_COL_CALC_HISTORY;
        public static readonly long CALC_TAG_EXT_PROP_CALC_START_DATE = 1L << TAG_COL_CALC_START_DATE;
        public static readonly long CALC_TAG_EXT_PROP_CALC_END_DATE = 1L << TAG_COL_CALC_END_DATE;
        public static readonly long CALC_TAG_EXT_PROP_HAVE_END_TIME = 1L << TAG_COL_HAVE_END_TIME;
        /// <summary>
        /// Highest mask, 1 &lt;&lt; 7 = 128.
        /// </summary>
        public static readonly long CALC_TAG_EXT_PROP_SOURCE_TAG = 1L << TAG_COL_SOURCE_TAG;
    }
}
