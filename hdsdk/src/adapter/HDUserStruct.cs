/*
 * Carries a user name, password and description as fixed inline strings of 64, 128 and 128
 * characters for native calls.
 */
using System;
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
    /// <summary>
    /// 用于修改密码和创建HD库用户
    /// 充当入口参数的时候，不初始化是错误的
    /// </summary>
    public struct HDUserStruct
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String userName;      //!<用户名

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String userPwd;       //!<用户密码

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String userDesc;      //!<用户描述
    }
}
