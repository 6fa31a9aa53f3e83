/*
 * Drives the historian SDK one job at a time. xUnit builds a new instance for each test, and its
 * constructor connects and logs in as admin. Tests then create tags through HDTagManager, write
 * records with HDDataWriter, and read them back through HDDataProvider, HDDataAna, HDUserManager
 * or the snapshot callback. The tag store persists across tests in the process, so each test uses
 * its own tag names, since adding a name twice throws. Records sit at T0 plus multiples of ten
 * seconds, so each expected value can be traced to its time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.pribeto.hdsdk;
using com.pribeto.hdsdk.adapter;
using com.pribeto.hdsdk.alarm;
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.core;
using com.pribeto.hdsdk.domain.data;
using com.pribeto.hdsdk.exception;
using Xunit;

namespace Tests.hdsdk
{
    /// <summary>
    /// One test a job of hdsdk, through the managers as a user calls them, against the historian stand-in.
    /// </summary>
    public class HistorianJobTests
    {
        /// <summary>
        /// Base second for every written record, counted from HDSdkConstants.BASETIME.
        /// </summary>
        private const long T0 = 1700000000;
        private readonly HDDataManager manager = new HDDataManager();
        private readonly HDTagManager tags;

        public HistorianJobTests()
        {
            HDConnectionStruct conn = new HDConnectionStruct();
            conn.szAddress = "127.0.0.1";
            conn.nPort = 5678;
            conn.nTimeout = 5;
            // Connect and login must both return SUCCESS before any manager is used; the login
            // sets the current user that ConnectAndLogIn checks.
            Assert.Equal(HDSdkConstants.SUCCESS, ConnectionAdapter.nt3_connect(ref conn));
            Assert.Equal(HDSdkConstants.SUCCESS, ConnectionAdapter.sc3_login("admin", "admin"));
            tags = manager.getTagManager();
        }

        /// <summary>
        /// Builds a record at a given second with a fixed quality and its value as text. The text
        /// is read by the tag's data type; for example, an INT32 tag's callback sees 42 from "42".
        /// PaneTests reuses it to seed its data.
        /// </summary>
        internal static HDDataRecord Rec(long second, string value)
        {
            HDDataRecord record = new HDDataRecord();
            record.setSecond(second);
            record.setQuality(192);
            record.setValueStr(value);
            return record;
        }

        /// <summary>
        /// DateTime for a record second, so At(T0 + 10) is the time of the second record AddBasic
        /// writes.
        /// </summary>
        private static DateTime At(long second)
        {
            return HDSdkConstants.BASETIME.AddSeconds(second);
        }

        /// <summary>
        /// Adds the tag with every basic property in the mask and the unit m3/h. It then writes the
        /// values at T0, T0+10, T0+20 and so on through saveSnapshot, which needs rising times. It
        /// throws if the name already exists.
        /// </summary>
        private uint AddBasic(string name, HDTagDataType type, params string[] values)
        {
            HDTag tag = new HDTag();
            tag.setName(name);
            tag.setTagDataType(type);
            tag.setEngUnits("m3/h");
            tags.addBasicTag(tag, new HDMask(HDBasicTagPropMask.BASICTAG_ALL_PROP, HDBasicTagPropMask.BASICTAG_ALL_PROP));
            uint id = tags.getTagIDByTagName(name);
            for (int i = 0; i < values.Length; i++)
                manager.getDataWriter().saveSnapshot(id, Rec(T0 + 10 * i, values[i]));
            return id;
        }

        private static string[] Values(IEnumerable<HDDataRecord> records)
        {
            return records.Select(r => r.getValueStr()).ToArray();
        }

        /// <summary>
        /// One query condition made of a property id, a relation and the compared value as text.
        /// </summary>
        private static HDQueryTagCondition Cond(int id, HDQueryRelation relation, string value)
        {
            HDQueryTagCondition cond = new HDQueryTagCondition();
            cond.setTagPropID(id);
            cond.setQueryRelation(relation);
            cond.setQueryValue(value);
            return cond;
        }

        [Fact]
        public void ConnectAndLogInMakesTheUserCurrent()
        {
            Assert.Equal("admin", manager.getUserManager().getCurrentLogUserName());
        }

        [Fact]
        public void BasicTagLifecycle()
        {
            uint id = AddBasic("job.basic", HDTagDataType.INT32);
            Assert.True(tags.isTagNameExist("job.basic"));
            Assert.Equal(HDTagDataType.INT32, tags.getTagDataType(id));
            HDTag tag = tags.getBasicTagByName("job.basic");
            Assert.Equal(id, tag.getId());
            Assert.Equal(HDTagClass.BASIC, tag.getTagClass());
            Assert.Equal("job.basic", tags.getBasicTagById(id).getName());

            tag.setDesc("pump flow");
            tag.setEngUnits("l/s");
            tag.setDataOrder(HDCollectorDataOrder.ORDER_21);
            // The mask names only the descriptor and the data order. The new description and order
            // are stored, while l/s is ignored and the m3/h from AddBasic remains.
            tags.modifyBasicTag(tag, new HDMask(HDBasicTagPropMask.TAG_COMM_PROP_DESCRIPTOR, HDBasicTagPropMask.TAG_EXT_PROP_DATA_ORDER));
            HDTag changed = tags.getBasicTagById(id);
            Assert.Equal("pump flow", changed.getDesc());
            Assert.Equal(HDCollectorDataOrder.ORDER_21, changed.GetDataOrder());
            Assert.Equal("m3/h", changed.getEngUnits());

            tags.deleteTagByName("job.basic");
            Assert.False(tags.isTagNameExist("job.basic"));
        }

        [Fact]
        public void AlarmStatsAndCalcTagsAddGetModify()
        {
            HDAlarmTag alarm = new HDAlarmTag();
            alarm.setName("job.alarm");
            alarm.setM_test1("HI > 80");
            alarm.setM_nTimeDeadBand(5);
            tags.addAlarmTag(alarm, new HDMask(HDBasicTagPropMask.BASICTAG_ALL_PROP, HDAlarmTagPropMask.ALARMTAG_ALL_PROP));
            alarm = tags.getAlarmTagByName("job.alarm");
            Assert.Equal(HDTagClass.ALARM, alarm.getTagClass());
            Assert.Equal("HI > 80", alarm.getM_test1());
            alarm.setM_test1("HI > 90");
            alarm.setM_nTimeDeadBand(9);
            // Only the TEST1 extension bit is in the mask. The test text changes to HI > 90, while
            // the dead band stays 5 despite the 9 set above.
            tags.modifyAlarmTag(alarm, new HDMask(0, HDAlarmTagPropMask.ALARM_TAG_EXT_PROP_TEST1));
            alarm = tags.getAlarmTagById(alarm.getId());
            Assert.Equal("HI > 90", alarm.getM_test1());
            Assert.Equal(5, alarm.getM_nTimeDeadBand());

            HDStatsTag stats = new HDStatsTag();
            stats.setName("job.stats");
            stats.setSourceTagName("job.alarm");
            stats.setSampleInterval(60);
            tags.addStatsTag(stats, new HDMask(HDBasicTagPropMask.BASICTAG_ALL_PROP, HDStatsTagPropMask.STATSTAG_ALL_PROP));
            stats = tags.getStatsTagByName("job.stats");
            Assert.Equal(HDTagClass.STATS, stats.getTagClass());
            stats.setSampleInterval(120);
            // The full stats mask stores the new interval of 120.
            tags.modifyStatsTag(stats, new HDMask(0, HDStatsTagPropMask.STATSTAG_ALL_PROP));
            Assert.Equal(120, tags.getStatsTagById(stats.getId()).getnSampleInterval());

            HDCalcTag calc = new HDCalcTag();
            calc.setName("job.calc");
            calc.setCalcExpr("'job.alarm' * 2");
            tags.addCalcTag(calc, new HDMask(HDBasicTagPropMask.BASICTAG_ALL_PROP, HDCalcTagPropMask.CALCTAG_ALL_PROP));
            calc = tags.getCalcTagByName("job.calc");
            Assert.Equal(HDTagClass.CALC, calc.getTagClass());
            calc.setCalcExpr("'job.alarm' + 1");
            // The CALC_EXPR bit alone stores the new expression.
            tags.modifyCalcTag(calc, new HDMask(0, HDCalcTagPropMask.CALC_TAG_EXT_PROP_CALC_EXPR));
            Assert.Equal("'job.alarm' + 1", tags.getCalcTagById(calc.getId()).getCalcExpr());
        }

        [Fact]
        public void QueryTagsByConditionsForEachClass()
        {
            AddBasic("cond.a1", HDTagDataType.INT32);
            AddBasic("cond.a2", HDTagDataType.FLOAT64);
            AddBasic("cond.b1", HDTagDataType.FLOAT64);
            HDMask all = new HDMask(HDBasicTagPropMask.BASICTAG_ALL_PROP, 0);
            // Conditions combine: the name pattern matches cond.a1 and cond.a2, and the type
            // condition then keeps only cond.a2. cond.b1 fails the name pattern.
            List<HDTag> found = tags.queryBasicTagsByConds(new[] {
                Cond(HDQueryTagItemID.TAG_QUERY_ID_TAG_NAME, HDQueryRelation.LIKE, "cond.a?"),
                Cond(HDQueryTagItemID.TAG_QUERY_ID_TAG_TYPE, HDQueryRelation.GREATER, "3") }, all);
            Assert.Equal(new[] { "cond.a2" }, found.Select(t => t.getName()).ToArray());

            HDAlarmTag alarm = new HDAlarmTag();
            alarm.setName("cond.alarm");
            alarm.setM_nTimeDeadBand(30);
            tags.addAlarmTag(alarm, new HDMask(HDBasicTagPropMask.BASICTAG_ALL_PROP, HDAlarmTagPropMask.ALARMTAG_ALL_PROP));
            // The other tags that AlarmStatsAndCalcTagsAddGetModify adds to the shared store don't
            // match these conditions. job.alarm keeps a dead band of 5, job.stats an interval of
            // 120, and job.calc's expression never names cond.a1.
            Assert.Single(tags.queryAlarmTagsByConds(new[] {
                Cond(HDQueryTagItemID.TAG_QUERY_ID_TIME_DEADBAND, HDQueryRelation.GREATER_AND_EQUAL, "30") }, all));

            HDStatsTag stats = new HDStatsTag();
            stats.setName("cond.stats");
            stats.setSampleInterval(600);
            tags.addStatsTag(stats, new HDMask(HDBasicTagPropMask.BASICTAG_ALL_PROP, HDStatsTagPropMask.STATSTAG_ALL_PROP));
            Assert.Single(tags.queryStatsTagsByConds(new[] {
                Cond(HDQueryTagItemID.TAG_QUERY_ID_ST_SAMPLE_INTERVAL, HDQueryRelation.EQUAL, "600") }, all));

            HDCalcTag calc = new HDCalcTag();
            calc.setName("cond.calc");
            calc.setCalcExpr("'cond.a1' * 3");
            tags.addCalcTag(calc, new HDMask(HDBasicTagPropMask.BASICTAG_ALL_PROP, HDCalcTagPropMask.CALCTAG_ALL_PROP));
            Assert.Equal("cond.calc", tags.queryCalcTagsByConds(new[] {
                Cond(HDQueryTagItemID.TAG_QUERY_ID_CA_CALC_EXPR, HDQueryRelation.LIKE, "*cond.a1*") }, all).Single().getName());
        }

        [Fact]
        public void AllTagsPropsAndBasicInfoByNames()
        {
            uint id = AddBasic("info.flow", HDTagDataType.FLOAT32);
            int tagNum = 0;
            // tagNum is set by reference to the number of tags returned, so it equals the list
            // size.
            List<HDCommonTagProp> all = tags.queryAllTagsProp(HDBasicTagPropMask.BASICTAG_ALL_PROP, ref tagNum);
            Assert.Equal(tagNum, all.Count);
            Assert.Equal("m3/h", all.Single(t => t.getName() == "info.flow").getEngUnits());

            // Each result pairs a tag's id and type with a per-name code. A missing name gets
            // EC_TAGNAME_NOT_EXIST in its own slot instead of throwing.
            var infos = tags.queryTagsBasicInfoByName(new[] { "info.flow", "info.none" }, 2);
            Assert.Equal(id, infos[0].Key.id);
            Assert.Equal(HDTagDataType.FLOAT32, infos[0].Key.tagDataType);
            Assert.Equal(HDSdkConstants.SUCCESS, infos[0].Value);
            Assert.Equal(HDSdkConstants.EC_TAGNAME_NOT_EXIST, infos[1].Value);
        }

        [Fact]
        public void WriteSnapshotBatchDisorderAndModify()
        {
            uint a = AddBasic("write.a", HDTagDataType.INT32, "1");
            uint b = AddBasic("write.b", HDTagDataType.STRING, "one");
            HDDataWriter writer = manager.getDataWriter();
            // Passing codes[0] by ref hands the writer the start of a per-tag code array;
            // StandInErrorsBecomeSdkExceptions shows the later slots being filled too.
            int[] codes = new int[2];
            Assert.Equal(HDSdkConstants.SUCCESS, writer.saveTagsSnapshots(new[] { a, b }, new[] { Rec(T0 + 20, "2"), Rec(T0 + 20, "two") }, ref codes[0]));
            // The earlier times go through the disorder calls because saveSnapshot refuses a time
            // before the latest record. Tag a ends with T0 "1", T0+5 "5", T0+10 "10", T0+15 "15"
            // (rewritten below to "150") and T0+20 "2".
            Assert.Equal(HDSdkConstants.SUCCESS, writer.saveDisorderSnapshots(a, new[] { Rec(T0 + 5, "5"), Rec(T0 + 15, "15") }, ref codes[0]));
            Assert.Equal(HDSdkConstants.SUCCESS, writer.saveTagsDisorderSnapshots(new[] { a, b }, new[] { Rec(T0 + 10, "10"), Rec(T0 + 10, "ten") }, ref codes[0]));
            writer.modifyRawRecord(a, Rec(T0 + 15, "150"));

            HDTimeRegion region = new HDTimeRegion(At(T0), At(T0 + 20), true, true);
            // Raw records come back in time order, not in write order.
            Assert.Equal(new[] { "1", "5", "10", "150", "2" }, Values(manager.getDataProvider().QueryRawRecords(a, region)));
            Assert.Equal(new[] { "one", "ten", "two" }, Values(manager.getDataProvider().QueryRawRecords(b, region)));
        }

        [Fact]
        public void RawRecordsByRangeCountAndBackwardCount()
        {
            uint id = AddBasic("raw.a", HDTagDataType.FLOAT64, "0", "10", "20", "30");
            HDDataProvider provider = manager.getDataProvider();
            // Records 0, 10, 20 and 30 sit at T0 to T0+30. Both ends included gives three records,
            // both excluded leaves only T0+10, and start excluded with end included counts two.
            Assert.Equal(new[] { "0", "10", "20" }, Values(provider.QueryRawRecords(id, new HDTimeRegion(At(T0), At(T0 + 20), true, true))));
            Assert.Equal(new[] { "10" }, Values(provider.QueryRawRecords(id, new HDTimeRegion(At(T0), At(T0 + 20), false, false))));
            Assert.Equal(2, provider.GetRawRecordsCount(id, new HDTimeRegion(At(T0), At(T0 + 20), false, true)));
            // Backward from T0+25 takes the two newest records before it, newest first. Forward
            // from T0+5 asks for five, but only three exist, and those three are returned.
            Assert.Equal(new[] { "20", "10" }, Values(provider.QueryRawRecordsByCount(id, At(T0 + 25), true, 2)));
            Assert.Equal(new[] { "10", "20", "30" }, Values(provider.QueryRawRecordsByCount(id, At(T0 + 5), false, 5)));
        }

        [Fact]
        public void InterpolatedSeriesAndMultiTagInterpolation()
        {
            uint num = AddBasic("interp.num", HDTagDataType.FLOAT64, "0", "10");
            uint text = AddBasic("interp.text", HDTagDataType.STRING, "low", "high");
            HDDataProvider provider = manager.getDataProvider();
            int err = 0;
            // An interval of 2500 over ten seconds yields five points, so the interval is in
            // milliseconds. Points come newest first, so the line from 0 to 10 reads 10, 7.5, 5,
            // 2.5, 0.
            var linear = provider.QueryInterpRecordsByMode(num, At(T0), At(T0 + 10), 2500, HDInterpolationMode.LINEAR, ref err);
            Assert.Equal(HDSdkConstants.SUCCESS, err);
            Assert.Equal(new[] { "10", "7.5", "5", "2.5", "0" }, linear.Select(p => p.Key.getValueStr()).ToArray());
            // FORWARD holds the earlier record's value: at T0+5 it is still 0, and at T0+10 it
            // becomes 10.
            var previous = provider.QueryInterpRecordsByMode(num, At(T0), At(T0 + 10), 5000, HDInterpolationMode.FORWARD, ref err);
            Assert.Equal(new[] { "10", "0", "0" }, previous.Select(p => p.Key.getValueStr()).ToArray());

            // At T0+5 the numeric tag interpolates to 5, while the string tag keeps its earlier
            // value, low.
            var multi = provider.QueryTagsInterpRecordByMode(new[] { num, text }, At(T0 + 5), HDInterpolationMode.LINEAR, ref err);
            Assert.Equal(new[] { "5", "low" }, multi.Select(p => p.Key.getValueStr()).ToArray());

            // One second before any record nothing can be interpolated. The call reports partial
            // failure, and every per-tag code is below SAVE_SNAPSHOTS_FAILED_PARTLY, the bound
            // these tests use for an error code.
            multi = provider.QueryTagsInterpRecordByMode(new[] { num, text }, At(T0 - 1), HDInterpolationMode.FORWARD, ref err);
            Assert.Equal(HDSdkConstants.QUERY_INTERP_RECORD_FAILED_PARTLY, err);
            Assert.All(multi, p => Assert.True(p.Value < HDSdkConstants.SAVE_SNAPSHOTS_FAILED_PARTLY));
        }

        [Fact]
        public void SnapshotsOfOneAndSeveralTags()
        {
            uint a = AddBasic("snap.a", HDTagDataType.INT16, "3", "4");
            uint b = AddBasic("snap.b", HDTagDataType.STRING, "x", "y");
            uint empty = AddBasic("snap.empty", HDTagDataType.INT32);
            HDDataProvider provider = manager.getDataProvider();
            // The snapshot is the latest record: 4 at T0+10.
            HDDataRecord snapshot = provider.QuerySnapshotByTagID(a);
            Assert.Equal("4", snapshot.getValueStr());
            Assert.Equal(T0 + 10, snapshot.getSecond());
            int err = 0;
            // The tag with no records fails alone. The overall code is
            // SAVE_SNAPSHOTS_FAILED_PARTLY, the other two tags still return their latest values,
            // and the third pair carries a non-success code.
            var all = provider.QuerySnapshotsByTagID(new[] { a, b, empty }, ref err);
            Assert.Equal(HDSdkConstants.SAVE_SNAPSHOTS_FAILED_PARTLY, err);
            Assert.Equal(new[] { "4", "y" }, all.Take(2).Select(p => p.Key.getValueStr()).ToArray());
            Assert.NotEqual(HDSdkConstants.SUCCESS, all[2].Value);
            // A large FLOAT64 value comes back in the same text form it was written in.
            uint big = AddBasic("snap.big", HDTagDataType.FLOAT64, "1E+30");
            Assert.Equal("1E+30", provider.QuerySnapshotByTagID(big).getValueStr());
        }

        [Fact]
        public void StatisticsOverTimeRegions()
        {
            // Eight values at T0 to T0+70 give sum 40, mean 5, max 9, min 2, range 7 and last 9.
            // Squared deviations from 5 are 9, 1, 1, 1, 0, 0, 4 and 16, totalling 32. 32/8 = 4
            // gives 2, so the standard deviation divides by n; dividing by n-1 would give about
            // 2.14.
            uint id = AddBasic("stats.src", HDTagDataType.FLOAT64, "2", "4", "4", "4", "5", "5", "7", "9");
            HDStRelatedParam param = new HDStRelatedParam();
            param.SetTimeRegionParam(1, new[] { new HDTimeRegion(At(T0), At(T0 + 70), true, true) });
            var expected = new Dictionary<HDStatsType, double> {
                { HDStatsType.HD3_STATS_TYPE_MAX, 9 }, { HDStatsType.HD3_STATS_TYPE_MIN, 2 },
                { HDStatsType.HD3_STATS_TYPE_SUM, 40 }, { HDStatsType.HD3_STATS_TYPE_LAST, 9 },
                { HDStatsType.HD3_STATS_TYPE_ARITH_MEAN, 5 }, { HDStatsType.HD3_STATS_TYPE_RANGE, 7 },
                { HDStatsType.HD3_STATS_TYPE_STANDARD_DEVIATION, 2 } };
            // One param object is reused with only its stats type changed between calls; each
            // result is compared to six decimal places.
            foreach (var pair in expected)
            {
                param.SetStatsType(pair.Key);
                Assert.Equal(pair.Value, manager.getDataAna().getTagStatsCalc(id, param), 6);
            }
            // The integral type throws HDSdkException for this data.
            param.SetStatsType(HDStatsType.HD3_STATS_TYPE_INTEGRAL);
            Assert.Throws<HDSdkException>(() => manager.getDataAna().getTagStatsCalc(id, param));
        }

        [Fact]
        public void UsersAddModifyListDelete()
        {
            HDUserManager users = manager.getUserManager();
            users.addUser(new HDUser("operator", "pw1", "shift A"));
            // The password change needs the current password, pw1.
            users.modifyUserPassword("operator", "pw1", "pw2");
            users.modifyUserDescription("operator", "shift B");
            HDUser user = users.getAllUsers().Single(u => u.getUserName() == "operator");
            Assert.Equal("shift B", user.getUserDesc());
            // Logging in as operator with the new password makes operator the current user. The
            // test logs back in as admin before deleting operator.
            Assert.Equal(HDSdkConstants.SUCCESS, ConnectionAdapter.sc3_login("operator", "pw2"));
            Assert.Equal("operator", users.getCurrentLogUserName());
            ConnectionAdapter.sc3_login("admin", "admin");
            users.deleteUser("operator");
            Assert.DoesNotContain(users.getAllUsers(), u => u.getUserName() == "operator");
        }

        [Fact]
        public void ServerVersionIsRead()
        {
            // Any positive version read from the server passes.
            Assert.True(new HDMonitorHandler().queryTagVersion() > 0);
        }

        [Fact]
        public void SnapshotCallbackSeesWrites()
        {
            uint id = AddBasic("callback.a", HDTagDataType.INT32);
            List<int> seen = new List<int>();
            // The tag is INT32, so the callback reads the record's nInt32 field.
            HDDataAdapter.SnapshotCallback callback = (uint tagID, ref HDRecord record) => seen.Add(record.value.nInt32);
            Assert.Equal(HDSdkConstants.SUCCESS, HDDataAdapter.SnRegisterCallback(1, new[] { (int)id }, callback));
            // This write happens while the callback is registered, so seen gets 42. The write of
            // 43 after unregistering must not reach it.
            manager.getDataWriter().saveSnapshot(id, Rec(T0, "42"));
            Assert.Equal(HDSdkConstants.SUCCESS, HDDataAdapter.SnUnregisterCallback());
            manager.getDataWriter().saveSnapshot(id, Rec(T0 + 1, "43"));
            // Keeps the delegate reachable past the unregister call, so the garbage collector
            // cannot reclaim it while native code still holds it.
            GC.KeepAlive(callback);
            Assert.Equal(new[] { 42 }, seen);
        }

        [Fact]
        public void StandInErrorsBecomeSdkExceptions()
        {
            // An unknown name throws with EC_TAGNAME_NOT_EXIST.
            HDSdkException e = Assert.Throws<HDSdkException>(() => tags.getTagIDByTagName("err.none"));
            Assert.Equal(HDSdkConstants.EC_TAGNAME_NOT_EXIST, e.getErrorNum());

            uint id = AddBasic("err.dup", HDTagDataType.INT32, "1", "2");
            // A second add of the same name throws. Error codes here are checked only as being
            // below SAVE_SNAPSHOTS_FAILED_PARTLY.
            e = Assert.Throws<HDSdkException>(() => AddBasic("err.dup", HDTagDataType.INT32));
            Assert.True(e.getErrorNum() < HDSdkConstants.SAVE_SNAPSHOTS_FAILED_PARTLY);

            // err.dup's latest record is at T0+10, so a snapshot at T0+5 is refused.
            e = Assert.Throws<HDSdkException>(() => manager.getDataWriter().saveSnapshot(id, Rec(T0 + 5, "3")));
            Assert.True(e.getErrorNum() < HDSdkConstants.SAVE_SNAPSHOTS_FAILED_PARTLY);

            uint other = AddBasic("err.other", HDTagDataType.INT32, "1");
            // Both slots start at 7, so the checks below prove the writer overwrote each one.
            // other's record at T0+90 succeeds, id's record at T0+5 fails, and the call returns
            // partial failure.
            int[] codes = { 7, 7 };
            Assert.Equal(HDSdkConstants.SAVE_SNAPSHOTS_FAILED_PARTLY, manager.getDataWriter().saveTagsSnapshots(new[] { other, id }, new[] { Rec(T0 + 90, "91"), Rec(T0 + 5, "4") }, ref codes[0]));
            Assert.Equal(HDSdkConstants.SUCCESS, codes[0]);
            Assert.True(codes[1] < HDSdkConstants.SAVE_SNAPSHOTS_FAILED_PARTLY);

            // A wrong old password is refused.
            e = Assert.Throws<HDSdkException>(() => manager.getUserManager().modifyUserPassword("admin", "wrong", "x"));
            Assert.True(e.getErrorNum() < HDSdkConstants.SAVE_SNAPSHOTS_FAILED_PARTLY);
        }
    }
}
