/*
 * Wraps the native tag-maintenance functions of HDTagAdapter and HDCommAdapter for four tag kinds:
 * basic, alarm, statistics and calculation. Each kind can be added, deleted, fetched by name or
 * ID, modified, and batch-queried by conditions. Every call follows the same pattern: convert the
 * domain object or arguments into an interop struct, call the native function, and compare its
 * return code with HDSdkConstants.SUCCESS; any other code is logged and thrown as an
 * HDSdkException carrying that code. Name-based methods first resolve the ID with
 * tag3_query_id_by_name and then delegate to the matching ID-based method. Batch queries marshal
 * their conditions into unmanaged memory, receive a result cache handle, step through it until
 * ITERATOR_QUERY_END, and then free the handle. The only state shared across calls is the static
 * logger, so instances hold no data of their own.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using log4net;
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.adapter;
using com.pribeto.hdsdk.exception;
using System.Collections.Generic;
using com.pribeto.hdsdk.domain.data;
using com.pribeto.hdsdk.core;
using com.pribeto.hdsdk.alarm;

namespace com.pribeto.hdsdk {
    /// <summary>
    /// Tag维护管理类，主要提供添加、删除、修改单个Tag点、根据查询条件批量获取Tag点等功能
    /// </summary>
    public class HDTagManager {

        /// <summary>
        /// One logger for the whole class, created during static initialization;
        /// GetCurrentMethod().DeclaringType resolves to HDTagManager here, so log entries are
        /// categorized under this class.
        /// </summary>
        private static ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 添加基础Tag点
        /// </summary>
        /// <param name="ptTag">Tag点</param>
        /// <param name="mask">Mask值</param>
        public void addBasicTag(HDTag ptTag, HDMask mask) {

            logger.Debug("添加Tag点 " + ptTag.getName());

            // The domain tag is converted into the blittable TagProp struct, which the native add
            // call receives by ref.
            TagProp tagProp = ptTag.transToTagProp();

            // Starts at 0 and is written by the native call through the ref parameter.
            uint tagID = 0;

            // The HDMask is converted into HDMaskStruct, which is also passed by ref, alongside
            // the property struct.
            HDMaskStruct maskStruct = mask.TransToMaskStruct();

            String nodeName = "";

            // The node name is passed as an empty string. tagID receives the new ID from
            // the SDK but is not returned to the caller.
            int ret = HDTagAdapter.pt3_add_tag(ref tagProp, ref maskStruct, nodeName, ref tagID);

            // Any native code other than SUCCESS is logged and rethrown as an HDSdkException
            // holding that code, so callers can inspect the exact native error.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("添加Tag报错！", ret);
                logger.Error("添加Tag报错！错误码 = " + ret);
                throw e;
            }

            logger.Debug("添加基础Tag点结束");
        }

        /// <summary>
        /// 添加报警Tag点
        /// </summary>
        /// <param name="alarmTag">报警Tag点</param>
        /// <param name="mask">Mask值</param>
        public void addAlarmTag(HDAlarmTag alarmTag, HDMask mask) {
            logger.Debug("添加报警Tag点 " + alarmTag.getName());  

            // Same flow as addBasicTag, but it uses AlarmTagProp and am3_add_tag; the native
            // function chooses the alarm tag table from the struct type and function, not from a
            // flag.
            AlarmTagProp tagProp = alarmTag.transToAlarmTagProp();

            // Receives the new alarm tag ID by ref; the value stays local and the method returns
            // void.
            UInt32 tagID = 0;

            // As in addBasicTag, the node name passed to the native call is an empty string.
            String nodeName = "";

            HDMaskStruct maskStruct = mask.TransToMaskStruct();

            int ret = HDTagAdapter.am3_add_tag(ref tagProp, ref maskStruct, nodeName, ref tagID);

            // A non-SUCCESS return becomes an HDSdkException with the native code; nothing has
            // been added on the managed side, so no rollback is needed.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("添加报警Tag报错！", ret);  
                logger.Error("添加报警Tag报错！错误码 = " + ret);  
                throw e;
            }
            logger.Debug("添加报警Tag点结束");
        }

        /// <summary>
        /// 添加统计Tag点
        /// </summary>
        /// <param name="statsTag">统计Tag点</param>
        /// <param name="mask">Mask值</param>
        public void addStatsTag(HDStatsTag statsTag, HDMask mask) {

            logger.Debug("添加统计Tag点 " + statsTag.getName());

            // Statistics tags use StatsTagProp and st3_add_tag; otherwise the sequence matches the
            // other add methods.
            StatsTagProp tagProp = statsTag.transToStatsTagProp();

            // The ID written by st3_add_tag through the ref parameter stays local to this method.
            UInt32 tagID = 0;

            String nodeName = "";

            HDMaskStruct maskStruct = mask.TransToMaskStruct();

            int ret = HDTagAdapter.st3_add_tag(ref tagProp, ref maskStruct, nodeName, ref tagID);

            // Failure is logged and thrown with the native return code; on success only a debug
            // line is logged.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("添加统计Tag报错！", ret);
                logger.Error("添加统计Tag报错！错误码 = " + ret);
                throw e;
            }

            logger.Debug("添加统计Tag点结束");
        }

        /// <summary>
        /// 添加计算Tag点
        /// </summary>
        /// <param name="calcTag">计算Tag点</param>
        /// <param name="mask">Mask值</param>
        public void addCalcTag(HDCalcTag calcTag, HDMask mask) {

            logger.Debug("添加计算Tag点 " + calcTag.getName());

            // Calculation tags are converted to CalcTagProp and sent through ca3_add_tag.
            CalcTagProp tagProp = calcTag.transToCalcTagProp();

            // Receives the native-assigned ID through the ref parameter; like the other add
            // methods, this one does not return it.
            UInt32 tagID = 0;

            String nodeName = "";

            HDMaskStruct maskStruct = mask.TransToMaskStruct();

            int ret = HDTagAdapter.ca3_add_tag(ref tagProp, ref maskStruct, nodeName, ref tagID);

            // A non-SUCCESS code is logged and thrown as an HDSdkException carrying the code.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("添加计算Tag报错！", ret);
                logger.Error("添加计算Tag报错！错误码 = " + ret);
                throw e;
            }
            logger.Debug("添加计算Tag点结束");
        }

        /// <summary>
        /// 根据Tag名称删除Tag
        /// </summary>
        /// <param name="tagName">Tag名称</param>
        public void deleteTagByName(String tagName) {

            logger.Debug("根据Tag名称删除Tag！TagName = " + tagName);

            // A null or empty name is rejected before any native call, using GENERAL_ERROR as the
            // code.
            if (tagName == null || tagName.Equals("")) {
                logger.Error("tagName为空！");
                throw new HDSdkException("TagName为空！", HDSdkConstants.GENERAL_ERROR);
            }

            UInt32 tagID = 0;


            //1. 根据Tag名称，获取TagID
            int ret = HDTagAdapter.tag3_query_id_by_name(tagName, ref tagID);
            // If the ID lookup fails, for example because the name is unknown, the method throws
            // with the lookup's code and never attempts the delete.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("根据名称获取TagID出错！", ret);
                logger.Error("根据名称获取TagID出错，错误码=" + ret);
                throw e;
            }

            //2. 根据tagId删除
            deleteTagById(tagID);
            logger.Debug("根据名称删除Tag对象完成！");
        }


        /// <summary>
        /// 根据ID值删除Tag
        /// </summary>
        /// <param name="tagID">Tag的ID值</param>
        public void deleteTagById(UInt32 tagID) {

            logger.Debug("根据ID删除Tag对象！ID = " + tagID);

            // Deletes by numeric ID only; deleteTagByName reaches this point after resolving the
            // name.
            int ret = HDTagAdapter.tag3_delete_tag(tagID);

            // A failed delete throws with the native code; the tag kind is not checked here,
            // because tag3_delete_tag takes only the ID.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("删除Tag出错！", ret);
                logger.Error("删除tag出错！错误码=" + ret);
                throw e;
            }
            logger.Debug("删除Tag点完成！");

        }

        /// <summary>
        /// 根据Tag名称查询基础Tag对象
        /// </summary>
        /// <param name="tagName">Tag名称</param>
        /// <returns>基础Tag信息</returns>
        public HDTag getBasicTagByName(String tagName) {

            logger.Debug("根据Tag名称获取普通Tag对象！TagName = " + tagName);

            // The same null/empty guard as the other name-based methods; an empty string is
            // treated like null.
            if (tagName == null || tagName.Equals("")) {
                logger.Error("tagName为空！");
                throw new HDSdkException("tagName为空！", HDSdkConstants.GENERAL_ERROR);
            }

            UInt32 tagID = 0;
            //1. 根据Tag名称，获取TagID
            int ret = HDTagAdapter.tag3_query_id_by_name(tagName, ref tagID);
            // A lookup failure throws before getBasicTagById is called, so the ID-based method
            // only ever sees an ID that the lookup returned.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("根据名称获取TagID出错！", ret);
                logger.Error("根据名称获取TagID出错，错误码=" + ret);
                throw e;
            }

            //2. 根据tagId，查询基础Tag
            HDTag tag = getBasicTagById(tagID);
            logger.Debug("根据名称获取普通Tag对象完成！");
            return tag;
        }

        /// <summary>
        /// 根据Tag名称查询报警Tag对象
        /// </summary>
        /// <param name="tagName">Tag名称</param>
        public HDAlarmTag getAlarmTagByName(String tagName) {

            logger.Debug("根据Tag名称获取报警Tag对象！TagName = " + tagName);

            // Rejects a null or empty name with GENERAL_ERROR before the native lookup.
            if (tagName == null || tagName.Equals("")) {
                logger.Error("tagName为空！");
                throw new HDSdkException("tagName为空！", HDSdkConstants.GENERAL_ERROR);
            }
            UInt32 tagID = 0;
            //1. 根据Tag名称，获取TagID
            int ret = HDTagAdapter.tag3_query_id_by_name(tagName, ref tagID);
            // Name lookup is shared by all tag kinds; only the second step chooses the
            // alarm-specific query.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("根据名称获取TagID出错！", ret);
                logger.Error("根据名称获取TagID出错，错误码=" + ret);
                throw e;
            }

            //2. 根据tagId，查询报警Tag
            HDAlarmTag tag = getAlarmTagById(tagID);
            logger.Debug("根据名称获取报警Tag对象完成！");
            return tag;
        }

        /// <summary>
        /// 根据Tag名称查询统计Tag对象
        /// </summary>
        /// <param name="tagName">Tag名称</param>
        /// <returns></returns>
        public HDStatsTag getStatsTagByName(String tagName) {

            logger.Debug("根据Tag名称获取统计Tag对象！TagName = " + tagName);

            // Same guard as the other name-based getters.
            if (tagName == null || tagName.Equals("")) {
                logger.Error("tagName为空！");
                throw new HDSdkException("tagName为空！", HDSdkConstants.GENERAL_ERROR);
            }
            UInt32 tagID = 0;
            //1. 根据Tag名称，获取TagID
            int ret = HDTagAdapter.tag3_query_id_by_name(tagName, ref tagID);
            // If the name cannot be resolved, the method throws with the lookup's code and skips
            // the statistics query.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("根据名称获取TagID出错！", ret);
                logger.Error("根据名称获取TagID出错，错误码=" + ret);
                throw e;
            }

            //2. 根据tagId，查询统计Tag
            HDStatsTag tag = getStatsTagById(tagID);
            logger.Debug("根据名称获取统计Tag对象完成！");
            return tag;
        }

        /// <summary>
        /// 根据Tag名称查询计算Tag对象
        /// </summary>
        /// <param name="tagName">Tag名称</param>
        /// <returns></returns>
        public HDCalcTag getCalcTagByName(String tagName) {

            logger.Debug("根据Tag名称获取计算Tag对象！TagName = " + tagName);

            // A null or empty name throws with GENERAL_ERROR.
            if (tagName == null || tagName.Equals("")) {
                logger.Error("tagName为空！");
                throw new HDSdkException("tagName为空！", HDSdkConstants.GENERAL_ERROR);
            }
            UInt32 tagID = 0;
            //1. 根据Tag名称，获取TagID
            int ret = HDTagAdapter.tag3_query_id_by_name(tagName, ref tagID);
            // The lookup's non-SUCCESS code is passed through unchanged in the exception.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("根据名称获取TagID出错！", ret);
                logger.Error("根据名称获取TagID出错，错误码=" + ret);
                throw e;
            }

            //2. 根据tagId，查询计算Tag
            HDCalcTag tag = getCalcTagById(tagID);
            logger.Debug("根据名称获取计算Tag对象完成！");
            return tag;
        }

        /// <summary>
        /// 根据TagID查询基础Tag
        /// </summary>
        /// <param name="tagID">Tag的ID值</param>
        /// <returns>Tag对象</returns>
        public HDTag getBasicTagById(UInt32 tagID) {

            logger.Debug("根据ID获取Tag对象！ID = " + tagID);

            HDTag tag = null;

            // A fresh TagProp is passed by ref and filled in by the native query.
            TagProp tagProp = new TagProp();

            int ret = HDTagAdapter.pt3_query_tag_prop(tagID, ref tagProp);

            // Conversion happens only after SUCCESS, so a partially filled struct is never turned
            // into a tag object.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("获取Tag信息出错！", ret);
                logger.Error("获取Tag信息出错！错误码=" + ret);
                throw e;
            }
            // getBasicTagFromAllProps builds the HDTag from every field of the struct.
            tag = HDTag.getBasicTagFromAllProps(tagProp);

            logger.Debug("根据ID获取普通Tag对象完成！");
            return tag;
        }

        /// <summary>
        /// 根据TagID查询报警Tag
        /// </summary>
        /// <param name="tagID">Tag的ID值</param>
        /// <returns>Tag对象</returns>
        public HDAlarmTag getAlarmTagById(UInt32 tagID) {

            logger.Debug("根据ID获取报警Tag对象！ID = " + tagID);

            HDAlarmTag tag = null;

            // The native am3 query fills this AlarmTagProp through the ref parameter.
            AlarmTagProp tagProp = new AlarmTagProp();

            int ret = HDTagAdapter.am3_query_tag_prop(tagID, ref tagProp);

            // A failed query throws with the native code, and the null initial value of tag is
            // never returned.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("获取Tag信息出错！", ret);
                logger.Error("获取Tag信息出错！错误码=" + ret);
                throw e;
            }
            // The alarm-specific factory converts the full alarm property struct.
            tag = HDAlarmTag.getAlarmTagFromAllProps(tagProp);

            logger.Debug("根据ID获取报警Tag对象完成！");
            return tag;
        }

        /// <summary>
        /// 根据TagID查询统计Tag
        /// </summary>
        /// <param name="tagID">Tag的ID值</param>
        /// <returns>Tag对象</returns>
        public HDStatsTag getStatsTagById(UInt32 tagID) {

            logger.Debug("根据ID获取统计Tag对象！ID = " + tagID);

            HDStatsTag tag = null;

            // The native st3 query fills this StatsTagProp through the ref parameter.
            StatsTagProp tagProp = new StatsTagProp();


            int ret = HDTagAdapter.st3_query_tag_prop(tagID, ref tagProp);

            // The method throws on any non-SUCCESS code and does not convert the struct.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("获取Tag信息出错！", ret);
                logger.Error("获取Tag信息出错！错误码=" + ret);
                throw e;
            }
            // getStatsTagFromAllProps turns the filled struct into the returned object.
            tag = HDStatsTag.getStatsTagFromAllProps(tagProp);

            logger.Debug("根据ID获取统计Tag对象完成！");
            return tag;
        }

        /// <summary>
        /// 根据TagID查询计算Tag
        /// </summary>
        /// <param name="tagID">Tag的ID值</param>
        /// <returns>Tag对象</returns>
        public HDCalcTag getCalcTagById(UInt32 tagID) {

            logger.Debug("根据ID获取计算Tag对象！ID = " + tagID);

            HDCalcTag tag = null;

            // The native ca3 query writes into this CalcTagProp through the ref parameter.
            CalcTagProp tagProp = new CalcTagProp();


            int ret = HDTagAdapter.ca3_query_tag_prop(tagID, ref tagProp);

            // The exception carries the native code; the log line repeats it.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("获取Tag信息出错！", ret);
                logger.Error("获取Tag信息出错！错误码=" + ret);
                throw e;
            }
            // Converts the calculation tag struct only once the query has succeeded.
            tag = HDCalcTag.getCalcTagFromAllProps(tagProp);

            logger.Debug("根据ID获取计算Tag对象完成！");
            return tag;
        }

        /// <summary>
        /// 修改基础Tag对象
        /// </summary>
        /// <param name="mask">mask掩码值</param>
        /// <param name="basicTag">基础Tag对象</param>
        public void modifyBasicTag(HDTag basicTag, HDMask mask) {
            logger.Debug("修改Tag对象！" + basicTag);

            // Rejects a null tag with GENERAL_ERROR before conversion; the debug line above
            // concatenates the object, which yields an empty string for null rather than an
            // exception.
            if (basicTag == null) {
                logger.Error("入口参数HDBasicTag为空！");
                throw new HDSdkException("入口参数为空！", HDSdkConstants.GENERAL_ERROR);
            }


            // The mask passed with the struct is forwarded to the native call together with the
            // converted properties.
            TagProp tagProp = basicTag.transToTagProp();

            HDMaskStruct maskStruct = mask.TransToMaskStruct();

            // The target ID is taken from the converted struct's nTagID field, whereas the alarm,
            // statistics and calculation modify methods read it from getId().
            int ret = HDTagAdapter.pt3_modify_tag_prop(tagProp.nTagID, ref tagProp, ref maskStruct);
            // A non-SUCCESS code is thrown with that code; on failure the managed HDTag stays as
            // the caller passed it.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("修改Tag点信息出错！", ret);
                logger.Error("修改Tag点信息出错！错误码=" + ret);
                throw e;
            }

            logger.Debug("修改Tag点完成！");
        }


        /// <summary>
        /// 修改报警Tag对象
        /// </summary>
        /// <param name="mask">mask掩码值</param>
        /// <param name="alarmTag">报警Tag对象</param>
        public void modifyAlarmTag(HDAlarmTag alarmTag, HDMask mask) {
            logger.Debug("修改报警Tag对象！" + alarmTag);

            // A null alarm tag throws GENERAL_ERROR; the log text names HDBasicTag even though the
            // parameter is an alarm tag.
            if (alarmTag == null) {
                logger.Error("入口参数HDBasicTag为空！");
                throw new HDSdkException("入口参数为空！", HDSdkConstants.GENERAL_ERROR);
            }

            // The whole alarm struct is sent; the native call receives the mask alongside it.
            AlarmTagProp tagProp = alarmTag.transToAlarmTagProp();

            // The ID comes from the domain object, separately from the converted struct.
            UInt32 tagID = alarmTag.getId(); 

            HDMaskStruct maskStruct = mask.TransToMaskStruct();

            // The ID, the property struct and the mask struct all go to am3_modify_tag_prop in a
            // single call.
            int ret = HDTagAdapter.am3_modify_tag_prop(tagID, ref tagProp, ref maskStruct);
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("修改Tag点信息出错！", ret);
                logger.Error("修改Tag点信息出错！错误码=" + ret);
                throw e;
            }

            logger.Debug("修改报警Tag点完成！");
        }

        /// <summary>
        /// 修改统计Tag对象
        /// </summary>
        /// <param name="mask">mask掩码值</param>
        /// <param name="statsTag">统计Tag对象</param>
        public void modifyStatsTag(HDStatsTag statsTag, HDMask mask) {
            logger.Debug("修改统计Tag对象！" + statsTag);

            // A null statistics tag is rejected with GENERAL_ERROR before conversion.
            if (statsTag == null) {
                logger.Error("入口参数HDBasicTag为空！");
                throw new HDSdkException("入口参数为空！", HDSdkConstants.GENERAL_ERROR);
            }

            StatsTagProp tagProp = statsTag.transToStatsTagProp();

            // Like modifyAlarmTag, the ID is read from the domain object via getId().
            UInt32 tagID = statsTag.getId();

            HDMaskStruct maskStruct = mask.TransToMaskStruct();

            // On a non-SUCCESS return the method logs and throws with that code.
            int ret = HDTagAdapter.st3_modify_tag_prop(tagID, ref tagProp, ref maskStruct);
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("修改Tag点信息出错！", ret);
                logger.Error("修改Tag点信息出错！错误码=" + ret);
                throw e;
            }

            logger.Debug("修改统计Tag点完成！");
        }

        /// <summary>
        /// 修改计算Tag对象
        /// </summary>
        /// <param name="mask">mask掩码值</param>
        /// <param name="calcTag">计算Tag对象</param>
        public void modifyCalcTag(HDCalcTag calcTag, HDMask mask) {
            logger.Debug("修改计算Tag对象！" + calcTag);

            // A null calculation tag is rejected with GENERAL_ERROR.
            if (calcTag == null) {
                logger.Error("入口参数HDBasicTag为空！");
                throw new HDSdkException("入口参数为空！", HDSdkConstants.GENERAL_ERROR);
            }

            CalcTagProp tagProp = calcTag.transToCalcTagProp();

            // The ID comes from getId() and is passed as the first argument to
            // ca3_modify_tag_prop.
            UInt32 tagID = calcTag.getId();

            HDMaskStruct maskStruct = mask.TransToMaskStruct();

            // A failure throws an HDSdkException with the native code.
            int ret = HDTagAdapter.ca3_modify_tag_prop(tagID, ref tagProp, ref maskStruct);
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("修改Tag点信息出错！", ret);
                logger.Error("修改Tag点信息出错！错误码=" + ret);
                throw e;
            }

            logger.Debug("修改计算Tag点完成！");
        }

        /// <summary>
        /// 根据条件批量查询基础Tag
        /// </summary>
        /// <param name="queryConditions">批量查询条件列表</param>
        /// <param name="mask">mask掩码值</param>
        /// <returns>基础Tag点列表</returns>
        public List<HDTag> queryBasicTagsByConds(HDQueryTagCondition[] queryConditions, HDMask mask) {
            logger.Debug("根据查询条件查询普通Tag点");

            List<HDTag> tagList = new List<HDTag>();

            // A null or empty condition array is rejected; an empty query is never sent to the
            // native layer.
            if (queryConditions == null || queryConditions.Length == 0) {
                HDSdkException e = new HDSdkException("根据查询条件查询普通Tag点，条件列表为空", HDSdkConstants.GENERAL_ERROR);
                logger.Error("根据查询条件查询普通Tag点，条件列表为空");
                logger.Error(e.Message);
                throw e;
            }

            // Sets the request cache capacity to 50000 before the query; of the four batch-query
            // methods, only this one makes this call.
            HDCommAdapter.ut3_set_request_cache_capacity(50000);
            //1. 查询的Tag点属性的个数
            int colSize = queryConditions.Length;
            int i = 0;
            // This first pass checks every element for null before any unmanaged memory is
            // allocated, so a null entry at any index throws early.
            for ( ;i< colSize;i++){
                if (queryConditions[i] == null){
                    HDSdkException e = new HDSdkException("根据查询条件查询普通Tag点，条件列表中含有空对象", HDSdkConstants.GENERAL_ERROR);
                    logger.Error("根据查询条件查询普通Tag点，条件列表中含有空对象");
                    logger.Error(e.Message);
                    throw e;
                }
            }

            //2 初始化QueryTagPropItemSetStruct结构体
            QueryTagPropItemStruct[] propItems = new QueryTagPropItemStruct [colSize];
            
            QueryTagPropItemSetStruct propColSet = new QueryTagPropItemSetStruct ();
            
            // nSize gives the native side the number of 264-byte items that lpItem points to.
            propColSet.nSize = (uint)colSize;
            // Every unmanaged block allocated in this method is registered with this HDAlloc
            // instance through Addptr.
            HDAlloc allocator = new HDAlloc();
            // One contiguous block of 264 bytes per condition; for 3 conditions that is 792 bytes.
            propColSet.lpItem = Marshal.AllocHGlobal (264 * colSize);
            allocator.Addptr(propColSet.lpItem);
            for (i=0;i<colSize;i++ ){
                HDQueryTagCondition currentCondition = queryConditions[i];
                propItems[i].propItemID = currentCondition.getTagPropID();
                // The query relation is narrowed to a byte to fit the relationType field.
                propItems[i].relationType = (byte)currentCondition.getQueryRelation();
                propItems[i].queryValue = currentCondition.getQueryValue();
                // Item i is written at offset i*264, so for 3 conditions the offsets are 0, 264
                // and 528; the stride must match the allocation size above or items would overlap
                // or run past the block.
                Marshal.StructureToPtr (propItems[i], IntPtr.Add (propColSet.lpItem, i * 264), true);
            }

            //3 调用SDK接口
            HDMaskStruct maskStruct = mask.TransToMaskStruct();
            // Starts as Zero; on success the native query writes the result cache handle through
            // the ref parameter.
            IntPtr queryCacheHandle = IntPtr.Zero; 
            // The condition set and the mask go by ref; the matches are not returned directly but
            // held behind queryCacheHandle.
            int ret = HDTagAdapter.pt3_query_tags_cond(ref propColSet, ref maskStruct, ref queryCacheHandle);
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("根据查询条件查询普通Tag点出错，ErrorCode = " + ret, ret);
                logger.Error("根据查询条件查询普通Tag点出错，ErrorCode =" + ret);
                logger.Error(e.Message);
                throw e;
            }
            //4 从缓冲区MAP里取得所需要的单个Tag，解析、保存返回给调用程序
            TagProp tagProp = new TagProp();
            // The receive buffer is sized to the marshaled size of TagProp, the layout that
            // ut3_get_item_step writes for basic tags.
            IntPtr propItemStructPtr = Marshal.AllocHGlobal(Marshal.SizeOf(tagProp));
            allocator.Addptr(propItemStructPtr);
            // The first item is fetched before the loop so that a result set that is empty from
            // the start ends at once on ITERATOR_QUERY_END.
            ret = HDCommAdapter.ut3_get_item_step(queryCacheHandle, propItemStructPtr);
            // The loop ends only on ITERATOR_QUERY_END; any other non-SUCCESS code is treated as a
            // per-item problem and iteration continues.
            while (ret != HDSdkConstants.ITERATOR_QUERY_END) {
                // On SUCCESS the buffer is copied into a managed TagProp and converted; on another
                // code the item is skipped with a warning, so the list can be shorter than the
                // number of matches.
                if (ret == HDSdkConstants.SUCCESS) {
                    TagProp tagPropItem = (TagProp)Marshal.PtrToStructure(propItemStructPtr, typeof(TagProp));
                    tagList.Add(HDTag.getBasicTagFromAllProps(tagPropItem));
                    //保存获得的Tag点对象
                } else {
                    logger.Warn("根据查询条件查询普通Tag点,获取单个Tag出错，ErrorCode = " + ret);
                }
                // Each step gets a newly allocated buffer, which is also registered with the
                // allocator.
                propItemStructPtr = Marshal.AllocHGlobal(Marshal.SizeOf(tagProp));
                allocator.Addptr(propItemStructPtr);
                ret = HDCommAdapter.ut3_get_item_step(queryCacheHandle, propItemStructPtr);
            }
            //5 删除获取结果集缓冲区
            HDCommAdapter.ut3_free_handle(queryCacheHandle);

            logger.Debug("根据查询条件查询普通Tag点结束");
            // Returns the tags converted so far; an empty list means no item was read
            // successfully.
            return tagList;

        }

        /// <summary>
        /// 根据条件批量查询报警Tag
        /// </summary>
        /// <param name="queryConditions">批量查询条件列表</param>
        /// <param name="mask">mask掩码值</param>
        /// <returns>报警Tag点列表</returns>
        public List<HDAlarmTag> queryAlarmTagsByConds(HDQueryTagCondition[] queryConditions, HDMask mask) {
            logger.Debug("根据查询条件查询报警Tag点");

            List<HDAlarmTag> tagList = new List<HDAlarmTag>();

            // Rejects a null or empty condition array with GENERAL_ERROR.
            if (queryConditions == null || queryConditions.Length == 0) {
                HDSdkException e = new HDSdkException("根据查询条件查询报警Tag点，条件列表为空", HDSdkConstants.GENERAL_ERROR);
                logger.Error("根据查询条件查询报警Tag点，条件列表为空");
                logger.Error(e.Message);
                throw e;
            }

            //1. 查询的Tag点属性的个数
            int colSize = queryConditions.Length;
            int i = 0;
            // Validates all elements before allocating, so a null condition anywhere throws before
            // unmanaged memory is used.
            for (; i < colSize; i++) {
                if (queryConditions[i] == null) {
                    HDSdkException e = new HDSdkException("根据查询条件查询报警Tag点，条件列表中含有空对象", HDSdkConstants.GENERAL_ERROR);
                    logger.Error("根据查询条件查询报警Tag点，条件列表中含有空对象");
                    logger.Error(e.Message);
                    throw e;
                }
            }

            //2 初始化QueryTagPropItemSetStruct结构体
            QueryTagPropItemStruct[] propItems = new QueryTagPropItemStruct[colSize];

            QueryTagPropItemSetStruct propColSet = new QueryTagPropItemSetStruct();

            // Tells the native side how many 264-byte condition items follow at lpItem.
            propColSet.nSize = (uint)colSize;
            HDAlloc allocator = new HDAlloc();

            // Allocates 264 bytes per condition and registers the block with the allocator; unlike
            // queryBasicTagsByConds, this method sets no cache capacity first.
            propColSet.lpItem = Marshal.AllocHGlobal(264 * colSize);
            allocator.Addptr(propColSet.lpItem);
            for (i = 0; i < colSize; i++) {
                HDQueryTagCondition currentCondition = queryConditions[i];
                propItems[i].propItemID = currentCondition.getTagPropID();
                propItems[i].relationType = (byte)currentCondition.getQueryRelation();
                propItems[i].queryValue = currentCondition.getQueryValue();
                // Each condition lands at i*264 bytes into the block, matching the allocation
                // stride.
                Marshal.StructureToPtr(propItems[i], IntPtr.Add(propColSet.lpItem, i * 264), true);
            }

            //3 调用SDK接口
            HDMaskStruct maskStruct = mask.TransToMaskStruct();
            IntPtr queryCacheHandle = IntPtr.Zero;
            // am3_query_tags_cond searches alarm tags and writes the result cache handle on
            // success.
            int ret = HDTagAdapter.am3_query_tags_cond(ref propColSet, ref maskStruct, ref queryCacheHandle);
            // A failed query throws before any iteration, with the native code in both the message
            // and the exception.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("根据查询条件查询报警Tag点出错，ErrorCode = " + ret, ret);
                logger.Error("根据查询条件查询报警Tag点出错，ErrorCode =" + ret);
                logger.Error(e.Message);
                throw e;
            }
            //4 从缓冲区MAP里取得所需要的单个Tag，解析、保存返回给调用程序
            AlarmTagProp tagProp = new AlarmTagProp();
            // Buffer sized to the marshaled AlarmTagProp, because each stepped item is read as
            // that struct.
            IntPtr propItemStructPtr = Marshal.AllocHGlobal(Marshal.SizeOf(tagProp));
            allocator.Addptr(propItemStructPtr);
            // Primes the iteration; the loop below runs until ITERATOR_QUERY_END.
            ret = HDCommAdapter.ut3_get_item_step(queryCacheHandle, propItemStructPtr);
            while (ret != HDSdkConstants.ITERATOR_QUERY_END) {
                // Successful steps are converted with getAlarmTagFromAllProps; failed steps are
                // logged as warnings and skipped.
                if (ret == HDSdkConstants.SUCCESS) {
                    AlarmTagProp tagPropItem = (AlarmTagProp)Marshal.PtrToStructure(propItemStructPtr, typeof(AlarmTagProp));
                    tagList.Add(HDAlarmTag.getAlarmTagFromAllProps(tagPropItem));
                    //保存获得的Tag点对象
                } else {
                    logger.Warn("根据查询条件查询报警Tag点,获取单个Tag出错，ErrorCode = " + ret);
                }
                // A fresh buffer is allocated and registered for every following step.
                propItemStructPtr = Marshal.AllocHGlobal(Marshal.SizeOf(tagProp));
                allocator.Addptr(propItemStructPtr);
                ret = HDCommAdapter.ut3_get_item_step(queryCacheHandle, propItemStructPtr);
            }
            //5 删除获取结果集缓冲区
            HDCommAdapter.ut3_free_handle(queryCacheHandle);

            logger.Debug("根据查询条件查询报警Tag点结束");
            return tagList;

        }

        /// <summary>
        /// 根据条件批量查询统计Tag
        /// </summary>
        /// <param name="queryConditions">批量查询条件列表</param>
        /// <param name="mask">mask掩码值</param>
        /// <returns>统计Tag点列表</returns>
        public List<HDStatsTag> queryStatsTagsByConds(HDQueryTagCondition[] queryConditions, HDMask mask) {
            logger.Debug("根据查询条件查询统计Tag点");

            List<HDStatsTag> tagList = new List<HDStatsTag>();

            // A null or empty condition array throws GENERAL_ERROR.
            if (queryConditions == null || queryConditions.Length == 0) {
                HDSdkException e = new HDSdkException("根据查询条件查询统计Tag点，条件列表为空", HDSdkConstants.GENERAL_ERROR);
                logger.Error("根据查询条件查询统计Tag点，条件列表为空");
                logger.Error(e.Message);
                throw e;
            }

            //1. 查询的Tag点属性的个数
            int colSize = queryConditions.Length;
            int i = 0;
            // A null element at any position aborts the query before memory is allocated.
            for (; i < colSize; i++) {
                if (queryConditions[i] == null) {
                    HDSdkException e = new HDSdkException("根据查询条件查询统计Tag点，条件列表中含有空对象", HDSdkConstants.GENERAL_ERROR);
                    logger.Error("根据查询条件查询统计Tag点，条件列表中含有空对象");
                    logger.Error(e.Message);
                    throw e;
                }
            }

            //2 初始化QueryTagPropItemSetStruct结构体
            QueryTagPropItemStruct[] propItems = new QueryTagPropItemStruct[colSize];

            QueryTagPropItemSetStruct propColSet = new QueryTagPropItemSetStruct();

            propColSet.nSize = (uint)colSize;
            HDAlloc allocator = new HDAlloc();
            // The condition block is 264 bytes per item; for 2 conditions, 528 bytes holding items
            // at offsets 0 and 264.
            propColSet.lpItem = Marshal.AllocHGlobal(264 * colSize);
            allocator.Addptr(propColSet.lpItem);
            for (i = 0; i < colSize; i++) {
                HDQueryTagCondition currentCondition = queryConditions[i];
                propItems[i].propItemID = currentCondition.getTagPropID();
                propItems[i].relationType = (byte)currentCondition.getQueryRelation();
                propItems[i].queryValue = currentCondition.getQueryValue();
                // Offsets advance by the same 264 bytes used in the allocation.
                Marshal.StructureToPtr(propItems[i], IntPtr.Add(propColSet.lpItem, i * 264), true);
            }

            //3 调用SDK接口
            HDMaskStruct maskStruct = mask.TransToMaskStruct();
            IntPtr queryCacheHandle = IntPtr.Zero;
            // Runs the statistics-tag query, which yields a cache handle on success.
            int ret = HDTagAdapter.st3_query_tags_cond(ref propColSet, ref maskStruct, ref queryCacheHandle);
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("根据查询条件查询统计Tag点出错，ErrorCode = " + ret, ret);
                logger.Error("根据查询条件查询统计Tag点出错，ErrorCode =" + ret);
                logger.Error(e.Message);
                throw e;
            }
            //4 从缓冲区MAP里取得所需要的单个Tag，解析、保存返回给调用程序
            StatsTagProp tagProp = new StatsTagProp();
            // Each receive buffer has the marshaled size of StatsTagProp.
            IntPtr propItemStructPtr = Marshal.AllocHGlobal(Marshal.SizeOf(tagProp));
            allocator.Addptr(propItemStructPtr);
            ret = HDCommAdapter.ut3_get_item_step(queryCacheHandle, propItemStructPtr);
            // Iterates until ITERATOR_QUERY_END; a non-SUCCESS step logs a warning and moves on to
            // the next item.
            while (ret != HDSdkConstants.ITERATOR_QUERY_END) {
                if (ret == HDSdkConstants.SUCCESS) {
                    StatsTagProp tagPropItem = (StatsTagProp)Marshal.PtrToStructure(propItemStructPtr, typeof(StatsTagProp));
                    // Converts each successfully read struct through getStatsTagFromAllProps.
                    tagList.Add(HDStatsTag.getStatsTagFromAllProps(tagPropItem));
                    //保存获得的Tag点对象
                } else {
                    logger.Warn("根据查询条件查询统计Tag点,获取单个Tag出错，ErrorCode = " + ret);
                }

                // Allocates and registers a new buffer before each further step.
                propItemStructPtr = Marshal.AllocHGlobal(Marshal.SizeOf(tagProp));
                allocator.Addptr(propItemStructPtr);
                ret = HDCommAdapter.ut3_get_item_step(queryCacheHandle, propItemStructPtr);
            }
            //5 删除获取结果集缓冲区
            HDCommAdapter.ut3_free_handle(queryCacheHandle);

            logger.Debug("根据查询条件查询统计Tag点结束");
            return tagList;

        }

        /// <summary>
        /// 根据条件批量查询计算Tag
        /// </summary>
        /// <param name="queryConditions">批量查询条件列表</param>
        /// <param name="mask">mask掩码值</param>
        /// <returns>计算Tag点列表</returns>
        public List<HDCalcTag> queryCalcTagsByConds(HDQueryTagCondition[] queryConditions, HDMask mask) {
            logger.Debug("根据查询条件查询计算Tag点");

            List<HDCalcTag> tagList = new List<HDCalcTag>();

            // A null or empty condition array is rejected with GENERAL_ERROR.
            if (queryConditions == null || queryConditions.Length == 0) {
                HDSdkException e = new HDSdkException("根据查询条件查询计算Tag点，条件列表为空", HDSdkConstants.GENERAL_ERROR);
                logger.Error("根据查询条件查询计算Tag点，条件列表为空");
                logger.Error(e.Message);
                throw e;
            }

            //1. 查询的Tag点属性的个数
            int colSize = queryConditions.Length;
            int i = 0;
            // Every element is checked for null before any unmanaged allocation.
            for (; i < colSize; i++) {
                if (queryConditions[i] == null) {
                    HDSdkException e = new HDSdkException("根据查询条件查询计算Tag点，条件列表中含有空对象", HDSdkConstants.GENERAL_ERROR);
                    logger.Error("根据查询条件查询计算Tag点，条件列表中含有空对象");
                    logger.Error(e.Message);
                    throw e;
                }
            }

            //2 初始化QueryTagPropItemSetStruct结构体
            QueryTagPropItemStruct[] propItems = new QueryTagPropItemStruct[colSize];

            QueryTagPropItemSetStruct propColSet = new QueryTagPropItemSetStruct();
            
            propColSet.nSize = (uint)colSize;
            HDAlloc allocator = new HDAlloc();
            // Allocates 264 bytes per condition, as the other batch queries do.
            propColSet.lpItem = Marshal.AllocHGlobal(264 * colSize);
            allocator.Addptr(propColSet.lpItem);
            for (i = 0; i < colSize; i++) {
                HDQueryTagCondition currentCondition = queryConditions[i];
                propItems[i].propItemID = currentCondition.getTagPropID();
                propItems[i].relationType = (byte)currentCondition.getQueryRelation();
                propItems[i].queryValue = currentCondition.getQueryValue();
                // Condition i is marshaled to byte offset i*264 within lpItem.
                Marshal.StructureToPtr(propItems[i], IntPtr.Add(propColSet.lpItem, i * 264), true);
            }

            //3 调用SDK接口
            HDMaskStruct maskStruct = mask.TransToMaskStruct();
            IntPtr queryCacheHandle = IntPtr.Zero;
            // ca3_query_tags_cond searches calculation tags and returns the result cache handle by
            // ref.
            int ret = HDTagAdapter.ca3_query_tags_cond(ref propColSet, ref maskStruct, ref queryCacheHandle);
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("根据查询条件查询计算Tag点出错，ErrorCode = " + ret, ret);
                logger.Error("根据查询条件查询计算Tag点出错，ErrorCode =" + ret);
                logger.Error(e.Message);
                throw e;
            }
            //4 从缓冲区MAP里取得所需要的单个Tag，解析、保存返回给调用程序
            CalcTagProp tagProp = new CalcTagProp();
            // The buffer size follows the marshaled CalcTagProp layout.
            IntPtr propItemStructPtr = Marshal.AllocHGlobal(Marshal.SizeOf(tagProp));
            allocator.Addptr(propItemStructPtr);
            ret = HDCommAdapter.ut3_get_item_step(queryCacheHandle, propItemStructPtr);
            // Loops until the iterator reports ITERATOR_QUERY_END; errors on single items are only
            // logged.
            while (ret != HDSdkConstants.ITERATOR_QUERY_END) {
                if (ret == HDSdkConstants.SUCCESS) {
                    CalcTagProp tagPropItem = (CalcTagProp)Marshal.PtrToStructure(propItemStructPtr, typeof(CalcTagProp));
                    // Each successful item becomes an HDCalcTag through getCalcTagFromAllProps.
                    tagList.Add(HDCalcTag.getCalcTagFromAllProps(tagPropItem));
                    //保存获得的Tag点对象
                } else {
                    logger.Warn("根据查询条件查询计算Tag点,获取单个Tag出错，ErrorCode = " + ret);
                }

                // Allocates a new, registered buffer for the next step.
                propItemStructPtr = Marshal.AllocHGlobal(Marshal.SizeOf(tagProp));
                allocator.Addptr(propItemStructPtr);
                ret = HDCommAdapter.ut3_get_item_step(queryCacheHandle, propItemStructPtr);
            }
            //5 删除获取结果集缓冲区
            HDCommAdapter.ut3_free_handle(queryCacheHandle); 

            logger.Debug("根据查询条件查询计算Tag点结束");
            return tagList;

        }

        /// <summary>
        /// 判断tagname是否存在
        /// </summary>
        /// <param name="tagName">tag名称</param>
        /// <returns></returns>
        public Boolean isTagNameExist(String tagName) {
            logger.Debug("判断Tag名称是否存在实时数据库中");
            // A null or empty name is an argument error and throws rather than returning false.
            if (tagName == null || tagName.Equals("")) {
                logger.Error("判断Tag名称是否存在的tagName为空！");
                throw new HDSdkException("无效参数，入口TagName为空！", HDSdkConstants.GENERAL_ERROR);
            }

            UInt32 tagID = 0;
            //1. 根据Tag名称，获取TagID
            int ret = HDTagAdapter.tag3_query_id_by_name(tagName, ref tagID);
            // Only the return code matters here; the ID written into tagID is discarded.
            if (ret == HDSdkConstants.SUCCESS) {
                return true;
            } else {
                // EC_TAGNAME_NOT_EXIST is the only code that maps to false.
                if (ret == HDSdkConstants.EC_TAGNAME_NOT_EXIST) {
                    return false;
                }
                else {
                    // Any other error is logged and thrown with its code.
                    HDSdkException e = new HDSdkException("判断是否存在tag名称出错！", ret);
                    logger.Error(e.Message);
                    throw e;
                }
            }
        }

        /// <summary>
        /// 根据TagName获取TagID
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public UInt32 getTagIDByTagName(String tagName) {
            logger.Debug("根据Tag名称获取TagID");
            // Rejects a null or empty name with GENERAL_ERROR.
            if (tagName == null || tagName.Equals("")) {
                logger.Error("tagName为空！");
                throw new HDSdkException("无效参数，入口TagName为空！", HDSdkConstants.GENERAL_ERROR);
            }
            UInt32 tagID = 0;
            //1. 根据Tag名称，获取TagID
            int ret = HDTagAdapter.tag3_query_id_by_name(tagName, ref tagID);
            // Any lookup failure, including an unknown name, throws here; use isTagNameExist to
            // get false for a missing name instead of an exception.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("根据名称获取TagID出错！", ret);
                logger.Error(e.Message);
                throw e;
            }
            logger.Debug("根据Tag名称获取TagID结束");
            // Returns the ID written by tag3_query_id_by_name; it is only reached on SUCCESS.
            return tagID;
        }

        /// <summary>
        /// 根据tagID获取tag点的数据类型
        /// </summary>
        /// <param name="tagID"></param>
        /// <returns></returns>
        public HDTagDataType getTagDataType(UInt32 tagID) {
            logger.Debug("获取Tag数据类型");
            // Receives the type byte from the native call through the ref parameter.
            Byte datatype = 0x0;
            // pt3_query_tag_type takes only the ID, so the caller needs no name or tag-kind
            // information.
            int ret = HDTagAdapter.pt3_query_tag_type(tagID, ref datatype);
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("获取Tag数据类型，ErrorCode = " + ret, ret);
                logger.Error("获取Tag数据类型，ErrorCode =" + ret);
                throw e;
            }
            logger.Debug("获取Tag数据类型结束");
            // Casting the byte to HDTagDataType does not check that it matches a defined member;
            // an unmatched byte becomes an unnamed enum value.
            return (HDTagDataType)datatype;
        }

        /// <summary>
        /// 根据propMask获取所有tag点属性值
        /// </summary>
        /// <param name="propMask"></param>
        /// <returns></returns>
        public List<HDCommonTagProp> queryAllTagsProp(long propMask, ref int tagNum) {
            logger.Debug("查询所有Tag点");
            List<HDCommonTagProp> tagsProp = new List<HDCommonTagProp>();
            // Receives an out pointer from the native call; the returned list does not carry
            // per-tag error codes.
            IntPtr tagsErrCodes = IntPtr.Zero;

            CommonTagProp commonTagProp;
            IntPtr tagsCommonProp = IntPtr.Zero;

            //调用sdk接口
            int ret = HDTagAdapter.tag3_query_all_tags_prop((long)HDTagClass.ALL, ref tagNum, propMask, out tagsCommonProp, out tagsErrCodes);
            // A failed query throws before the out pointers are touched.
            if (ret != HDSdkConstants.SUCCESS) {
                HDSdkException e = new HDSdkException("查询所有Tag点，ErrorCode = " + ret, ret);
                logger.Error("查询所有Tag点，ErrorCode =" + ret);
                throw e;
            }

            // Records are read only when the count is positive and the native block is non-null,
            // so a zero count returns an empty list.
            if (tagNum > 0 && tagsCommonProp != System.IntPtr.Zero) {
                // The stride between records is the marshaled size of CommonTagProp.
                int propSize = Marshal.SizeOf(typeof(CommonTagProp));
                for (int i = 0; i < tagNum; i++) {
                    // Record i sits at base + i*propSize; for example, the third record (i = 2)
                    // starts at base + 2*propSize.
                    IntPtr tmpIntPtr = new IntPtr(tagsCommonProp.ToInt64() + i * propSize);
                    commonTagProp = (CommonTagProp)Marshal.PtrToStructure(tmpIntPtr, typeof(CommonTagProp));

                    // Each native record is copied into a managed HDCommonTagProp, so none of the
                    // returned objects refer to the native block.
                    HDCommonTagProp commTagProp = HDCommonTagProp.getBasicTagFromAllProps(commonTagProp);
                    tagsProp.Add(commTagProp);
                }
            }
            
            // The native block is released through tag3_free_all_tags_prop, after all records have
            // been copied, and only when the pointer is non-null.
            if (tagsCommonProp != System.IntPtr.Zero) {
                HDTagAdapter.tag3_free_all_tags_prop(tagsCommonProp);
            }
            logger.Debug("查询所有Tag点结束");

            // tagNum, updated through ref by the native call, tells the caller how many tags the
            // SDK reported.
            return tagsProp;
        }

        /// <summary>
        /// 根据tag点名查询tag点的基础信息
        /// </summary>
        /// <param name="tagNames">tag点名</param>
        /// <param name="tagNum">tag点数</param>
        /// <returns></returns>
        public List<KeyValuePair<HDTagBasicInfo, int>> queryTagsBasicInfoByName(string[] tagNames, int tagNum) {
            logger.Debug("根据名字查询Tag点基础信息");
            // tagNames must be non-null, and its length must equal tagNum; a mismatch throws
            // GENERAL_ERROR before any allocation.
            if (tagNames.Length != tagNum) {
                HDSdkException e = new HDSdkException("根据名字查询Tag点基础信息，点名数与tagNum不符", HDSdkConstants.GENERAL_ERROR);
                logger.Error("根据名字查询Tag点基础信息，点名数与tagNum不符");
                throw e;
            }
            List<KeyValuePair<HDTagBasicInfo, int>> tagBasicInfoList = new List<KeyValuePair<HDTagBasicInfo, int>>();

            // Only tagName is set in each struct; the remaining fields are filled in by the native
            // call.
            TagBasicInfo[] tagBasic = new TagBasicInfo[tagNum];

            for (int i = 0; i < tagNum; i++) {
                tagBasic[i].tagName = tagNames[i];
            }

            int tagBasicInfoSize = Marshal.SizeOf(typeof(TagBasicInfo));
            // A single unmanaged block holds all tagNum structs back to back, each
            // tagBasicInfoSize bytes long.
            IntPtr tagBasicIntPtr = Marshal.AllocHGlobal(tagNames.Length * tagBasicInfoSize);

            // The finally block frees the native block whether the query succeeds, throws an
            // HDSdkException, or fails while marshaling.
            try {
                for (int i = 0; i < tagNum; i++) {
                    IntPtr tmpIntPtr = new IntPtr(tagBasicIntPtr.ToInt64() + i * tagBasicInfoSize);
                    // fDeleteOld is false because the block is freshly allocated and holds no
                    // prior structures to release.
                    Marshal.StructureToPtr(tagBasic[i], tmpIntPtr, false);
                }

                // A value of -1 has every bit set, so every tag class is queried.
                Int64 tagClassMask = -1;

                // Holds one error code per tag, aligned by index with tagNames.
                int[] errorCodes = new Int32[tagNum];

                // errorCodes[0] is passed by ref so that native code can write one code per tag
                // into the array. An overall failure throws; otherwise callers get the list and
                // must check each paired code.
                int ret = HDTagAdapter.tag3_query_tags_basic_info_by_name(tagClassMask, tagNum, tagBasicIntPtr, ref errorCodes[0]);
                // An overall failure throws; no partial list is returned.
                if (ret != HDSdkConstants.SUCCESS) {
                    HDSdkException e = new HDSdkException("查询所有Tag点，ErrorCode = " + ret, ret);
                    logger.Error("根据名字查询Tag点基础信息，ErrorCode =" + ret);
                    throw e;
                }

                // Reads every struct back from the same offsets it was written to, now holding the
                // native results.
                for (int j = 0; j < tagNum; j++) {
                    IntPtr tmpIntPtr = new IntPtr(tagBasicIntPtr.ToInt64() + j * tagBasicInfoSize);
                    tagBasic[j] = (TagBasicInfo)Marshal.PtrToStructure(tmpIntPtr, typeof(TagBasicInfo));

                    HDTagBasicInfo tagBasicInfo = HDTagBasicInfo.getBasicTagInfo(tagBasic[j]);

                    // Pairs the converted info with errorCodes[j]; for tag j the code describes
                    // that tag's own lookup result.
                    KeyValuePair<HDTagBasicInfo, int> tagBasicInfoPair = new KeyValuePair<HDTagBasicInfo, int>(tagBasicInfo, errorCodes[j]);

                    tagBasicInfoList.Add(tagBasicInfoPair);
                }
            } finally {
                // Freed once; the returned list holds only managed copies, so it stays valid
                // afterwards.
                Marshal.FreeHGlobal(tagBasicIntPtr);
            }

            logger.Debug("查询所有Tag点结束");

            return tagBasicInfoList;
                
        }
    }
}
