/*
 * Holds a fixed time window whose two ends are each marked open or closed, and converts it to the
 * native HDTimeRegionStruct that queries take.
 */
using System;
using com.pribeto.hdsdk.common;

namespace com.pribeto.hdsdk.adapter
{
    /// <summary>
    /// 时间区间，左右端点各自可开可闭
    /// </summary>
    public class HDTimeRegion
    {
        /// <summary>
        /// The fields are set only in the constructor, so a region never changes after creation.
        /// </summary>
        private DateTime leftTime;
        private DateTime rightTime;
        private bool leftClose;
        private bool rightClose;

        public HDTimeRegion(DateTime leftTime, DateTime rightTime, bool leftClose, bool rightClose)
        {
            this.leftTime = leftTime;
            this.rightTime = rightTime;
            this.leftClose = leftClose;
            this.rightClose = rightClose;
        }

        public DateTime getLeftTime()
        {
            return leftTime;
        }

        public DateTime getRightTime()
        {
            return rightTime;
        }

        public bool getLeftClose()
        {
            return leftClose;
        }

        public bool getRightClose()
        {
            return rightClose;
        }

        /// <summary>
        /// Both ends go through HDSdkUtils.ConvertDateTimeToHDTime and the closed flags are copied
        /// unchanged; left and right are not reordered.
        /// </summary>
        public HDTimeRegionStruct TransToTimeRegionStruct()
        {
            HDTimeRegionStruct region = new HDTimeRegionStruct();
            region.left = HDSdkUtils.ConvertDateTimeToHDTime(leftTime);
            region.right = HDSdkUtils.ConvertDateTimeToHDTime(rightTime);
            region.bleftclosed = leftClose;
            region.brightclosed = rightClose;
            return region;
        }
    }
}
