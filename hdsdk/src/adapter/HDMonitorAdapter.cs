/*
 * Declares two cdecl entry points of hdKingAPI.dll: cc3_cmd takes a string and returns an int plus
 * an out pointer, and cc3_cmd_free takes a pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
    internal class HDMonitorAdapter
    {
        [DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int cc3_cmd(string szCmdIn, out System.IntPtr szCmdOut);

        [DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void cc3_cmd_free(System.IntPtr freeHandle);
    }
}
