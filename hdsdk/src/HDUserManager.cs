/*
 * Manages server user accounts through HDUserAdapter native calls: adding and deleting users,
 * changing a password or description, listing every user, and reading the logged-in user's name.
 * Each operation first checks its strings in managed code, for emptiness and byte length. It then
 * either copies them into an HDUserStruct or passes them directly. Any non-SUCCESS return code is
 * logged and turned into an HDSdkException that carries that code. Listing walks a native query
 * handle one item at a time and frees the handle once the iterator reports its end.
 */
using System;

using log4net;
using log4net.Config;

using System.Runtime.InteropServices;
using System.Text;
using com.pribeto.hdsdk.core;
using com.pribeto.hdsdk.adapter;
using com.pribeto.hdsdk.exception;
using com.pribeto.hdsdk.domain.data;
using com.pribeto.hdsdk.common;
using System.Reflection;

namespace com.pribeto.hdsdk
{
	public class HDUserManager
	{
        private static ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// This constructor has no access modifier, so it is private, and instances must be built
        /// with a manager.
        /// </summary>
        HDUserManager() : base()
        {
        }

        private HDDataManager dataMgr;
        /// <summary>
        /// A null manager is rejected with GENERAL_ERROR before any field is set.
        /// </summary>
        public HDUserManager(HDDataManager dataManager) : base()
        {
            if (dataManager == null)
            {
                logger.Error("初始化HDUserManager对象的Manager对象为空！");
                throw new HDSdkException("初始化HDUserManager对象的Manager对象为空！", HDSdkConstants.GENERAL_ERROR);
            }
            dataMgr = dataManager;
        }

        public void addUser(HDUser newUser)
        {
            logger.Debug("添加用户");
            if (newUser == null)
            {
                HDSdkException hde = new HDSdkException("新增的用户对象为空", HDSdkConstants.GENERAL_ERROR);
                logger.Error("新增的用户对象为空");
                logger.Error(hde.Message);
                throw hde;
            }
            // Copies the three fields from the domain object. Unlike deleteUser and the modify
            // methods, no byte-length checks are made here before the native call.
            HDUserStruct userStru = new HDUserStruct();

            userStru.userName = newUser.getUserName();
            userStru.userDesc = newUser.getUserDesc();
            userStru.userPwd = newUser.getUserPwd();

            int nRes = HDUserAdapter.sc3_add_user(ref userStru);

            if (nRes != HDSdkConstants.SUCCESS)
            {
                HDSdkException hde = new HDSdkException("新增用户出错", nRes);
                logger.Error("新增用户出错，ErrorCode = " + nRes);
                logger.Error(hde.Message);
                throw hde;
            }
            logger.Debug("添加用户结束");
        }

        public void deleteUser(String userName)
        {
            logger.Debug("删除用户");
            // Because of the Trim, a name made only of spaces counts as empty and is rejected. The
            // untrimmed name is what is sent.
            if (userName == null || userName.Trim().Equals(""))
            {
                HDSdkException hde = new HDSdkException("所要删除用户名称为空", HDSdkConstants.GENERAL_ERROR);
                logger.Error("所要删除用户名称为空");
                logger.Error(hde.Message);
                throw hde;
            }
            // Counts bytes in Encoding.Default, not characters, so a character that encodes to two
            // bytes uses two of the USERNAME_MAX_LENGTH allowance.
            int nameLength = System.Text.Encoding.Default.GetByteCount(userName);
            if (nameLength > HDSdkConstants.USERNAME_MAX_LENGTH)
            {
                HDSdkException hde = new HDSdkException("所要删除用户名称为空", HDSdkConstants.GENERAL_ERROR);
                logger.Error("所要删除用户名称为空");
                logger.Error(hde.Message);
                throw hde;
            }

            HDUserStruct userStru = new HDUserStruct();
            userStru.userName = userName;
            // Only the name identifies the user to delete. The description and password are set to
            // empty strings rather than left null.
            userStru.userDesc = "";
            userStru.userPwd = "";

            int nRes = HDUserAdapter.sc3_delete_user(ref userStru);

            if (nRes != HDSdkConstants.SUCCESS)
            {
                HDSdkException hde = new HDSdkException("删除用户出错", nRes);
                logger.Error("删除用户出错，ErrorCode = " + nRes);
                logger.Error(hde.Message);
                throw hde;
            }
            logger.Debug("删除用户结束");
        }

        public void modifyUserPassword(String userName, String userOldPwd, String userNewPwd)
        {
            logger.Debug("修改用户密码");
            // Unlike deleteUser, these checks do not trim, so a value made only of spaces passes
            // this check.
            if (userName == null || userName.Equals("") || userOldPwd == null || userOldPwd.Equals("") ||
                userNewPwd == null || userNewPwd.Equals(""))
            {
                HDSdkException hde = new HDSdkException("修改用户密码的用户名、旧密码和新密码不能为空", HDSdkConstants.GENERAL_ERROR);
                logger.Error("修改用户密码的用户名、旧密码和新密码不能为空");
                logger.Error(hde.Message);
                throw hde;
            }
            // Every value is measured in Encoding.Default bytes, including the old password, so an
            // overlong old password fails here before any native call.
            if (System.Text.Encoding.Default.GetByteCount(userName) > HDSdkConstants.USERNAME_MAX_LENGTH
                || System.Text.Encoding.Default.GetByteCount(userNewPwd) > HDSdkConstants.USERPWD_MAX_LENGTH
                || System.Text.Encoding.Default.GetByteCount(userOldPwd) > HDSdkConstants.USERPWD_MAX_LENGTH)
            {
                HDSdkException hde = new HDSdkException("修改用户密码，用户名最大长度31个字节，用户密码最大长度63个字节", HDSdkConstants.GENERAL_ERROR);
                logger.Error("修改用户密码，用户名最大长度31个字节，用户密码最大长度63个字节");
                logger.Error(hde.Message);
                throw hde;
            }

            // Passes the three strings directly instead of through an HDUserStruct.
            int nRes = HDUserAdapter.sc3_modify_password(userName, userOldPwd, userNewPwd);
            if (nRes != HDSdkConstants.SUCCESS)
            {
                HDSdkException hde = new HDSdkException("修改用户密码出错", nRes);
                logger.Error("修改用户密码出错，ErrorCode = " + nRes);
                logger.Error(hde.Message);
                throw hde;
            }
            logger.Debug("修改用户密码结束");
        }

        public void modifyUserDescription(String userName, String userNewDesc)
        {
            logger.Debug("修改用户描述");
            // Both the name and the new description must be non-null and non-empty. As above,
            // spaces are not trimmed.
            if (userName == null || userName.Equals("") ||
                userNewDesc == null || userNewDesc.Equals(""))
            {
                HDSdkException hde = new HDSdkException("修改用户密码的用户名、用户描述不能为空", HDSdkConstants.GENERAL_ERROR);
                logger.Error("修改用户密码的用户名、用户描述不能为空");
                logger.Error(hde.Message);
                throw hde;
            }
            // Byte lengths are checked against USERNAME_MAX_LENGTH and USERDESC_MAX_LENGTH, so
            // multi-byte characters count more than once.
            if (System.Text.Encoding.Default.GetByteCount(userName) > HDSdkConstants.USERNAME_MAX_LENGTH
                || System.Text.Encoding.Default.GetByteCount(userNewDesc) > HDSdkConstants.USERDESC_MAX_LENGTH)
            {
                HDSdkException hde = new HDSdkException("修改用户描述，用户名最大长度31个字节，用户描述最大长度63个字节", HDSdkConstants.GENERAL_ERROR);
                logger.Error("修改用户描述，用户名最大长度31个字节，用户描述最大长度63个字节");
                logger.Error(hde.Message);
                throw hde;
            }

            int nRes = HDUserAdapter.sc3_modify_user_desc(userName, userNewDesc);
            if (nRes != HDSdkConstants.SUCCESS)
            {
                HDSdkException hde = new HDSdkException("修改用户描述出错", nRes);
                logger.Error("修改用户描述出错，ErrorCode = " + nRes);
                logger.Error(hde.Message);
                throw hde;
            }
            logger.Debug("修改用户描述结束");
        }

        public System.Collections.Generic.List<HDUser> getAllUsers()
        {
            logger.Debug("获取所有用户");
            System.Collections.Generic.List<HDUser> userList = new System.Collections.Generic.List<HDUser>();

            // new IntPtr() is zero. sc3_query_all_users fills it with the query handle through the
            // ref argument.
            IntPtr queryHandle = new IntPtr();
            int nRes = HDUserAdapter.sc3_query_all_users(ref queryHandle);

            if (nRes != HDSdkConstants.SUCCESS)
            {
                HDSdkException hde = new HDSdkException("获取所有用户接口调用出错, ErrorCode = " + nRes, nRes);
                logger.Error("获取所有用户接口调用出错, ErrorCode = " + nRes);
                logger.Error(hde.Message);
                throw hde;
            }

            HDUserStruct userStru = new HDUserStruct();
            HDAlloc allocator = new HDAlloc();

            // Each step gets its own unmanaged buffer sized to HDUserStruct; all buffers are
            // recorded in allocator.
            IntPtr stepOutPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(userStru));
            allocator.Addptr(stepOutPtr);
            nRes = HDCommAdapter.ut3_get_item_step(queryHandle, stepOutPtr);
            // The loop ends only on ITERATOR_QUERY_END. Any other non-success code is logged and
            // skipped, so a failed step does not stop the walk, and the list can come back shorter
            // than the number of steps taken.
            while (nRes != HDSdkConstants.ITERATOR_QUERY_END)
            {
                if (nRes == HDSdkConstants.SUCCESS)
                {
                    // Reads the struct back from the buffer that the latest step filled, then
                    // converts it with HDUser.valueOf.
                    HDUserStruct pUserStru = (HDUserStruct)Marshal.PtrToStructure(stepOutPtr, typeof(HDUserStruct));
                    userList.Add(HDUser.valueOf(pUserStru));
                }
                else
                {
                    logger.Warn("获取所有用户，查询单个用户出错，ErrorCode = " + nRes);
                }

                //重新分配结构体的内存空间
                stepOutPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(userStru));
                allocator.Addptr(stepOutPtr);
                nRes = HDCommAdapter.ut3_get_item_step(queryHandle, stepOutPtr);
            }
            // The query handle is released once the iterator has reported its end.
            HDCommAdapter.ut3_free_handle(queryHandle);

            logger.Debug("获取所有用户结束");
            return userList;
        }

        public String getCurrentLogUserName()
        {
            logger.Debug("获取当前登录用户名");
            // A capacity of 64 matches the size passed to the native call, which writes the name
            // into this buffer.
            StringBuilder userName = new StringBuilder(64);
            int nRes = HDUserAdapter.sc3_query_current_user_name(64, userName);
            if (nRes != HDSdkConstants.SUCCESS)
            {
                HDSdkException hde = new HDSdkException("获取当前登录用户名接口调用出错， ErrorCode = " + nRes, nRes);
                logger.Error("获取当前登录用户名接口调用出错, ErrorCode = " + nRes);
                logger.Error(hde.Message);
                throw hde;
            }
            logger.Debug("获取当前登录用户名");
            return userName.ToString();
        }

	}
}
