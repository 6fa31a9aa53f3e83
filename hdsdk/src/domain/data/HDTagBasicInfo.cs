/*
 * Plain holder for a tag's name, ID, data type and class, filled from the lower-layer TagBasicInfo
 * by getBasicTagInfo.
 */
using System;
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.adapter;

namespace com.pribeto.hdsdk.domain.data
{ 
    /**
     * Tag点的基本信息
     * @see HDTagClass
     * @see HDTagDataType
     */
    public class HDTagBasicInfo
    {
        public String name;		//Tag名
        public uint id;

        /// <summary > Tag的数据类型</summary>
        public HDTagDataType tagDataType;	
        
        /// <summary > Tag点的类别</summary>
        public HDTagClass tagClass;		

        /**
         * 用下层获得的数据初始化Tag点的基本信息类
         * @param info	下层获得的数据
         */
        public static HDTagBasicInfo getBasicTagInfo(TagBasicInfo info)
        {
            HDTagBasicInfo tagBasicInfo = new HDTagBasicInfo();
            tagBasicInfo.name = info.tagName;
            tagBasicInfo.id = info.nTagID;
            // The numeric class and type are cast to their enums without a range check, so an
            // unknown number stays as an unnamed enum value.
            tagBasicInfo.tagClass = (HDTagClass)info.nTagClass;
            tagBasicInfo.tagDataType = (HDTagDataType)info.nTagType;
            return tagBasicInfo;
        }
    }
}
