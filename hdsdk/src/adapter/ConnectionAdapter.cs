/*
 * Declares Cdecl entry points in hdKingAPI.dll for connecting to the server, disconnecting and
 * logging a user in. The connection struct is passed by ref, and each call returns an int.
 */
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter {
	public class ConnectionAdapter {
		//连接服务器
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int
		nt3_connect(ref com.pribeto.hdsdk.adapter.HDConnectionStruct conn);
		
		//断开与服务器的连接
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int
		nt3_disconnect();
		
		//用户登录
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int
		sc3_login(string userName, string userPwd);
	}
}
