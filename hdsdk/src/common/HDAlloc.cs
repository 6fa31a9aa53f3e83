/*
 * Keeps unmanaged pointers so that the finalizer frees them with Marshal.FreeHGlobal when the
 * garbage collector reclaims the object. Each pointer added must therefore come from an HGlobal
 * allocation and be added only once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 记录从托管代码中分配的非托管内存块
    /// </summary>
    public class HDAlloc
    {

        /// <summary>
        ///  非托管内存块
        /// </summary>
        private List<System.IntPtr> m_listPtrs = new List<System.IntPtr>();

        /// <summary>
        /// 释放内存
        /// </summary>
        ~HDAlloc()
        {
            foreach (System.IntPtr ptr in m_listPtrs)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// 添加非托管内存指针:需要记录分配的内存使用详细使用，同时需要注意添加的内存的顺序
        /// </summary>
        /// <param name="ptr"></param>
        public void Addptr(IntPtr ptr)
        {
            m_listPtrs.Add(ptr);
        }
    }
}
