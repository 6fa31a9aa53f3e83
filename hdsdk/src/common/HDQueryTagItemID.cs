/*
 * Holds integer IDs for tag properties. IDs 0 to 32 follow CommonTagProp's fields in declaration
 * order through nOpcState. 100 to 108 follow the fields TagProp adds, 200 to 212 AlarmTagProp's,
 * 400 to 425 StatsTagProp's and 500 to 507 CalcTagProp's, with gaps left between the groups. The
 * fields are static readonly rather than const, so they are read at run time and cannot be used as
 * switch case labels.
 */
namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 查询点特性值时， 点特性属性枚举
    /// </summary>
    public class HDQueryTagItemID
    {
        /// <summary>
        /// 点的名称
        /// </summary>
        public static readonly int TAG_QUERY_ID_TAG_NAME = 0;

        /// <summary>
        /// 存档标示。也是一个比较常用的查询属性。
        /// </summary>
        public static readonly int TAG_QUERY_ID_ARCHIVING = 1;   //<! 存档标示。也是一个比较常用的查询属性。

        /// <summary>
        /// 点更改日期
        /// </summary>
        public static readonly int TAG_QUERY_ID_CHANGE_DATE = 2;  //<! 点更改日期

        /// <summary>
        /// 点的更改者
        /// </summary>
        public static readonly int TAG_QUERY_ID_CHANGER = 3;  //<! 点的更改者

        /// <summary>
        /// IDs 4 to 6 correspond by position to fCompDev, nCompMaxTime and nCompType.
        /// </summary>
        public static readonly int TAG_QUERY_ID_COMP_DEV = 4;

        public static readonly int TAG_QUERY_ID_COMP_MAX = 5;

        public static readonly int TAG_QUERY_ID_COMP_TYPE = 6;

        /// <summary>
        /// 创建日期
        /// </summary>
        public static readonly int TAG_QUERY_ID_CREATION_DATE = 7;   //<!创建日期

        /// <summary>
        /// 创建者
        /// </summary>
        public static readonly int TAG_QUERY_ID_CREATOR = 8;    //!< 创建者

        /// <summary>
        /// IDs 9 to 11 line up with nRecAccess, recNormalGroup and recOwnerGroup.
        /// </summary>
        public static readonly int TAG_QUERY_ID_REC_ACCESS = 9;

        public static readonly int TAG_QUERY_ID_REC_GROUP = 10;

        public static readonly int TAG_QUERY_ID_REC_OWNER = 11;

        /// <summary>
        /// 描述信息
        /// </summary>
        public static readonly int TAG_QUERY_ID_DESCRIPTOR = 12; //<! 描述信息

        /// <summary>
        /// IDs 13 to 16 line up with digitalSet, engUnits, nExcMaxTime and fExcDev.
        /// </summary>
        public static readonly int TAG_QUERY_ID_DIGITAL_SET = 13;

        public static readonly int TAG_QUERY_ID_ENG_UNITS = 14;

        public static readonly int TAG_QUERY_ID_EXC_MAX_TIME = 15;

        public static readonly int TAG_QUERY_ID_EXC_DEV = 16;

        /// <summary>
        /// 点的ID标示
        /// </summary>
        public static readonly int TAG_QUERY_ID_TAGID = 17; //<! 点的ID标示

        /// <summary>
        /// 点的类型。也是一个比较常用的查询属性。
        /// 对于浮点点，值是 HD_INT32，需要根据精度类型转换，GetProp 接口会完成这个转换。
        /// </summary>
        public static readonly int TAG_QUERY_ID_TAG_TYPE = 18; //<! 点的类型。也是一个比较常用的查询属性。有八种类型（不仅如此）：
                                                         //!< \li HD_INT8(1)      :     字节型
                                                         //!< \li HD_INT32(2)     :     32位整数
                                                         //!< \li HD_FLOAT32(3)   :     32位浮点
                                                         //!< \li HD_FLOAT64(4)   :     64位浮点
                                                         //!< \li HD_STRING(5)    :     字符串型
                                                         //!< \li HD_DIGITAL(6)   :     数字型
                                                         //!< 对于浮点点，值是 HD_INT32，需要根据精度类型转换，GetProp 接口会完成这个转换。
                                                         //!< 例如说：对于压缩点，有个 压缩类型，有个 压缩精度，当压缩类型指定是 HD_FLOAT32，则压缩精度需是 HD_FLOAT32. 此时处理数据时，需对原始值乘于压缩精度的倍数，才能得到真正的浮点值。
                                                         //!< 半浮点型的特殊处理：
                                                         //!< 半浮点型可把一个 HD_FLOAT32 值（数据库中二进制显示）转换为6位的二进制串（数据库中字符显示），然后存入数据库库，压缩双半浮点值．
                                                         //!< \n　　　　　　　　　32位float指数为8位，其中最高位为符号位；尾数有23位，其中最高位也为符号位。 
                                                         //!< \n例如1234.5678（一个浮点数）表示为：
                                                         //!< \n　　　　　　　　00000001001101100100101110010100（尾数）
                                                         //!< \n　　　　　　　　10001000（指数）
                                                         //!< \n　　　　　　　　0193C494（16进制显示） 
                                                         //!< \n
                                                         //!< \n保留完整的尾数，指数为４位:0001001101100100101110010100 + 1000 
                                                         //!< \n尾数重新组合： 010011011001001011100101 00011000（可以看到尾数表示最高位可以共享，为提供精度，第一个字节最高位作为符号位，第一位可以舍弃，表示精度降低到原来的1/2）
                                                         //!< \n63A594（16进制显示），也就是说1234.5678 经过了半浮点的处理为和63A594; 
    public static readonly int TAG_QUERY_ID_TAG_ACCESS = 19; //<! 点的权限。暂未使用
                                                             //!< \li HD_READ(0x00000001)
    ///< \li HD_WRITE(0x00000002)
    ///< \li HD_UPDATE(0x00000004)
    public static readonly int TAG_QUERY_ID_TAG_GROUP = 20; //!< 点的组类别。暂未使用
    public static readonly int TAG_QUERY_ID_TAG_OWNER = 21; //!< 点的所属人，暂未使用
    /// <summary>
    /// IDs 22 to 24 line up with bScan, fSpan and fMinValue.
    /// </summary>
    public static readonly int TAG_QUERY_ID_SCAN = 22;
    public static readonly int TAG_QUERY_ID_SPAN = 23;
    public static readonly int TAG_QUERY_ID_MIN_VALUE = 24;
    public static readonly int TAG_QUERY_ID_TAG_CLASS = 25; //<! 点的类别。也是一个比较常用的查询值
                                                             //!< \li SIGNAL(0x00020002)
                                                             //!< \li ANA_CALC(0x00020003)
                                                             //!< \li ALARM(0x00020004)
                                                             //!< \li TRIGGER(0x00020005)
                                                             //!< \li STATS(0x00020006)
                                                             //!< \li ANA_INTERP(0x00020007)
                                                             //!< \li STRING(0x0002000A)
    public static readonly int TAG_QUERY_ID_TAG_AVALIABLE = 26; //!< 点的有效性，枚举值见 enum HD_TAG_STATE
    /// <summary>
    /// PARAM1 to PARAM5 are consecutive, 27 to 31, so ID 26 + n corresponds to nParamn; for
    /// example, 29 is nParam3.
    /// </summary>
    public static readonly int TAG_QUERY_ID_PARAM1 = 27;
    public static readonly int TAG_QUERY_ID_PARAM2 = 28;
    public static readonly int TAG_QUERY_ID_PARAM3 = 29;
    public static readonly int TAG_QUERY_ID_PARAM4 = 30;
    public static readonly int TAG_QUERY_ID_PARAM5 = 31;
    /// <summary>
    /// 32 is the last common-block ID; imvString, extString1 and extString2 have no ID in this
    /// class.
    /// </summary>
    public static readonly int TAG_QUERY_ID_OPC_STATE = 32;
    /// <summary>
    /// Numbering jumps to 100 for the fields TagProp adds after the common block, from 100 for
    /// instrumentPoint through 108 for nDataOrder.
    /// </summary>
    public static readonly int TAG_QUERY_ID_INSTRUMENT_POINT = 100;
    public static readonly int TAG_QUERY_ID_INSTRUMENT_POINT_TYPE = 101;
    public static readonly int TAG_QUERY_ID_COLLECTOR_NAME = 102;
    public static readonly int TAG_QUERY_ID_COLLECTOR_ID = 103;
    public static readonly int TAG_QUERY_ID_DEVICE_NAME = 104;
    public static readonly int TAG_QUERY_ID_DEVICE_ID = 105;
    public static readonly int TAG_QUERY_ID_SCAN_GROUP_NAME = 106;
    public static readonly int TAG_QUERY_ID_SCAN_GROUP_ID = 107;
    public static readonly int TAG_QUERY_ID_DATA_ORDER = 108;
    /// <summary>
    /// 200 to 207 cover szTest1 to szTest4 and then szAction1 to szAction4, so TEST n is 199 + n
    /// and ACTION n is 203 + n; for example, ACTION2 is 205.
    /// </summary>
    public static readonly int TAG_QUERY_ID_TEST1 = 200;
    public static readonly int TAG_QUERY_ID_TEST2 = 201;
    public static readonly int TAG_QUERY_ID_TEST3 = 202;
    public static readonly int TAG_QUERY_ID_TEST4 = 203;
    public static readonly int TAG_QUERY_ID_ACTION1 = 204;
    public static readonly int TAG_QUERY_ID_ACTION2 = 205;
    public static readonly int TAG_QUERY_ID_ACTION3 = 206;
    public static readonly int TAG_QUERY_ID_ACTION4 = 207;
    /// <summary>
    /// 208 to 212 follow AlarmTagProp's szSourceTagName, nAlarmGroupID, nAutoAck, nTimeDeadBand and
    /// fValueDeadBand in order.
    /// </summary>
    public static readonly int TAG_QUERY_ID_SOURCE_TAG = 208;
    public static readonly int TAG_QUERY_ID_ALARM_GROUP_ID = 209;
    public static readonly int TAG_QUERY_ID_AUTOACK = 210;
    public static readonly int TAG_QUERY_ID_TIME_DEADBAND = 211;
    public static readonly int TAG_QUERY_ID_VALUE_DEADBAND = 212;
    /// <summary>
    /// 400 to 425 follow StatsTagProp's fields from szSourceTagName to bUseBadValue, 26 IDs for 26
    /// fields.
    /// </summary>
    public static readonly int TAG_QUERY_ID_ST_SOURCE_TAG_NAME = 400;
    public static readonly int TAG_QUERY_ID_ST_STATS_TYPE = 401;
    public static readonly int TAG_QUERY_ID_ST_SAMPLE_START_DATE = 402;
    public static readonly int TAG_QUERY_ID_ST_SAMPLE_MODE = 403;
    public static readonly int TAG_QUERY_ID_ST_SAMPLE_INTERVAL = 404;
    public static readonly int TAG_QUERY_ID_ST_SAMPLE_BEGIN_OFFSET = 405;
    public static readonly int TAG_QUERY_ID_ST_SAMPLE_END_OFFSET = 406;
    public static readonly int TAG_QUERY_ID_ST_SAMPLE_MONTH_BEGIN_DAY = 407;
    public static readonly int TAG_QUERY_ID_ST_SAMPLE_MONTH_END_DAY = 408;
    public static readonly int TAG_QUERY_ID_ST_BEGIN_TIMESTAMP = 409;
    public static readonly int TAG_QUERY_ID_ST_TIMESTAMP_OFFSET = 410;
    public static readonly int TAG_QUERY_ID_ST_SCAN_PERIOD = 411;
    public static readonly int TAG_QUERY_ID_ST_PCT_GOOD = 412;
    public static readonly int TAG_QUERY_ID_ST_FILTER_EXPR = 413;
    public static readonly int TAG_QUERY_ID_ST_DROP_BAD_MODE = 414;
    /// <summary>
    /// 415 and 416 correspond to the double fields dCountParam1 and dCountParam2.
    /// </summary>
    public static readonly int TAG_QUERY_ID_ST_COUNT_PARAM1 = 415;
    public static readonly int TAG_QUERY_ID_ST_COUNT_PARAM2 = 416;
    public static readonly int TAG_QUERY_ID_ST_SAMPLE_TYPE = 417;
    public static readonly int TAG_QUERY_ID_ST_INTERP_OFFSET = 418;
    public static readonly int TAG_QUERY_ID_ST_INTERP_PERIOD = 419;
    /// <summary>
    /// 420 and 421 correspond to nConversionType and dConversion.
    /// </summary>
    public static readonly int TAG_QUERY_ID_ST_CONVER_TYPE = 420;
    public static readonly int TAG_QUERY_ID_ST_CONVERSION = 421;
    public static readonly int TAG_QUERY_ID_ST_FILTER_FAIL_MODE = 422;
    public static readonly int TAG_QUERY_ID_ST_CALC_PERIOD = 423;
    public static readonly int TAG_QUERY_ID_ST_RESET = 424;
    /// <summary>
    /// 425 is the last stats ID and matches bUseBadValue, the final field of StatsTagProp.
    /// </summary>
    public static readonly int TAG_QUERY_ID_ST_USE_BAD_VALUE = 425;
    /// <summary>
    /// 500 to 507 follow CalcTagProp's added fields, from nCalcMode through szSourceTagName.
    /// </summary>
    public static readonly int TAG_QUERY_ID_CA_CALC_MODE = 500;
    public static readonly int TAG_QUERY_ID_CA_CALC_PERIOD = 501;
    public static readonly int TAG_QUERY_ID_CA_CALC_EXPR = 502;
    public static readonly int TAG_QUERY_ID_CA_CALC_HISTORY = 503;
    public static readonly int TAG_QUERY_ID_CA_CALC_START_DATE = 504;
    public static readonly int TAG_QUERY_ID_CA_CALC_END_DATE = 505;
    public static readonly int TAG_QUERY_ID_CA_HAVE_END_TIME = 506;
    /// <summary>
    /// Three IDs, 208, 400 and 507, each correspond to a field named szSourceTagName, one each in
    /// the alarm, stats and calc structs.
    /// </summary>
    public static readonly int TAG_QUERY_ID_CA_SRC_TAG_NAME = 507;
    }
}
