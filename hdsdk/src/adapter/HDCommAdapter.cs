/*
 * Declares three Cdecl entry points in hdKingAPI.dll that take raw IntPtr handles or an int cache
 * capacity and return an int. Nothing here checks the pointers before they reach native code.
 */
using System;
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter {
	public class HDCommAdapter {
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int
		ut3_get_item_step(IntPtr itemHandle, IntPtr itemObj);
		
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int
		ut3_free_handle(IntPtr freeHandle);
		
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int
		ut3_set_request_cache_capacity(int cacheCapacity);
	}
}
