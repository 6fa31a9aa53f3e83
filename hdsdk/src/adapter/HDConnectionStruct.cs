using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
    /// <summary>
    /// 数据库连接信息
    /// </summary>
    public struct HDConnectionStruct
    {
        /// <summary>
        /// This is an inline 512-character buffer, so the address holds at most 511 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string szAddress;     //<!必备字段:watcher的主机名或IP地址

        public ushort nPort;           //<!必备字段:watcher的端口

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string szBakAddress;  //<!保留备用地址，（备用 watcher 主机名或 IP）

        public ushort nBakePort;       //<!保留备用地址，（备用 watcher 端口）

        /// <summary>
        /// The value is in seconds, and zero must not be used.
        /// </summary>
        public int nTimeout;           //<!很少用到,单位s,但又不能设置为0.
      

    }
}
