using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
    /// <summary>
    /// SDK中与DateTime语义相同的结构,简化之
    /// C#可以映射C++结构体
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct HDTime
    {
        /// <summary>
        /// The explicit offsets fix a 4-byte seconds field followed by a 2-byte milliseconds field.
        /// Moving them changes the native layout that HDTimeRegionStruct and HDRecord rely on.
        /// </summary>
        [FieldOffset(0)]
        public int nSec;      // number of seconds since 00:00:00, 1/1/1970.
        [FieldOffset(4)]
        public short nMsec;   // sub-second part, 0-999, and can be ignored.
    }
}
