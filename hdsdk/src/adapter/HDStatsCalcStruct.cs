using System;
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
    /// <summary>
    /// 统计计算参数结构
    /// </summary>
    public struct HDStatsCalcStruct
    {
        /// <summary>
        /// Fields are laid out in declaration order to match the native structure, so their order
        /// and types must not change.
        /// </summary>
        public int nStatsType;  // 统计量类型,参见<ref>HDSTATSTYPE</ref>的定义

        /// <summary>
        /// When this is zero the statistics use equal intervals and lpItem is not used. Otherwise
        /// lpItem must point to this many time regions.
        /// </summary>
        public int nTimeRegionNum; //!< 非等间隔计算用到的时间段个数，零表示不是非等间隔统计

        public IntPtr lpItem;   //!< 非等间隔计算用到的时间段

        public float percentgood;  //!< 保留字段

        public int sampletype;    //!< 保留字段

        /// <summary>
        /// This is marshalled as an inline 256-character buffer, so at most 255 characters fit
        /// before the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String filterexpr;  //!< 保留字段

        public int filtermode;  //!< 保留字段

        /**
       * \brief 额外参数1,参见<ref>HDSTATSTYPE</ref>的说明
       */
        public Double extparam1;

        /**
        * \brief 额外参数2,参见<ref>HDSTATSTYPE</ref>的说明
        */
        public Double extparam2;

        /**
        * \brief 时标偏移
        * 如果时间范围是[left,right)反向统计并且时标偏移是0,那么第一个统计值(或气象数据)中的时标将是left;
        * 如果时间范围是(left,right]反向统计并且时标偏移是0,那么第一个统计值(或气象数据)中的时标将是right-lround(HDTime(right,0)-HDTime(left,0));
        * 统计缺省用到的时间戳是统计周期起始的时间戳。
        * (特殊说明:目前计算统计结果的时标按照left往前遍历,抓取的requestdata同样如此）
        */
        public int offset;
        /**
        * \brief 统计周期。
        */
        public int period;

        /**
        * \brief 指定统计结果是否包含统计期间坏值的影响 false表示不参加坏值统计
        */
        public bool bUseBadValue;
    }
}
