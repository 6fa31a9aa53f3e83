/*
 * Loads a native library from a folder named by the iHyperDB environment variable. It calls three
 * exported functions through delegates: one looks up a tag id by name, one reads a tag's property
 * record to get its name, and one counts raw records in a time span. init must run before any
 * query, because each query resolves its function from the shared static module handle with
 * GetProcAddress on every call. release frees that handle and resets it to zero, so init can load
 * the library again. Failures are reported with message boxes and a 0 or empty result instead of
 * exceptions.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace cyveMex
{
    class KingAPIAdapter
    {
        /// <summary>
        /// Windows loader calls bind the library at run time instead of through a static DllImport,
        /// so the file path can be chosen from the environment and the process bitness.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);

        // 定义API需要从DLL里引入的方法

        // 1. tag3_query_id_by_name（根据tag点名查找TagId）
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int Tag3QueryIdByNameDelegate(
            [MarshalAs(UnmanagedType.LPStr)] string szName,
            ref uint pnTagID
        );

        // 2. pt3_query_tag_prop (根据TagId查找Tag点的各种属性, 返回的记录结构体的前N个成员)
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int Pt3QueryTagPropDelegate(
            uint nTagID,
            ref TagProp pTagProp
        );

        // 3. ar3_query_raw_records_number (根据TagId查找某一时间区间内数据量)
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int Ar3QueryRawRecordsNumberDelegate(
            uint nTagID,
            ref HD3TimeRegion pRegion,
            out int pnRecNum
        );

        /// <summary>
        /// Shared handle of the loaded library; IntPtr.Zero means not loaded, which init checks to
        /// skip reloading and which release restores after freeing.
        /// </summary>
        private static IntPtr hModule = IntPtr.Zero;

        // 定义结构体

        [StructLayout(LayoutKind.Sequential)]
        public struct TagProp
        {
            /// <summary>
            /// Sequential layout with fixed-size inline string buffers mirrors the native record
            /// byte for byte: the native call writes into this memory, so the order, type and
            /// SizeConst of every member must match it, and changing one member shifts all the
            /// members after it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string tagName;

            public byte bArchiving;

            public uint nChangeDate;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string changer;

            public float fCompDev;

            public int nCompMaxTime;

            public byte nCompType;

            public uint nCreationDate;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string creater;

            public byte nRecAccess;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string recNormalGroup;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string recOwnerGroup;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
            public string description;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string digitalSet;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string engUnits;

            public int nExcMaxTime;

            public float fExcDev;

            public uint nTagID;

            public int nTagType;

            public byte nTagAccess;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string tagNormalGroup;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string tagOwnerGroup;

            public byte bScan;

            public float fSpan;

            public float fMinValue;

            public int nTagClass;

            public int nTagAvaliable;

            public byte nParam1;

            public byte nParam2;

            public byte nParam3;

            public byte nParam4;

            public byte nParam5;

            public int nOpcState;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string imvString;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string extString1;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string extString2;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string instrumentPoint;

            public byte nInstrumentPointType;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string collectorName;

            public int nCollectorID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string deviceName;

            public int nDeviceID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string scanGroupName;

            public int nScanGroupID;

            public byte nDataOrder;
        }

        // 结构体：时间格式
        [StructLayout(LayoutKind.Sequential)]
        public struct HD3Time
        {
            /// <summary>
            /// Seconds since 1970-01-01 UTC plus a separate millisecond part, as filled by
            /// ConvertDateTimeToHDTime.
            /// </summary>
            public int nSec;
            public short nMsec;
        }

        // 结构体：时间区间
        [StructLayout(LayoutKind.Sequential)]
        public struct HD3TimeRegion
        {
            public HD3Time left;
            public HD3Time right;
            /// <summary>
            /// U1 marshals each flag as one byte rather than the four-byte default for bool,
            /// keeping the layout the native side reads.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public bool bLeftClosed;
            [MarshalAs(UnmanagedType.U1)]
            public bool bRightClosed;
        }

        // 转时间，Kingview 的格式需要独有的Struct
        public static HD3Time ConvertDateTimeToHDTime(DateTime dateTime)
        {
            // Local or unspecified times are converted to UTC first. Example: 1970-01-01
            // 00:00:01.500 UTC is 1500 ms, so nSec = 1 and nMsec = 500. The casts truncate toward
            // zero, so a time before 1970 gives negative parts, e.g. -1500 ms gives nSec = -1 and
            // nMsec = -500.
            HD3Time hDTime = new HD3Time();

            // 计算自1970年1月1日以来的总毫秒数
            TimeSpan durationSinceEpoch1970 = dateTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            // 将秒部分赋值给nSec
            hDTime.nSec = (int)(durationSinceEpoch1970.TotalMilliseconds / 1000);

            // 将毫秒部分赋值给nMsec
            hDTime.nMsec = (short)(durationSinceEpoch1970.TotalMilliseconds % 1000);

            return hDTime;
        }

        // 对应DLL的初始化，加载DLL
        public static void init()
        {
            // Repeat calls keep the existing handle, so the library is loaded once until release
            // runs.
            if (hModule != IntPtr.Zero) return; // 如果模块已加载，直接返回
            string path = Environment.GetEnvironmentVariable("iHyperDB");
            // The subfolder follows process bitness, since a 64-bit process can only load the x64
            // build and a 32-bit process the x86 build. If the variable is unset, the null
            // concatenates as empty and only the relative subpath remains.
            path += Environment.Is64BitProcess ? "\\executable_x64\\hdKingAPI.dll" : "\\executable_x86\\hdKingAPI.dll";
            // 1. 加载hdKingAPI.dll
            hModule = LoadLibrary(path);
            if (hModule == IntPtr.Zero)
            {
                // On failure the handle stays zero and init simply returns.
                MessageBox.Show("无法加载 DLL：" + path);
                return;
            }
        }

        // 对应DLL的函数
        // --------------------------------------------------------
        public static void release()  //释放DLL
        {
            // Zeroing the handle lets a later init reload the library; a delegate obtained earlier
            // points into the freed module and must not be called after this.
            FreeLibrary(hModule);
            hModule = IntPtr.Zero;
        }

        /// <summary>
        /// Resolves tag3_query_id_by_name on each call and lets the native function write the id
        /// into pTagID. The native return code is not checked, and the result is whatever pTagID
        /// holds after the call, starting from 0. A missing export shows a message, frees the
        /// library through release and returns 0.
        /// </summary>
        public static uint queryId(string tagName) {   //查询某个TagName对应的Id
            // 2. 获取库中函数地址, DLL里面查找目标函数的地址
            IntPtr pFunc = GetProcAddress(hModule, "tag3_query_id_by_name");
            if (pFunc == IntPtr.Zero)
            {
                MessageBox.Show("无法找到函数 tag3_query_id_by_name");
                release();
                return 0;
            }

            // 将地址转换为C#中的函数委托（或Action）
            var func = (Tag3QueryIdByNameDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(Tag3QueryIdByNameDelegate));

            // 调用函数 - 获取ID
            uint pTagID = 0;
            func(tagName, ref pTagID);
            return pTagID;
        }

        /// <summary>
        /// Fills a whole TagProp through pt3_query_tag_prop and returns only its tagName. A nonzero
        /// return code shows the code and returns an empty string; a missing export also frees the
        /// library and returns an empty string.
        /// </summary>
        public static string getTagName(uint tagId)    //查询某个TagId对应的Name
        {
            // 2. 获取库中函数地址, DLL里面查找目标函数的地址
            IntPtr pFunc = GetProcAddress(hModule, "pt3_query_tag_prop");
            if (pFunc == IntPtr.Zero)
            {
                MessageBox.Show("无法找到函数 pt3_query_tag_prop");
                release();
                return "";
            }

            // 将地址转换为C#中的函数委托（或Action）
            var func = (Pt3QueryTagPropDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(Pt3QueryTagPropDelegate));

            // 调用函数 - 获取Tag点名
            TagProp pTagProp = new TagProp();
            int result = func(tagId, ref pTagProp);
            if (result != 0)
            {
                MessageBox.Show("查询失败，错误码：" + result);
                return "";
            }
            return pTagProp.tagName;
        }

        /// <summary>
        /// Unlike queryId and getTagName, a missing export here only shows a message and returns 0,
        /// leaving the library loaded.
        /// </summary>
        public static int getRawCount(DateTime startTime, DateTime endTime, uint tagId)  //查询某个tagId在一定时段内的数据量
        {
            // 2. 获取库中函数地址, DLL里面查找目标函数的地址
            IntPtr pFunc = GetProcAddress(hModule, "ar3_query_raw_records_number");
            if (pFunc == IntPtr.Zero)
            {
                MessageBox.Show("无法找到函数 ar3_query_raw_records_number");
                return 0;
            }

            // 将地址转换为C#中的函数委托（或Action）
            var func = (Ar3QueryRawRecordsNumberDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(Ar3QueryRawRecordsNumberDelegate));

            // 调用函数

            HD3TimeRegion pRegion = new HD3TimeRegion();
            // Open left and closed right: a record at exactly startTime is excluded and one at
            // endTime is included, e.g. 10:00 to 11:00 counts (10:00, 11:00].
            pRegion.bLeftClosed = false;
            pRegion.bRightClosed = true;

            pRegion.left = ConvertDateTimeToHDTime(startTime);
            pRegion.right = ConvertDateTimeToHDTime(endTime);

            int pnRecNum;
            // The count is read only after a zero return code; a nonzero code is shown and 0 is
            // returned, the same value an empty span gives.
            int result = func(tagId, ref pRegion, out pnRecNum);
            if (result != 0)
            {
                MessageBox.Show("查询失败，错误码：" + result);
                return 0;
            }

            return pnRecNum;

        }

    }
}
