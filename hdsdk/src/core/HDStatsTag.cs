/*
 * Holds the settings of a statistics tag on top of the common tag properties it inherits, and
 * converts them to and from the StatsTagProp struct in the adapter namespace. Enum-typed settings
 * are kept as enums here but travel in the struct as bytes, and booleans travel as 1 or 0.
 * transToStatsTagProp copies this object's fields and the inherited ones into a new struct, and
 * getStatsTagFromAllProps does the reverse into a new HDStatsTag. When a property is added, both
 * directions must be edited together, or its value is lost on a round trip.
 */
namespace com.pribeto.hdsdk.core {
	public class HDStatsTag : com.pribeto.hdsdk.domain.data.HDCommonTagProp {
		private string szSourceTagName;
		/// <summary>
		/// transToStatsTagProp casts enum-typed fields such as this one to byte. In the default
		/// unchecked context, an underlying value above 255 would keep only its low 8 bits.
		/// </summary>
		private com.pribeto.hdsdk.common.HDStatsType nStatsType;
		private int nSampleStartDate;
		private com.pribeto.hdsdk.common.HDSampleMode nSampleMode;
		private int nSampleInterval;
		private int nSampleBeginOffset;
		private int nSampleEndOffset;
		/// <summary>
		/// This is set explicitly to 0, which is also the default for byte; the struct receives 0
		/// unless the setter is called.
		/// </summary>
		private byte nSampleMonthBeginDay = 0;
		private byte nSampleMonthEndDay = 0;
		/// <summary>
		/// Boolean fields become 1 or 0 in the struct, and any nonzero struct value becomes true on
		/// the way back.
		/// </summary>
		private bool bBeginTimeStamp;
		private int nTimeStampOffset;
		private int nScanPeriod;
		private float fPctGood;
		private string szFilterExpr;
		private com.pribeto.hdsdk.common.HDStatsDropBadMode nDropBadMode;
		private double dCountParam1;
		private double dCountParam2;
		private com.pribeto.hdsdk.common.HDStatsSampleType nSampleType;
		private int nInterpOffset;
		private int nInterpPeriod;
		private com.pribeto.hdsdk.common.HDStatsConversionType nConversionType;
		private double dConversion;
		private com.pribeto.hdsdk.common.HDStatsFilterFailMode nFilterFailMode;
		private int nCalcPeriod;
		private bool bReset;
		private bool bUseBadValue;
		
		public string getSourceTagName() {
			return szSourceTagName;
		}
		
		public void setSourceTagName(string szSourceTagName) {
			this.szSourceTagName = szSourceTagName;
		}
		
		public com.pribeto.hdsdk.common.HDStatsType getnStatsType() {
			return nStatsType;
		}
		
		public void setStatsType(com.pribeto.hdsdk.common.HDStatsType nStatsType) {
			this.nStatsType = nStatsType;
		}
		
		/// <summary>
		/// The byte overload casts without validation, so any byte is stored, including one that
		/// matches no defined enum member. getStatsTagFromAllProps uses this overload, passing the
		/// struct's byte.
		/// </summary>
		public void setStatsType(byte nStatsType) {
			this.nStatsType = (com.pribeto.hdsdk.common.HDStatsType) nStatsType;
		}
		
		public int getnSampleStartDate() {
			return nSampleStartDate;
		}
		
		public void setSampleStartDate(int nSampleStartDate) {
			this.nSampleStartDate = nSampleStartDate;
		}
		
		public com.pribeto.hdsdk.common.HDSampleMode getnSampleMode() {
			return nSampleMode;
		}
		
		public void setSampleMode(com.pribeto.hdsdk.common.HDSampleMode nSampleMode) {
			this.nSampleMode = nSampleMode;
		}
		
		/// <summary>
		/// This uses the same unchecked byte-to-enum cast; getStatsTagFromAllProps passes the
		/// struct's nSampleMode here.
		/// </summary>
		public void setSampleMode(byte nSampleMode) {
			this.nSampleMode = (com.pribeto.hdsdk.common.HDSampleMode) nSampleMode;
		}
		
		public int getnSampleInterval() {
			return nSampleInterval;
		}
		
		public void setSampleInterval(int nSampleInterval) {
			this.nSampleInterval = nSampleInterval;
		}
		
		public int getnSampleBeginOffset() {
			return nSampleBeginOffset;
		}
		
		public void setSampleBeginOffset(int nSampleBeginOffset) {
			this.nSampleBeginOffset = nSampleBeginOffset;
		}
		
		public int getnSampleEndOffset() {
			return nSampleEndOffset;
		}
		
		public void setSampleEndOffset(int nSampleEndOffset) {
			this.nSampleEndOffset = nSampleEndOffset;
		}
		
		public byte getnSampleMonthBeginDay() {
			return nSampleMonthBeginDay;
		}
		
		/// <summary>
		/// There is no range check, so any byte from 0 to 255 is stored as given.
		/// </summary>
		public void setSampleMonthBeginDay(byte nSampleMonthBeginDay) {
			this.nSampleMonthBeginDay = nSampleMonthBeginDay;
		}
		
		public byte getnSampleMonthEndDay() {
			return nSampleMonthEndDay;
		}
		
		public void setSampleMonthEndDay(byte nSampleMonthEndDay) {
			this.nSampleMonthEndDay = nSampleMonthEndDay;
		}
		
		public bool isbBeginTimeStamp() {
			return bBeginTimeStamp;
		}
		
		public void setBeginTimeStamp(bool bBeginTimeStamp) {
			this.bBeginTimeStamp = bBeginTimeStamp;
		}
		
		public int getnTimeStampOffset() {
			return nTimeStampOffset;
		}
		
		public void setTimeStampOffset(int nTimeStampOffset) {
			this.nTimeStampOffset = nTimeStampOffset;
		}
		
		public int getnScanPeriod() {
			return nScanPeriod;
		}
		
		public void setScanPeriod(int nScanPeriod) {
			this.nScanPeriod = nScanPeriod;
		}
		
		public float getfPctGood() {
			return fPctGood;
		}
		
		public void setPctGood(float fPctGood) {
			this.fPctGood = fPctGood;
		}
		
		public string getSzFilterExpr() {
			return szFilterExpr;
		}
		
		/// <summary>
		/// The value is stored as given and copied into props.szFilterExpr by transToStatsTagProp
		/// without any check.
		/// </summary>
		public void setFilterExpr(string szFilterExpr) {
			this.szFilterExpr = szFilterExpr;
		}
		
		public com.pribeto.hdsdk.common.HDStatsDropBadMode getnDropBadMode() {
			return nDropBadMode;
		}
		
		public void setDropBadMode(com.pribeto.hdsdk.common.HDStatsDropBadMode nDropBadMode) {
			this.nDropBadMode = nDropBadMode;
		}
		
		/// <summary>
		/// This uses the same unchecked byte-to-enum cast; getStatsTagFromAllProps passes the
		/// struct's nDropBadMode here.
		/// </summary>
		public void setDropBadMode(byte nDropBadMode) {
			this.nDropBadMode = (com.pribeto.hdsdk.common.HDStatsDropBadMode) nDropBadMode;
		}
		
		public double getdCountParam1() {
			return dCountParam1;
		}
		
		public void setCountParam1(double dCountParam1) {
			this.dCountParam1 = dCountParam1;
		}
		
		public double getdCountParam2() {
			return dCountParam2;
		}
		
		public void setCountParam2(double dCountParam2) {
			this.dCountParam2 = dCountParam2;
		}
		
		public com.pribeto.hdsdk.common.HDStatsSampleType getnSampleType() {
			return nSampleType;
		}
		
		public void setSampleType(com.pribeto.hdsdk.common.HDStatsSampleType nSampleType) {
			this.nSampleType = nSampleType;
		}
		
		/// <summary>
		/// This uses the same unchecked byte-to-enum cast; getStatsTagFromAllProps passes the
		/// struct's nSampleType here.
		/// </summary>
		public void setSampleType(byte nSampleType) {
			this.nSampleType = (com.pribeto.hdsdk.common.HDStatsSampleType) nSampleType;
		}
		
		public int getnInterpOffset() {
			return nInterpOffset;
		}
		
		public void setInterpOffset(int nInterpOffset) {
			this.nInterpOffset = nInterpOffset;
		}
		
		public int getnInterpPeriod() {
			return nInterpPeriod;
		}
		
		public void setInterpPeriod(int nInterpPeriod) {
			this.nInterpPeriod = nInterpPeriod;
		}
		
		public com.pribeto.hdsdk.common.HDStatsConversionType getnConversionType() {
			return nConversionType;
		}
		
		public void setConversionType(com.pribeto.hdsdk.common.HDStatsConversionType nConversionType) {
			this.nConversionType = nConversionType;
		}
		
		/// <summary>
		/// This uses the same unchecked byte-to-enum cast; getStatsTagFromAllProps passes the
		/// struct's nConversionType here.
		/// </summary>
		public void setConversionType(byte nConversionType) {
			this.nConversionType = (com.pribeto.hdsdk.common.HDStatsConversionType) nConversionType;
		}
		
		public double getdConversion() {
			return dConversion;
		}
		
		public void setConversion(double dConversion) {
			this.dConversion = dConversion;
		}
		
		public com.pribeto.hdsdk.common.HDStatsFilterFailMode getnFilterFailMode() {
			return nFilterFailMode;
		}
		
		public void setFilterFailMode(com.pribeto.hdsdk.common.HDStatsFilterFailMode nFilterFailMode) {
			this.nFilterFailMode = nFilterFailMode;
		}
		
		/// <summary>
		/// This uses the same unchecked byte-to-enum cast; getStatsTagFromAllProps passes the
		/// struct's nFilterFailMode here.
		/// </summary>
		public void setFilterFailMode(byte nFilterFailMode) {
			this.nFilterFailMode = (com.pribeto.hdsdk.common.HDStatsFilterFailMode) nFilterFailMode;
		}
		
		public int getnCalcPeriod() {
			return nCalcPeriod;
		}
		
		public void setCalcPeriod(int nCalcPeriod) {
			this.nCalcPeriod = nCalcPeriod;
		}
		
		public bool isbReset() {
			return bReset;
		}
		
		public void setReset(bool bReset) {
			this.bReset = bReset;
		}
		
		public bool isbUseBadValue() {
			return bUseBadValue;
		}
		
		public void setUseBadValue(bool bUseBadValue) {
			this.bUseBadValue = bUseBadValue;
		}
		
		/// <summary>
		/// 统计点转换为统计点属性结构体
		/// </summary>
		/// <returns>统计点属性结构体</returns>
		public com.pribeto.hdsdk.adapter.StatsTagProp transToStatsTagProp() {
			// Fills a new StatsTagProp with this class's statistics fields first, then the
			// inherited common tag properties, validating nothing along the way. The change and
			// creation dates are cast from int to uint. In the default unchecked context a
			// negative int wraps, so -1 becomes 4294967295, and the int cast in
			// getStatsTagFromAllProps restores -1.
			com.pribeto.hdsdk.adapter.StatsTagProp props = new com.pribeto.hdsdk.adapter.StatsTagProp();
			//源端过滤点名
			props.szSourceTagName = getSourceTagName();
			//统计类型
			props.nStatsType = (byte)getnStatsType();
			//采样起始时间
			props.nSampleStartDate = getnSampleStartDate();
			//采样模式
			props.nSampleMode = (byte)getnSampleMode();
			//采样间隔
			props.nSampleInterval = getnSampleInterval();
			//采样开始偏移
			props.nSampleBeginOffset = getnSampleBeginOffset();
			//采样结束偏移
			props.nSampleEndOffset = getnSampleEndOffset();
			//采样开始月天
			props.nSampleMonthBeginDay = getnSampleMonthBeginDay();
			//采样结束月天
			props.nSampleMonthEndDay = getnSampleMonthEndDay();
			//是否开始时间戳
			if (isbBeginTimeStamp()) {
				// Booleans are written as the numbers 1 and 0, so isbBeginTimeStamp() returning
				// true gives 1.
				props.bBeginTimeStamp = 1;
			} else {
				props.bBeginTimeStamp = 0;
			}
			//时间戳偏移
			props.nTimeStampOffset = getnTimeStampOffset();
			//扫描周期
			props.nScanPeriod = getnScanPeriod();
			//过滤百分比
			props.fPctGood = getfPctGood();
			//过滤表达式
			props.szFilterExpr = getSzFilterExpr();
			//过滤剔除坏质量模式
			props.nDropBadMode = (byte)getnDropBadMode();
			//计数参数1
			props.dCountParam1 = getdCountParam1();
			//计数参数2
			props.dCountParam2 = getdCountParam2();
			//采样时间参考
			props.nSampleType = (byte)getnSampleType();
			//插值偏移
			props.nInterpOffset = getnInterpOffset();
			//插值周期
			props.nInterpPeriod = getnInterpPeriod();
			//转换类型
			props.nConversionType = (byte)getnConversionType();
			//转换
			props.dConversion = getdConversion();
			//过滤不满足时计数模式
			props.nFilterFailMode = (byte)getnFilterFailMode();
			//计算周期
			props.nCalcPeriod = getnCalcPeriod();
			//是否重置
			if (isbReset()) {
				props.bReset = 1;
			} else {
				props.bReset = 0;
			}
			//表达式中，直接使用bad质量数据
			if (isbUseBadValue()) {
				props.bUseBadValue = 1;
			} else {
				props.bUseBadValue = 0;
			}
			//标签存档
			if (isArchiving()) {
				// From here the values come from inherited HDCommonTagProp getters. Archiving
				// follows the same rule: true gives 1 and false gives 0.
				props.bArchiving = 1;
			} else {
				props.bArchiving = 0;
			}
			//更改记录的时间
			props.nChangeDate = (uint) getChangeDate();
			//修改者名称
			props.changer = getChanger();
			//偏差压缩
			props.fCompDev = getCompDev();
			//压缩max
			props.nCompMaxTime = getCompMaxTime();
			//压缩算法
			props.nCompType = getCompType();
			//创建时间
			props.nCreationDate = (uint) getCreationDate();
			//创建者名称
			props.creater = getCreator();
			//标签简要描述
			props.description = getDesc();
			//数字集的名称
			props.digitalSet = getDigitalSet();
			//数据项量纲
			props.engUnits = getEngUnits();
			//偏差异常值
			props.fExcDev = getExcDev();
			//异常max
			props.nExcMaxTime = getExcMaxTime();
			//最小值
			props.fMinValue = getMinValue();
			//记录的存取权限
			props.nRecAccess = getRecAccess();
			//记录读写用户组
			props.recNormalGroup = getRecOperateGroup();
			//记录的属主的用户组ID
			props.recOwnerGroup = getRecOwnerGroup();
			//是否采集数据
			if (isScan()) {
				props.bScan = 1;
			} else {
				props.bScan = 0;
			}
			//量程
			props.fSpan = getSpan();
			//标签存取权限
			props.nTagAccess = getTagAccess();
			//标签类别
			props.nTagClass = (byte)getTagClass();
			//标签号
			props.nTagID = getId();
			//标签名
			props.tagName = getName();
			//标签读写用户组
			props.tagNormalGroup = getTagOperateGroup();
			//标签属主的用户组ID
			props.tagOwnerGroup = getTagOwnerGroup();
			//数据类型
			props.nTagType = (byte)getType();
			//点故障类型
			props.nTagAvaliable = (int)getTagAvaliable();
			// nOpcState is taken from getTagOpcRelease and cast to int; getStatsTagFromAllProps
			// passes it back through setTagOpcRelease.
			props.nOpcState = (int)getTagOpcRelease();
			//依测量或计算类型
			props.imvString = getImvString();
			//扩展串1
			props.extString1 = getExtString1();
			//扩展串2
			props.extString2 = getExtString2();
			// Only the fields assigned above are filled. A new StatsTagProp field must be added
			// both here and in getStatsTagFromAllProps to survive conversion in both directions.
			return props;
		}
		
		/// <summary>
		/// Rebuilds an HDStatsTag from a StatsTagProp, the inverse of transToStatsTagProp. Bytes go
		/// through the byte overloads of the enum setters, any nonzero flag becomes true, the
		/// unsigned dates are cast to int, and the data type is restored with setTagDataType from
		/// nTagType. A flag of 2 reads as true and is written back as 1, so a round trip turns
		/// every nonzero flag into 1.
		/// </summary>
		public static com.pribeto.hdsdk.core.HDStatsTag getStatsTagFromAllProps(com.pribeto.hdsdk.adapter.StatsTagProp props) {
			// The result is a new object, and props is only read.
			com.pribeto.hdsdk.core.HDStatsTag statsTag = new com.pribeto.hdsdk.core.HDStatsTag();
			//源端过滤点名
			statsTag.setSourceTagName(props.szSourceTagName);
			//统计类型
			statsTag.setStatsType(props.nStatsType);
			//采样起始时间
			statsTag.setSampleStartDate(props.nSampleStartDate);
			//采样模式
			statsTag.setSampleMode(props.nSampleMode);
			//采样间隔
			statsTag.setSampleInterval(props.nSampleInterval);
			//采样开始偏移
			statsTag.setSampleBeginOffset(props.nSampleBeginOffset);
			//采样结束偏移
			statsTag.setSampleEndOffset(props.nSampleEndOffset);
			//采样开始月天
			statsTag.setSampleMonthBeginDay(props.nSampleMonthBeginDay);
			//采样结束月天
			statsTag.setSampleMonthEndDay(props.nSampleMonthEndDay);
			//是否开始时间戳
			if (props.bBeginTimeStamp == 0) {
				// Only 0 means false; any other value, such as 2 or 255, sets true.
				statsTag.setBeginTimeStamp(false);
			} else {
				statsTag.setBeginTimeStamp(true);
			}
			//时间戳偏移
			statsTag.setTimeStampOffset(props.nTimeStampOffset);
			//扫描周期
			statsTag.setScanPeriod(props.nScanPeriod);
			//过滤百分比
			statsTag.setPctGood(props.fPctGood);
			//过滤表达式
			statsTag.setFilterExpr(props.szFilterExpr);
			//过滤剔除坏质量模式
			statsTag.setDropBadMode(props.nDropBadMode);
			//计数参数1
			statsTag.setCountParam1(props.dCountParam1);
			//计数参数2
			statsTag.setCountParam2(props.dCountParam2);
			//采样时间参考
			statsTag.setSampleType(props.nSampleType);
			//插值偏移
			statsTag.setInterpOffset(props.nInterpOffset);
			//插值周期
			statsTag.setInterpPeriod(props.nInterpPeriod);
			//转换类型
			statsTag.setConversionType(props.nConversionType);
			//转换
			statsTag.setConversion(props.dConversion);
			//过滤不满足时计数模式
			statsTag.setFilterFailMode(props.nFilterFailMode);
			//计算周期
			statsTag.setCalcPeriod(props.nCalcPeriod);
			//是否重置
			if (props.bReset == 0) {
				// The same rule applies: zero is false and every other value is true.
				statsTag.setReset(false);
			} else {
				statsTag.setReset(true);
			}
			//表达式中，直接使用bad质量数据
			if (props.bUseBadValue == 0) {
				statsTag.setUseBadValue(false);
			} else {
				statsTag.setUseBadValue(true);
			}
			//标签名
			statsTag.setName(props.tagName);
			//标签简要描述
			statsTag.setDesc(props.description);
			//标签号
			statsTag.setId(props.nTagID);
			//数据类型
			statsTag.setTagDataType((com.pribeto.hdsdk.common.HDTagDataType) props.nTagType);
			//标签类别
			statsTag.setTagClass(props.nTagClass);
			//标签存档
			if (props.bArchiving == 0) {
				statsTag.setArchiving(false);
			} else {
				// The dates that follow are cast from uint back to int. In the default unchecked
				// context 3000000000 becomes -1294967296, and the uint cast in transToStatsTagProp
				// restores 3000000000.
				statsTag.setArchiving(true);
			}
			//更改记录的时间
			statsTag.setChangeDate((int) props.nChangeDate);
			//修改者名称
			statsTag.setChanger(props.changer);
			//偏差压缩
			statsTag.setCompDev(props.fCompDev);
			//压缩max
			statsTag.setCompMaxTime(props.nCompMaxTime);
			//压缩算法
			statsTag.setCompType(props.nCompType);
			//创建时间
			statsTag.setCreationDate((int) props.nCreationDate);
			//创建者名称
			statsTag.setCreator(props.creater);
			//数字集的名称
			statsTag.setDigitalSet(props.digitalSet);
			//数据项量纲
			statsTag.setEngUnits(props.engUnits);
			//偏差异常值
			statsTag.setExcDev(props.fExcDev);
			//异常max
			statsTag.setExcMaxTime(props.nExcMaxTime);
			//最小值
			statsTag.setMinValue(props.fMinValue);
			//记录的存取权限
			statsTag.setRecAccess(props.nRecAccess);
			//记录读写用户组
			statsTag.setRecOperateGroup(props.recNormalGroup);
			//记录的属主的用户组ID
			statsTag.setRecOwnerGroup(props.recOwnerGroup);
			//是否采集数据
			if (props.bScan == 0) {
				// Scan follows the same rule, where zero is false and anything else is true.
				statsTag.setScan(false);
			} else {
				statsTag.setScan(true);
			}
			//量程
			statsTag.setSpan(props.fSpan);
			//标签存取权限
			statsTag.setTagAccess(props.nTagAccess);
			//标签读写用户组
			statsTag.setTagOperateGroup(props.tagNormalGroup);
			//标签属主的用户组ID
			statsTag.setTagOwnerGroup(props.tagOwnerGroup);
			//点故障类型
			statsTag.setTagAvaliable(props.nTagAvaliable);
			// nOpcState goes back through setTagOpcRelease, mirroring the getTagOpcRelease call in
			// transToStatsTagProp.
			statsTag.setTagOpcRelease(props.nOpcState);
			//依测量或计算类型
			statsTag.setImvString(props.imvString);
			//扩展串1
			statsTag.setExtString1(props.extString1);
			//扩展串2
			statsTag.setExtString2(props.extString2);
			return statsTag;
		}
		
		/// <summary>
		/// Formats the ID in decimal through the {0:d} specifier, followed by name, type and class;
		/// an ID of 42 prints as ID=42.
		/// </summary>
		public override string ToString() {
			return string.Format ("[HDStatsTag ID={0:d} Name={1} Type={2} Class={3}]", getId(), getName(), getType(), getTagClass());
		}
	}
}
