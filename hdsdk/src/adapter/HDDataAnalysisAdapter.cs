/*
 * Binds one cdecl native export that writes sumValue through a pointer, given a tag ID and a stats
 * parameter struct.
 */
using System;
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
    public class HDDataAnalysisAdapter
    {
        [DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int st3_tag_stats_calc(UInt32 tagID, ref HDStatsCalcStruct  param, ref double sumValue);
    }
}
