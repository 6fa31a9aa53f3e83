/*
 * Declares the native layouts for tag identity and tag properties: a basic ID, name, type and
 * class record, a common property block, and four variants that repeat that block field for field
 * before appending their own fields. None carries a StructLayout attribute, so each is laid out
 * sequentially in declaration order. Field order, field types and every SizeConst together fix the
 * byte layout the native side sees. Every string is ByValTStr, so it is held inline as a fixed
 * character buffer, not as a pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
    /**
 * \brief 描述点在底层的类型和主键 "ID"
 **/
    public struct TagBasicInfo
    {
         /// <summary>
         /// Unsigned 32-bit, the same type as nTagID in the property structs.
         /// </summary>
         public uint nTagID;                         // 标示点的ID

        /// <summary>
        /// Inline 256-character buffer; with ByValTStr the terminating null takes one slot, so at
        /// most 255 characters survive marshaling and a longer name is cut off.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String tagName;                 //!< 点的名字(字符串名)
        /// <summary>
        /// Signed 32-bit codes, the same width as nTagType and nTagClass in the property structs.
        /// </summary>
        public Int32 nTagType;                      //!< 点的类型, \ref HDTAGTYPE 的具体取值
        public Int32 nTagClass;                     //!< 点的类型, \ref HDTAGCLASS 的具体取值
    }
    /**
 * \brief 设置公用点属性
 */
    public struct CommonTagProp
    {
        /// <summary>
        /// Starts the common block that TagProp, AlarmTagProp, CalcTagProp and StatsTagProp repeat
        /// with the same order, types and buffer sizes up to extString2; a change here has to be
        /// made in all four to keep their leading layouts identical.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String tagName;

        /// <summary>
        /// Flag held in a byte rather than a bool, because a bool without MarshalAs marshals as
        /// four bytes and would shift every later field.
        /// </summary>
        public byte bArchiving;

        /// <summary>
        /// Dates in this block are unsigned 32-bit integers, unlike the signed int seconds in
        /// HDTime.
        /// </summary>
        public uint nChangeDate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String changer;

        /// <summary>
        /// fCompDev and nCompMaxTime have the same float-then-int pattern as fExcDev and
        /// nExcMaxTime further down, but the int comes first there, so the pairs are not
        /// interchangeable in layout.
        /// </summary>
        public float fCompDev;

        public int nCompMaxTime;

        /// <summary>
        /// One byte, so only codes 0 to 255 fit.
        /// </summary>
        public byte nCompType;

        public uint nCreationDate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String creater;

        public byte nRecAccess;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String recNormalGroup;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String recOwnerGroup;
        
        /// <summary>
        /// The largest buffer in the block at 2048 characters, leaving 2047 usable.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
        public String description;
        
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String digitalSet;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String engUnits;
        public int nExcMaxTime;
        public float fExcDev;

        /// <summary>
        /// nTagID sits in the middle of this block, not first as in TagBasicInfo, so the two
        /// records cannot be overlaid on each other.
        /// </summary>
        public uint nTagID;          //!< 标示点的ID

        public int nTagType;         //!< 点的类型，注意： 模拟点的精度类型 在 PARAM1 中设置，浮点点的精度类型取值参见 \ref HD_FLOAT_DECIMAL_TYPE
                                     //!< \li HD_INT8(1)      :     字节型
                                     //!< \li HD_INT32(2)     :     32位整数
                                     //!< \li HD_FLOAT32(3)   :     32位浮点
                                     //!< \li HD_FLOAT64(4)   :     64位浮点
                                     //!< \li HD_STRING(5)    :     字符串型
                                     //!< \li HD_DIGITAL(6)   :     数字型

        public byte nTagAccess;      //!< 点的权限。暂未使用
                                     //!< \li HD_READ(0x00000001)
                                     //!< \li HD_WRITE(0x00000002)
                                     //!< \li HD_UPDATE(0x00000004)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String tagNormalGroup;    //!< 点的组类别。暂未使用

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String tagOwnerGroup;    //!< 点的所属人，暂未使用
        public byte bScan;
        /// <summary>
        /// fSpan and fMinValue are single precision, so values with more than about seven
        /// significant digits lose precision.
        /// </summary>
        public float fSpan;
        public float fMinValue;
        public int nTagClass;        //!< 点的类别。参见 \ref HDTAGCLASS 的定义
                                     //!< \li SIGNAL(0x00020002)
                                     //!< \li ANA_CALC(0x00020003)
                                     //!< \li ALARM(0x00020004)
                                     //!< \li TRIGGER(0x00020005)
                                     //!< \li STATS(0x00020006)
                                     //!< \li ANA_INTERP(0x00020007)
                                     //!< \li STRING(0x0002000A)

        public int nTagAvaliable;    //!< 点的有效性 

        /// <summary>
        /// Five adjacent one-byte fields rather than an array; query IDs 27 to 31 name them in the
        /// same order.
        /// </summary>
        public byte nParam1;
        public byte nParam2;
        public byte nParam3;
        public byte nParam4;
        public byte nParam5;

        /// <summary>
        /// An int after five bytes, so sequential layout pads three bytes before it to reach a
        /// four-byte boundary; adding or removing a byte field above changes that padding.
        /// </summary>
        public int nOpcState;

        /// <summary>
        /// imvString, extString1 and extString2 close the common block at 1024 characters each, and
        /// each derived struct appends its own fields straight after extString2.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String imvString;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String extString1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String extString2;
    }
    /**
 * \brief 设置模拟点属性
 */
public struct TagProp
    {
        /// <summary>
        /// Repeats the common block up to extString2, then adds instrument, collector, device and
        /// scan-group fields, which query IDs 100 to 108 name in declaration order.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String tagName;

        public byte bArchiving;

        public uint nChangeDate;
    
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String changer;

        public float fCompDev;

        public int nCompMaxTime;

        public byte nCompType;

        public uint nCreationDate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String creater;

        public byte nRecAccess;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String recNormalGroup;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String recOwnerGroup;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
        public String description;


        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String digitalSet;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String engUnits;
        public int nExcMaxTime;
        public float fExcDev;

        public uint nTagID;          //!< 标示点的ID

        public int nTagType;         //!< 点的类型，注意： 模拟点的精度类型 在 PARAM1 中设置，浮点点的精度类型取值参见 \ref HD_FLOAT_DECIMAL_TYPE
                                     //!< \li HD_INT8(1)      :     字节型
                                     //!< \li HD_INT32(2)     :     32位整数
                                     //!< \li HD_FLOAT32(3)   :     32位浮点
                                     //!< \li HD_FLOAT64(4)   :     64位浮点
                                     //!< \li HD_STRING(5)    :     字符串型
                                     //!< \li HD_DIGITAL(6)   :     数字型

        public byte nTagAccess;      //!< 点的权限。暂未使用
                                     //!< \li HD_READ(0x00000001)
                                     //!< \li HD_WRITE(0x00000002)
                                     //!< \li HD_UPDATE(0x00000004)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String tagNormalGroup;    //!< 点的组类别。暂未使用

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String tagOwnerGroup;    //!< 点的所属人，暂未使用

        public byte bScan;
        public float fSpan;
        public float fMinValue;
        public int nTagClass;        //!< 点的类别。参见 \ref HDTAGCLASS 的定义
                                     //!< \li SIGNAL(0x00020002)
                                     //!< \li ANA_CALC(0x00020003)
                                     //!< \li ALARM(0x00020004)
                                     //!< \li TRIGGER(0x00020005)
                                     //!< \li STATS(0x00020006)
                                     //!< \li ANA_INTERP(0x00020007)
                                     //!< \li STRING(0x0002000A)

        public int nTagAvaliable;    //!< 点的有效性 
        public byte nParam1;
        public byte nParam2;
        public byte nParam3;
        public byte nParam4;
        public byte nParam5;
        public int nOpcState;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String imvString;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String extString1;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String extString2;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String instrumentPoint;      /*!<仪表点*/

        public byte nInstrumentPointType;   /*!<仪表点类型*/

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String collectorName;        /*!<所属收集器名称*/

        /// <summary>
        /// Each name string is followed by its numeric ID, pairing collector, device and scan group
        /// in turn.
        /// </summary>
        public int nCollectorID;            /*!<所属收集器ID*/

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String deviceName;            /*!<设备名称*/

        public int nDeviceID;                /*!<设备ID*/

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String scanGroupName;         /*!<扫描组名*/

        public int nScanGroupID;             /*!<扫描组ID*/

        /// <summary>
        /// Last field and a single byte; the largest member here is four bytes wide, so the
        /// marshaled size is padded up to a multiple of four.
        /// </summary>
        public byte nDataOrder;             /*!<字节排序方式*/
    }

    /**
 * \brief 设置报警点属性
 */
public struct AlarmTagProp
    {
        /// <summary>
        /// Same common block, followed by alarm fields that query IDs 200 to 212 name in
        /// declaration order.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String tagName;

        public byte bArchiving;

        public uint nChangeDate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String changer;

        public float fCompDev;

        public int nCompMaxTime;

        public byte nCompType;

        public uint nCreationDate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String creater;

        public byte nRecAccess;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String recNormalGroup;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String recOwnerGroup;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
        public String description;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String digitalSet;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String engUnits;

        public int nExcMaxTime;
        public float fExcDev;

        public uint nTagID;          //!< 标示点的ID

        public int nTagType;         //!< 点的类型

        public byte nTagAccess;      //!< 点的权限。暂未使用

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String tagNormalGroup;    //!< 点的组类别。暂未使用

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String tagOwnerGroup;    //!< 点的所属人，暂未使用

        public byte bScan;
        public float fSpan;
        public float fMinValue;
        public int nTagClass;        //!< 点的类别。参见 \ref HDTAGCLASS 的定义

        public int nTagAvaliable;    //!< 点的有效性 
        public byte nParam1;
        public byte nParam2;
        public byte nParam3;
        public byte nParam4;
        public byte nParam5;
        public int nOpcState;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String imvString;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String extString1;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String extString2;

        /// <summary>
        /// szTest1 to szTest4 and szAction1 to szAction4 are eight consecutive 256-character
        /// buffers, 2048 characters in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String szTest1;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String szTest2;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String szTest3;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String szTest4;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String szAction1;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String szAction2;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String szAction3;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String szAction4;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String szSourceTagName;          /*!<报警点的原始测量点*/

        public uint nAlarmGroupID;              /*!<报警组ID*/

        /// <summary>
        /// nAutoAck is a four-byte int, not a one-byte flag like bArchiving.
        /// </summary>
        public int nAutoAck;                    /*!<自动确认*/

        /// <summary>
        /// An int time dead band followed by a float value dead band, the same int and float
        /// pairing as the exception and compression settings.
        /// </summary>
        public int nTimeDeadBand;               /*!<时间死区*/

        public float fValueDeadBand;            /*!<数值死区*/
    }

    /**
 * \brief 设置计算点属性
 */
public struct CalcTagProp
    {
        /// <summary>
        /// Common block again, then calculation fields that query IDs 500 to 507 name in
        /// declaration order.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String tagName;

        public byte bArchiving;

        public uint nChangeDate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String changer;

        public float fCompDev;

        public int nCompMaxTime;

        public byte nCompType;

        public uint nCreationDate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String creater;

        public byte nRecAccess;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String recNormalGroup;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String recOwnerGroup;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
        public String description;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String digitalSet;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String engUnits;

        public int nExcMaxTime;
        public float fExcDev;

        public uint nTagID;          //!< 标示点的ID

        public int nTagType;         //!< 点的类型，注意： 模拟点的精度类型 在 PARAM1 中设置，浮点点的精度类型取值参见 \ref HD_FLOAT_DECIMAL_TYPE
                                     //!< \li HD_INT8(1)      :     字节型
                                     //!< \li HD_INT32(2)     :     32位整数
                                     //!< \li HD_FLOAT32(3)   :     32位浮点
                                     //!< \li HD_FLOAT64(4)   :     64位浮点
                                     //!< \li HD_STRING(5)    :     字符串型
                                     //!< \li HD_DIGITAL(6)   :     数字型

        public byte nTagAccess;      //!< 点的权限。暂未使用
                                     //!< \li HD_READ(0x00000001)
                                     //!< \li HD_WRITE(0x00000002)
                                     //!< \li HD_UPDATE(0x00000004)

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String tagNormalGroup;    //!< 点的组类别。暂未使用
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String tagOwnerGroup;    //!< 点的所属人，暂未使用


        public byte bScan;
        public float fSpan;
        public float fMinValue;
        public int nTagClass;        //!< 点的类别。参见 \ref HDTAGCLASS 的定义
                                     //!< \li SIGNAL(0x00020002)
                                     //!< \li ANA_CALC(0x00020003)
                                     //!< \li ALARM(0x00020004)
                                     //!< \li TRIGGER(0x00020005)
                                     //!< \li STATS(0x00020006)
                                     //!< \li ANA_INTERP(0x00020007)
                                     //!< \li STRING(0x0002000A)

        public int nTagAvaliable;    //!< 点的有效性 
        public byte nParam1;
        public byte nParam2;
        public byte nParam3;
        public byte nParam4;
        public byte nParam5;
        public int nOpcState;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String imvString;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String extString1;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String extString2;

        /// <summary>
        /// Byte and int fields alternate below, so sequential layout inserts padding after each
        /// byte that precedes an int, here before nCalcPeriod and before nCalcStartDate.
        /// </summary>
        public byte nCalcMode;                  /*!<计算模式*/

        public int nCalcPeriod;                 /*!<采样周期*/

        /// <summary>
        /// 512-character expression buffer, so a longer expression is cut to 511 characters when
        /// marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String szCalcExpr;               /*!<计算表达式*/

        /// <summary>
        /// bCalcHistory and bHaveEndTime are byte flags like bArchiving, one byte each in the
        /// native layout.
        /// </summary>
        public byte bCalcHistory;               /*!<是否进行历史计算*/

        /// <summary>
        /// Start and end dates are signed ints here, while nChangeDate and nCreationDate in the
        /// common block are unsigned.
        /// </summary>
        public int nCalcStartDate;              /*!<计算开始时间*/

        public int nCalcEndDate;                /*!<计算结束时间*/

        public byte bHaveEndTime;               /*!<保留字段，忽略即可*/

        /// <summary>
        /// Last field; AlarmTagProp and StatsTagProp also have a 256-character szSourceTagName, but
        /// each sits at a different offset.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String szSourceTagName;          /*!<计算一类点(暂时规定是发生量和流量)的原始测量点或者前一量后一量*/
    }

    /**
 * \brief 设置统计点属性
 */
public struct StatsTagProp
    {

        /// <summary>
        /// Common block followed by 26 statistics fields, which query IDs 400 to 425 name in the
        /// same order.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String tagName;

        public byte bArchiving;

        public uint nChangeDate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String changer;

        public float fCompDev;

        public int nCompMaxTime;

        public byte nCompType;

        public uint nCreationDate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String creater;

        public byte nRecAccess;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String recNormalGroup;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String recOwnerGroup;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
        public String description;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String digitalSet;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String engUnits;

        public int nExcMaxTime;
        public float fExcDev;

        public uint nTagID;          //!< 标示点的ID

        public int nTagType;         //!< 点的类型，注意： 模拟点的精度类型 在 PARAM1 中设置，浮点点的精度类型取值参见 \ref HD_FLOAT_DECIMAL_TYPE
                                     //!< \li HD_INT8(1)      :     字节型
                                     //!< \li HD_INT32(2)     :     32位整数
                                     //!< \li HD_FLOAT32(3)   :     32位浮点
                                     //!< \li HD_FLOAT64(4)   :     64位浮点
                                     //!< \li HD_STRING(5)    :     字符串型
                                     //!< \li HD_DIGITAL(6)   :     数字型

        public byte nTagAccess;      //!< 点的权限。暂未使用
                                     //!< \li HD_READ(0x00000001)
                                     //!< \li HD_WRITE(0x00000002)
                                     //!< \li HD_UPDATE(0x00000004)

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String tagNormalGroup;    //!< 点的组类别。暂未使用

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String tagOwnerGroup;    //!< 点的所属人，暂未使用


        public byte bScan;
        public float fSpan;
        public float fMinValue;
        public int nTagClass;        //!< 点的类别。参见 \ref HDTAGCLASS 的定义
                                     //!< \li SIGNAL(0x00020002)
                                     //!< \li ANA_CALC(0x00020003)
                                     //!< \li ALARM(0x00020004)
                                     //!< \li TRIGGER(0x00020005)
                                     //!< \li STATS(0x00020006)
                                     //!< \li ANA_INTERP(0x00020007)
                                     //!< \li STRING(0x0002000A)

        public int nTagAvaliable;    //!< 点的有效性 
        public byte nParam1;
        public byte nParam2;
        public byte nParam3;
        public byte nParam4;
        public byte nParam5;
        public int nOpcState;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String imvString;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String extString1;
 
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String extString2;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String szSourceTagName;          /*!<统计量的原始测量点*/

         /// <summary>
         /// One byte here, whereas HDStatsCalcStruct.nStatsType is a four-byte int.
         /// </summary>
         public byte nStatsType;                 /*!<统计类型*/

        /// <summary>
        /// A signed int date, like the start and end dates in CalcTagProp.
        /// </summary>
        public int nSampleStartDate;            /*!<采样开始时间*/

       public byte nSampleMode;                /*!<采样类型*/
        /// <summary>
        /// Interval and begin and end offsets are three consecutive ints, so no padding falls
        /// between them.
        /// </summary>
        public int nSampleInterval;             /*!<采样间隔*/
        public int nSampleBeginOffset;          /*!<采样起始偏移时间*/
        public int nSampleEndOffset;            /*!<采样结束偏移时间*/
        /// <summary>
        /// Month day offsets are single bytes, holding 0 to 255.
        /// </summary>
        public byte nSampleMonthBeginDay;       /*!<月采样开始偏移日期*/
        public byte nSampleMonthEndDay;         /*!<月采样结束偏移日期*/
        public byte bBeginTimeStamp;            /*!<时间戳位置*/
        public int nTimeStampOffset;            /*!<时间戳与时间段的偏移量*/
        public int nScanPeriod;                 /*!<扫描周期*/
        public float fPctGood;                  /*!<统计结果置坏值的比例*/
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String szFilterExpr;             /*!<过滤表达式*/
        public byte nDropBadMode;               /*!<坏值剔除模式*/
        /// <summary>
        /// The first doubles in any of these structs; with default sequential layout a double
        /// aligns to eight bytes, so padding can appear before it and the whole struct's marshaled
        /// size rounds up to a multiple of eight.
        /// </summary>
        public double dCountParam1;              /*!<额外参数1*/
        public double dCountParam2;              /*!<额外参数2*/
        public byte nSampleType;                /*!<插补（为采样间隔）的情况下有意义：插补或置坏值*/
        public int nInterpOffset;               /*!<插补结果的时间戳偏移*/
        public int nInterpPeriod;               /*!<插补点的扫描周期*/
        public byte nConversionType;            /*!<转换类型*/
        /// <summary>
        /// A double right after the one-byte nConversionType, so padding is inserted before it to
        /// reach an eight-byte boundary.
        /// </summary>
        public double dConversion;               /*!<结果转换参数*/
        public byte nFilterFailMode;            /*!<过滤失效处理方式*/
        /// <summary>
        /// Same name and int type as CalcTagProp.nCalcPeriod, but at a different offset.
        /// </summary>
        public int nCalcPeriod;                 /*!<统计计算间隔*/

        public byte bReset;                     /*!< 保留字段*/

       /// <summary>
       /// A byte, unlike HDStatsCalcStruct.bUseBadValue, which is a C# bool without MarshalAs and
       /// so marshals as four bytes.
       /// </summary>
       public byte bUseBadValue;               /*!< 是否包含坏值*/
    }
}
