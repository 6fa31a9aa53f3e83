/*
 * Holds an alarm tag: the common tag properties inherited from HDCommonTagProp plus four test
 * conditions, four action conditions, a source tag name, an alarm group ID, an auto-acknowledge
 * value and time and value dead bands. transToAlarmTagProp copies every field into an AlarmTagProp
 * for the lower storage layer, and getAlarmTagFromAllProps builds a new tag from one, reading back
 * the same set of fields. Booleans leave as 1 or 0 and any nonzero value reads back as true.
 * Creation and change dates are uint on the storage side and int here.
 */
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.adapter;
using com.pribeto.hdsdk.domain.data;

namespace com.pribeto.hdsdk.alarm
{
    /// <summary>
    /// 报警点类
    /// </summary>
    public class HDAlarmTag : HDCommonTagProp
    {
        /// <summary>
        /// 第一试验条件
        /// </summary>
        private string m_test1;

        /// <summary>
        /// 第二试验条件
        /// </summary>
        private string m_test2;

        /// <summary>
        /// 第三试验条件
        /// </summary>
        private string m_test3;

        /// <summary>
        /// 第四试验条件
        /// </summary>
        private string m_test4;

        /// <summary>
        /// 第一动作条件
        /// </summary>
        private string m_action1;

        /// <summary>
        /// 第二动作条件
        /// </summary>
        private string m_action2;

        /// <summary>
        /// 第三动作条件
        /// </summary>
        private string m_action3;

        /// <summary>
        /// 第四动作条件
        /// </summary>
        private string m_action4;

        /// <summary>
        /// 源数据点名
        /// </summary>
        private string m_sourceTagName;

        /// <summary>
        /// 报警组ID
        /// </summary>
        private uint m_alarmGroupID;

        /// <summary>
        /// 自动确认
        /// </summary>
        private int m_autoAck;

        /// <summary>
        /// Time dead band, copied to and from nTimeDeadBand; its accessors are named
        /// getM_nTimeDeadBand and setM_nTimeDeadBand.
        /// </summary>
        private int m_TimeDeadBand;
        /// <summary>
        /// Value dead band, copied to and from fValueDeadBand.
        /// </summary>
        private float m_fValueDeadBand;

        /// <summary>
        /// 转换报警点,用于下层存储接口
        /// </summary>
        /// <returns></returns>
        public AlarmTagProp transToAlarmTagProp()
        {
            AlarmTagProp props = new AlarmTagProp();
            props.szTest1 = m_test1;
            props.szTest2 = m_test2;
            props.szTest3 = m_test3;
            props.szTest4 = m_test4;
            props.szAction1 = m_action1;
            props.szAction2 = m_action2;
            props.szAction3 = m_action3;
            props.szAction4 = m_action4;
            props.szSourceTagName = m_sourceTagName;
            props.nAlarmGroupID = m_alarmGroupID;
            props.nAutoAck = m_autoAck;
            props.nTimeDeadBand = m_TimeDeadBand;
            props.fValueDeadBand = m_fValueDeadBand;

            // The storage field is numeric, so true becomes 1 and false becomes 0.
            if (isArchiving())
            {
                props.bArchiving = 1;
            }
            else
            {
                props.bArchiving = 0;
            }
            // The int dates are cast to uint; a negative value wraps to a large unsigned one, for
            // example -1 becomes 4294967295.
            props.nChangeDate = (uint)getChangeDate();
            props.changer = getChanger();
            props.fCompDev = getCompDev();
            props.nCompMaxTime = getCompMaxTime();
            props.nCompType = getCompType();
            props.nCreationDate = (uint)getCreationDate();
            props.creater = getCreator();
            props.description = getDesc();
            props.digitalSet = getDigitalSet();
            props.engUnits = getEngUnits();
            props.fExcDev = getExcDev();
            props.nExcMaxTime = getExcMaxTime();
            props.fMinValue = getMinValue();
            props.nRecAccess = getRecAccess();
            props.recNormalGroup = getRecOperateGroup();
            props.recOwnerGroup = getRecOwnerGroup();
            if (isScan())
            {
                props.bScan = 1;
            }
            else
            {
                props.bScan = 0;
            }
            props.fSpan = getSpan();
            props.nTagAccess = getTagAccess();
            // Class and data type are narrowed to byte, so only values 0 to 255 keep their
            // meaning; for example, 256 would become 0.
            props.nTagClass = (byte)getTagClass();
            props.nTagID = getId();
            props.tagName = getName();
            props.tagNormalGroup = getTagOperateGroup();
            props.tagOwnerGroup = getTagOwnerGroup();
            props.nTagType = (byte)getType();
            // Availability and OPC state are stored as int on the storage side.
            props.nTagAvaliable = (int)getTagAvaliable();
            props.nOpcState = (int)getTagOpcRelease();

            props.imvString = getImvString();
            props.extString1 = getExtString1();
            props.extString2 = getExtString2();

            return props;
        }

        /// <summary>
        /// 从下层获取的属性集合创建报警点
        /// </summary>
        /// <param name="props">查询返回的属性集合</param>
        /// <returns>构建的报警点</returns>
        public static HDAlarmTag getAlarmTagFromAllProps(AlarmTagProp props)
        {
            // Starts from the parameterless constructor and fills every field through its setter
            // rather than by direct assignment.
            HDAlarmTag alarmtag = new HDAlarmTag();
            alarmtag.setM_action1(props.szAction1);
            alarmtag.setM_action2(props.szAction2);
            alarmtag.setM_action3(props.szAction3);
            alarmtag.setM_action4(props.szAction4);

            alarmtag.setM_test1(props.szTest1);
            alarmtag.setM_test2(props.szTest2);
            alarmtag.setM_test3(props.szTest3);
            alarmtag.setM_test4(props.szTest4);

            alarmtag.setM_alarmGroupID(props.nAlarmGroupID);
            alarmtag.setM_autoAck(props.nAutoAck);

            alarmtag.setM_sourceTagName(props.szSourceTagName);
            alarmtag.setM_nTimeDeadBand(props.nTimeDeadBand);

            alarmtag.setM_fValueDeadBand(props.fValueDeadBand);


            alarmtag.setName(props.tagName);
            alarmtag.setDesc(props.description);
            alarmtag.setId(props.nTagID);
            // The numeric type is cast to HDTagDataType without a range check, so an unknown
            // number stays as an unnamed enum value.
            alarmtag.setTagDataType((HDTagDataType)props.nTagType);
            alarmtag.setTagClass(props.nTagClass);

            // Only 0 means false; any other value, not just 1, reads as true.
            if (props.bArchiving == 0)
            {
                alarmtag.setArchiving(false);
            }
            else
            {
                alarmtag.setArchiving(true);
            }

            // The uint dates are cast back to int, reversing the cast in transToAlarmTagProp;
            // values above int.MaxValue become negative.
            alarmtag.setChangeDate((int)props.nChangeDate);
            alarmtag.setChanger(props.changer);
            alarmtag.setCompDev(props.fCompDev);
            alarmtag.setCompMaxTime(props.nCompMaxTime);
            alarmtag.setCompType(props.nCompType);
            alarmtag.setCreationDate((int)props.nCreationDate);
            alarmtag.setCreator(props.creater);
            alarmtag.setDigitalSet(props.digitalSet);
            alarmtag.setEngUnits(props.engUnits);
            alarmtag.setExcDev(props.fExcDev);
            alarmtag.setExcMaxTime(props.nExcMaxTime);
            alarmtag.setMinValue(props.fMinValue);
            alarmtag.setRecAccess(props.nRecAccess);
            alarmtag.setRecOperateGroup(props.recNormalGroup);
            alarmtag.setRecOwnerGroup(props.recOwnerGroup);

            // Same rule as archiving: only 0 means not scanned.
            if (props.bScan == 0)
            {
                alarmtag.setScan(false);
            }
            else
            {
                alarmtag.setScan(true);
            }

            alarmtag.setSpan(props.fSpan);
            alarmtag.setTagAccess(props.nTagAccess);
            alarmtag.setTagOperateGroup(props.tagNormalGroup);
            alarmtag.setTagOwnerGroup(props.tagOwnerGroup);
            alarmtag.setTagAvaliable(props.nTagAvaliable);
            alarmtag.setTagOpcRelease(props.nOpcState);
            alarmtag.setImvString(props.imvString);
            alarmtag.setExtString1(props.extString1);
            alarmtag.setExtString2(props.extString2);

            return alarmtag;
        }

        /// <summary>
        /// 打印报警点信息
        /// </summary>
        /// <returns>返回打印内容</returns>
        public override string ToString()
        {
            // Delegates to the formatting of HDCommonTagProp and adds nothing here.
            return base.ToString();
        }

        /// <summary>
        /// Plain accessors for the four action conditions; the values are stored as given and
        /// copied unchanged into szAction1 to szAction4.
        /// </summary>
        public string getM_action1()
        {
            return m_action1;
        }

        public void setM_action1(string m_action1)
        {
            this.m_action1 = m_action1;
        }

        public string getM_action2()
        {
            return m_action2;
        }

        public void setM_action2(string m_action2)
        {
            this.m_action2 = m_action2;
        }

        public string getM_action3()
        {
            return m_action3;
        }

        public void setM_action3(string m_action3)
        {
            this.m_action3 = m_action3;
        }

        public string getM_action4()
        {
            return m_action4;
        }

        public void setM_action4(string m_action4)
        {
            this.m_action4 = m_action4;
        }

        /// <summary>
        /// 报警组ID
        /// </summary>
        /// <returns></returns>
        public uint getM_alarmGroupID()
        {
            // Copied unchanged to nAlarmGroupID by transToAlarmTagProp.
            return m_alarmGroupID;
        }

        /// <summary>
        /// 设置报警组ID
        /// </summary>
        /// <param name="groupID">报警组ID</param>
        /// <returns></returns>
        public void setM_alarmGroupID(uint groupID)
        {
            // The ID is stored as given, with no check made here.
            m_alarmGroupID = groupID;
        }

        /// <summary>
        /// 是否自动确认报警
        /// </summary>
        /// <returns></returns>
        public int getM_autoAck()
        {
            return m_autoAck;
        }

        /// <summary>
        /// 设置自动确认报警
        /// </summary>
        /// <returns></returns>
        public void setM_autoAck(int ack)
        {
            // The value is stored as an int and copied unchanged to nAutoAck, so values other than
            // 0 and 1 are passed through as they are.
            m_autoAck = ack;
        }

        /// <summary>
        /// 源Tag点名称
        /// </summary>
        /// <returns></returns>
        public string getM_sourceTagName()
        {
            return m_sourceTagName;
        }

        /// <summary>
        /// 设置源Tag点名
        /// </summary>
        /// <param name="tagName">Tag点名</param>
        /// <returns></returns>
        public void setM_sourceTagName(string tagName)
        {
            // The name is stored as given; no lookup of the source tag is made here.
            m_sourceTagName = tagName;
        }

        /// <summary>
        /// Plain accessors for the four test conditions; the values are stored as given and copied
        /// unchanged into szTest1 to szTest4.
        /// </summary>
        public string getM_test1()
        {
            return m_test1;
        }

        public void setM_test1(string m_test1)
        {
            this.m_test1 = m_test1;
        }

        public string getM_test2()
        {
            return m_test2;
        }

        public void setM_test2(string m_test2)
        {
            this.m_test2 = m_test2;
        }

        public string getM_test3()
        {
            return m_test3;
        }

        public void setM_test3(string m_test3)
        {
            this.m_test3 = m_test3;
        }

        public string getM_test4()
        {
            return m_test4;
        }

        public void setM_test4(string m_test4)
        {
            this.m_test4 = m_test4;
        }

        /// <summary>
        /// The accessor names carry an n prefix that the field m_TimeDeadBand lacks; both refer to
        /// the same value.
        /// </summary>
        public int getM_nTimeDeadBand()
        {
            return m_TimeDeadBand;
        }

        public void setM_nTimeDeadBand(int nTimeDeadBand)
        {
            m_TimeDeadBand = nTimeDeadBand;
        }

        public float getM_fValueDeadBand()
        {
            return m_fValueDeadBand;
        }

        /// <summary>
        /// Used by getAlarmTagFromAllProps to restore fValueDeadBand.
        /// </summary>
        public void setM_fValueDeadBand(float fValueDeadBand)
        {
            m_fValueDeadBand = fValueDeadBand;
        }
    }
}
