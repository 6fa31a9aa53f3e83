/*
 * hdKingAPI.h - declarations of the stand-in for the historian's native client library
 * hdKingAPI.dll (see hdKingAPI.c). The structs mirror the C# structs of
 * hdsdk/src/adapter field by field, in the same order, with natural alignment
 * (ByValTStr N -> char[N], C# bool -> int32_t unless marshalled as one byte).
 */
#ifndef HDKINGAPI_H
#define HDKINGAPI_H

#include <stdint.h>

/* Return codes shared with HDSdkConstants. */
#define SUCCESS                            0
#define GENERAL_ERROR                     -1
#define EC_TAGNAME_NOT_EXIST              -2
#define ITERATOR_QUERY_END                -3
#define QUERY_INTERP_RECORD_FAILED_PARTLY -4
#define SAVE_SNAPSHOTS_FAILED_PARTLY      -5
/* The stand-in's own failures, one per cause. */
#define EC_NULL_ARGUMENT           -6   /* a required pointer or string is NULL */
#define EC_BAD_COUNT               -7   /* an item count or capacity is zero or negative */
#define EC_TAGID_NOT_EXIST         -8   /* no tag has this id */
#define EC_TAGNAME_EMPTY           -9   /* add/modify would leave the tag without a name */
#define EC_TAGNAME_TAKEN          -10   /* another tag already has this name */
#define EC_WRONG_TAG_CLASS        -11   /* the tag is not of the class the call is for */
#define EC_BAD_TAG_CLASS          -12   /* a class (mask) argument names no class */
#define EC_BAD_DATA_TYPE          -13   /* nTagType is not an HDTagDataType value */
#define EC_TYPE_CHANGE_WITH_RECORDS -14 /* the data type of a tag that has records cannot change */
#define EC_UNKNOWN_PROP_ID        -15   /* a query condition names no column of the class */
#define EC_BAD_RELATION           -16   /* a query condition's relation is not an HDQueryRelation */
#define EC_BAD_QUERY_VALUE        -17   /* a numeric column is compared with a non-number */
#define EC_BAD_HANDLE             -18   /* not a live handle of ut3_get_item_step/ut3_free_handle */
#define EC_OLDER_THAN_SNAPSHOT    -20   /* time-ordered write older than the tag's newest record */
#define EC_RECORD_NOT_FOUND       -21   /* ar3_modify_record: no record stamped at that time */
#define EC_VALUE_TOO_LONG         -22   /* STRING/BLOB value longer than TAG_STRINGBLOB_LENGTH */
#define EC_VALUE_BUFFER_TOO_SMALL -23   /* the caller's StrBlob buffer cannot hold the value */
#define EC_NO_RECORD              -24   /* the tag has no record at all */
#define EC_BAD_TIME_REGION        -25   /* a time region's left end is after its right end */
#define EC_BAD_INTERP_MODE        -26   /* interpolation mode other than 0 (linear) or 1 (previous) */
#define EC_INTERP_BEFORE_FIRST    -27   /* interpolation time before the tag's first record */
#define EC_STATS_TYPE_UNSUPPORTED -28   /* HDStatsType not computed by the stand-in */
#define EC_STATS_NO_REGION        -29   /* statistics asked over zero time regions */
#define EC_STATS_NOT_NUMERIC      -30   /* statistics over a STRING/BLOB tag */
#define EC_STATS_NO_DATA          -31   /* no record inside the time regions */
#define EC_USERNAME_EMPTY         -32   /* user name is empty */
#define EC_USER_FIELD_TOO_LONG    -33   /* name > 31, password > 63 or description > 63 bytes */
#define EC_USERNAME_TAKEN         -34   /* a user of that name exists */
#define EC_USER_NOT_EXIST         -35   /* no user of that name */
#define EC_WRONG_PASSWORD         -36   /* login or old password does not match */
#define EC_NOT_LOGGED_IN          -37   /* nobody is logged in */
#define EC_NAME_BUFFER_TOO_SMALL  -38   /* sc3_query_current_user_name: nLen too small */
#define EC_UNKNOWN_COMMAND        -39   /* cc3_cmd: command not understood */
#define EC_EMPTY_ADDRESS          -40   /* nt3_connect: empty server address */
#define EC_NO_MEMORY              -41   /* malloc failed */
#define EC_STORE_WRITE_FAILED     -42   /* the change is made but HDKINGAPI_STORE could not be written */

#define TAG_STRINGBLOB_LENGTH 1024
#define USERNAME_MAX_LENGTH   31
#define USERPWD_MAX_LENGTH    63
#define USERDESC_MAX_LENGTH   63

/* HDTagDataType and HDTagClass values (the C# enums). */
enum { HD_INT8, HD_INT16, HD_INT32, HD_FLOAT32, HD_FLOAT64, HD_DIGITAL, HD_STRING, HD_BLOB };
enum { CLASS_BASIC = 0, CLASS_ALARM = 1, CLASS_STATS = 2, CLASS_CALC = 3, CLASS_ALL = 6 };

typedef struct { int32_t nSec; int16_t nMsec; } HDTime;                            /* 8 */
typedef struct { HDTime left, right; uint8_t bLeftClosed, bRightClosed; } HDTimeRegion; /* 20 */
typedef struct { int64_t pBuf; uint16_t nLenBuf; int16_t reserved; } StrBlob;    /* 16 */
typedef struct {          /* a struct, not a union: every member has its own place */
    int8_t nInt8; int16_t nInt16; int32_t nInt32; float fFloat32; double fFloat64;
    int8_t nDigital; StrBlob str;
} HDRecordValue;                                                                   /* 48 */
typedef struct {
    int32_t nSec; int16_t nMsec; uint16_t nQuality; int32_t nTagType; HDRecordValue value;
} HDRecord;                                                                        /* 64 */
typedef struct {
    char szAddress[512]; uint16_t nPort; char szBakAddress[512]; uint16_t nBakePort; int32_t nTimeout;
} HDConnectionStruct;
typedef struct { int64_t nComm, nExt; } HDMaskStruct;
typedef struct { char userName[64], userPwd[128], userDesc[128]; } HDUserStruct;
typedef struct { int32_t propItemID, relationType; char queryValue[256]; } QueryTagPropItemStruct; /* 264 */
typedef struct { uint32_t nSize; QueryTagPropItemStruct *lpItem; } QueryTagPropItemSetStruct;
typedef struct { uint32_t nTagID; char tagName[256]; int32_t nTagType, nTagClass; } TagBasicInfo;
typedef struct {
    int32_t nStatsType, nTimeRegionNum;
    const uint8_t *lpItem;        /* nTimeRegionNum HDTimeRegions, 20 bytes apart */
    float percentgood; int32_t sampletype; char filterexpr[256]; int32_t filtermode;
    double extparam1, extparam2; int32_t offset, period;
    int32_t bUseBadValue;         /* C# bool, marshalled as a 4-byte BOOL */
} HDStatsCalcStruct;

/* The columns every tag class shares: HDBasicTagPropMask columns / HDQueryTagItemID 0..35. */
#define HD_COMMON_TAG_FIELDS \
    char tagName[256]; uint8_t bArchiving; uint32_t nChangeDate; char changer[64]; \
    float fCompDev; int32_t nCompMaxTime; uint8_t nCompType; uint32_t nCreationDate; \
    char creater[64]; uint8_t nRecAccess; char recNormalGroup[64]; char recOwnerGroup[64]; \
    char description[2048]; char digitalSet[64]; char engUnits[64]; int32_t nExcMaxTime; \
    float fExcDev; uint32_t nTagID; int32_t nTagType; uint8_t nTagAccess; \
    char tagNormalGroup[64]; char tagOwnerGroup[64]; uint8_t bScan; float fSpan; float fMinValue; \
    int32_t nTagClass; int32_t nTagAvaliable; uint8_t nParam1, nParam2, nParam3, nParam4, nParam5; \
    int32_t nOpcState; char imvString[1024]; char extString1[1024]; char extString2[1024];

typedef struct { HD_COMMON_TAG_FIELDS } CommonTagProp;
typedef struct {
    HD_COMMON_TAG_FIELDS
    char instrumentPoint[512]; uint8_t nInstrumentPointType; char collectorName[128]; int32_t nCollectorID;
    char deviceName[128]; int32_t nDeviceID; char scanGroupName[128]; int32_t nScanGroupID; uint8_t nDataOrder;
} TagProp;
typedef struct {
    HD_COMMON_TAG_FIELDS
    char szTest1[256], szTest2[256], szTest3[256], szTest4[256];
    char szAction1[256], szAction2[256], szAction3[256], szAction4[256];
    char szSourceTagName[256]; uint32_t nAlarmGroupID; int32_t nAutoAck, nTimeDeadBand; float fValueDeadBand;
} AlarmTagProp;
typedef struct {
    HD_COMMON_TAG_FIELDS
    char szSourceTagName[256]; uint8_t nStatsType; int32_t nSampleStartDate; uint8_t nSampleMode;
    int32_t nSampleInterval, nSampleBeginOffset, nSampleEndOffset;
    uint8_t nSampleMonthBeginDay, nSampleMonthEndDay, bBeginTimeStamp;
    int32_t nTimeStampOffset, nScanPeriod; float fPctGood; char szFilterExpr[256]; uint8_t nDropBadMode;
    double dCountParam1, dCountParam2; uint8_t nSampleType; int32_t nInterpOffset, nInterpPeriod;
    uint8_t nConversionType; double dConversion; uint8_t nFilterFailMode; int32_t nCalcPeriod;
    uint8_t bReset, bUseBadValue;
} StatsTagProp;
typedef struct {
    HD_COMMON_TAG_FIELDS
    uint8_t nCalcMode; int32_t nCalcPeriod; char szCalcExpr[512]; uint8_t bCalcHistory;
    int32_t nCalcStartDate, nCalcEndDate; uint8_t bHaveEndTime; char szSourceTagName[256];
} CalcTagProp;

typedef void (*SnapshotCallback)(uint32_t nTagID, HDRecord *pRecord);

/* Connection, users, monitor */
int nt3_connect(const HDConnectionStruct *conn);
int nt3_disconnect(void);
int sc3_login(const char *userName, const char *userPwd);
int sc3_add_user(const HDUserStruct *user);
int sc3_delete_user(const HDUserStruct *user);
int sc3_modify_password(const char *userName, const char *oldPwd, const char *newPwd);
int sc3_modify_user_desc(const char *userName, const char *newDesc);
int sc3_query_all_users(void **handle);
int sc3_query_current_user_name(int nLen, char *name);
int cc3_cmd(const char *cmdIn, char **cmdOut);
void cc3_cmd_free(char *p);
/* Handles */
int ut3_get_item_step(void *handle, void *item);
int ut3_free_handle(void *handle);
int ut3_set_request_cache_capacity(int capacity);
/* Tags */
int pt3_add_tag(const TagProp *prop, const HDMaskStruct *mask, const char *node, uint32_t *tagID);
int am3_add_tag(const AlarmTagProp *prop, const HDMaskStruct *mask, const char *node, uint32_t *tagID);
int st3_add_tag(const StatsTagProp *prop, const HDMaskStruct *mask, const char *node, uint32_t *tagID);
int ca3_add_tag(const CalcTagProp *prop, const HDMaskStruct *mask, const char *node, uint32_t *tagID);
int pt3_modify_tag_prop(uint32_t tagID, const TagProp *prop, const HDMaskStruct *mask);
int am3_modify_tag_prop(uint32_t tagID, const AlarmTagProp *prop, const HDMaskStruct *mask);
int st3_modify_tag_prop(uint32_t tagID, const StatsTagProp *prop, const HDMaskStruct *mask);
int ca3_modify_tag_prop(uint32_t tagID, const CalcTagProp *prop, const HDMaskStruct *mask);
int pt3_query_tag_prop(uint32_t tagID, TagProp *prop);
int am3_query_tag_prop(uint32_t tagID, AlarmTagProp *prop);
int st3_query_tag_prop(uint32_t tagID, StatsTagProp *prop);
int ca3_query_tag_prop(uint32_t tagID, CalcTagProp *prop);
int pt3_query_tags_cond(const QueryTagPropItemSetStruct *qs, const HDMaskStruct *mask, void **handle);
int am3_query_tags_cond(const QueryTagPropItemSetStruct *qs, const HDMaskStruct *mask, void **handle);
int st3_query_tags_cond(const QueryTagPropItemSetStruct *qs, const HDMaskStruct *mask, void **handle);
int ca3_query_tags_cond(const QueryTagPropItemSetStruct *qs, const HDMaskStruct *mask, void **handle);
int tag3_query_id_by_name(const char *tagName, uint32_t *tagID);
int tag3_delete_tag(uint32_t tagID);
int pt3_query_tag_type(uint32_t tagID, uint8_t *tagType);
int tag3_query_all_tags_prop(int64_t classMask, int *tagNum, int64_t propMask,
                             CommonTagProp **props, int **errCodes);
int tag3_free_all_tags_prop(CommonTagProp *props);
int tag3_query_tags_basic_info_by_name(int64_t classMask, int tagNum, TagBasicInfo *infos, int *errCodes);
/* Records */
int sn3_save_snapshot(uint32_t tagID, const HDRecord *rec);
int sn3_save_snapshots(int n, const uint32_t *tagIDs, const HDRecord *recs, int *errCodes);
int ar3_save_disorder_records(int n, uint32_t tagID, const HDRecord *recs, int *errCodes);
int ar3_save_tags_disorder_records(int n, const uint32_t *tagIDs, const HDRecord *recs, int *errCodes);
int ar3_modify_record(uint32_t tagID, const HDRecord *rec);
int ar3_query_raw_records_number(uint32_t tagID, const HDTimeRegion *region, int *recNum);
int ar3_query_raw_records(uint32_t tagID, const HDTimeRegion *region, int *recNum, HDRecord *recs);
int ar3_query_specify_num_raw_recs(uint32_t tagID, const HDTime *start, uint8_t backward, int *recNum, HDRecord *recs);
int ar3_query_interp_records_by_mode(int mode, uint32_t tagID, int n, HDRecord *recs, int *errCodes);
int ar3_query_tags_interp_records_by_mode(uint8_t mode, int n, const uint32_t *tagIDs, HDRecord *recs, int *errCodes);
int sn3_query_snapshot(uint32_t tagID, HDRecord *rec);
int sn3_query_snapshots(int n, const uint32_t *tagIDs, HDRecord *recs, int *errCodes);
int sn3_register_callback(uint32_t n, const int32_t *tagIDs, SnapshotCallback fn);
int sn3_unregister_callback(void);
int st3_tag_stats_calc(uint32_t tagID, const HDStatsCalcStruct *param, double *value);

#endif
