/*
 * Holds one data point of a tag: a timestamp split into seconds and a sub-second part, a quality
 * code, a data type, the value as a string, and the owning tag's ID and name. getTimeStampStr
 * turns the timestamp into a local-time string; every other member only stores or returns a field.
 */
using System;

using com.pribeto.hdsdk.common;

namespace com.pribeto.hdsdk.domain.data {
	public class HDDataRecord {
		private long second;
		private short microSecond;
		private ushort quality;//数据质量，目前只取最低2bit
		private HDTagDataType dataType;//数据在方法返回时需要根据返回值类型写入valueStr中
		private string valueStr;//目前仅支持解析Int，Real类型数据
		private int belongTagID;
		private string belongTagname;
		
		public string getTimeStampStr() {
			DateTime baseTime = com.pribeto.hdsdk.common.HDSdkConstants.BASETIME;
			// microSecond is added to the millisecond count unchanged, so second = 10 and
			// microSecond = 250 give 10250 ms after BASETIME. AddMilliseconds throws
			// ArgumentOutOfRangeException if the result falls outside the DateTime range.
			long milliSeconds = second * 1000 + microSecond;
			DateTime dt = baseTime.AddMilliseconds(milliSeconds);
			// ToLocalTime treats a Utc or Unspecified value as UTC and leaves a Local one
			// unchanged, so the result depends on the Kind of BASETIME.
			dt = dt.ToLocalTime();
			return dt.ToString("yyyy-MM-dd HH:mm:ss.fff");
		}
		
		public int getBelongTagID() {
			return belongTagID;
		}
		
		public void setBelongTagID(int tagID) {
			this.belongTagID = tagID;
		}
		
		public HDTagDataType getDataType() {
			return dataType;
		}
		
		public void setDataType(HDTagDataType dataType) {
			this.dataType = dataType;
		}
		
		public short getMicroSecond() {
			return microSecond;
		}
		
		public void setMicroSecond(short microSecond) {
			this.microSecond = microSecond;
		}
		
		public ushort getQuality() {
			return quality;
		}
		
		public void setQuality(ushort quality) {
			this.quality = quality;
		}
		
		public long getSecond() {
			return second;
		}
		
		public void setSecond(long second) {
			this.second = second;
		}
		
		public string getValueStr() {
			return valueStr;
		}
		
		public void setValueStr(string valueStr) {
			this.valueStr = valueStr;
		}
		
		public string getBelongTagname() {
			return belongTagname;
		}
		
		public void setBelongTagname(string belongTagname) {
			this.belongTagname = belongTagname;
		}
	}
}
