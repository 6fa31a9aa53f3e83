/*
 * Carries the properties shared by every kind of tag: identity, data type and class, archiving,
 * compression and exception settings, access rights and groups, scan, span and minimum value, five
 * byte parameters and free strings. It is a plain holder with a getter and setter per field, and
 * every setter stores its value without checks. getBasicTagFromAllProps fills a fresh instance
 * from the native CommonTagProp structure. Subclasses such as HDCalcTag reuse these accessors when
 * mapping their own native structures.
 */
using System;
using com.pribeto.hdsdk.adapter;
using com.pribeto.hdsdk.common;

namespace com.pribeto.hdsdk.domain.data
{
    /// <summary>
    /// 各类标签共有的属性，HDTag、HDAlarmTag、HDStatsTag 和 HDCalcTag 从它继承
    /// </summary>
    public class HDCommonTagProp
    {
        /// <summary>
        /// The example resolves tags to their ID by this name.
        /// </summary>
        private String tagName;
        private String description;
        /// <summary>
        /// The unsigned ID that data writes and queries take as their key; it comes from the native
        /// structure.
        /// </summary>
        private uint nTagID;
        /// <summary>
        /// The native structures carry this flag as a byte, and any nonzero value reads as true
        /// here.
        /// </summary>
        private bool bArchiving;
        /// <summary>
        /// Change and creation dates are kept as int while the native structures use uint, so they
        /// are cast at both boundaries.
        /// </summary>
        private int nChangeDate;
        private String changer;
        /// <summary>
        /// Compression deviation, maximum time and type byte are passed through unchanged.
        /// </summary>
        private float fCompDev;
        private int nCompMaxTime;
        private byte nCompType;
        private int nCreationDate;
        private String creator;
        /// <summary>
        /// Record-level access and groups, kept apart from the tag-level access and groups further
        /// down.
        /// </summary>
        private byte nRecAccess;
        private String recOperateGroup;
        private String recOwnerGroup;
        private String digitalSet;
        private String engUnits;
        private int nExcMaxTime;
        /// <summary>
        /// Exception deviation and maximum time mirror the native fExcDev and nExcMaxTime fields.
        /// </summary>
        private float fExcDev;
        private byte nTagAccess;
        private String tagOperateGroup;
        private String tagOwnerGroup;
        private bool bScan;
        private float fSpan;
        private float fMinValue;
        /// <summary>
        /// Five byte parameters to which this class gives no meaning.
        /// </summary>
        private byte nParam1;
        private byte nParam2;
        private byte nParam3;
        private byte nParam4;
        private byte nParam5;
        private String imvString;
        private String extString1;
        private String extString2;
        /// <summary>
        /// The four enum fields hold the value 0 until a setter runs.
        /// </summary>
        private HDTagDataType nTagType;
        private HDTagClass nTagClass;
        private HDTagAvaliableType nTagAvaliable;
        private HDTagOpcRelease nOpcState;

        public String getName()
        {
            return tagName;
        }

        public void setName(String tagName)
        {
            this.tagName = tagName;
        }

        public String getDesc()
        {
            return description;
        }

        public void setDesc(String description)
        {
            this.description = description;
        }

        public uint getId()
        {
            return nTagID;
        }

        public void setId(uint nTagID)
        {
            this.nTagID = nTagID;
        }

        public bool isArchiving()
        {
            return bArchiving;
        }

        public void setArchiving(bool bArchiving)
        {
            this.bArchiving = bArchiving;
        }

        public int getChangeDate()
        {
            return nChangeDate;
        }

        public void setChangeDate(int nChangeDate)
        {
            this.nChangeDate = nChangeDate;
        }

        public String getChanger()
        {
            return changer;
        }

        public void setChanger(String changer)
        {
            this.changer = changer;
        }

        public float getCompDev()
        {
            return fCompDev;
        }

        public void setCompDev(float fCompDev)
        {
            this.fCompDev = fCompDev;
        }

        public int getCompMaxTime()
        {
            return nCompMaxTime;
        }

        public void setCompMaxTime(int nCompMaxTime)
        {
            this.nCompMaxTime = nCompMaxTime;
        }

        public byte getCompType()
        {
            return nCompType;
        }

        public void setCompType(byte nCompType)
        {
            this.nCompType = nCompType;
        }

        public int getCreationDate()
        {
            return nCreationDate;
        }

        public void setCreationDate(int nCreationDate)
        {
            this.nCreationDate = nCreationDate;
        }

        public String getCreator()
        {
            return creator;
        }

        public void setCreator(String creator)
        {
            this.creator = creator;
        }

        public byte getRecAccess()
        {
            return nRecAccess;
        }

        public void setRecAccess(byte nRecAccess)
        {
            this.nRecAccess = nRecAccess;
        }

        public String getRecOperateGroup()
        {
            return recOperateGroup;
        }

        public void setRecOperateGroup(String recOperateGroup)
        {
            this.recOperateGroup = recOperateGroup;
        }

        public String getRecOwnerGroup()
        {
            return recOwnerGroup;
        }

        public void setRecOwnerGroup(String recOwnerGroup)
        {
            this.recOwnerGroup = recOwnerGroup;
        }

        public String getDigitalSet()
        {
            return digitalSet;
        }

        public void setDigitalSet(String digitalSet)
        {
            this.digitalSet = digitalSet;
        }

        public String getEngUnits()
        {
            return engUnits;
        }

        public void setEngUnits(String engUnits)
        {
            this.engUnits = engUnits;
        }

        public int getExcMaxTime()
        {
            return nExcMaxTime;
        }

        public void setExcMaxTime(int nExcMaxTime)
        {
            this.nExcMaxTime = nExcMaxTime;
        }

        public float getExcDev()
        {
            return fExcDev;
        }

        public void setExcDev(float fExcDev)
        {
            this.fExcDev = fExcDev;
        }

        public byte getTagAccess()
        {
            return nTagAccess;
        }

        public void setTagAccess(byte nTagAccess)
        {
            this.nTagAccess = nTagAccess;
        }

        public String getTagOperateGroup()
        {
            return tagOperateGroup;
        }

        public void setTagOperateGroup(String tagOperateGroup)
        {
            this.tagOperateGroup = tagOperateGroup;
        }

        public String getTagOwnerGroup()
        {
            return tagOwnerGroup;
        }

        public void setTagOwnerGroup(String tagOwnerGroup)
        {
            this.tagOwnerGroup = tagOwnerGroup;
        }

        public bool isScan()
        {
            return bScan;
        }

        public void setScan(bool bScan)
        {
            this.bScan = bScan;
        }

        public float getSpan()
        {
            return fSpan;
        }

        public void setSpan(float fSpan)
        {
            this.fSpan = fSpan;
        }

        public float getMinValue()
        {
            return fMinValue;
        }

        public void setMinValue(float fMinValue)
        {
            this.fMinValue = fMinValue;
        }

        public byte getParam1()
        {
            return nParam1;
        }

        public void setParam1(byte nParam1)
        {
            this.nParam1 = nParam1;
        }

        public byte getParam2()
        {
            return nParam2;
        }

        public void setParam2(byte nParam2)
        {
            this.nParam2 = nParam2;
        }

        public byte getParam3()
        {
            return nParam3;
        }

        public void setParam3(byte nParam3)
        {
            this.nParam3 = nParam3;
        }

        public byte getParam4()
        {
            return nParam4;
        }

        public void setParam4(byte nParam4)
        {
            this.nParam4 = nParam4;
        }

        public byte getParam5()
        {
            return nParam5;
        }

        public void setParam5(byte nParam5)
        {
            this.nParam5 = nParam5;
        }

        public String getImvString()
        {
            return imvString;
        }

        public void setImvString(String imvString)
        {
            this.imvString = imvString;
        }

        public String getExtString1()
        {
            return extString1;
        }

        public void setExtString1(String extString1)
        {
            this.extString1 = extString1;
        }

        public String getExtString2()
        {
            return extString2;
        }

        public void setExtString2(String extString2)
        {
            this.extString2 = extString2;
        }

        /// <summary>
        /// Returns the value stored by either setTagDataType overload; the getter name differs from
        /// the setter's.
        /// </summary>
        public HDTagDataType getType()
        {
            return nTagType;
        }

        public void setTagDataType(HDTagDataType nTagType)
        {
            this.nTagType = nTagType;
        }

        /// <summary>
        /// The native mappings use this int overload, which casts any int to the enum, including
        /// numbers with no named member.
        /// </summary>
        public void setTagDataType(int nTagType)
        {
            this.nTagType = (HDTagDataType)nTagType;
        }

        public HDTagClass getTagClass()
        {
            return nTagClass;
        }

        public void setTagClass(HDTagClass nTagClass)
        {
            this.nTagClass = nTagClass;
        }

        /// <summary>
        /// Uses the same unchecked cast as the data type overload, so an unknown native class
        /// number is stored, not rejected.
        /// </summary>
        public void setTagClass(int nTagClass)
        {
            this.nTagClass = (HDTagClass)nTagClass;
        }

        public HDTagAvaliableType getTagAvaliable()
        {
            return nTagAvaliable;
        }

        /// <summary>
        /// Only an int setter exists, so code holding the enum must cast it to int first.
        /// </summary>
        public void setTagAvaliable(int nTagAvaliable)
        {
            this.nTagAvaliable = (HDTagAvaliableType)nTagAvaliable;
        }

        public HDTagOpcRelease getTagOpcRelease()
        {
            return nOpcState;
        }

        /// <summary>
        /// Like availability, OPC state has only an int setter that casts to the enum.
        /// </summary>
        public void setTagOpcRelease(int nOpcState)
        {
            this.nOpcState = (HDTagOpcRelease)nOpcState;
        }

        /// <summary>
        /// 由 tag3_query_all_tags_prop 返回的公共属性生成标签对象
        /// </summary>
        public static HDCommonTagProp getBasicTagFromAllProps(CommonTagProp props)
        {
            // Always builds a new object, so each call returns an independent tag.
            HDCommonTagProp tag = new HDCommonTagProp();
            tag.setName(props.tagName);
            tag.setDesc(props.description);
            tag.setId(props.nTagID);
            // Type and class come in as native integers through the int overloads.
            tag.setTagDataType(props.nTagType);
            tag.setTagClass(props.nTagClass);
            // Any nonzero byte reads as true, e.g. 2 gives true and only 0 gives false.
            tag.setArchiving(props.bArchiving != 0);
            // Native dates above 2147483647 wrap to negatives when cast to int, e.g. 4294967295
            // becomes -1.
            tag.setChangeDate((int)props.nChangeDate);
            tag.setChanger(props.changer);
            tag.setCompDev(props.fCompDev);
            tag.setCompMaxTime(props.nCompMaxTime);
            tag.setCompType(props.nCompType);
            tag.setCreationDate((int)props.nCreationDate);
            // The native field is spelled creater while the property here is creator.
            tag.setCreator(props.creater);
            tag.setDigitalSet(props.digitalSet);
            tag.setEngUnits(props.engUnits);
            tag.setExcDev(props.fExcDev);
            tag.setExcMaxTime(props.nExcMaxTime);
            tag.setMinValue(props.fMinValue);
            tag.setParam1(props.nParam1);
            tag.setParam2(props.nParam2);
            tag.setParam3(props.nParam3);
            tag.setParam4(props.nParam4);
            tag.setParam5(props.nParam5);
            tag.setImvString(props.imvString);
            tag.setExtString1(props.extString1);
            tag.setExtString2(props.extString2);
            tag.setRecAccess(props.nRecAccess);
            // The native recNormalGroup and tagNormalGroup fields feed the operate-group
            // properties.
            tag.setRecOperateGroup(props.recNormalGroup);
            tag.setRecOwnerGroup(props.recOwnerGroup);
            tag.setScan(props.bScan != 0);
            tag.setSpan(props.fSpan);
            tag.setTagAccess(props.nTagAccess);
            tag.setTagOperateGroup(props.tagNormalGroup);
            tag.setTagOwnerGroup(props.tagOwnerGroup);
            // Only common fields are read here; calculation settings come from
            // HDCalcTag.getCalcTagFromAllProps instead.
            tag.setTagOpcRelease(props.nOpcState);
            tag.setTagAvaliable(props.nTagAvaliable);
            return tag;
        }
    }
}
