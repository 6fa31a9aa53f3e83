/*
 * Calls each manager with an argument its rules forbid and expects HDSdkException carrying
 * GENERAL_ERROR. Tag id 1 and the record's second are arbitrary, because the refusal depends on
 * the argument alone.
 */
using System;
using com.pribeto.hdsdk;
using com.pribeto.hdsdk.adapter;
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.domain.data;
using com.pribeto.hdsdk.exception;
using Xunit;

namespace Tests.hdsdk
{
    /// <summary>
    /// The argument rules the managers check before any native call: each is refused with GENERAL_ERROR.
    /// </summary>
    public class ArgumentRulesTests
    {
        private readonly HDDataManager manager = new HDDataManager();

        /// <summary>
        /// Checks the error code as well as the type, so an exception raised for another reason
        /// does not pass.
        /// </summary>
        private static void AssertRefused(Action call)
        {
            HDSdkException e = Assert.Throws<HDSdkException>(call);
            Assert.Equal(HDSdkConstants.GENERAL_ERROR, e.getErrorNum());
        }

        /// <summary>
        /// Record at second 1000 with the given value; only the value matters to the writer checks.
        /// </summary>
        private static HDDataRecord Record(string value)
        {
            HDDataRecord record = new HDDataRecord();
            record.setSecond(1000);
            record.setValueStr(value);
            return record;
        }

        [Fact]
        public void ProviderRefusesReversedRegionZeroIntervalAndBadCount()
        {
            HDDataProvider provider = manager.getDataProvider();
            DateTime now = DateTime.UtcNow;
            int errCode = 0;
            // The region ends an hour before it starts.
            AssertRefused(() => provider.QueryRawRecords(1, new HDTimeRegion(now, now.AddHours(-1), true, true)));
            AssertRefused(() => provider.GetRawRecordsCount(1, new HDTimeRegion(now, now.AddHours(-1), true, true)));
            // A zero interval between points.
            AssertRefused(() => provider.QueryInterpRecordsByMode(1, now.AddHours(-1), now, 0, HDInterpolationMode.LINEAR, ref errCode));
            // Both a count of 0 and a count of 65536 are refused.
            AssertRefused(() => provider.QueryRawRecordsByCount(1, now, true, 0));
            AssertRefused(() => provider.QueryRawRecordsByCount(1, now, true, 65536));
        }

        [Fact]
        public void WriterRefusesNullRecordsAndMismatchedArrays()
        {
            HDDataWriter writer = manager.getDataWriter();
            int errCode = 0;
            // A null record, then a record whose value string is null.
            AssertRefused(() => writer.saveSnapshot(1, null));
            AssertRefused(() => writer.saveSnapshot(1, Record(null)));
            // Tag id and record arrays of different lengths, either way round, then an empty
            // record array.
            AssertRefused(() => writer.saveTagsSnapshots(new uint[] { 1, 2 }, new[] { Record("1") }, ref errCode));
            AssertRefused(() => writer.saveTagsDisorderSnapshots(new uint[] { 1 }, new[] { Record("1"), Record("2") }, ref errCode));
            AssertRefused(() => writer.saveDisorderSnapshots(1, new HDDataRecord[0], ref errCode));
        }

        [Fact]
        public void TagManagerRefusesEmptyNamesAndConditions()
        {
            HDTagManager tags = manager.getTagManager();
            // Empty and null names, then an empty condition array.
            AssertRefused(() => tags.getBasicTagByName(""));
            AssertRefused(() => tags.deleteTagByName(null));
            AssertRefused(() => tags.isTagNameExist(""));
            AssertRefused(() => tags.queryBasicTagsByConds(new HDQueryTagCondition[0], new HDMask(0, 0)));
        }

        [Fact]
        public void UserManagerRefusesOverlongAndEmptyNames()
        {
            HDUserManager users = manager.getUserManager();
            // One character past USERNAME_MAX_LENGTH.
            string tooLong = new string('u', HDSdkConstants.USERNAME_MAX_LENGTH + 1);
            AssertRefused(() => users.deleteUser(tooLong));
            AssertRefused(() => users.modifyUserPassword(tooLong, "old", "new"));
            // An empty old password, then a null user.
            AssertRefused(() => users.modifyUserPassword("admin", "", "new"));
            AssertRefused(() => users.addUser(null));
        }
    }
}
