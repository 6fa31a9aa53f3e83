/*
 * Converts HDDataRecord objects, whose value is held as a string, into native HDRecord structures
 * and hands them to HDDataWriterAdatper. It supports single-tag snapshot writes, multi-tag
 * snapshot writes, raw-record modification and out-of-order writes. Each public method validates
 * its arguments first. A private helper then looks up each tag's data type through the tag manager
 * of the shared HDDataManager, converts with DataRecordToHDRecord, calls the adapter, and frees
 * the unmanaged string and blob buffers with FreeRecordValues before checking the status.
 * Single-record paths throw on any status but SUCCESS; batch paths also return
 * SAVE_SNAPSHOTS_FAILED_PARTLY, with per-record codes in errCodes.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using com.pribeto.hdsdk.adapter;
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.domain.data;
using com.pribeto.hdsdk.exception;
using log4net;

namespace com.pribeto.hdsdk
{
    /// <summary > 该类用于数据的写入,它提供的方法属于高级别的，完成时间戳归档、乱序归档功能。
    /// * 不能实例化，它的实例是Knowledge的数据对象中的一个实例。
    /// * 不是线程安全的。
    /// </summary>
    public class HDDataWriter
    {
        /// <summary>
        /// Named after the declaring type, HDDataWriter, which reflection resolves when the type is
        /// initialized.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set once by the public constructor and not null after it succeeds; every tag data type
        /// lookup in this class goes through its tag manager.
        /// </summary>
        private HDDataManager dataMgr;

        /// <summary>
        /// Private, so a writer cannot be built without a data manager.
        /// </summary>
        private HDDataWriter()
        {
        }

        /// <summary > 构造函数，数据写入的对象的构造方法 
        /// * @param dataManager HDDataManager数据类的实例，管理数据的读写。
        /// </summary>
        public HDDataWriter(HDDataManager dataManager)
        {
            // A null manager is logged and rejected with GENERAL_ERROR, so later calls can use
            // dataMgr without a null check.
            if (dataManager == null)
            {
                logger.Error("初始化HDDataWriter对象的Manager对象为空！");
                throw new HDSdkException("初始化HDDataWriter对象的Manager对象为空！", HDSdkConstants.GENERAL_ERROR);
            }
            dataMgr = dataManager;
        }

        /// <summary > 写入一个Tag点在某个时间时刻的记录值。
        /// * @param tagID Tag的ID
        /// * @param snapRecord 记录的值。
        /// * snapRecord的记录时间会影响当前Tag的最新值状态，如果记录时间大于Tag的最新值时间，则Tag的最新值
        /// * 就会被改变。
        /// * @see HDDataRecord
        /// * @throws HDSdkException 写入操作一般发生异常。
        /// * 当errorCode=HDSdkConstants.BUFFER_SIZE_INSUFFICIENT时，那么就表示写入的String记录太长，长度超过HDSdkConstants.MAX_STRING_LEN或
        /// * 二进制数据记录太大。区分两者的错误，可以通过Tag点的数据类型判断。
        /// * 当errorCode=HDSdkConstants.BUFFER_ALLOC_FAILED时，表示指定的缓存的内存不足或分配内存出错。
        /// * 当errorCode=HDSdkConstants.LICENSE_EXPIRED时，表示license过期。
        /// * 当errorCode=HDSdkConstants.DATA_NODE_OFF_LINE时，表示某个数据节点掉线。
        /// * 其他情况都是HDSdkConstants.GENERAL_ERROR
        /// </summary>
        public void saveSnapshot(uint tagID, HDDataRecord snapRecord)
        {
            logger.Debug("写入Tag点记录值");
            // A null record is rejected before any tag lookup or native call is made.
            if(snapRecord == null)
            {
                HDSdkException e = new HDSdkException("写入Tag点记录值的HDRecord对象为Null", HDSdkConstants.GENERAL_ERROR);
                logger.Error("写入Tag点记录值的HDRecord对象为Null");
                throw e;
            }

            // The value string is the only field checked here; quality and time are not inspected,
            // and a value that is set but cannot be parsed for the tag's type fails later in
            // DataRecordToHDRecord.
            if(snapRecord.getValueStr() == null)
            {
                HDSdkException e = new HDSdkException("写入Tag点记录的HDRecord对象必须最少设置数据质量、记录时间和值", HDSdkConstants.GENERAL_ERROR);
                logger.Error("写入Tag点记录的HDRecord对象必须最少设置数据质量、记录时间和值");
                throw e;
            }

            // The data type decides how the value string is parsed and whether an unmanaged buffer
            // is allocated for it.
            HDTagDataType dataType = dataMgr.getTagManager().getTagDataType(tagID);
            logger.Debug("写入数据类型的记录！");
            save_snapshot(tagID, snapRecord, dataType);
            logger.Debug("写入Tag点记录值结束！");
        }

        /// <summary > 同时写入多个Tag点在某个时间时刻的记录值
        /// * @param tagIDArray Tag的ID数组。
        /// * @param snapRecords 记录的值数组。
        /// * snapRecord的记录时间会影响当前Tag的最新值状态，如果记录时间大于Tag的最新值时间，则Tag的最新值
        /// * 就会被改变。
        /// * @return 操作的状态值，
        /// * 操作成功则返回HDSdkConstants.SUCCESS，
        /// * 如果指定的缓存的内存不足或者分配缓存过程出错则返回HDSdkConstants.SAVE_SNAPSHOTS_FAILED_CLEAN_BUFFER
        /// * 如果出现了数据节点离线则返回HDSdkConstants.SAVE_SNAPSHOTS_FAILED_PARTLY，这个时候要通过errCodes这个参数才能判断哪些点成功，
        /// * 如果出现license过期则返回HDSdkConstants.LICENSE_EXPIRED
        /// * @see HDDataRecord
        /// * @throws HDSdkException 写入的TagID数组大小和记录数量不一样导致
        /// * 当errorCode=HDSdkConstants.BUFFER_SIZE_INSUFFICIENT时，那么就表示写入的String记录太长，长度超过HDSdkConstants.MAX_STRING_LEN或
        /// * 二进制数据记录太大。区分两者的错误，可以通过Tag点的数据类型判断。
        /// * 当errorCode=HDSdkConstants.BUFFER_ALLOC_FAILED时，表示指定的缓存的内存不足或分配内存出错。
        /// * 当errorCode=HDSdkConstants.LICENSE_EXPIRED时，表示license过期。
        /// * 当errorCode=HDSdkConstants.DATA_NODE_OFF_LINE时，表示某个数据节点掉线。
        /// * 其他情况都是HDSdkConstants.GENERAL_ERROR
        /// </summary>
        public int saveTagsSnapshots(uint[] tagIDArray, HDDataRecord[] snapRecords, ref int errCodes)
        {
            logger.Debug("时序写入多个Tag点记录值");
            // An empty array is rejected like null, so the adapter is never called with a count of
            // zero.
            if (snapRecords == null || snapRecords.Length == 0)
            {
                HDSdkException e = new HDSdkException("时序写入Tag点记录值的HDRecord对象为Null", HDSdkConstants.GENERAL_ERROR);
                logger.Error("写入Tag点记录值的HDRecord对象为Null");
                throw e;
            }

            // Each tag ID is paired with the record at the same index, so the lengths must match;
            // for example, 3 IDs with 2 records throw GENERAL_ERROR.
            int tagID_size = tagIDArray.Length;
            int record_size = snapRecords.Length;
            if (tagID_size != record_size)
            {
                HDSdkException e = new HDSdkException("时序写入多个Tags记录，Tag数和记录数不匹配", HDSdkConstants.GENERAL_ERROR);
                logger.Error("时序写入多个Tags记录，Tag数和记录数不匹配");
                throw e;
            }

            // Every record is checked before any is converted, so a null value anywhere stops the
            // call before unmanaged memory is allocated.
            for (int i = 0 ; i < record_size ; ++i)
            {
                if(snapRecords[i].getValueStr() == null)
                {
                    HDSdkException e = new HDSdkException("写入Tag点记录的HDRecord对象必须最少设置数据质量、记录时间和值", HDSdkConstants.GENERAL_ERROR);
                    logger.Error("写入Tag点记录的HDRecord对象必须最少设置数据质量、记录时间和值");
                    throw e;
                }
            }

            //由于tagIDArray.length大多数情况下tagNum很小，几乎都小于16，所以这里也不考虑采用多线程处理。
            return save_all_type_tags_snapshots(tagIDArray, snapRecords, ref errCodes);
        }

        /// <summary > 更改历史快照中当前库中的原始记录，如果指定时间的记录不存在，则改变为当前Tag点状态，且@return返回状态数为HDSdkConstants.RECORD_DOES_NOT_EXIST
        /// * 特别注意的是该方法适用于修改原始记录，对于压缩库中或快照库中的记录无法修改，
        /// *       一旦修改将造成数据没有保存到压缩库中或快照库，造成历史数据库中的数据和快照库数据不一致
        /// * @param tagID 需要修改记录的Tag的ID
        /// * @param newRecord 新记录。
        /// * @see HDDataRecord
        /// * @throws HDSdkException 修改操作数据异常。
        /// * 当errorCode=HDSdkConstants.BUFFER_SIZE_INSUFFICIENT时，那么就表示写入的String记录太长，长度超过HDSdkConstants.MAX_STRING_LEN或
        /// * 二进制数据记录太大。区分两者的错误，可以通过Tag点的数据类型判断。
        /// * 当errorCode=HDSdkConstants.BUFFER_ALLOC_FAILED时，表示指定的缓存的内存不足或分配内存出错。
        /// * 当errorCode=HDSdkConstants.LICENSE_EXPIRED时，表示license过期。
        /// * 当errorCode=HDSdkConstants.DATA_NODE_OFF_LINE时，表示某个数据节点掉线。
        /// * 其他情况都是HDSdkConstants.GENERAL_ERROR
        /// </summary>
        public void modifyRawRecord(uint tagID, HDDataRecord newRecord)
        {
            logger.Debug("modifyRawRecord start");
            if (newRecord == null)
            {
                HDSdkException e = new HDSdkException("修改Tag点记录值的HDRecord对象为Null", HDSdkConstants.GENERAL_ERROR);
                logger.Error("修改Tag点记录值的HDRecord对象为Null");
                throw e;
            }

            if(newRecord.getValueStr() == null)
            {
                HDSdkException e = new HDSdkException("修改Tag点记录的HDRecord对象必须最少设置数据质量、记录时间和值", HDSdkConstants.GENERAL_ERROR);
                logger.Error("修改Tag点记录的HDRecord对象必须最少设置数据质量、记录时间和值");
                throw e;
            }
            HDTagDataType dataType = dataMgr.getTagManager().getTagDataType(tagID);
            logger.Debug("修改数值类型的记录！");
            // Any adapter status other than SUCCESS is turned into an HDSdkException that carries
            // that status.
            modify_record(tagID, newRecord, dataType);
            logger.Debug("modifyRawRecord end.");
        }

        /// <summary > 乱序写入某个Tag点一组历史记录值，每次最多支持100组记录写入，目前主要用于乱序数据写入
        /// * @param tagID Tag的ID
        /// * @param snapRecords 记录的值数组。
        /// * @param errCodes 返回的批量记录的错误记录的返回码数组值
        /// * snapRecord的记录时间必须要按照时间从小到大排序，否则就会返回错误
        /// * @return operState 成功返回，而且所有的记录都返回成功
        /// *         operState = HDSdkConstants.BUFFER_ALLOC_FAILED 缓冲区内存不够用，申请内存失败时使用
        /// *         operState = HDSdkConstants.SAVE_SNAPSHOTS_FAILED_PARTLY  操作成功但是部分记录失败，此时如果要知道哪些不成功可以查看返回的 errCodes
        /// * @see HDDataRecord
        /// * @throws HDSdkException, errCodes == null 返回的操作参数返回值错误
        /// </summary>
        public int saveDisorderSnapshots(uint tagID, HDDataRecord[] snapRecords, ref int errCodes)
        {
            logger.Debug("乱序写入Tag点记录值");
            // An empty array is rejected like null, so the native count passed later is at least
            // 1.
            if (snapRecords == null || snapRecords.Length == 0)
            {
                HDSdkException e = new HDSdkException("乱序写入Tag点记录值的HDRecord对象为Null", HDSdkConstants.GENERAL_ERROR);
                logger.Error("写入Tag点记录值的HDRecord对象为Null");
                throw e;
            }

            int snapRecords_size = snapRecords.Length;
            // All values are checked up front, so no conversion or allocation starts for a batch
            // that would be rejected.
            for (int j = 0 ; j < snapRecords_size ; ++j)
            {
                if(snapRecords[j].getValueStr() == null)
                {
                    HDSdkException e = new HDSdkException("写入Tag点记录的HDRecord对象必须最少设置数据质量、记录时间和值", HDSdkConstants.GENERAL_ERROR);
                    logger.Error("写入Tag点记录的HDRecord对象必须最少设置数据质量、记录时间和值");
                    throw e;
                }
            }

            logger.Debug("写入数据类型的记录！");
            // All records belong to tagID, so the helper looks up the data type only once.
            return save_disorder_snapshots(tagID, snapRecords, ref errCodes);
        }


        /// <summary > 乱序写入多个Tag点的历史记录值，每次最多支持100组记录写入，目前主要用于乱序数据写入
        /// * @param tagIDArray 所有Tag的ID数组
        /// * @param snapRecords 记录的值数组。
        /// * @param errCodes 返回每个记录写入的状态码
        /// * snapRecord的记录时间必须要按照时间从小到大排序，否则就会返回错误
        /// * @return operState 成功返回，而且所有的记录都返回成功
        /// *         operState = HDSdkConstants.BUFFER_ALLOC_FAILED 缓冲区内存不够用，申请内存失败时使用
        /// *         operState = HDSdkConstants.SAVE_SNAPSHOTS_FAILED_PARTLY  操作成功但是部分记录失败，此时如果要知道哪些不成功可以查看返回的 errCodes
        /// * @see HDDataRecord 
        /// * @throws HDSdkException, 返回的操作记录返回的错误数值和传入的参数数目不同时，即 errCodes.length != tagIDArray.length
        /// </summary>
        public int saveTagsDisorderSnapshots(uint[] tagIDArray, HDDataRecord[] snapRecords, ref int errCodes)
        {
            logger.Debug("乱序写入多个Tag点记录值");
            // Same null and empty rule as the single-tag out-of-order write.
            if (snapRecords == null || snapRecords.Length == 0)
            {
                HDSdkException e = new HDSdkException("乱序写入Tag点记录值的HDRecord对象为Null", HDSdkConstants.GENERAL_ERROR);
                logger.Error("写入Tag点记录值的HDRecord对象为Null");
                throw e;
            }

            int tagID_size = tagIDArray.Length;
            int record_size = snapRecords.Length;
            if (tagID_size != record_size)
            {
                HDSdkException e = new HDSdkException("乱序写入多个Tags记录，Tag数和记录数不匹配", HDSdkConstants.GENERAL_ERROR);
                logger.Error("乱序写入多个Tags记录，Tag数和记录数不匹配");
                throw e;
            }

            for (int i = 0 ; i < record_size ; ++i)
            {
                if(snapRecords[i].getValueStr() == null)
                {
                    HDSdkException e = new HDSdkException("写入Tag点记录的HDRecord对象必须最少设置数据质量、记录时间和值", HDSdkConstants.GENERAL_ERROR);
                    logger.Error("写入Tag点记录的HDRecord对象必须最少设置数据质量、记录时间和值");
                    throw e;
                }
            }

            // The pairs are copied into ArrayLists in the same order, and the helper turns them
            // back into typed arrays, so index i of the IDs still matches index i of the records.
            ArrayList tagIDList = new ArrayList();
            ArrayList recordList = new ArrayList();

            //由于tagIDArray.length大多数情况下tagNum很小，几乎都小于16，所以这里也不考虑采用多线程处理。
            for (int j = 0 ; j < record_size ; ++j)
            {
                tagIDList.Add(tagIDArray[j]);
                recordList.Add(snapRecords[j]);
            }
            return save_all_type_tags_disorder_snapshots(tagIDList, recordList, ref errCodes);
        }

        // ////////////////////////////////////////////////////////////////////////////////////////////////
        // ////////////////////////////////////////////////////////////////////////////////////////////////
        // private 方法部分
        // ////////////////////////////////////////////////////////////////////////////////////////////////
        // ////////////////////////////////////////////////////////////////////////////////////////////////
        private void save_snapshot(uint tagID, HDDataRecord snapRecord, HDTagDataType dataType)
        {
            // The record is passed by ref to the native call. Its buffer is freed right after the
            // call and before the status is checked, so the buffer is also released when the
            // status is a failure.
            HDRecord record = DataRecordToHDRecord(snapRecord, dataType);
            int operState = HDDataWriterAdatper.SaveDataSnapshot(tagID, ref record);
            FreeRecordValues(record);
            if (operState != HDSdkConstants.SUCCESS)
            {
                HDSdkException e = new HDSdkException("写入Tag点记录值出错", operState);
                logger.Error(("写入Tag点记录值出错，ErrorCode = " + operState));
                throw e;
            }
        }

        /// <summary>
        /// Rebuilds typed arrays from the lists; ToArray(typeof(uint)) works because
        /// saveTagsDisorderSnapshots adds only boxed uint IDs. Each tag's type is looked up
        /// separately because the tags can differ, and the whole batch goes out in one adapter
        /// call.
        /// </summary>
        private int save_all_type_tags_disorder_snapshots(ArrayList tagIDList, ArrayList snapRecordList, ref int errCodes)
        {
            int operState = HDSdkConstants.SUCCESS;
            uint[] tagIDs = (uint[])tagIDList.ToArray(typeof(uint));
            HDDataRecord[] dataRecords = (HDDataRecord[])snapRecordList.ToArray(typeof(HDDataRecord));
            int tagNum = tagIDs.Length;
            HDRecord[] records = new HDRecord[tagNum];
            for (int i = 0 ; i < tagNum ; ++i)
            {
                HDTagDataType dataType = dataMgr.getTagManager().getTagDataType(tagIDs[i]);
                records[i] = DataRecordToHDRecord(dataRecords[i], dataType);
            }
            // errCodes is passed through by ref for the adapter to fill with per-record status.
            operState = HDDataWriterAdatper.SaveTagsDataDisorderSnapshots(tagNum, tagIDs, records, ref errCodes);
            FreeRecordValues(records);
            // SUCCESS and SAVE_SNAPSHOTS_FAILED_PARTLY are both returned, and the second tells the
            // caller to inspect errCodes; any other status throws after the buffers are already
            // freed.
            if (!(operState == HDSdkConstants.SUCCESS || operState == HDSdkConstants.SAVE_SNAPSHOTS_FAILED_PARTLY))
            {
                HDSdkException ex = new HDSdkException("乱序写入多个Tag点记录值出错", operState);
                logger.Error("乱序写入多个Tag点记录值出错，ErrorCode = " + operState);
                throw ex;
            }
            return operState;
        }

        /// <summary>
        /// Same convert, call, free and check order as save_snapshot, but uses the adapter's
        /// modifyRecord.
        /// </summary>
        private void modify_record(uint tagID, HDDataRecord snapRecord, HDTagDataType dataType)
        {
            HDRecord record = DataRecordToHDRecord(snapRecord, dataType);
            int operState = HDDataWriterAdatper.modifyRecord(tagID, ref record);
            FreeRecordValues(record);
            if (operState != HDSdkConstants.SUCCESS)
            {
                HDSdkException e = new HDSdkException("修改Tag点记录值出错", operState);
                logger.Error(("修改Tag点记录值出错，ErrorCode = " + operState));
                throw e;
            }
        }

        /// <summary>
        /// Same flow as the out-of-order batch helper, but it takes the arrays directly and calls
        /// SaveTagsDataSnapshots.
        /// </summary>
        private int save_all_type_tags_snapshots(uint[] tagIDList, HDDataRecord[] snapRecordList, ref int errCodes)
        {
            int operState = HDSdkConstants.SUCCESS;
            int tagNum = tagIDList.Length;
            HDRecord[] records = new HDRecord[tagNum];

            for (int i = 0;i < tagNum;++i)
            {
                HDTagDataType dataType = dataMgr.getTagManager().getTagDataType(tagIDList[i]);
                records[i] = DataRecordToHDRecord(snapRecordList[i], dataType);
            }

            operState = HDDataWriterAdatper.SaveTagsDataSnapshots(tagNum, tagIDList, records, ref errCodes);
            FreeRecordValues(records);

            if (!(operState == HDSdkConstants.SUCCESS || operState == HDSdkConstants.SAVE_SNAPSHOTS_FAILED_PARTLY))
            {
                HDSdkException ex = new HDSdkException("写入多个Tag点记录值出错", operState);
                logger.Error("写入多个Tag点记录值出错，ErrorCode = " + operState);
                throw ex;
            }
            return operState;
        }

        private int save_disorder_snapshots(uint tagID, HDDataRecord[] snapRecords, ref int errCodes)
        {
            int record_size = snapRecords.Length;
            HDRecord[] records = new HDRecord[record_size];
            // One lookup serves every record because they all belong to tagID.
            HDTagDataType dataType = dataMgr.getTagManager().getTagDataType(tagID);
            for (int i = 0;i < record_size;++i)
            {
                records[i] = DataRecordToHDRecord(snapRecords[i], dataType);
            }

            // The count passed to the adapter is the array length, which the public method has
            // already ensured is at least 1.
            int operState = HDDataWriterAdatper.SaveDataDisorderSnapshots(record_size, tagID, records, ref errCodes);
            FreeRecordValues(records);
            if (!(operState == HDSdkConstants.SUCCESS || operState == HDSdkConstants.SAVE_SNAPSHOTS_FAILED_PARTLY))
            {
                HDSdkException ex = new HDSdkException("乱序写入多个Tag点记录值出错", operState);
                logger.Error("乱序写入多个Tag点记录值出错，ErrorCode = " + operState);
                throw ex;
            }
            return operState;
        }

        /// <summary>
        /// Copies time and quality and stores the data type in nTagType as a byte, which
        /// FreeRecordValues later reads. It then parses the value string into the value field for
        /// that type. Convert throws FormatException on non-numeric text and OverflowException on
        /// out-of-range text; for example, "200" for INT8 overflows sbyte.
        /// </summary>
        private HDRecord DataRecordToHDRecord(HDDataRecord dataRecord, HDTagDataType dataType)
        {
            HDRecord record = new HDRecord();
            record.nSec = (int)dataRecord.getSecond();
            record.nMsec = dataRecord.getMicroSecond();
            record.nQuality = dataRecord.getQuality();
            record.nTagType = (byte)dataType;
            String szValue = dataRecord.getValueStr();
            HDRecordValue value = new HDRecordValue();
            switch (dataType)
            {
                case HDTagDataType.INT8:
                    value.nInt8 = Convert.ToSByte(szValue);
                    break;
                case HDTagDataType.INT16:
                    value.nInt16 = Convert.ToInt16(szValue);
                    break;
                case HDTagDataType.INT32:
                    value.nInt32 = Convert.ToInt32(szValue);
                    break;
                case HDTagDataType.FLOAT32:
                    value.fFloat32 = Convert.ToSingle(szValue);
                    break;
                case HDTagDataType.FLOAT64:
                    value.fFloat64 = Convert.ToDouble(szValue);
                    break;
                // DIGITAL values are parsed as sbyte, so they share the INT8 range of -128 to 127.
                case HDTagDataType.DIGITAL:
                    value.nDigital = Convert.ToSByte(szValue);
                    break;
                case HDTagDataType.STRING:
                    StrBlob str = new StrBlob();
                    // Length is counted in Encoding.Default bytes, not characters. For "abc" it is
                    // 3, so nLenBuf becomes 4 to include the terminating zero that
                    // StringToHGlobalAnsi writes.
                    int nStrbufLen = Encoding.Default.GetBytes(szValue).Length;
                    // StringToHGlobalAnsi allocates unmanaged memory. Only its address is kept in
                    // pBuf; FreeRecordValues frees it after the native call.
                    str.pBuf = Marshal.StringToHGlobalAnsi(szValue).ToInt64();
                    str.nLenBuf = (ushort)(nStrbufLen + 1);
                    value.str = str;
                    break;
                case HDTagDataType.BLOB:
                    StrBlob blob = new StrBlob();
                    // BLOB is allocated the same way as STRING, but its length leaves out the
                    // terminating zero: "abc" gives nLenBuf 3.
                    int nBlobLen = Encoding.Default.GetBytes(szValue).Length;
                    blob.pBuf = Marshal.StringToHGlobalAnsi(szValue).ToInt64();
                    blob.nLenBuf = (ushort)nBlobLen;
                    value.str = blob;
                    break;
                default: // 对于某些不支持的类型，也赋值为int，其实写入站点也不知道什么类型。
                    // The value string is ignored and 0 is written; no buffer is allocated, so
                    // FreeRecordValues skips such records.
                    value.nInt32 = 0;
                    break;
            }
            record.value = value;
            return record;
        }

        /// <summary>
        /// Frees the value buffers that DataRecordToHDRecord allocated for STRING and BLOB records.
        /// </summary>
        private static void FreeRecordValues(params HDRecord[] records)
        {
            // Through params, this takes either one record, as in save_snapshot, or a whole array,
            // as in the batch helpers.
            foreach (HDRecord record in records)
            {
                // nTagType, set in DataRecordToHDRecord, shows whether value.str holds an
                // allocated address; records of other types are skipped.
                if (record.nTagType == (int)HDTagDataType.STRING || record.nTagType == (int)HDTagDataType.BLOB)
                {
                    // Each converted record must be freed exactly once, because a second call on
                    // the same records would free the same address again.
                    Marshal.FreeHGlobal(new IntPtr(record.value.str.pBuf));
                }
            }
        }
    }
}
