/*
 * Extends HDCommonTagProp with collector, device, instrument-point, scan-group and data-order
 * fields, and maps the whole tag to and from TagProp. transToTagProp copies every inherited and
 * local value into a new TagProp. The static getBasicTagFromAllProps builds a fresh HDTag from
 * one, so the two form a round trip over the same set of fields. Booleans cross as 1 or 0, dates
 * cross between uint and int, and enums and classes cross as bytes.
 */
using System;
using com.pribeto.hdsdk.domain.data;
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.adapter;

namespace com.pribeto.hdsdk.core
{
    /// <summary>
    /// 实时标签基本类，从 HDCommonTagProp 继承
    /// </summary>
    public class HDTag : HDCommonTagProp
    {
		/* 仪表位号 */private String instrumentPoint;

        /* 仪表位号类型 */ private byte instrumentPointType;

        /* 采集器名 */private String CollectorName;

        /* 采集器ID */ private int CollectorID;

        /* 设备名称 */ private String DeviceName;

        /* 设备ID */ private int DeviceID;

        /* 扫描组名 */ private String ScanGroupName;

        /* 扫描组ID */ private int ScanGroupID;

        /// <summary>
        /// 采集器ID
        /// </summary>
        /// <returns></returns>
        public int getCollectorID()
        {
            return this.CollectorID;
        }

        public void setCollectorID(int collectorID)
        {
            this.CollectorID = collectorID;
        }

        public String getCollectorName()
        {
            return this.CollectorName;
        }

        public void setCollectorName(String collectorName)
        {
            this.CollectorName = collectorName;
        }

        /// <summary>
        /// 设备ID
        /// </summary>
        /// <returns></returns>
        public int getDeviceID()
        {
            return this.DeviceID;
        }

        public void setDeviceID(int deviceID)
        {
            this.DeviceID = deviceID;
        }

        public String getDeviceName()
        {
            return this.DeviceName;
        }

        public void setDeviceName(String deviceName)
        {
            this.DeviceName = deviceName;
        }

        public String getInstrumentPoint()
        {
            return this.instrumentPoint;
        }

        public void setInstrumentPoint(String instrumentPoint)
        {
            this.instrumentPoint = instrumentPoint;
        }

        public byte getInstrumentPointType()
        {
            return this.instrumentPointType;
        }

        public void setInstrumentPointType(byte instrumentPointType)
        {
            this.instrumentPointType = instrumentPointType;
        }

        public int getScanGroupID()
        {
            return this.ScanGroupID;
        }

        public void setScanGroupID(int scanGroupID)
        { 
            this.ScanGroupID = scanGroupID;
        }

        public String getScanGroupName()
        {
            return this.ScanGroupName;
        }

        public void setScanGroupName(String scanGroupName) 
        {
            ScanGroupName = scanGroupName;
        }

      
	    /// <summary>
	    /// Kept as the HDCollectorDataOrder enum. Both setDataOrder overloads write it, and the
	    /// byte overload does so through a cast.
	    /// </summary>
	    private HDCollectorDataOrder nDataOrder;
        
        public HDCollectorDataOrder GetDataOrder()
        {
            return nDataOrder;
        }

        public void setDataOrder(HDCollectorDataOrder dataorder)
        {
            nDataOrder = dataorder;
        }

        /// <summary>
        /// The cast does not check that the byte is a defined HDCollectorDataOrder member, so any
        /// value from 0 to 255 is stored unchanged.
        /// </summary>
        public void setDataOrder(byte dataorder)
        {
            nDataOrder = (HDCollectorDataOrder)dataorder;
        }

        /// <summary>
        /// transToTagProp.
        /// </summary>
        /// <returns></returns>
		public TagProp transToTagProp()
		{
		    // Starts from a default TagProp and sets each field explicitly, so a field left out
		    // below keeps its default value in the returned object.
		    TagProp tagProp = new TagProp();
			
			// TagProp carries the flag as a number, so true becomes 1 and false becomes 0; bScan
			// below follows the same rule.
			if(this.isArchiving())
			{
			    tagProp.bArchiving = 1;
			}
			else
			{
			    tagProp.bArchiving = 0;
			}

			// Dates are int here and uint in TagProp. Under default unchecked conversion the bits
			// are kept, so a stored -1 turns into 4294967295.
			tagProp.nChangeDate = (uint)this.getChangeDate();
			tagProp.changer = this.getChanger();
			tagProp.fCompDev = this.getCompDev();
			tagProp.nCompMaxTime = this.getCompMaxTime();
			tagProp.nCompType = this.getCompType();
			tagProp.nCreationDate = (uint)this.getCreationDate();
			tagProp.creater = this.getCreator();
			tagProp.description = this.getDesc();
			tagProp.digitalSet = this.getDigitalSet();
			tagProp.engUnits = this.getEngUnits();
			tagProp.fExcDev = this.getExcDev();
			tagProp.nExcMaxTime = this.getExcMaxTime();
			tagProp.fMinValue = this.getMinValue();
			tagProp.nParam1 = this.getParam1();
			tagProp.nParam2 = this.getParam2();
			tagProp.nParam3 = this.getParam3();
			tagProp.nParam4 = this.getParam4();
			tagProp.nParam5 = this.getParam5();
			tagProp.nRecAccess = this.getRecAccess();
			tagProp.recNormalGroup = this.getRecOperateGroup();
			tagProp.recOwnerGroup = this.getRecOwnerGroup();
			
			if(this.isScan())
			{
			    tagProp.bScan = 1;
			}
			else
			{
			    tagProp.bScan = 0;
			}
			
			tagProp.fSpan = this.getSpan();
			tagProp.nTagAccess = this.getTagAccess();
			// Class, type, availability and OPC state are narrowed to byte. With default unchecked
			// casts only the low 8 bits survive, so 300 would become 44.
			tagProp.nTagClass = (byte)this.getTagClass();
			tagProp.nTagID = this.getId();
			tagProp.tagName = this.getName();
			tagProp.tagNormalGroup = this.getTagOperateGroup();
			tagProp.tagOwnerGroup = this.getTagOwnerGroup();
			tagProp.nTagType = (byte)this.getType();
			tagProp.nTagAvaliable = (byte)this.getTagAvaliable();
			tagProp.nOpcState = (byte)this.getTagOpcRelease();
			tagProp.imvString = this.getImvString();
			tagProp.extString1 = this.getExtString1();
			tagProp.extString2 = this.getExtString2();
			
			tagProp.nCollectorID = this.getCollectorID();
			tagProp.collectorName = this.getCollectorName();
			tagProp.nDeviceID = this.getDeviceID();
			tagProp.deviceName = this.getDeviceName();
			tagProp.instrumentPoint = this.getInstrumentPoint();
			tagProp.nInstrumentPointType = this.getInstrumentPointType();
			tagProp.nScanGroupID = this.getScanGroupID();
			tagProp.scanGroupName = this.getScanGroupName();	     
			// The data-order enum is narrowed to a byte, the form that setDataOrder(byte) reads
			// back in getBasicTagFromAllProps.
			tagProp.nDataOrder = (byte)this.GetDataOrder();
			return tagProp;
		}

        /// <summary>
        /// getBasicTagFromAllProps.
        /// </summary>
        /// <param name="props"></param>
        /// <returns></returns>
		public static HDTag getBasicTagFromAllProps(TagProp props)
		{
		    // Builds a new HDTag and fills it field by field from props; an HDTag field not set
		    // below stays at its default.
		    HDTag tag = new HDTag();
			tag.setName(props.tagName);
			tag.setDesc(props.description);
			tag.setId(props.nTagID);
			// The type goes in through setTagDataType, taking the raw nTagType value.
			tag.setTagDataType(props.nTagType);
			tag.setTagClass(props.nTagClass);

            // Any nonzero byte counts as true, so a value of 2 reads back as archiving on and is
            // written out again as 1 by transToTagProp.
            if (props.bArchiving == 0)
            {
                tag.setArchiving(false);
            }
            else
            {
                tag.setArchiving(true);
            }
			
			// Reverses the cast in transToTagProp: a stored 3000000000 comes back as -1294967296
			// under default unchecked conversion.
			tag.setChangeDate((int)props.nChangeDate);
			tag.setChanger(props.changer);
			tag.setCompDev(props.fCompDev);
			tag.setCompMaxTime(props.nCompMaxTime);
			tag.setCompType(props.nCompType);
			tag.setCreationDate((int)props.nCreationDate);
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
			tag.setRecOperateGroup(props.recNormalGroup);
			tag.setRecOwnerGroup(props.recOwnerGroup);

            // Uses the same nonzero-is-true rule as bArchiving above.
            if (props.bScan == 0)
            {
                tag.setScan(false);
            }
            else
            {
                tag.setScan(true);
            }
			
			tag.setSpan(props.fSpan);
			tag.setTagAccess(props.nTagAccess);
			tag.setTagOperateGroup(props.tagNormalGroup);
			tag.setTagOwnerGroup(props.tagOwnerGroup);
			tag.setTagOpcRelease(props.nOpcState);
			tag.setTagAvaliable(props.nTagAvaliable);
			
			tag.setCollectorID(props.nCollectorID);
			tag.setCollectorName(props.collectorName);
			tag.setDeviceID(props.nDeviceID);
			tag.setDeviceName(props.deviceName);
			tag.setInstrumentPoint(props.instrumentPoint);
			tag.setInstrumentPointType(props.nInstrumentPointType);
			tag.setScanGroupID(props.nScanGroupID);
			tag.setScanGroupName(props.scanGroupName);
			// Uses the byte overload of setDataOrder, so the value is stored without range
			// checking.
			tag.setDataOrder(props.nDataOrder);
            return tag;
		}

        /// <summary>
        /// ToString.
        /// </summary>
        /// <returns></returns>
		public override String ToString()
		{
		   // The id is joined to an empty string before formatting, so the argument is a string
		   // and the d specifier has no effect. The id prints as its plain text, for example
		   // [HDTag ID=42 Name=...].
		   return String.Format("[HDTag ID={0:d} Name={1} Type={2} Class={3}]", this.getId() + "", this.getName(), this.getType(), this.getTagClass());
		}
    }
}
