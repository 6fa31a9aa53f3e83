/*
 * Reads historical tag data through HDDataAdapter: raw records by time range or by count,
 * interpolated values at evenly spaced times or for many tags at one instant, current snapshots,
 * and raw record counts. Most public methods check their arguments, look the tag up through the
 * data manager given at construction to learn its data type, and hand a private helper the work of
 * filling an HDRecord array whose first element goes to the adapter by ref. STRING and BLOB
 * records first get an unmanaged buffer of TAG_STRINGBLOB_LENGTH bytes, registered with an
 * HDAlloc, with its address in pBuf and its size in nLenBuf. A failing return code becomes an
 * HDSdkException carrying that code. Batch queries also accept a partial-failure code and pair
 * each record with its own error code. HDRecordtoDataRecord turns each successfully read HDRecord
 * into a string-valued HDDataRecord.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.pribeto.hdsdk.adapter;
using com.pribeto.hdsdk.domain.data;
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.exception;
using com.pribeto.hdsdk.core;

namespace com.pribeto.hdsdk
{
    /// <summary>
    /// Holds one HDDataManager for tag lookups and a shared logger; each query allocates its own
    /// record arrays and buffers, so calls share no per-query state.
    /// </summary>
    public class HDDataProvider
    {
        /// <summary>
        /// Set only by the public constructor, which rejects null; used to turn a tag ID into its
        /// HDTag so a query knows whether records need string buffers.
        /// </summary>
        private com.pribeto.hdsdk.domain.data.HDDataManager dataMgr;
        /// <summary>
        /// Debug lines mark query entry and exit, warnings report bad arguments or per-record
        /// failures, and errors report failed adapter calls.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(HDDataProvider));

        /// <summary>
        /// 禁用默认构造方法
        /// </summary>
        private HDDataProvider()
        {
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="datamgr">数据管理器</param>
        public HDDataProvider(com.pribeto.hdsdk.domain.data.HDDataManager datamgr)
        {
            // A null manager is refused at once because the tag-based queries all dereference it;
            // the failure is logged and raised with GENERAL_ERROR.
            if (datamgr == null)
            {
                logger.Error("初始化HDDataProvider对象的Manager对象为空！");
                throw new HDSdkException("初始化HDDataProvider对象的Manager对象为空！", HDSdkConstants.GENERAL_ERROR);
            }
            dataMgr = datamgr;
        }

        /// <summary>
        /// 获取tag历史数据 
        /// </summary>
        /// <param name="tagID"></param>
        /// <param name="timeregion"></param>
        /// <returns></returns>
        public List<HDDataRecord> QueryRawRecords(UInt32 tagID, com.pribeto.hdsdk.adapter.HDTimeRegion timeregion)
        {
            logger.Debug("查询Tag点历史原始记录！");
            //参数检查
            if (timeregion == null)
            {
                HDSdkException ex = new HDSdkException("入口参数为空", HDSdkConstants.GENERAL_ERROR);
                logger.Warn("参数为空！");
                throw ex;
            }
            // Equal start and end times pass; only a start strictly later than the end is
            // rejected.
            if (DateTime.Compare(timeregion.getLeftTime(), timeregion.getRightTime()) > 0)
            {
                HDSdkException ex = new HDSdkException("开始时间大于结束时间", HDSdkConstants.GENERAL_ERROR);
                logger.Warn("开始时间大于结束时间！");
                throw ex;
            }

            // 找到tag
            HDTag tag = dataMgr.getTagManager().getBasicTagById(tagID);
            //找到timeregion
            HDTimeRegionStruct trs = timeregion.TransToTimeRegionStruct();
            //获取Tag点类型
            HDTagDataType dataType = tag.getType();

            logger.Debug("查询数据类型Tag点历史原始记录！");
            // query_raw_records looks the tag up again and receives the region already converted
            // to the adapter's struct form.
            return query_raw_records(tagID, trs);
        }

        /// <summary>
        /// 按插值方式批量查询历史记录
        /// </summary>
        /// <param name="tagID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="intervalInMs"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public List<KeyValuePair<HDDataRecord, int>> QueryInterpRecordsByMode(UInt32 tagID,
            DateTime startTime,
            DateTime endTime,
            long intervalInMs,
            HDInterpolationMode mode, ref int nErrCode)
        {
            logger.Debug("查询Tag点历史插值记录！");
            //参数检查
            if (DateTime.Compare(startTime, endTime) > 0)
            {
                HDSdkException ex = new HDSdkException("开始时间大于结束时间", HDSdkConstants.GENERAL_ERROR);
                logger.Warn("开始时间大于结束时间！");
                throw ex;
            }
            // Zero or a negative step is refused because the step is the divisor that sets how
            // many points query_interp_records builds.
            if (intervalInMs <= 0)
            {
                HDSdkException ex = new HDSdkException("时间间隔小于或等于0", HDSdkConstants.GENERAL_ERROR);
                logger.Warn("时间间隔小于或等于0！");
                throw ex;
            }

            //获取Tag对象
            HDTag tag = dataMgr.getTagManager().getBasicTagById(tagID);
            //获取Tag点类型
            HDTagDataType dataType = tag.getType();

            logger.Debug("查询Tag点历史插值记录！");
            // The tag's data type is passed on so the helper gives records string buffers only for
            // STRING or BLOB tags.
            return query_interp_records(tagID, dataType, startTime,
                endTime, intervalInMs, mode, ref nErrCode);
        }

        /// <summary>
        /// Interpolates many tags at one instant in a single adapter call; the result has one entry
        /// per tag ID in input order, each paired with that tag's own error code, and nErrCode
        /// receives the call's overall code.
        /// </summary>
        public List<KeyValuePair<HDDataRecord, int>> QueryTagsInterpRecordByMode(UInt32[] nTagIDs,
            DateTime interpTime, HDInterpolationMode mode, ref int nErrCode)
        {
            logger.Debug("查询多个Tag点某个时间点的插值记录！");

            //初始化
            int tagsCount = nTagIDs.Length;

            // records and nErrors run parallel to nTagIDs, so slot i belongs to tag i. An empty
            // nTagIDs fails at nTagIDs[0] with IndexOutOfRangeException before the adapter is
            // called, and a null one fails at Length.
            HDRecord[] records = new HDRecord[tagsCount];
            int[] nErrors = new int[tagsCount];

            long interp_time = HDSdkUtils.GetMilliSeconds(interpTime);

            //Init values
            for (int i = 0; i < tagsCount; ++i)
            {
                HDTag tag = dataMgr.getTagManager().getBasicTagById(nTagIDs[i]);
                //STRING/BLOB类型数据的长度值处理
                HDTagDataType dataType = tag.getType();

                HDRecord value = new HDRecord();

                // The buffer is registered with the HDAlloc; the record stores only its address as
                // a long in pBuf and its capacity in nLenBuf.
                HDAlloc allocator = new HDAlloc();
                if (dataType == HDTagDataType.STRING || dataType == HDTagDataType.BLOB)
                {
                    value.value.str.nLenBuf = (ushort)HDSdkConstants.TAG_STRINGBLOB_LENGTH;
                    IntPtr p = System.Runtime.InteropServices.Marshal.AllocHGlobal(HDSdkConstants.TAG_STRINGBLOB_LENGTH);
                    allocator.Addptr(p);
                    value.value.str.pBuf = (long)p;
                }
                // The instant, in milliseconds, is split into whole seconds and a remainder: 5123
                // ms gives nSec 5 and nMsec 123.
                value.nSec = (int)(interp_time / 1000);
                value.nMsec = (short)(interp_time % 1000);

                records[i] = value;
            }

            // Here the mode enum's numeric value passes straight through as a byte, whereas
            // query_interp_records sends 0 for LINEAR and 1 for every other mode.
            byte byMode = (byte)mode;
            // The arrays reach the adapter as references to their first elements, and the loop
            // below reads every slot of records and nErrors back.
            int ret = HDDataAdapter.QueryTagsInterpRecordsByMode(byMode, tagsCount, ref nTagIDs[0], ref records[0], ref nErrors[0]);

            // The partial-failure code counts as a usable result, and the per-tag codes in nErrors
            // show which tags succeeded. Any other non-success code aborts the whole batch and
            // leaves nErrCode untouched.
            if (ret != HDSdkConstants.SUCCESS && ret != HDSdkConstants.QUERY_INTERP_RECORD_FAILED_PARTLY)
            {
                HDSdkException ex = new HDSdkException("后台插值数据批量查询报错！", ret);
                logger.Error("后台插值数据批量查询报错！ ErrorCode = " + ret);
                throw ex;
            }

            nErrCode = ret;

            List<KeyValuePair<HDDataRecord, int>> results = new List<KeyValuePair<HDDataRecord, int>>();
            //output
            for (int i = 0; i < tagsCount; ++i)
            {
                HDDataRecord hdrecord = null;
                // A successful slot is converted in full. A failed slot still yields an entry so
                // positions stay aligned with nTagIDs.
                if (nErrors[i] == HDSdkConstants.SUCCESS)
                {
                    HDRecord record = records[i];
                    hdrecord = HDRecordtoDataRecord(nTagIDs[i], record);

                    KeyValuePair<HDDataRecord, int> kv
                        = new KeyValuePair<HDDataRecord, int>(hdrecord, HDSdkConstants.SUCCESS);
                    results.Add(kv);
                }
                else
                {
                    // The placeholder has quality 0 and a value such as [ErrorCode=7] for code 7,
                    // and no owning tag ID. Its type comes from the slot, and its time is the
                    // requested instant set before the call unless the adapter changed it.
                    hdrecord = new HDDataRecord();
                    hdrecord.setDataType((HDTagDataType)records[i].nTagType);
                    hdrecord.setQuality(0);
                    hdrecord.setValueStr("[ErrorCode=" + nErrors[i] + "]");
                    hdrecord.setSecond(records[i].nSec);
                    hdrecord.setMicroSecond(records[i].nMsec);

                    KeyValuePair<HDDataRecord, int> kv
                        = new KeyValuePair<HDDataRecord, int>(hdrecord, nErrors[i]);
                    results.Add(kv);

                    logger.Warn("记录查询错误！ tagid=" + nTagIDs[i] + " ErrorCode=" + nErrors[i]);
                }
            }
            logger.Debug("查询多个Tag点某个时间点的插值记录！returnValue=" + ret);

            return results;
        }

        /// <summary>
        /// 按快照方式查询历史记录
        /// </summary>
        /// <param name="tagID"></param>
        /// <returns></returns>
        public HDDataRecord QuerySnapshotByTagID(UInt32 tagID)
        {
            logger.Debug("查询Tag点快照数据记录！");

            //获取Tag对象
            HDTag tag = dataMgr.getTagManager().getBasicTagById(tagID);
            //获取Tag点类型
            HDTagDataType dataType = tag.getType();

            logger.Debug("查询Tag点历史插值记录！");
            // The data type is needed only to decide whether query_snapshot_records gives the
            // record a string buffer.
            return query_snapshot_records(tagID, dataType);
        }

        /// <summary>
        /// 批量查询数据快照
        /// </summary>
        /// <param name="nTagIDs"></param>
        /// <param name="nErrCode"></param>
        /// <returns></returns>
        public List<KeyValuePair<HDDataRecord, int>> QuerySnapshotsByTagID(UInt32[] nTagIDs, ref int nErrCode)
        {
            // Tags are not looked up here. Every slot gets a TAG_STRINGBLOB_LENGTH-byte buffer
            // whatever its type, so any position has room for a string or blob value.
            int tagsCount = nTagIDs.Length;
            HDRecord[] records = new HDRecord[tagsCount];
            int[] errorcodes = new int[tagsCount];

            for (int i = 0; i < tagsCount; ++i)
            {
                HDAlloc allocator = new HDAlloc();
                records[i].value.str.nLenBuf = (ushort)HDSdkConstants.TAG_STRINGBLOB_LENGTH;
                IntPtr p = System.Runtime.InteropServices.Marshal.AllocHGlobal(HDSdkConstants.TAG_STRINGBLOB_LENGTH);
                allocator.Addptr(p);
                records[i].value.str.pBuf = (long)p;
            }

            // The ID array is passed whole, while records and errorcodes go by reference to their
            // first elements; both are read back in tag order.
            int ret = HDDataAdapter.QueryDataSnapShots(tagsCount, nTagIDs, ref records[0], ref errorcodes[0]);

            // The partial-failure code checked here is accepted, and each tag's own code then
            // decides its entry; any other non-success code throws before nErrCode is set.
            if (ret != HDSdkConstants.SUCCESS && ret != HDSdkConstants.SAVE_SNAPSHOTS_FAILED_PARTLY)
            {
                HDSdkException ex = new HDSdkException("后台快照数据查询报错！", ret);
                logger.Error("后台快照数据查询报错！ ErrorCode = " + ret);
                throw ex;
            }

            nErrCode = ret;

            List<KeyValuePair<HDDataRecord, int>> results = new List<KeyValuePair<HDDataRecord, int>>();

            for (int i = 0; i < tagsCount; ++i)
            {
                HDDataRecord hdrecord = null;

                // Entries are paired as in the interpolation batch, so the list stays
                // index-aligned with nTagIDs. Nothing presets the time fields here, so a
                // placeholder's time is whatever the slot holds after the call.
                if (errorcodes[i] == HDSdkConstants.SUCCESS)
                {
                    HDRecord record = records[i];
                    hdrecord = HDRecordtoDataRecord(nTagIDs[i], record);
                    KeyValuePair<HDDataRecord, int> kv
                        = new KeyValuePair<HDDataRecord, int>(hdrecord, HDSdkConstants.SUCCESS);
                    results.Add(kv);
                }
                else
                {
                    hdrecord = new HDDataRecord();
                    hdrecord.setDataType((HDTagDataType)(records[i].nTagType));
                    hdrecord.setQuality(0);
                    hdrecord.setValueStr("[ErrorCode=" + errorcodes[i] + "]");
                    hdrecord.setSecond(records[i].nSec);
                    hdrecord.setMicroSecond(records[i].nMsec);
                    KeyValuePair<HDDataRecord, int> kv
                        = new KeyValuePair<HDDataRecord, int>(hdrecord, errorcodes[i]);
                    results.Add(kv);
                    logger.Warn("该条记录查询错误！[TagID = " + nTagIDs[i]
                        + " ErrorCode = " + errorcodes[i] + "]");
                }
            }
            return results;
        }

        /// <summary>
        /// 统计存储在历史库中的原始值记录数
        /// </summary>
        /// <param name="tagID"></param>
        /// <param name="timeregion"></param>
        /// <returns></returns>
        public Int32 GetRawRecordsCount(UInt32 tagID, com.pribeto.hdsdk.adapter.HDTimeRegion timeregion)
        {
            logger.Debug("获取原始记录总数！");
            //参数检查
            if (timeregion == null)
            {
                HDSdkException ex = new HDSdkException("入口参数为空", HDSdkConstants.GENERAL_ERROR);
                logger.Warn("参数为空！");
                throw ex;
            }
            // Equal bounds are allowed, and an empty or zero-width region simply yields whatever
            // count the adapter reports.
            if (DateTime.Compare(timeregion.getLeftTime(), timeregion.getRightTime()) > 0)
            {
                HDSdkException ex = new HDSdkException("开始时间大于结束时间", HDSdkConstants.GENERAL_ERROR);
                logger.Warn("开始时间大于结束时间！");
                throw ex;
            }

            // Init
            int nRecordCount = 0;

            // 找到timeregion
            HDTimeRegionStruct trs = timeregion.TransToTimeRegionStruct();

            // 查询
            int ret = HDDataAdapter.ar3_query_raw_records_number(tagID, ref trs, ref nRecordCount);
            // nRecordCount starts at 0 because C# requires a ref argument to be assigned before
            // the call. Only an exact SUCCESS returns the count written back.
            if (ret != HDSdkConstants.SUCCESS)
            {
                HDSdkException ex = new HDSdkException("后台原始值记录个数查询报错！", ret);
                logger.Error("后台插值数据查询报错！ errorcode = " + ret);
                throw ex;
            }

            logger.Debug("记录条数 = " + nRecordCount);
            logger.Debug("获取原始记录总数结束！");
            return nRecordCount;
        }

        /// <summary>
        /// 流式查询
        /// </summary>
        /// <param name="tagID"></param>
        /// <param name="startTime"></param>
        /// <param name="backward"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public List<HDDataRecord> QueryRawRecordsByCount(UInt32 tagID, DateTime startTime,
            bool backward, int recordCount)
        {
            // The count must lie in 1..65535 inclusive, so 0 and 65536 both throw. It then sizes
            // the record array in query_raw_records_by_count.
            logger.Debug("根据记录条数查询Tag点原始记录！");
            // 检查参数
            if (1 > recordCount || 65535 < recordCount)
            {
                HDSdkException ex = new HDSdkException("记录条数必须在1~65535之间！", HDSdkConstants.GENERAL_ERROR);
                logger.Warn("记录条数必须在1~65535之间！");
                throw ex;
            }

            // 得到标签定义
            HDTag tag = dataMgr.getTagManager().getBasicTagById(tagID);
            //匹配数据类型
            HDTagDataType dataType = tag.getType();

            logger.Debug("查询Tag点历史插值记录！");
            // The data type decides whether query_raw_records_by_count allocates string buffers
            // for each slot.
            return query_raw_records_by_count(tagID, dataType, startTime, backward, recordCount);
        }

        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="tagID"></param>
        /// <param name="timeregion"></param>
        /// <returns></returns>
        private List<HDDataRecord> query_raw_records(UInt32 tagID,
            com.pribeto.hdsdk.adapter.HDTimeRegionStruct timeregion)
        {
            // STRING and BLOB tags also pass through this method and get per-record buffers below.
            logger.Debug("查询除String/Blob之外的数据类型原始记录！");

            //得到最终结果
            List<HDDataRecord> ret = new List<HDDataRecord>();

            // 65535 is both the array size and the capacity sent to the adapter by ref. For STRING
            // or BLOB tags, 65535 buffers of TAG_STRINGBLOB_LENGTH bytes are allocated before the
            // query, however few records the range holds.
            int recordCount = 65535;
            //得到tag定义
            HDTag tag = dataMgr.getTagManager().getBasicTagById(tagID);
            //得到数据类型
            HDTagDataType dataType = tag.getType();
            //声明结果对象HDRecord[]
            HDRecord[] records = new HDRecord[recordCount];


            //处理STRING/BLOB类型数据的长度值
            HDAlloc allocator = new HDAlloc();
            if (dataType == HDTagDataType.STRING || dataType == HDTagDataType.BLOB)
            {
                for (int i = 0; i < recordCount; i++)
                {
                    records[i] = new HDRecord();
                    records[i].value.str.nLenBuf = (ushort)HDSdkConstants.TAG_STRINGBLOB_LENGTH;
                    IntPtr p = System.Runtime.InteropServices.Marshal
                        .AllocHGlobal(HDSdkConstants.TAG_STRINGBLOB_LENGTH);
                    allocator.Addptr(p);
                    records[i].value.str.pBuf = (long)p;
                }
            }

            //调用后台方法query_raw_records
            int err = HDDataAdapter.query_raw_records(tagID, ref timeregion, ref recordCount, ref records[0]);
            // Raw queries have no partial-result path: any non-success code throws before anything
            // is converted.
            if (err != HDSdkConstants.SUCCESS)
            {
                HDSdkException ex = new HDSdkException("后台原始数据查询报错！", err);
                logger.Error("后台原始数据查询报错！ errorcode = " + err);
                throw ex;
            }

            // 处理成功就转换数据
            for (int i = 0; i < recordCount; ++i)
            {
                // Only the first recordCount slots, as updated through the ref argument, are
                // converted, in the order the adapter filled them.
                ret.Add(HDRecordtoDataRecord(tagID, records[i]));
            }

            return ret;
        }

        /// <summary>
        /// 查询插值记录
        /// </summary>
        /// <param name="tagID"></param>
        /// <param name="datatype"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="intervalInMs"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        private List<KeyValuePair<HDDataRecord, int>> query_interp_records(UInt32 tagID,
            HDTagDataType datatype,
            DateTime startTime,
            DateTime endTime,
            long intervalInMs,
            HDInterpolationMode mode, ref int nErrCode)
        {
            logger.Debug("查询插值记录!");
            long endMilliseconds = HDSdkUtils.GetMilliSeconds(endTime);
            long startMilliseconds = HDSdkUtils.GetMilliSeconds(startTime);

            double div = (double)(endMilliseconds - startMilliseconds) / intervalInMs;

            // The point count is the step count rounded up, plus one for the end time. From 0 to
            // 2500 ms at 1000 ms, 2.5 rounds to 3, giving 4 points: 0, 1000, 2000 and 2500. From 0
            // to 3000 ms the points are 0, 1000, 2000 and 3000. Equal start and end give a single
            // point.
            Int32 recordCount = (Int32)Math.Ceiling(div) + 1;

            HDRecord[] records = new HDRecord[recordCount];
            int[] errorcodes = new int[recordCount];

            HDAlloc allocator = new HDAlloc();
            // The loop stops one slot short so the last slot always holds the exact end time, even
            // when the step does not divide the range evenly.
            for (int i = 0; i < recordCount - 1; ++i)
            {
                HDRecord value = new HDRecord();
                long interp_time = startMilliseconds + intervalInMs * i;

                // Each point's millisecond timestamp is split the same way as in the batch method:
                // 7250 ms gives nSec 7 and nMsec 250.
                value.nSec = (int)(interp_time / 1000);
                value.nMsec = (short)(interp_time % 1000);

                if (datatype == HDTagDataType.STRING || datatype == HDTagDataType.BLOB)
                {
                    value.value.str.nLenBuf = (ushort)HDSdkConstants.TAG_STRINGBLOB_LENGTH;
                    IntPtr p = System.Runtime.InteropServices.Marshal.AllocHGlobal(HDSdkConstants.TAG_STRINGBLOB_LENGTH);
                    allocator.Addptr(p);
                    value.value.str.pBuf = (long)p;
                }
                records[i] = value;
            }

            HDRecord endvalue = new HDRecord();

            endvalue.nSec = (int)(endMilliseconds / 1000);
            endvalue.nMsec = (short)(endMilliseconds % 1000);
            if (datatype == HDTagDataType.STRING || datatype == HDTagDataType.BLOB)
            {
                endvalue.value.str.nLenBuf = (ushort)HDSdkConstants.TAG_STRINGBLOB_LENGTH;
                IntPtr p = System.Runtime.InteropServices.Marshal.AllocHGlobal(HDSdkConstants.TAG_STRINGBLOB_LENGTH);
                allocator.Addptr(p);
                endvalue.value.str.pBuf = (long)p;
            }
            records[records.Length - 1] = endvalue;

            // Reversing puts the points in descending time order before the adapter sees them. The
            // results keep that order, so the first entry is the end time and the last is the
            // start.
            Array.Reverse(records);

            int modenumber;
            // LINEAR is sent as 0 and every other mode, whatever its enum value, as 1.
            if (HDInterpolationMode.LINEAR == mode)
            {
                modenumber = 0;
            }
            else
            {
                modenumber = 1;
            }

            int ret = HDDataAdapter.QueryInterpRecordsByMode(modenumber,
                tagID, recordCount, ref records[0], ref errorcodes[0]);

            // A partial failure still returns, and the per-point codes in errorcodes decide which
            // entries hold real values and which hold placeholders.
            if (ret != HDSdkConstants.SUCCESS && ret != HDSdkConstants.QUERY_INTERP_RECORD_FAILED_PARTLY)
            {
                HDSdkException ex = new HDSdkException("后台插值数据查询报错！", ret);
                logger.Error("后台插值数据查询报错！ ErrorCode = " + ret + " TagID = " + tagID);
                throw ex;
            }

            List<KeyValuePair<HDDataRecord, int>> results = new List<KeyValuePair<HDDataRecord, int>>();

            nErrCode = ret;

            for (int i = 0; i < records.Length; ++i)
            {
                HDDataRecord hdrecord = null;

                // A failed point keeps the requested time set before the call unless the adapter
                // changed it, together with quality 0 and an [ErrorCode=n] value.
                if (errorcodes[i] == HDSdkConstants.SUCCESS)
                {
                    HDRecord record = records[i];
                    hdrecord = HDRecordtoDataRecord(tagID, record);
                    KeyValuePair<HDDataRecord, int> kv
                        = new KeyValuePair<HDDataRecord, int>(hdrecord, HDSdkConstants.SUCCESS);
                    results.Add(kv);
                }
                else
                {
                    hdrecord = new HDDataRecord();
                    hdrecord.setDataType((HDTagDataType)(records[i].nTagType));
                    hdrecord.setQuality(0);
                    hdrecord.setValueStr("[ErrorCode=" + errorcodes[i] + "]");
                    hdrecord.setSecond(records[i].nSec);
                    hdrecord.setMicroSecond(records[i].nMsec);
                    KeyValuePair<HDDataRecord, int> kv
                        = new KeyValuePair<HDDataRecord, int>(hdrecord, errorcodes[i]);
                    results.Add(kv);
                    logger.Warn("该条记录查询错误！[TagID = " + tagID
                        + " ErrorCode = " + errorcodes[i] + "]");
                }
            }

            logger.Debug("查询Tag点历史插值记录结束！");

            return results;
        }

        /// <summary>
        /// 把HDRecord转化成HDDataRecord
        /// </summary>
        /// <param name="tagID"></param>
        /// <param name="hdRecord"></param>
        /// <returns></returns>
        private HDDataRecord HDRecordtoDataRecord(UInt32 tagID, HDRecord hdRecord)
        {
            // The record's own nTagType chooses which union member is read, not the type the
            // caller looked up, and every value becomes a string. Quality and time fields are
            // copied as they are.
            HDDataRecord hdDataRecord = new HDDataRecord();
            HDTagDataType dataType = (HDTagDataType)hdRecord.nTagType;
            switch (dataType)
            {
                case HDTagDataType.INT8:
                    hdDataRecord.setValueStr(Convert.ToString(hdRecord.value.nInt8));
                    break;
                case HDTagDataType.INT16:
                    hdDataRecord.setValueStr(Convert.ToString(hdRecord.value.nInt16));
                    break;
                case HDTagDataType.INT32:
                    hdDataRecord.setValueStr(Convert.ToString(hdRecord.value.nInt32));
                    break;
                case HDTagDataType.FLOAT32:
                    // Floats are formatted through decimal, so large or small values print without
                    // an exponent. NaN, infinity, or a value outside decimal's range overflows that
                    // cast and is formatted as the float itself.
                    try { hdDataRecord.setValueStr(Convert.ToString((decimal)hdRecord.value.fFloat32)); }
                    catch (OverflowException) { hdDataRecord.setValueStr(Convert.ToString(hdRecord.value.fFloat32)); }
                    break;
                case HDTagDataType.FLOAT64:
                    // Doubles follow the float rule above. For example, 1E-05 prints as 0.00001,
                    // while NaN falls back to the double's own formatting.
                    try { hdDataRecord.setValueStr(Convert.ToString((decimal)hdRecord.value.fFloat64)); }
                    catch (OverflowException) { hdDataRecord.setValueStr(Convert.ToString(hdRecord.value.fFloat64)); }
                    break;
                case HDTagDataType.DIGITAL:
                    hdDataRecord.setValueStr(Convert.ToString(hdRecord.value.nDigital));
                    break;
                case HDTagDataType.STRING:
                    {
                        // The text is read as ANSI up to its first zero byte; nLenBuf is not
                        // consulted.
                        IntPtr p = (IntPtr)(hdRecord.value.str.pBuf);
                        String s = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(p);
                        hdDataRecord.setValueStr(s);
                        break;
                    }
                case HDTagDataType.BLOB:
                    {
                        IntPtr p = (IntPtr)(hdRecord.value.str.pBuf);
                        // A blob, unlike a string, is read by length: exactly nLenBuf bytes from
                        // pBuf, one at a time, decoded with the process's default encoding. A zero
                        // length gives an empty string without touching the pointer.
                        byte[] blobBytes = new byte[hdRecord.value.str.nLenBuf];
                        for (int n = 0; n < hdRecord.value.str.nLenBuf; n++)
                        {
                            blobBytes[n] = System.Runtime.InteropServices.Marshal.ReadByte(p, n);
                        }
                        String s = System.Text.Encoding.Default.GetString(blobBytes);
                        hdDataRecord.setValueStr(s);
                        break;
                    }
                default:
                    // An unrecognised type code yields an empty value string, while the other
                    // fields are still filled below.
                    hdDataRecord.setValueStr("");
                    break;
            }
            hdDataRecord.setDataType(dataType);
            hdDataRecord.setQuality(hdRecord.nQuality);
            hdDataRecord.setSecond(hdRecord.nSec);
            hdDataRecord.setMicroSecond(hdRecord.nMsec);
            // The ID is cast to int unchecked, so IDs above Int32.MaxValue come out negative:
            // 4294967295 becomes -1.
            hdDataRecord.setBelongTagID((int)tagID);
            return hdDataRecord;
        }

        /// <summary>
        /// 查询数据快照并返回单条记录
        /// </summary>
        /// <param name="tagID"></param>
        /// <param name="datatype"></param>
        /// <returns></returns>
        private HDDataRecord query_snapshot_records(UInt32 tagID, HDTagDataType datatype)
        {
            logger.Debug("查询Tag点快照记录！");
            HDRecord value = new HDRecord();

            HDAlloc allocator = new HDAlloc();
            // Only STRING and BLOB tags get a buffer; other types pass the freshly created record,
            // and the adapter fills it through ref.
            if (datatype == HDTagDataType.STRING || datatype == HDTagDataType.BLOB)
            {
                value.value.str.nLenBuf = (ushort)HDSdkConstants.TAG_STRINGBLOB_LENGTH;
                IntPtr p = System.Runtime.InteropServices.Marshal
                    .AllocHGlobal(HDSdkConstants.TAG_STRINGBLOB_LENGTH);
                allocator.Addptr(p);
                value.value.str.pBuf = (long)p;
            }

            int ret_code = HDDataAdapter.QueryDataSnapShot(tagID, ref value);

            // A single snapshot has no partial-success case, so any non-success code throws with
            // the tag ID in the log.
            if (ret_code != HDSdkConstants.SUCCESS)
            {
                HDSdkException ex = new HDSdkException("后台快照数据查询报错！", ret_code);
                logger.Error("后台快照数据查询报错！ ErrorCode = " + ret_code + " TagID = " + tagID);
                throw ex;
            }

            HDDataRecord ret = HDRecordtoDataRecord(tagID, value);
            logger.Debug("查询Tag点快照记录结束！");

            return ret;
        }

        /// <summary>
        /// 根据记录个数从后台查询数据，并返回结果
        /// </summary>
        /// <param name="tagID"></param>
        /// <param name="datatype"></param>
        /// <param name="startTime"></param>
        /// <param name="backward"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        private List<HDDataRecord> query_raw_records_by_count(UInt32 tagID, HDTagDataType datatype, DateTime startTime,
            bool backward, int recordCount)
        {
            logger.Debug("根据记录个数查询原始值记录!");
            List<HDDataRecord> ret = new List<HDDataRecord>();

            // 处理startTime
            HDTime startHDTime = HDSdkUtils.ConvertDateTimeToHDTime(startTime);
            // The array is sized to the requested count, which the public caller limits to
            // 1..65535. recordCount goes to the adapter by ref and comes back as the number
            // actually returned.
            HDRecord[] records = new HDRecord[recordCount];
            HDAlloc allocator = new HDAlloc();

            // STRING/BLOB类型数据的长度值处理
            if (datatype == HDTagDataType.STRING || datatype == HDTagDataType.BLOB)
            {
                for (int i = 0; i < recordCount; ++i)
                {
                    records[i] = new HDRecord();
                    records[i].value.str.nLenBuf = (ushort)HDSdkConstants.TAG_STRINGBLOB_LENGTH;
                    IntPtr p = System.Runtime.InteropServices.Marshal.AllocHGlobal(HDSdkConstants.TAG_STRINGBLOB_LENGTH);
                    allocator.Addptr(p);
                    records[i].value.str.pBuf = (long)p;
                }
            }

            // The direction is passed as a byte: 1 reads backward from startTime, 0 forward.
            byte backwardFlag = backward ? (byte)1 : (byte)0;

            int ret_code = HDDataAdapter.QueryDataRawRecordsByNum(tagID, ref startHDTime, backwardFlag, ref recordCount, ref records[0]);

            if (ret_code != HDSdkConstants.SUCCESS)
            {
                HDSdkException ex = new HDSdkException("后台原始值数据查询报错！", ret_code);
                logger.Error("后台原始值数据查询报错！ ErrorCode = " + ret_code + " TagID = " + tagID);
                throw ex;
            }

            // Only the count reported back is converted: if the adapter reports 40 of 100
            // requested, only the first 40 slots become records.
            for (int i = 0; i < recordCount; ++i)
            {
                HDDataRecord record = HDRecordtoDataRecord(tagID, records[i]);

                ret.Add(record);
            }
            logger.Debug("根据记录个数查询原始值记录结束！");
            return ret;
        }
    }
}
