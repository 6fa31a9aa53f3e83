using System;
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
    /// <summary>
    /// Native entry points for writing records. Arrays hold one entry per record; errCodes passed by
    /// ref addresses the first of as many codes as there are records.
    /// </summary>
    public class HDDataWriterAdatper
    {
        [DllImport("hdKingAPI.dll", EntryPoint = "sn3_save_snapshot", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SaveDataSnapshot(UInt32 tagID, ref HDRecord record);

        [DllImport("hdKingAPI.dll", EntryPoint = "sn3_save_snapshots", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SaveTagsDataSnapshots(Int32 nRecNum, UInt32[] tagIDArray, HDRecord[] records, ref Int32 errCodes);

        [DllImport("hdKingAPI.dll", EntryPoint = "ar3_save_disorder_records", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SaveDataDisorderSnapshots(Int32 nRecNum, UInt32 tagID, HDRecord[] records, ref Int32 errCodes);

        [DllImport("hdKingAPI.dll", EntryPoint = "ar3_save_tags_disorder_records", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SaveTagsDataDisorderSnapshots(Int32 nRecNum, UInt32[] tagIDArray, HDRecord[] records, ref Int32 errCodes);

        [DllImport("hdKingAPI.dll", EntryPoint = "ar3_modify_record", CallingConvention = CallingConvention.Cdecl)]
        public static extern int modifyRecord(UInt32 tagID, ref HDRecord record);
    }
}
