/*
 * Defines two separate sets of tag property column indexes: basic, from 0 to 35, and extended,
 * from 0 to 8. Each property also gets a long bit mask, formed by shifting 1L left by its index,
 * and single-bit masks can be combined with bitwise OR. The two index sets overlap, so a basic
 * mask and an extended mask can have the same value and cannot be told apart in one mask value.
 * Static readonly fields initialize in textual order, so every mask is declared after the index it
 * shifts by.
 */
namespace com.pribeto.hdsdk.common {
	public class HDBasicTagPropMask {
		public HDBasicTagPropMask() {
		}
		
		public static readonly int TAG_COL_TAG_NAME = 0;
		public static readonly int TAG_COL_ARCHIVING = 1;
		public static readonly int TAG_COL_CHANGE_DATE = 2;
		public static readonly int TAG_COL_CHANGER = 3;
		public static readonly int TAG_COL_COMP_DEV = 4;
		public static readonly int TAG_COL_COMP_MAX = 5;
		public static readonly int TAG_COL_COMP_TYPE = 6;
		public static readonly int TAG_COL_CREATION_DATE = 7;
		public static readonly int TAG_COL_CREATOR = 8;
		public static readonly int TAG_COL_REC_ACCESS = 9;
		public static readonly int TAG_COL_REC_GROUP = 10;
		public static readonly int TAG_COL_REC_OWNER = 11;
		public static readonly int TAG_COL_DESCRIPTOR = 12;
		public static readonly int TAG_COL_DIGITAL_SET = 13;
		public static readonly int TAG_COL_ENG_UNITS = 14;
		public static readonly int TAG_COL_EXC_MAX_TIME = 15;
		public static readonly int TAG_COL_EXC_DEV = 16;
		public static readonly int TAG_COL_TAGID = 17;
		public static readonly int TAG_COL_TAG_TYPE = 18;
		public static readonly int TAG_COL_TAG_ACCESS = 19;
		public static readonly int TAG_COL_TAG_GROUP = 20;
		public static readonly int TAG_COL_TAG_OWNER = 21;
		public static readonly int TAG_COL_SCAN = 22;
		public static readonly int TAG_COL_SPAN = 23;
		public static readonly int TAG_COL_MIN_VALUE = 24;
		public static readonly int TAG_COL_TAG_CLASS = 25;
		public static readonly int TAG_COL_TAG_AVALIABLE = 26;
		public static readonly int TAG_COL_PARAM1 = 27;
		public static readonly int TAG_COL_PARAM2 = 28;
		public static readonly int TAG_COL_PARAM3 = 29;
		public static readonly int TAG_COL_PARAM4 = 30;
		public static readonly int TAG_COL_PARAM5 = 31;
		public static readonly int TAG_COL_OPC_STATE = 32;
		public static readonly int TAG_COL_IMV_STRING = 33;
		public static readonly int TAG_COL_IMV_EXTSTRING1 = 34;
		public static readonly int TAG_COL_IMV_EXTSTRING2 = 35;
		
		/// <summary>
		/// This is the highest basic index, 35, not a count: there are 36 basic columns, numbered 0
		/// through TAG_COL_MAX.
		/// </summary>
		public static readonly int TAG_COL_MAX = TAG_COL_IMV_EXTSTRING2;
		
		/// <summary>
		/// Extended indexes restart at 0 and overlap the basic ones; TAG_COL_INSTRUMENT_POINT and
		/// TAG_COL_TAG_NAME are both 0.
		/// </summary>
		public static readonly int TAG_COL_INSTRUMENT_POINT = 0;
		public static readonly int TAG_COL_INSTRUMENT_POINT_TYPE = 1;
		public static readonly int TAG_COL_COLLECTOR_NAME = 2;
		public static readonly int TAG_COL_COLLECTOR_ID = 3;
		public static readonly int TAG_COL_DEVICE_NAME = 4;
		public static readonly int TAG_COL_DEVICE_ID = 5;
		public static readonly int TAG_COL_SCAN_GROUP_NAME = 6;
		public static readonly int TAG_COL_SCAN_GROUP_ID = 7;
		public static readonly int TAG_COL_DATA_ORDER = 8;
		
		// 基本标签属性集
		public static readonly long BASICTAG_ALL_PROP = 5764607523034234879L;
		
		// 基本标签属性
		public static readonly long TAG_COMM_PROP_TAG_NAME = 1L;
		/// <summary>
		/// TAG_COMM_PROP_TAG_NAME above is the literal 1L, the same value as
		/// 1L&lt;&lt;TAG_COL_TAG_NAME. Starting from 1L makes each shift 64-bit. With an int 1, C#
		/// masks the shift count to five bits, so indexes 32 to 35 would wrap; for example
		/// 1&lt;&lt;35 gives 8 instead of 34359738368.
		/// </summary>
		public static readonly long TAG_COMM_PROP_ARCHIVING = 1L<<TAG_COL_ARCHIVING;
		public static readonly long TAG_COMM_PROP_CHANGE_DATE = 1L<<TAG_COL_CHANGE_DATE;
		public static readonly long TAG_COMM_PROP_CHANGER = 1L<<TAG_COL_CHANGER;
		public static readonly long TAG_COMM_PROP_COMP_DEV = 1L<<TAG_COL_COMP_DEV;
		public static readonly long TAG_COMM_PROP_COMP_MAX = 1L<<TAG_COL_COMP_MAX;
		public static readonly long TAG_COMM_PROP_COMP_TYPE = 1L<<TAG_COL_COMP_TYPE;
		public static readonly long TAG_COMM_PROP_CREATION_DATE = 1L<<TAG_COL_CREATION_DATE;
		public static readonly long TAG_COMM_PROP_CREATOR = 1L<<TAG_COL_CREATOR;
		public static readonly long TAG_COMM_PROP_REC_ACCESS = 1L<<TAG_COL_REC_ACCESS;
		public static readonly long TAG_COMM_PROP_REC_GROUP = 1L<<TAG_COL_REC_GROUP;
		public static readonly long TAG_COMM_PROP_REC_OWNER = 1L<<TAG_COL_REC_OWNER;
		public static readonly long TAG_COMM_PROP_DESCRIPTOR = 1L<<TAG_COL_DESCRIPTOR;
		public static readonly long TAG_COMM_PROP_DIGITAL_SET = 1L<<TAG_COL_DIGITAL_SET;
		public static readonly long TAG_COMM_PROP_ENG_UNITS = 1L<<TAG_COL_ENG_UNITS;
		/// <summary>
		/// This mask is built from TAG_COL_EXC_MAX_TIME, which is 15, giving 32768.
		/// </summary>
		public static readonly long TAG_COMM_PROP_EXC_MAX = 1L<<TAG_COL_EXC_MAX_TIME;
		public static readonly long TAG_COMM_PROP_EXC_DEV = 1L<<TAG_COL_EXC_DEV;
		/// <summary>
		/// From here the declarations leave index order, but each mask still uses its own index:
		/// MIN_VALUE is 1L&lt;&lt;24 = 16777216 and SCAN is 1L&lt;&lt;22 = 4194304.
		/// </summary>
		public static readonly long TAG_COMM_PROP_MIN_VALUE = 1L<<TAG_COL_MIN_VALUE;
		public static readonly long TAG_COMM_PROP_SCAN = 1L<<TAG_COL_SCAN;
		public static readonly long TAG_COMM_PROP_TAG_CLASS = 1L<<TAG_COL_TAG_CLASS;
		public static readonly long TAG_COMM_PROP_SPAN = 1L<<TAG_COL_SPAN;
		public static readonly long TAG_COMM_PROP_TAG_ACCESS = 1L<<TAG_COL_TAG_ACCESS;
		public static readonly long TAG_COMM_PROP_TAG_GROUP = 1L<<TAG_COL_TAG_GROUP;
		public static readonly long TAG_COMM_PROP_TAGID = 1L<<TAG_COL_TAGID;
		public static readonly long TAG_COMM_PROP_TAG_OWNER = 1L<<TAG_COL_TAG_OWNER;
		public static readonly long TAG_COMM_PROP_TAG_TYPE = 1L<<TAG_COL_TAG_TYPE;
		public static readonly long TAG_COMM_PROP_PARAM1 = 1L<<TAG_COL_PARAM1;
		public static readonly long TAG_COMM_PROP_PARAM2 = 1L<<TAG_COL_PARAM2;
		public static readonly long TAG_COMM_PROP_PARAM3 = 1L<<TAG_COL_PARAM3;
		public static readonly long TAG_COMM_PROP_PARAM4 = 1L<<TAG_COL_PARAM4;
		/// <summary>
		/// PARAM5 sits at bit 31, which is 2147483648; the value stays positive only because it is
		/// a long.
		/// </summary>
		public static readonly long TAG_COMM_PROP_PARAM5 = 1L<<TAG_COL_PARAM5;
		public static readonly long TAG_COMM_PROP_TAG_AVALIABLE = 1L<<TAG_COL_TAG_AVALIABLE;
		public static readonly long TAG_COMM_PROP_OPC_STATE = 1L<<TAG_COL_OPC_STATE;
		public static readonly long TAG_COMM_PROP_IMV_STRING = 1L<<TAG_COL_IMV_STRING;
		public static readonly long TAG_COMM_PROP_EXTSTRING1 = 1L<<TAG_COL_IMV_EXTSTRING1;
		/// <summary>
		/// The top basic bit is 1L&lt;&lt;35 = 34359738368, so the basic masks occupy bits 0
		/// through 35.
		/// </summary>
		public static readonly long TAG_COMM_PROP_EXTSTRING2 = 1L<<TAG_COL_IMV_EXTSTRING2;
		
		// 扩展标签属性
		public static readonly long TAG_EXT_PROP_INSTUMENT_POINT = 1L<<TAG_COL_INSTRUMENT_POINT;
		/// <summary>
		/// Extended masks reuse the low bits. TAG_EXT_PROP_INSTUMENT_POINT above is 1, the same as
		/// TAG_COMM_PROP_TAG_NAME, and this one is 2, the same as TAG_COMM_PROP_ARCHIVING, so a
		/// mask value alone does not show which set it belongs to.
		/// </summary>
		public static readonly long TAG_EXT_PROP_INSTUMENT_POINT_TYPE = 1L<<TAG_COL_INSTRUMENT_POINT_TYPE;
		/// <summary>
		/// COLLECTOR_ID and COLLECTOR_NAME are declared in the opposite order to their indexes;
		/// their values are 8 and 4.
		/// </summary>
		public static readonly long TAG_EXT_PROP_COLLECTOR_ID = 1L<<TAG_COL_COLLECTOR_ID;
		public static readonly long TAG_EXT_PROP_COLLECTOR_NAME = 1L<<TAG_COL_COLLECTOR_NAME;
		public static readonly long TAG_EXT_PROP_DEVICE_ID = 1L<<TAG_COL_DEVICE_ID;
		public static readonly long TAG_EXT_PROP_DEVICE_NAME = 1L<<TAG_COL_DEVICE_NAME;
		public static readonly long TAG_EXT_PROP_SCAN_GROUP_ID = 1L<<TAG_COL_SCAN_GROUP_ID;
		public static readonly long TAG_EXT_PROP_SCAN_GROUP_NAME = 1L<<TAG_COL_SCAN_GROUP_NAME;
		/// <summary>
		/// DATA_ORDER is the highest extended bit, 1L&lt;&lt;8 = 256, so extended masks fit in bits
		/// 0 through 8.
		/// </summary>
		public static readonly long TAG_EXT_PROP_DATA_ORDER = 1L<<TAG_COL_DATA_ORDER;
	}
}
