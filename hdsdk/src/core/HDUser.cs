/*
 * Holds a history database user's name, password and description as read-only strings.
 */
using System;
using com.pribeto.hdsdk.adapter;

namespace com.pribeto.hdsdk.core
{
    /// <summary>
    /// 历史库用户：用户名、密码和描述
    /// </summary>
    public class HDUser
    {
        private String userName;
        private String userPwd;
        private String userDesc;

        public HDUser(String userName, String userPwd, String userDesc)
        {
            this.userName = userName;
            this.userPwd = userPwd;
            this.userDesc = userDesc;
        }

        public String getUserName()
        {
            return userName;
        }

        public String getUserPwd()
        {
            return userPwd;
        }

        public String getUserDesc()
        {
            return userDesc;
        }

        /// <summary>
        /// Builds a new user from the three string fields of the native HDUserStruct, copied as
        /// they are with no length checks.
        /// </summary>
        public static HDUser valueOf(HDUserStruct userStruct)
        {
            return new HDUser(userStruct.userName, userStruct.userPwd, userStruct.userDesc);
        }
    }
}
