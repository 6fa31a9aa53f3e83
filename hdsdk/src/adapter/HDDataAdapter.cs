/*
 * Declares P/Invoke bindings into the native hdKingAPI.dll for reading tag data: raw and
 * interpolated history records, current snapshots and snapshot callbacks. Every import uses the
 * cdecl convention and returns the native int result unchanged. Buffers, counts and error codes go
 * by ref, so native code reads and writes the caller's memory. Callbacks are registered through
 * SnRegisterCallback with a SnapshotCallback instance.
 */
using System;
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
    public class HDDataAdapter
    {
        // callback function declare for each snapshot tag
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public  delegate void SnapshotCallback(UInt32 nTagID, ref HDRecord pRecord);

        /// <summary>
        /// With no EntryPoint, the method name itself is the export looked up in the DLL, so
        /// renaming it breaks the binding.
        /// </summary>
        [DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ar3_query_raw_records_number(UInt32 tagID, 
                                                            ref  HDTimeRegionStruct  timeregion, 
                                                            ref Int32 recNum);

        /// <summary>
        /// The ref HDRecord passes the address of a single struct, and recNum is passed by
        /// reference so native code can both read and update the count.
        /// </summary>
        [DllImport("hdKingAPI.dll", EntryPoint = "ar3_query_raw_records", CallingConvention = CallingConvention.Cdecl)]
        public static extern int query_raw_records(UInt32 tagID,
                                                    ref HDTimeRegionStruct timeregion,
                                                    ref Int32 recNum,
                                                    ref HDRecord records);

        /// <summary>
        /// Here interpMode is a 32-bit int, while QueryTagsInterpRecordsByMode below takes a Byte,
        /// so the two exports expect different widths.
        /// </summary>
        [DllImport("hdKingAPI.dll", EntryPoint = "ar3_query_interp_records_by_mode", CallingConvention = CallingConvention.Cdecl)]
        public static extern int QueryInterpRecordsByMode(Int32 interpMode,
                                                    UInt32 tagID,
                                                    Int32 recNum,
                                                    ref HDRecord records,
                                                    ref Int32 errCodes);

        [DllImport("hdKingAPI.dll", EntryPoint = "ar3_query_tags_interp_records_by_mode", CallingConvention = CallingConvention.Cdecl)]
        public static extern int QueryTagsInterpRecordsByMode(Byte interpMode,
                                                    Int32 recNum,
                                                    ref UInt32 nTagIDs,
                                                    ref HDRecord records,
                                                    ref Int32 errCodes);
        [DllImport("hdKingAPI.dll", EntryPoint = "sn3_query_snapshot", CallingConvention = CallingConvention.Cdecl)]
        public static extern int QueryDataSnapShot(UInt32 tagID,
                                                ref HDRecord record);

        /// <summary>
        /// A managed array is marshaled as a pointer to its first element, so nRecNum must not
        /// exceed the length of tagIDArray.
        /// </summary>
        [DllImport("hdKingAPI.dll", EntryPoint = "sn3_query_snapshots", CallingConvention = CallingConvention.Cdecl)]
        public static extern int QueryDataSnapShots(Int32 nRecNum, 
                                                    UInt32[] tagIDArray,
                                                    ref HDRecord records,
                                                    ref Int32 errCodes);

        [DllImport("hdKingAPI.dll", EntryPoint = "sn3_unregister_callback", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SnUnregisterCallback();

        /// <summary>
        /// Tag IDs are Int32 here rather than UInt32. The delegate must stay referenced by the
        /// caller while native code may call it, or the garbage collector can reclaim it.
        /// </summary>
        [DllImport("hdKingAPI.dll", EntryPoint = "sn3_register_callback", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SnRegisterCallback(UInt32 nTagNum, Int32[] pTagIDArray, Delegate pfn);

        /// <summary>
        /// The backward flag is a single byte, and recCount goes by reference so the requested
        /// count can be read and a value written back.
        /// </summary>
        [DllImport("hdKingAPI.dll", EntryPoint = "ar3_query_specify_num_raw_recs", CallingConvention = CallingConvention.Cdecl)]
        public static extern int QueryDataRawRecordsByNum(UInt32 tagID,
                                                        ref HDTime startTime,
                                                        Byte backward,
                                                        ref Int32 recCount,
                                                        ref HDRecord records);
    }
}
