/*
 * Runs the SDK end to end against one server. It connects and logs in, makes sure two archived
 * tags exist, and writes four snapshot rounds about two seconds apart. It then reads them back as
 * raw records, a raw count, linear interpolation, the latest snapshot, and mean and max
 * statistics, lists users and the server version, and disconnects. Every timestamp is whole
 * seconds since HDSdkConstants.BASETIME, so the writes and the queries share one time scale.
 */
using System;
using System.Configuration;
using System.Threading;
using com.pribeto.hdsdk;
using com.pribeto.hdsdk.adapter;
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.core;
using com.pribeto.hdsdk.domain.data;

// hdsdk example: connect, log in, add two tags, write records and read them back.
class Program
{
    static int Main(string[] args)
    {
        HDConnectionStruct conn = new HDConnectionStruct();
        // Command-line arguments take precedence over the address and port app settings;
        // ushort.Parse throws if the chosen port text is missing or not a number from 0 to 65535.
        conn.szAddress = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["address"];
        conn.nPort = ushort.Parse(args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["port"]);
        conn.nTimeout = 5;
        // The native return codes of connect and login are only printed, and the demo carries on
        // whatever they are.
        Console.WriteLine("connect {0}:{1} -> {2}", conn.szAddress, conn.nPort, ConnectionAdapter.nt3_connect(ref conn));
        Console.WriteLine("login admin -> {0}", ConnectionAdapter.sc3_login("admin", "admin"));

        HDDataManager manager = new HDDataManager();
        HDTagManager tags = manager.getTagManager();
        uint floatId = AddTag(tags, "demo.flow", HDTagDataType.FLOAT32);
        uint textId = AddTag(tags, "demo.state", HDTagDataType.STRING);

        DateTime start = DateTime.UtcNow;
        // The cast truncates to a whole second; first stays fixed as the interpolation start while
        // last is overwritten by every write.
        long first = (long)(start - HDSdkConstants.BASETIME).TotalSeconds, last = first;
        string[] states = { "idle", "running", "running", "stopped" };
        for (int i = 0; i < 4; i++)
        {
            // Sleeping 2000 ms before every round except the first keeps the writes on separate
            // seconds; the float values go 10.5, 21, 31.5, 42, formatted with the current culture.
            if (i > 0) Thread.Sleep(2000);
            last = (long)(DateTime.UtcNow - HDSdkConstants.BASETIME).TotalSeconds;
            manager.getDataWriter().saveSnapshot(floatId, Record(last, (10.5 * (i + 1)).ToString()));
            manager.getDataWriter().saveSnapshot(textId, Record(last, states[i]));
            // This throwaway record exists only to format the last timestamp for printing.
            Console.WriteLine("wrote demo.flow={0} demo.state={1} at {2}", 10.5 * (i + 1), states[i], Record(last, "").getTimeStampStr());
        }

        HDDataProvider provider = manager.getDataProvider();
        // The window opens one second early because the first write's second is truncated and can
        // precede start, e.g. start at 12.4 s yields a record at second 12; both ends are closed.
        HDTimeRegion region = new HDTimeRegion(start.AddSeconds(-1), DateTime.UtcNow, true, true);
        foreach (HDDataRecord r in provider.QueryRawRecords(floatId, region))
            Console.WriteLine("raw demo.flow {0} = {1}", r.getTimeStampStr(), r.getValueStr());
        foreach (HDDataRecord r in provider.QueryRawRecords(textId, region))
            Console.WriteLine("raw demo.state {0} = {1}", r.getTimeStampStr(), r.getValueStr());
        Console.WriteLine("raw count demo.flow = {0}", provider.GetRawRecordsCount(floatId, region));

        int errCode = 0;
        DateTime at = HDSdkConstants.BASETIME.AddSeconds(first);
        // Asks for 1000 linear points between the first and last written seconds; errCode receives
        // the overall status, while each pair carries its own point's code in Value.
        foreach (var p in provider.QueryInterpRecordsByMode(floatId, at, HDSdkConstants.BASETIME.AddSeconds(last), 1000, HDInterpolationMode.LINEAR, ref errCode))
            Console.WriteLine("interpolated {0} = {1} (code {2})", p.Key.getTimeStampStr(), p.Key.getValueStr(), p.Value);

        HDDataRecord snapshot = provider.QuerySnapshotByTagID(floatId);
        Console.WriteLine("snapshot demo.flow {0} = {1}", snapshot.getTimeStampStr(), snapshot.getValueStr());

        HDStRelatedParam stats = new HDStRelatedParam();
        // One region serves both statistics; only the stats type changes between the two calls.
        stats.SetTimeRegionParam(1, new[] { region });
        stats.SetStatsType(HDStatsType.HD3_STATS_TYPE_ARITH_MEAN);
        Console.WriteLine("mean demo.flow = {0}", manager.getDataAna().getTagStatsCalc(floatId, stats));
        stats.SetStatsType(HDStatsType.HD3_STATS_TYPE_MAX);
        Console.WriteLine("max demo.flow = {0}", manager.getDataAna().getTagStatsCalc(floatId, stats));

        foreach (HDUser user in manager.getUserManager().getAllUsers())
            Console.WriteLine("user {0} ({1})", user.getUserName(), user.getUserDesc());
        Console.WriteLine("server version = {0}", new HDMonitorHandler().queryTagVersion());
        ConnectionAdapter.nt3_disconnect();
        return 0;
    }

    static uint AddTag(HDTagManager tags, string name, HDTagDataType type)
    {
        // Adds the tag only when the name is free, then looks the ID up by name either way, so a
        // rerun reuses an existing tag with whatever type it already has.
        if (!tags.isTagNameExist(name))
        {
            HDTag tag = new HDTag();
            tag.setName(name);
            tag.setTagDataType(type);
            tag.setArchiving(true);
            tags.addBasicTag(tag, new HDMask(HDBasicTagPropMask.BASICTAG_ALL_PROP, 0));
            Console.WriteLine("added tag {0} ({1})", name, type);
        }
        return tags.getTagIDByTagName(name);
    }

    static HDDataRecord Record(long second, string value)
    {
        HDDataRecord record = new HDDataRecord();
        record.setSecond(second);
        // Every demo record carries quality 192 and its value as text, whatever the tag's data
        // type.
        record.setQuality(192);
        record.setValueStr(value);
        return record;
    }
}
