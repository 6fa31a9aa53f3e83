/*
 * Defines column indexes for alarm tag properties. For each index it also defines a single-bit
 * long mask, made by shifting 1L left by that index, so the masks can be OR-ed to name several
 * properties in one value. The fields are static readonly and initialize in textual order, so each
 * mask must stay below the index it reads; placed above it, the index would still be 0.
 */
namespace com.pribeto.hdsdk.common {
	public class HDAlarmTagPropMask {
		public HDAlarmTagPropMask() {
		}
		
		public static readonly int TAG_COL_TEST1 = 0; // 选项1
		public static readonly int TAG_COL_TEST2 = 1; // 选项2
		public static readonly int TAG_COL_TEST3 = 2; // 选项3
		public static readonly int TAG_COL_TEST4 = 3; // 选项4
		public static readonly int TAG_COL_ACTION1 = 4; // 动作1
		public static readonly int TAG_COL_ACTION2 = 5; // 动作2
		public static readonly int TAG_COL_ACTION3 = 6; // 动作3
		public static readonly int TAG_COL_ACTION4 = 7; // 动作4
		public static readonly int TAG_COL_SOURCE_TAG = 8; // 资源标签
		public static readonly int TAG_COL_ALARM_GROUP_ID = 9; // 报警组
		public static readonly int TAG_COL_AUTOACK = 10; // 自动确认预警
		public static readonly int TAG_COL_TIME_DEADBAND = 11; // 时间遮蔽
		public static readonly int TAG_COL_VALUE_DEADBAND = 12; // 值遮蔽
		
		/// <summary>
		/// This is the last index rather than a count, so a loop over every column must run from 0
		/// through ALARM_TAG_COL_MAX inclusive, which is 13 columns.
		/// </summary>
		public static readonly int ALARM_TAG_COL_MAX = TAG_COL_VALUE_DEADBAND;
		
		// 报警标签属性集
		public static readonly long ALARMTAG_ALL_PROP = 5764607523034234879L;
		
		// 基本标签属性
		public static readonly long ALARM_TAG_EXT_PROP_TEST1 = 1L<<TAG_COL_TEST1;
		public static readonly long ALARM_TAG_EXT_PROP_TEST2 = 1L<<TAG_COL_TEST2;
		public static readonly long ALARM_TAG_EXT_PROP_TEST3 = 1L<<TAG_COL_TEST3;
		public static readonly long ALARM_TAG_EXT_PROP_TEST4 = 1L<<TAG_COL_TEST4;
		public static readonly long ALARM_TAG_EXT_PROP_ACTION1 = 1L<<TAG_COL_ACTION1;
		public static readonly long ALARM_TAG_EXT_PROP_ACTION2 = 1L<<TAG_COL_ACTION2;
		public static readonly long ALARM_TAG_EXT_PROP_ACTION3 = 1L<<TAG_COL_ACTION3;
		public static readonly long ALARM_TAG_EXT_PROP_ACTION4 = 1L<<TAG_COL_ACTION4;
		public static readonly long ALARM_TAG_EXT_PROP_SOURCE_TAG = 1L<<TAG_COL_SOURCE_TAG;
		public static readonly long ALARM_TAG_EXT_PROP_ALARM_GROUP_ID = 1L<<TAG_COL_ALARM_GROUP_ID;
		public static readonly long ALARM_TAG_EXT_PROP_AUTOACK = 1L<<TAG_COL_AUTOACK;
		public static readonly long ALARM_TAG_EXT_PROP_TIME_DEADBAND = 1L<<TAG_COL_TIME_DEADBAND;
		/// <summary>
		/// The highest bit used is 1L&lt;&lt;12 = 4096, so the masks built here fill bits 0 through
		/// 12.
		/// </summary>
		public static readonly long ALARM_TAG_EXT_PROP_VALUE_DEADBAND = 1L<<TAG_COL_VALUE_DEADBAND;
	}
}
