/*
 * Extends the common tag properties with calculation settings and maps the full set to and from
 * the native CalcTagProp structure. transToCalcTagProp reads each getter into a new structure, and
 * getCalcTagFromAllProps reads the structure into a fresh object. The two methods cover the same
 * fields in opposite directions. Booleans travel as bytes, enums as integers and the two dates as
 * unsigned integers.
 */
namespace com.pribeto.hdsdk.core {
	/// <summary>
	/// Calculation tag: adds the calculation settings to the common tag properties and converts the
	/// whole set to and from the native CalcTagProp structure.
	/// </summary>
	public class HDCalcTag : com.pribeto.hdsdk.domain.data.HDCommonTagProp {
		/// <summary>
		/// Stored as the enum but sent to the native side as a single byte.
		/// </summary>
		private com.pribeto.hdsdk.common.HDCalcMode nCalcMode;
		private int nCalcPeriod;
		private string szCalcExpr;
		private bool bCalcHistory;
		/// <summary>
		/// Start and end dates are plain ints copied to and from the native structure unchanged;
		/// this class assigns them no unit or range.
		/// </summary>
		private int nCalcStartDate;
		private int nCalcEndDate;
		private bool bHaveEndTime;
		private string szSourceTagName;
		
		public com.pribeto.hdsdk.common.HDCalcMode getCalcMode() {
			return nCalcMode;
		}
		
		public void setCalcMode(com.pribeto.hdsdk.common.HDCalcMode nCalcMode) {
			this.nCalcMode = nCalcMode;
		}
		
		public int getCalcPeriod() {
			return nCalcPeriod;
		}
		
		public void setCalcPeriod(int nCalcPeriod) {
			this.nCalcPeriod = nCalcPeriod;
		}
		
		public string getCalcExpr() {
			return szCalcExpr;
		}
		
		public void setCalcExpr(string szCalcExpr) {
			this.szCalcExpr = szCalcExpr;
		}
		
		public bool isCalcHistory() {
			return bCalcHistory;
		}
		
		public void setCalcHistory(bool bCalcHistory) {
			this.bCalcHistory = bCalcHistory;
		}
		
		public int getCalcStartDate() {
			return nCalcStartDate;
		}
		
		public void setCalcStartDate(int nCalcStartDate) {
			this.nCalcStartDate = nCalcStartDate;
		}
		
		public int getCalcEndDate() {
			return nCalcEndDate;
		}
		
		public void setCalcEndDate(int nCalcEndDate) {
			this.nCalcEndDate = nCalcEndDate;
		}
		
		public bool isHaveEndTime() {
			return bHaveEndTime;
		}
		
		public void setHaveEndTime(bool bHaveEndTime) {
			this.bHaveEndTime = bHaveEndTime;
		}
		
		public string getSourceTagName() {
			return szSourceTagName;
		}
		
		public void setSourceTagName(string szSourceTagName) {
			this.szSourceTagName = szSourceTagName;
		}
		
		/// <summary>
		/// 计算点转换为计算点属性结构体
		/// </summary>
		public com.pribeto.hdsdk.adapter.CalcTagProp transToCalcTagProp() {
			com.pribeto.hdsdk.adapter.CalcTagProp props = new com.pribeto.hdsdk.adapter.CalcTagProp();
			// Narrowing to byte keeps only the low eight bits, so modes numbered above 255 would
			// not survive the conversion.
			props.nCalcMode = (byte)getCalcMode();
			props.nCalcPeriod = getCalcPeriod();
			props.szCalcExpr = getCalcExpr();
			// Flags become byte 1 or 0 here, which the reverse mapping reads back as true or
			// false.
			props.bCalcHistory = (byte)(isCalcHistory() ? 1 : 0);
			props.nCalcStartDate = getCalcStartDate();
			props.nCalcEndDate = getCalcEndDate();
			props.bHaveEndTime = (byte)(isHaveEndTime() ? 1 : 0);
			props.szSourceTagName = getSourceTagName();
			props.bArchiving = (byte)(isArchiving() ? 1 : 0);
			// The int dates are cast to uint in the default unchecked context, so -1 becomes
			// 4294967295, and the reverse cast turns it back into -1.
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
			props.nParam1 = getParam1();
			props.nParam2 = getParam2();
			props.nParam3 = getParam3();
			props.nParam4 = getParam4();
			props.nParam5 = getParam5();
			props.nRecAccess = getRecAccess();
			// The operate-group properties feed the native fields named recNormalGroup and
			// tagNormalGroup.
			props.recNormalGroup = getRecOperateGroup();
			props.recOwnerGroup = getRecOwnerGroup();
			props.bScan = (byte)(isScan() ? 1 : 0);
			props.fSpan = getSpan();
			props.nTagAccess = getTagAccess();
			// Tag class, data type, availability and OPC state go out as the int values of their
			// enums.
			props.nTagClass = (int)getTagClass();
			props.nTagID = getId();
			props.tagName = getName();
			props.tagNormalGroup = getTagOperateGroup();
			props.tagOwnerGroup = getTagOwnerGroup();
			props.nTagType = (int)getType();
			props.nTagAvaliable = (int)getTagAvaliable();
			props.nOpcState = (int)getTagOpcRelease();
			props.imvString = getImvString();
			props.extString1 = getExtString1();
			props.extString2 = getExtString2();
			return props;
		}
		
		/// <summary>
		/// Builds a new calculation tag from a native structure; any nonzero flag byte reads as true.
		/// </summary>
		public static com.pribeto.hdsdk.core.HDCalcTag getCalcTagFromAllProps(com.pribeto.hdsdk.adapter.CalcTagProp props) {
			com.pribeto.hdsdk.core.HDCalcTag calcTag = new com.pribeto.hdsdk.core.HDCalcTag();
			// Enum casts from native integers keep any number as is, even one with no named
			// member.
			calcTag.setCalcMode((com.pribeto.hdsdk.common.HDCalcMode) props.nCalcMode);
			calcTag.setCalcPeriod(props.nCalcPeriod);
			calcTag.setCalcExpr(props.szCalcExpr);
			calcTag.setCalcHistory(props.bCalcHistory != 0);
			calcTag.setCalcStartDate(props.nCalcStartDate);
			calcTag.setCalcEndDate(props.nCalcEndDate);
			calcTag.setHaveEndTime(props.bHaveEndTime != 0);
			calcTag.setSourceTagName(props.szSourceTagName);
			calcTag.setArchiving(props.bArchiving != 0);
			calcTag.setChangeDate((int) props.nChangeDate);
			calcTag.setChanger(props.changer);
			calcTag.setCompDev(props.fCompDev);
			calcTag.setCompMaxTime(props.nCompMaxTime);
			calcTag.setCompType(props.nCompType);
			calcTag.setCreationDate((int) props.nCreationDate);
			calcTag.setCreator(props.creater);
			calcTag.setDesc(props.description);
			calcTag.setDigitalSet(props.digitalSet);
			calcTag.setEngUnits(props.engUnits);
			calcTag.setExcDev(props.fExcDev);
			calcTag.setExcMaxTime(props.nExcMaxTime);
			calcTag.setMinValue(props.fMinValue);
			calcTag.setParam1(props.nParam1);
			calcTag.setParam2(props.nParam2);
			calcTag.setParam3(props.nParam3);
			calcTag.setParam4(props.nParam4);
			calcTag.setParam5(props.nParam5);
			calcTag.setRecAccess(props.nRecAccess);
			calcTag.setRecOperateGroup(props.recNormalGroup);
			calcTag.setRecOwnerGroup(props.recOwnerGroup);
			calcTag.setScan(props.bScan != 0);
			calcTag.setSpan(props.fSpan);
			calcTag.setTagAccess(props.nTagAccess);
			// These calls use the int overloads in HDCommonTagProp, which cast the class and data
			// type to their enums.
			calcTag.setTagClass(props.nTagClass);
			calcTag.setId(props.nTagID);
			calcTag.setName(props.tagName);
			calcTag.setTagOperateGroup(props.tagNormalGroup);
			calcTag.setTagOwnerGroup(props.tagOwnerGroup);
			calcTag.setTagDataType(props.nTagType);
			calcTag.setTagAvaliable(props.nTagAvaliable);
			calcTag.setTagOpcRelease(props.nOpcState);
			calcTag.setImvString(props.imvString);
			calcTag.setExtString1(props.extString1);
			calcTag.setExtString2(props.extString2);
			return calcTag;
		}
		
		/// <summary>
		/// The d format prints the unsigned ID in decimal; the type and class print as enum names
		/// or numbers.
		/// </summary>
		public override string ToString() {
			return string.Format ("[HDCalcTag ID={0:d} Name={1} Type={2} Class={3}]", getId(), getName(), getType(), getTagClass());
		}
	}
}
