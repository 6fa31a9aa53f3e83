/*
 * Collects the settings for a statistics calculation through setters and turns them into an
 * HDStatsCalcStruct in TransToStatsCalcStruct. The conversion writes each HDTimeRegion into one
 * unmanaged block, with its bounds converted by HDSdkUtils.ConvertDateTimeToHDTime. The block's
 * pointer goes into lpItem and is registered with a new HDAlloc. With no regions set, the count is
 * zero and the copy loop writes nothing.
 */
using com.pribeto.hdsdk.adapter;
using System.Runtime.InteropServices;
using com.pribeto.hdsdk.common;
using System;


namespace com.pribeto.hdsdk.domain.data
{
    public class HDStRelatedParam
    {
		private HDStatsType nStatsType;
		private int nTimeRegionNum;
		private HDTimeRegion[] pTimeRegion;
		private float fPercentGood;
		private HDStatsSampleType nSampleType;
		private string strFilterExpr;
		private HDStatsDropBadMode nFilterFailMode;
		private double dExtParam1;
		private double dExtParam2;
		private int nOffset;
		private int nPeriod;
        private bool bUseBadValue;

        public void SetStatsType(HDStatsType type)
        {
            nStatsType = type;
        }
        /// <summary>
        /// The count and the array are stored separately, and the array is kept by reference, so
        /// later changes to it show up at conversion. A count above the array's length makes
        /// conversion throw IndexOutOfRangeException. A null array with a positive count makes it
        /// throw NullReferenceException.
        /// </summary>
        public void SetTimeRegionParam(int timeregionnum, HDTimeRegion[] timeregion)
        {
            nTimeRegionNum = timeregionnum;
            pTimeRegion = timeregion;
        }
        public void SetPercentGood(float percentgood)
        {
            fPercentGood = percentgood;
        }
        public void SetSampleType(HDStatsSampleType sampletype)
        {
            nSampleType = sampletype;
        }
        public void SetFilterExpr(string expr)
        {
            strFilterExpr = expr;
        }
        public void SetFilterFailedMode(HDStatsDropBadMode dropbadmode)
        {
            nFilterFailMode = dropbadmode;
        }
        public void SetExtParam1(double param1)
        {
            dExtParam1 = param1;
        }
        public void SetExtParam2(double param2)
        {
            dExtParam2 = param2;
        }
        public void SetOffSet(int offset)
        {
            nOffset = offset;
        }
        public void SetPeriod(int period)
        {
            nPeriod = period;
        }

        public void SetUseBadValue(bool bUseBadValue)
        {
            this.bUseBadValue = bUseBadValue;
        }

        public HDStatsCalcStruct TransToStatsCalcStruct()
        {
            HDStatsCalcStruct calcstruct = new HDStatsCalcStruct();
            calcstruct.nStatsType = (byte)nStatsType;
            calcstruct.nTimeRegionNum = nTimeRegionNum;

            // Sizing this array first means a negative region count throws OverflowException
            // before any unmanaged memory is allocated.
            HDTimeRegionStruct[] regionStructs = new HDTimeRegionStruct[nTimeRegionNum];
            //创建 unmanaged 区 
            HDAlloc allocator = new HDAlloc();
            // Size is 20 bytes per region, for example 3 regions allocate 60 bytes. The pointer is
            // registered with HDAlloc so that release of this memory is tracked there rather than
            // by the returned struct.
            calcstruct.lpItem = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(HDTimeRegionStruct)) * nTimeRegionNum);
            allocator.Addptr(calcstruct.lpItem);

            // Each region is filled in the managed array and then marshalled to its own slot, so
            // the third region lands at offset 2 * 20 = 40 bytes.
            for (int index = 0; index < nTimeRegionNum; index++)
            {
                HDTimeRegion region = pTimeRegion[index];
                // Bounds are converted from DateTime to the native time form one side at a time,
                // while the closed flags pass through unchanged.
                regionStructs[index].left = HDSdkUtils.ConvertDateTimeToHDTime(region.getLeftTime());
                regionStructs[index].right = HDSdkUtils.ConvertDateTimeToHDTime(region.getRightTime());
                regionStructs[index].bleftclosed = region.getLeftClose();
                regionStructs[index].brightclosed = region.getRightClose();
                int sizeTimeRegionStruct = Marshal.SizeOf(regionStructs[index]);
                Marshal.StructureToPtr(regionStructs[index], IntPtr.Add(calcstruct.lpItem, index * sizeTimeRegionStruct), true);
            }
            // Unset fields keep their defaults, so a struct built without SetFilterExpr carries a
            // null filterexpr and zero for the numeric settings.
            calcstruct.percentgood = fPercentGood;
            calcstruct.sampletype = (byte)nSampleType;
            calcstruct.filterexpr = strFilterExpr;
            calcstruct.filtermode = (byte)nFilterFailMode;
            calcstruct.extparam1 = dExtParam1;
            calcstruct.extparam2 = dExtParam2;
            calcstruct.offset = nOffset;
            calcstruct.period = nPeriod;
            calcstruct.bUseBadValue = bUseBadValue;
            return calcstruct;
        }
    }
}
