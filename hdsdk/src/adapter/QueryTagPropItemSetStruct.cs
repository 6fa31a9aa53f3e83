using System;

namespace com.pribeto.hdsdk.adapter
{
   /**
 * \brief 点特性数组，用于接口 HD_NCS_GetTagsProp
 */
    public struct QueryTagPropItemSetStruct
    {
        /// <summary>
        /// This must equal the number of QueryTagPropItemStruct elements that lpItem points to.
        /// </summary>
        public uint nSize;         //!< lpItem 数组长度
        public IntPtr lpItem;      //!< 点特性数组
    }
}
