/*
 * Declares cdecl P/Invoke bindings into hdKingAPI.dll for user management. No CharSet is given, so
 * String arguments are marshaled as ANSI character pointers.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
    public class HDUserAdapter
    {
        [DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 sc3_add_user(ref HDUserStruct nuser);

        [DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 sc3_delete_user(ref HDUserStruct nuser);

        [DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 sc3_modify_password(String userName, String oldPwd, String newPwd);

        [DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 sc3_modify_user_desc(String userName, String newUserDesc);

        /// <summary>
        /// The result comes back only as an IntPtr, so reading it needs Marshal calls in the
        /// caller.
        /// </summary>
        [DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 sc3_query_all_users(ref IntPtr userHandle);//非托管方式返回list

        /// <summary>
        /// The StringBuilder is marshaled as a writable buffer, so its capacity should be at least
        /// nLen, the length passed to native code.
        /// </summary>
        [DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 sc3_query_current_user_name(int nLen,StringBuilder currentUserName);
    }
}
