/*
 * Describes a time range as two HDTime bounds at bytes 0 and 8, with one-byte closed-end flags at
 * bytes 16 and 17.
 */
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
    [StructLayout(LayoutKind.Explicit)]
    public struct HDTimeRegionStruct
    {
       [FieldOffset(0)]
        public HDTime left;
       [FieldOffset(8)]
        public HDTime right;
       [FieldOffset(16), MarshalAs(UnmanagedType.U1)]
        public bool bleftclosed;
       [FieldOffset(17), MarshalAs(UnmanagedType.U1)]
        public bool brightclosed;
    }
}
