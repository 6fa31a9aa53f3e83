/*
 * Pairs a property ID and relation code with a query value in a fixed 256-character inline buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
    /**
 * \brief 点特性元素
 */
  public struct QueryTagPropItemStruct
    {
        public Int32 propItemID;       //!< 点特性的ID
        public Int32 relationType;     //!< 点特性关系 @ref HDQueryRelation
        
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String queryValue;
    }
}
