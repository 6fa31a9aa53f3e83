/*
 * Stand-in for hdKingAPI.dll, the native client library of the real-time historian, which
 * cannot be had here. It is a small working historian, built by gcc into libhdKingAPI.so, that
 * exports exactly the functions the C# code imports (the hdsdk adapters and cyveMex's
 * KingAPIAdapter). It keeps tags of four classes, their time-ordered records and the users in
 * memory. There is no server: nt3_connect only notes the address and port.
 *
 * When the environment variable HDKINGAPI_STORE names a file, the store is loaded from it at first
 * use and written back (through "<file>.tmp" and rename) after every change to tags, records or
 * users. File format (binary, this build's struct layouts): "HDKS", uint32 version, uint32 next
 * tag id, int32 user count + HDUserStruct[], int32 tag count, then per tag its property struct
 * (the AnyProp union), int32 record count and per record the HDRecord followed, for STRING/BLOB
 * tags, by its nLenBuf value bytes.
 *
 * Conventions: times are seconds since 1970-01-01 UTC plus milliseconds; a tag holds at most one
 * record per millisecond (writing at an existing time replaces that record). STRING values are
 * kept with their terminating NUL (nLenBuf = strlen + 1, as HDDataWriter sends them), BLOBs as
 * nLenBuf bytes; on reads the caller's StrBlob gives the buffer and its size and gets the length.
 * One mutex guards the store; the snapshot callback is called after it is released.
 */
#include "hdKingAPI.h"
#include <math.h>
#include <pthread.h>
#include <stddef.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define STUB_VERSION 1
#define STORE_VERSION 1

/* ---- Column tables: one per class. Index in the table = bit in the HDMaskStruct mask,
 *      id = HDQueryTagItemID used by the *_query_tags_cond conditions. ---- */
enum { K_STR, K_U8, K_I32, K_U32, K_F32, K_F64 };
typedef struct { int id; unsigned off, size, kind; } Col;
#define COL(T, id, f, k) { id, offsetof(T, f), sizeof(((T *)0)->f), k }
#define CC(id, f, k) COL(CommonTagProp, id, f, k)
#define PT(id, f, k) COL(TagProp, id, f, k)
#define AM(id, f, k) COL(AlarmTagProp, id, f, k)
#define ST(id, f, k) COL(StatsTagProp, id, f, k)
#define CA(id, f, k) COL(CalcTagProp, id, f, k)
#define N(a) ((int)(sizeof(a) / sizeof((a)[0])))

static const Col common_cols[] = {     /* HDBasicTagPropMask columns 0..35 */
    CC(0, tagName, K_STR), CC(1, bArchiving, K_U8), CC(2, nChangeDate, K_U32), CC(3, changer, K_STR),
    CC(4, fCompDev, K_F32), CC(5, nCompMaxTime, K_I32), CC(6, nCompType, K_U8),
    CC(7, nCreationDate, K_U32), CC(8, creater, K_STR), CC(9, nRecAccess, K_U8),
    CC(10, recNormalGroup, K_STR), CC(11, recOwnerGroup, K_STR), CC(12, description, K_STR),
    CC(13, digitalSet, K_STR), CC(14, engUnits, K_STR), CC(15, nExcMaxTime, K_I32),
    CC(16, fExcDev, K_F32), CC(17, nTagID, K_U32), CC(18, nTagType, K_I32), CC(19, nTagAccess, K_U8),
    CC(20, tagNormalGroup, K_STR), CC(21, tagOwnerGroup, K_STR), CC(22, bScan, K_U8),
    CC(23, fSpan, K_F32), CC(24, fMinValue, K_F32), CC(25, nTagClass, K_I32),
    CC(26, nTagAvaliable, K_I32), CC(27, nParam1, K_U8), CC(28, nParam2, K_U8), CC(29, nParam3, K_U8),
    CC(30, nParam4, K_U8), CC(31, nParam5, K_U8), CC(32, nOpcState, K_I32),
    CC(33, imvString, K_STR), CC(34, extString1, K_STR), CC(35, extString2, K_STR),
};
enum { COL_NAME = 0, COL_TAGID = 17, COL_TYPE = 18, COL_CLASS = 25 };
static const Col pt_cols[] = {         /* HDBasicTagPropMask extension columns */
    PT(100, instrumentPoint, K_STR), PT(101, nInstrumentPointType, K_U8), PT(102, collectorName, K_STR),
    PT(103, nCollectorID, K_I32), PT(104, deviceName, K_STR), PT(105, nDeviceID, K_I32),
    PT(106, scanGroupName, K_STR), PT(107, nScanGroupID, K_I32), PT(108, nDataOrder, K_U8),
};
static const Col am_cols[] = {         /* HDAlarmTagPropMask */
    AM(200, szTest1, K_STR), AM(201, szTest2, K_STR), AM(202, szTest3, K_STR), AM(203, szTest4, K_STR),
    AM(204, szAction1, K_STR), AM(205, szAction2, K_STR), AM(206, szAction3, K_STR),
    AM(207, szAction4, K_STR), AM(208, szSourceTagName, K_STR), AM(209, nAlarmGroupID, K_U32),
    AM(210, nAutoAck, K_I32), AM(211, nTimeDeadBand, K_I32), AM(212, fValueDeadBand, K_F32),
};
static const Col st_cols[] = {         /* HDStatsTagPropMask */
    ST(400, szSourceTagName, K_STR), ST(401, nStatsType, K_U8), ST(402, nSampleStartDate, K_I32),
    ST(403, nSampleMode, K_U8), ST(404, nSampleInterval, K_I32), ST(405, nSampleBeginOffset, K_I32),
    ST(406, nSampleEndOffset, K_I32), ST(407, nSampleMonthBeginDay, K_U8),
    ST(408, nSampleMonthEndDay, K_U8), ST(409, bBeginTimeStamp, K_U8), ST(410, nTimeStampOffset, K_I32),
    ST(411, nScanPeriod, K_I32), ST(412, fPctGood, K_F32), ST(413, szFilterExpr, K_STR),
    ST(414, nDropBadMode, K_U8), ST(415, dCountParam1, K_F64), ST(416, dCountParam2, K_F64),
    ST(417, nSampleType, K_U8), ST(418, nInterpOffset, K_I32), ST(419, nInterpPeriod, K_I32),
    ST(420, nConversionType, K_U8), ST(421, dConversion, K_F64), ST(422, nFilterFailMode, K_U8),
    ST(423, nCalcPeriod, K_I32), ST(424, bReset, K_U8), ST(425, bUseBadValue, K_U8),
};
static const Col ca_cols[] = {         /* HDCalcTagPropMask */
    CA(500, nCalcMode, K_U8), CA(501, nCalcPeriod, K_I32), CA(502, szCalcExpr, K_STR),
    CA(503, bCalcHistory, K_U8), CA(504, nCalcStartDate, K_I32), CA(505, nCalcEndDate, K_I32),
    CA(506, bHaveEndTime, K_U8), CA(507, szSourceTagName, K_STR),
};
typedef struct { size_t size; const Col *ext; int next; } ClassDef;
static const ClassDef classes[4] = {   /* indexed by HDTagClass BASIC, ALARM, STATS, CALC */
    { sizeof(TagProp), pt_cols, N(pt_cols) }, { sizeof(AlarmTagProp), am_cols, N(am_cols) },
    { sizeof(StatsTagProp), st_cols, N(st_cols) }, { sizeof(CalcTagProp), ca_cols, N(ca_cols) },
};
/* End of the shared prefix (CommonTagProp may have tail padding the other structs use). */
#define COMMON_END (offsetof(CommonTagProp, extString2) + sizeof(((CommonTagProp *)0)->extString2))

/* ---- The store ---- */
typedef union { CommonTagProp c; TagProp pt; AlarmTagProp am; StatsTagProp st; CalcTagProp ca; } AnyProp;
typedef struct { AnyProp p; HDRecord *rec; int nrec, cap; } Tag;   /* records in time order */
typedef struct Handle { struct Handle *next; size_t size; int n, pos; char items[]; } Handle;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static int loaded;
static char *store_path;
static Tag **tags;
static int ntags;
static uint32_t next_id = 1;
static HDUserStruct *users;
static int nusers;
static char current_user[64];          /* empty: nobody logged in */
static HDConnectionStruct conn;
static int cache_capacity = 100000;    /* most items a query handle holds */
static Handle *handles;
static SnapshotCallback cb_fn;
static int32_t *cb_ids;
static int ncb;

static void lock(void);
static void unlock(void) { pthread_mutex_unlock(&mu); }

static Tag *find_tag(uint32_t id) {
    for (int i = 0; i < ntags; i++) if (tags[i]->p.c.nTagID == id) return tags[i];
    return NULL;
}
static Tag *find_tag_name(const char *name) {
    for (int i = 0; i < ntags; i++) if (strcmp(tags[i]->p.c.tagName, name) == 0) return tags[i];
    return NULL;
}
static int is_text(int type) { return type == HD_STRING || type == HD_BLOB; }
static void *ptr(int64_t p) { return (void *)(intptr_t)p; }

static void free_tag(Tag *t) {
    if (is_text(t->p.c.nTagType)) for (int i = 0; i < t->nrec; i++) free(ptr(t->rec[i].value.str.pBuf));
    free(t->rec);
    free(t);
}
static void clear_store(void) {
    for (int i = 0; i < ntags; i++) free_tag(tags[i]);
    free(tags); tags = NULL; ntags = 0; next_id = 1;
    free(users); users = NULL; nusers = 0;
}
static int set_defaults(void) {        /* one user, admin/admin */
    clear_store();
    if (!(users = calloc(1, sizeof *users))) return 0;
    nusers = 1;
    strcpy(users[0].userName, "admin"); strcpy(users[0].userPwd, "admin");
    strcpy(users[0].userDesc, "administrator");
    return 1;
}

/* ---- Persistence ---- */
static int wr(FILE *f, const void *p, size_t n) { return n == 0 || fwrite(p, n, 1, f) == 1; }
static int rd(FILE *f, void *p, size_t n) { return n == 0 || fread(p, n, 1, f) == 1; }

static int save(void) {
    if (!store_path) return SUCCESS;
    size_t len = strlen(store_path) + 5;
    char *tmp = malloc(len);
    if (!tmp) return EC_NO_MEMORY;
    snprintf(tmp, len, "%s.tmp", store_path);
    FILE *f = fopen(tmp, "wb");
    uint32_t ver = STORE_VERSION;
    int ok = f && wr(f, "HDKS", 4) && wr(f, &ver, 4) && wr(f, &next_id, 4) && wr(f, &nusers, 4)
             && wr(f, users, sizeof *users * nusers) && wr(f, &ntags, 4);
    for (int i = 0; ok && i < ntags; i++) {
        Tag *t = tags[i];
        ok = wr(f, &t->p, sizeof t->p) && wr(f, &t->nrec, 4);
        for (int j = 0; ok && j < t->nrec; j++)
            ok = wr(f, &t->rec[j], sizeof(HDRecord)) &&
                 (!is_text(t->p.c.nTagType) || wr(f, ptr(t->rec[j].value.str.pBuf), t->rec[j].value.str.nLenBuf));
    }
    if (f && fclose(f) != 0) ok = 0;
    ok = ok && rename(tmp, store_path) == 0;
    free(tmp);
    return ok ? SUCCESS : EC_STORE_WRITE_FAILED;
}

static int load_store(const char *path) {
    FILE *f = fopen(path, "rb");
    char magic[4];
    uint32_t ver = 0;
    int n = 0, ok = f && rd(f, magic, 4) && memcmp(magic, "HDKS", 4) == 0 && rd(f, &ver, 4)
                    && ver == STORE_VERSION && rd(f, &next_id, 4) && rd(f, &nusers, 4) && nusers >= 0
                    && (users = calloc(nusers + 1, sizeof *users)) && rd(f, users, sizeof *users * nusers)
                    && rd(f, &n, 4) && n >= 0 && (tags = calloc(n + 1, sizeof *tags));
    for (int i = 0; ok && i < n; i++) {
        Tag *t = tags[ntags] = calloc(1, sizeof *t);
        int nrec = 0;
        ok = t && rd(f, &t->p, sizeof t->p) && rd(f, &nrec, 4) && nrec >= 0
             && (t->rec = calloc(nrec + 1, sizeof(HDRecord)));
        if (t) ntags++;
        if (ok) t->cap = nrec + 1;
        for (int j = 0; ok && j < nrec; j++) {
            HDRecord r;
            ok = rd(f, &r, sizeof r);
            if (ok && is_text(t->p.c.nTagType)) {
                char *v = malloc(r.value.str.nLenBuf + 1);
                r.value.str.pBuf = (intptr_t)v;
                ok = v && rd(f, v, r.value.str.nLenBuf);
                if (!ok) free(v);
            }
            if (ok) t->rec[t->nrec++] = r;
        }
    }
    if (f) fclose(f);
    if (!ok) clear_store();
    return ok;
}

/* Takes the lock; the first call loads HDKINGAPI_STORE (or starts with the defaults). */
static void lock(void) {
    pthread_mutex_lock(&mu);
    if (loaded) return;
    loaded = 1;
    const char *p = getenv("HDKINGAPI_STORE");
    store_path = p && *p ? strdup(p) : NULL;
    if (!store_path || !load_store(store_path)) set_defaults();
}

/* ---- Records ---- */
static int64_t rt(const HDRecord *r) { return (int64_t)r->nSec * 1000 + r->nMsec; }
static int64_t ht(const HDTime *t) { return (int64_t)t->nSec * 1000 + t->nMsec; }
static int lower(const Tag *t, int64_t ms) {   /* first record at or after ms */
    int lo = 0, hi = t->nrec;
    while (lo < hi) { int m = (lo + hi) / 2; if (rt(&t->rec[m]) < ms) lo = m + 1; else hi = m; }
    return lo;
}
static int upper(const Tag *t, int64_t ms) {   /* first record after ms */
    int lo = 0, hi = t->nrec;
    while (lo < hi) { int m = (lo + hi) / 2; if (rt(&t->rec[m]) <= ms) lo = m + 1; else hi = m; }
    return lo;
}
/* The records [*lo, *hi) inside the region, with its open or closed ends. */
static int region_range(const Tag *t, const HDTimeRegion *g, int *lo, int *hi) {
    int64_t l = ht(&g->left), r = ht(&g->right);
    if (l > r) return EC_BAD_TIME_REGION;
    *lo = g->bLeftClosed ? lower(t, l) : upper(t, l);
    *hi = g->bRightClosed ? upper(t, r) : lower(t, r);
    if (*hi < *lo) *hi = *lo;
    return SUCCESS;
}

/* Copies the value of `in` typed by the tag's data type; STRING/BLOB bytes go to a copy of ours. */
static int take_value(HDRecord *dst, const HDRecord *in, int type) {
    HDRecord r;
    memset(&r, 0, sizeof r);
    r.nSec = in->nSec; r.nMsec = in->nMsec; r.nQuality = in->nQuality; r.nTagType = type;
    switch (type) {
    case HD_INT8: r.value.nInt8 = in->value.nInt8; break;
    case HD_INT16: r.value.nInt16 = in->value.nInt16; break;
    case HD_INT32: r.value.nInt32 = in->value.nInt32; break;
    case HD_FLOAT32: r.value.fFloat32 = in->value.fFloat32; break;
    case HD_FLOAT64: r.value.fFloat64 = in->value.fFloat64; break;
    case HD_DIGITAL: r.value.nDigital = in->value.nDigital; break;
    default: {                                   /* STRING, BLOB */
        const char *p = ptr(in->value.str.pBuf);
        size_t n = in->value.str.nLenBuf;
        if (!p && n) return EC_NULL_ARGUMENT;
        if (type == HD_STRING) n = (p ? strnlen(p, n) : 0) + 1;
        if (n > TAG_STRINGBLOB_LENGTH) return EC_VALUE_TOO_LONG;
        char *v = malloc(n + 1);
        if (!v) return EC_NO_MEMORY;
        if (p) memcpy(v, p, n);
        v[n - (type == HD_STRING)] = 0;
        r.value.str.pBuf = (intptr_t)v; r.value.str.nLenBuf = (uint16_t)n;
    }
    }
    *dst = r;
    return SUCCESS;
}

/* Hands a stored record to the caller: STRING/BLOB into the caller's own StrBlob buffer. */
static int give_value(HDRecord *out, const HDRecord *src, int type) {
    StrBlob buf = out->value.str;
    if (is_text(type)) {
        uint16_t n = src->value.str.nLenBuf;
        if (!buf.pBuf || buf.nLenBuf < n) return EC_VALUE_BUFFER_TOO_SMALL;
        memcpy(ptr(buf.pBuf), ptr(src->value.str.pBuf), n);
        buf.nLenBuf = n;
    }
    *out = *src;
    out->nTagType = type;
    out->value.str = buf;
    return SUCCESS;
}

enum { W_ORDERED, W_DISORDER, W_MODIFY };
static int write_rec(Tag *t, const HDRecord *in, int how) {
    int type = t->p.c.nTagType;
    int64_t ms = rt(in);
    int i = lower(t, ms), exact = i < t->nrec && rt(&t->rec[i]) == ms;
    if (how == W_ORDERED && t->nrec && ms < rt(&t->rec[t->nrec - 1])) return EC_OLDER_THAN_SNAPSHOT;
    if (how == W_MODIFY && !exact) return EC_RECORD_NOT_FOUND;
    if (!exact && t->nrec >= t->cap) {
        int cap = t->cap ? t->cap * 2 : 16;
        HDRecord *p = realloc(t->rec, sizeof *p * cap);
        if (!p) return EC_NO_MEMORY;
        t->rec = p; t->cap = cap;
    }
    HDRecord r;
    int e = take_value(&r, in, type);
    if (e) return e;
    if (exact) {
        if (is_text(type)) free(ptr(t->rec[i].value.str.pBuf));
    } else {
        memmove(&t->rec[i + 1], &t->rec[i], sizeof r * (t->nrec - i));
        t->nrec++;
    }
    t->rec[i] = r;
    return SUCCESS;
}

/* Calls the snapshot callback (outside the lock) when the tag is registered. */
static void notify(uint32_t id, const HDRecord *in) {
    SnapshotCallback fn = NULL;
    HDRecord r = *in;
    lock();
    Tag *t = find_tag(id);
    for (int i = 0; t && cb_fn && i < ncb; i++)
        if ((uint32_t)cb_ids[i] == id) { fn = cb_fn; r.nTagType = t->p.c.nTagType; break; }
    unlock();
    if (fn) fn(id, &r);
}

/* Writes recs[i] to ids[i] (or every record to tag `one` when ids is NULL). */
static int save_batch(int n, const uint32_t *ids, uint32_t one, const HDRecord *recs, int *errs, int how) {
    if (n <= 0) return EC_BAD_COUNT;
    if (!recs) return EC_NULL_ARGUMENT;
    int *codes = malloc(sizeof *codes * n), failed = 0, ret;
    if (!codes) return EC_NO_MEMORY;
    lock();
    int whole = !ids && !find_tag(one) ? EC_TAGID_NOT_EXIST : SUCCESS;
    for (int i = 0; i < n; i++) {
        Tag *t = whole ? NULL : find_tag(ids ? ids[i] : one);
        codes[i] = whole ? whole : t ? write_rec(t, &recs[i], how) : EC_TAGID_NOT_EXIST;
        failed += codes[i] != SUCCESS;
        if (errs) errs[i] = codes[i];
    }
    ret = failed < n ? save() : SUCCESS;
    unlock();
    for (int i = 0; i < n; i++) if (codes[i] == SUCCESS) notify(ids ? ids[i] : one, &recs[i]);
    if (ret == SUCCESS) ret = whole ? whole : failed ? SAVE_SNAPSHOTS_FAILED_PARTLY : SUCCESS;
    free(codes);
    return ret;
}

static int save_one(uint32_t tagID, const HDRecord *rec, int how) {
    int code = SUCCESS, r = save_batch(1, NULL, tagID, rec, &code, how);
    return r == SAVE_SNAPSHOTS_FAILED_PARTLY ? code : r;
}
int sn3_save_snapshot(uint32_t tagID, const HDRecord *rec) { return save_one(tagID, rec, W_ORDERED); }
int ar3_modify_record(uint32_t tagID, const HDRecord *rec) { return save_one(tagID, rec, W_MODIFY); }
int sn3_save_snapshots(int n, const uint32_t *tagIDs, const HDRecord *recs, int *errCodes) {
    return tagIDs ? save_batch(n, tagIDs, 0, recs, errCodes, W_ORDERED) : EC_NULL_ARGUMENT;
}
int ar3_save_disorder_records(int n, uint32_t tagID, const HDRecord *recs, int *errCodes) {
    return save_batch(n, NULL, tagID, recs, errCodes, W_DISORDER);
}
int ar3_save_tags_disorder_records(int n, const uint32_t *tagIDs, const HDRecord *recs, int *errCodes) {
    return tagIDs ? save_batch(n, tagIDs, 0, recs, errCodes, W_DISORDER) : EC_NULL_ARGUMENT;
}

int sn3_register_callback(uint32_t n, const int32_t *tagIDs, SnapshotCallback fn) {
    if (!tagIDs || !fn) return EC_NULL_ARGUMENT;
    if (n == 0 || n > 1000000) return EC_BAD_COUNT;
    int32_t *ids = malloc(sizeof *ids * n);
    if (!ids) return EC_NO_MEMORY;
    memcpy(ids, tagIDs, sizeof *ids * n);
    lock();
    free(cb_ids); cb_ids = ids; ncb = (int)n; cb_fn = fn;   /* replaces an earlier registration */
    unlock();
    return SUCCESS;
}
int sn3_unregister_callback(void) {
    lock();
    free(cb_ids); cb_ids = NULL; ncb = 0; cb_fn = NULL;
    unlock();
    return SUCCESS;
}

/* ---- Reading records ---- */
int ar3_query_raw_records_number(uint32_t tagID, const HDTimeRegion *region, int *recNum) {
    if (!region || !recNum) return EC_NULL_ARGUMENT;
    lock();
    Tag *t = find_tag(tagID);
    int lo = 0, hi = 0, r = t ? region_range(t, region, &lo, &hi) : EC_TAGID_NOT_EXIST;
    if (r == SUCCESS) *recNum = hi - lo;
    unlock();
    return r;
}

/* *recNum: capacity of recs on the way in, records given on the way out (the first ones). */
int ar3_query_raw_records(uint32_t tagID, const HDTimeRegion *region, int *recNum, HDRecord *recs) {
    if (!region || !recNum || !recs) return EC_NULL_ARGUMENT;
    if (*recNum < 0) return EC_BAD_COUNT;
    lock();
    Tag *t = find_tag(tagID);
    int lo = 0, hi = 0, k = 0, r = t ? region_range(t, region, &lo, &hi) : EC_TAGID_NOT_EXIST;
    for (; r == SUCCESS && k < *recNum && lo + k < hi; k++) r = give_value(&recs[k], &t->rec[lo + k], t->p.c.nTagType);
    if (r == SUCCESS) *recNum = k;
    unlock();
    return r;
}

/* Up to *recNum records from `start` on (forward, ascending) or back from it (backward,
 * newest first), both ends including `start`; *recNum becomes the number found. */
int ar3_query_specify_num_raw_recs(uint32_t tagID, const HDTime *start, uint8_t backward, int *recNum, HDRecord *recs) {
    if (!start || !recNum || !recs) return EC_NULL_ARGUMENT;
    if (*recNum <= 0) return EC_BAD_COUNT;
    lock();
    Tag *t = find_tag(tagID);
    int r = t ? SUCCESS : EC_TAGID_NOT_EXIST, k = 0;
    if (t) {
        int i = backward ? upper(t, ht(start)) - 1 : lower(t, ht(start)), step = backward ? -1 : 1;
        for (; r == SUCCESS && k < *recNum && i >= 0 && i < t->nrec; k++, i += step)
            r = give_value(&recs[k], &t->rec[i], t->p.c.nTagType);
    }
    if (r == SUCCESS) *recNum = k;
    unlock();
    return r;
}

static int snapshot_of(uint32_t tagID, HDRecord *rec) {
    Tag *t = find_tag(tagID);
    if (!t) return EC_TAGID_NOT_EXIST;
    rec->nTagType = t->p.c.nTagType;
    return t->nrec ? give_value(rec, &t->rec[t->nrec - 1], t->p.c.nTagType) : EC_NO_RECORD;
}
int sn3_query_snapshot(uint32_t tagID, HDRecord *rec) {
    if (!rec) return EC_NULL_ARGUMENT;
    lock();
    int r = snapshot_of(tagID, rec);
    unlock();
    return r;
}
int sn3_query_snapshots(int n, const uint32_t *tagIDs, HDRecord *recs, int *errCodes) {
    if (!tagIDs || !recs || !errCodes) return EC_NULL_ARGUMENT;
    if (n <= 0) return EC_BAD_COUNT;
    int failed = 0;
    lock();
    for (int i = 0; i < n; i++) failed += (errCodes[i] = snapshot_of(tagIDs[i], &recs[i])) != SUCCESS;
    unlock();
    return failed ? SAVE_SNAPSHOTS_FAILED_PARTLY : SUCCESS;
}

static int numeric(int type) { return type >= HD_INT8 && type <= HD_FLOAT64; }
static double num(const HDRecord *r, int type) {
    switch (type) {
    case HD_INT8: return r->value.nInt8;
    case HD_INT16: return r->value.nInt16;
    case HD_INT32: return r->value.nInt32;
    case HD_FLOAT32: return r->value.fFloat32;
    case HD_FLOAT64: return r->value.fFloat64;
    default: return r->value.nDigital;
    }
}
static void set_num(HDRecord *r, int type, double v) {
    switch (type) {
    case HD_INT8: r->value.nInt8 = (int8_t)lround(v); break;
    case HD_INT16: r->value.nInt16 = (int16_t)lround(v); break;
    case HD_INT32: r->value.nInt32 = (int32_t)lround(v); break;
    case HD_FLOAT32: r->value.fFloat32 = (float)v; break;
    default: r->value.fFloat64 = v; break;
    }
}

/* The value at out's own time: mode 0 linear between the neighbours (numeric types), otherwise
 * (mode 1, DIGITAL/STRING/BLOB, after the last record) the previous record's value and quality. */
static int interp_one(const Tag *t, int mode, HDRecord *out) {
    int type = t->p.c.nTagType;
    int64_t ms = rt(out);
    out->nTagType = type;
    if (!t->nrec) return EC_NO_RECORD;
    int i = upper(t, ms);
    if (i == 0) return EC_INTERP_BEFORE_FIRST;
    const HDRecord *a = &t->rec[i - 1];
    HDRecord r = *a;
    r.nSec = out->nSec; r.nMsec = out->nMsec;
    if (mode == 0 && numeric(type) && i < t->nrec && rt(a) != ms) {
        const HDRecord *b = &t->rec[i];
        double f = (double)(ms - rt(a)) / (double)(rt(b) - rt(a));
        set_num(&r, type, num(a, type) + (num(b, type) - num(a, type)) * f);
    }
    return give_value(out, &r, type);
}
int ar3_query_interp_records_by_mode(int mode, uint32_t tagID, int n, HDRecord *recs, int *errCodes) {
    if (!recs || !errCodes) return EC_NULL_ARGUMENT;
    if (n <= 0) return EC_BAD_COUNT;
    if (mode != 0 && mode != 1) return EC_BAD_INTERP_MODE;
    lock();
    Tag *t = find_tag(tagID);
    int failed = 0;
    for (int i = 0; t && i < n; i++) failed += (errCodes[i] = interp_one(t, mode, &recs[i])) != SUCCESS;
    unlock();
    return !t ? EC_TAGID_NOT_EXIST : failed ? QUERY_INTERP_RECORD_FAILED_PARTLY : SUCCESS;
}
int ar3_query_tags_interp_records_by_mode(uint8_t mode, int n, const uint32_t *tagIDs, HDRecord *recs, int *errCodes) {
    if (!tagIDs || !recs || !errCodes) return EC_NULL_ARGUMENT;
    if (n <= 0) return EC_BAD_COUNT;
    if (mode != 0 && mode != 1) return EC_BAD_INTERP_MODE;
    int failed = 0;
    lock();
    for (int i = 0; i < n; i++) {
        Tag *t = find_tag(tagIDs[i]);
        failed += (errCodes[i] = t ? interp_one(t, mode, &recs[i]) : EC_TAGID_NOT_EXIST) != SUCCESS;
    }
    unlock();
    return failed ? QUERY_INTERP_RECORD_FAILED_PARTLY : SUCCESS;
}

/* HDStatsType: MAX 0, MIN 1, SUM 2, LAST 3, ARITH_MEAN 5, RANGE 14, STANDARD_DEVIATION 15
 * (population: divided by n), over the raw values inside any of the regions. */
int st3_tag_stats_calc(uint32_t tagID, const HDStatsCalcStruct *param, double *value) {
    if (!param || !value) return EC_NULL_ARGUMENT;
    int k = param->nStatsType;
    if (k != 0 && k != 1 && k != 2 && k != 3 && k != 5 && k != 14 && k != 15) return EC_STATS_TYPE_UNSUPPORTED;
    if (param->nTimeRegionNum <= 0) return EC_STATS_NO_REGION;
    if (!param->lpItem) return EC_NULL_ARGUMENT;
    int nreg = param->nTimeRegionNum, r = SUCCESS;
    HDTimeRegion *reg = malloc(sizeof *reg * nreg);
    if (!reg) return EC_NO_MEMORY;
    for (int i = 0; i < nreg; i++) {
        memcpy(&reg[i], param->lpItem + 20 * i, 20);
        if (ht(&reg[i].left) > ht(&reg[i].right)) r = EC_BAD_TIME_REGION;
    }
    lock();
    Tag *t = find_tag(tagID);
    if (r == SUCCESS) r = !t ? EC_TAGID_NOT_EXIST : is_text(t->p.c.nTagType) ? EC_STATS_NOT_NUMERIC : SUCCESS;
    double n = 0, sum = 0, mean = 0, m2 = 0, mn = 0, mx = 0, last = 0;
    for (int i = 0; r == SUCCESS && i < t->nrec; i++) {
        int64_t ms = rt(&t->rec[i]);
        int in = 0;
        for (int g = 0; !in && g < nreg; g++) {
            int64_t l = ht(&reg[g].left), h = ht(&reg[g].right);
            in = (reg[g].bLeftClosed ? ms >= l : ms > l) && (reg[g].bRightClosed ? ms <= h : ms < h);
        }
        if (!in) continue;
        double v = num(&t->rec[i], t->p.c.nTagType), d = v - mean;
        if (n == 0 || v < mn) mn = v;
        if (n == 0 || v > mx) mx = v;
        n++; sum += v; last = v; mean += d / n; m2 += d * (v - mean);
    }
    unlock();
    free(reg);
    if (r == SUCCESS && n == 0) r = EC_STATS_NO_DATA;
    if (r == SUCCESS)
        *value = k == 0 ? mx : k == 1 ? mn : k == 2 ? sum : k == 3 ? last
               : k == 5 ? sum / n : k == 14 ? mx - mn : sqrt(m2 / n);
    return r;
}

/* ---- Tags ---- */
static int64_t bit(int64_t mask, int i) { return (int64_t)(((uint64_t)mask >> i) & 1); }
static void copy_cols(void *dst, const void *src, const Col *cols, int n, int64_t mask) {
    for (int i = 0; i < n && i < 64; i++) {
        if (!bit(mask, i)) continue;
        memcpy((char *)dst + cols[i].off, (const char *)src + cols[i].off, cols[i].size);
        if (cols[i].kind == K_STR) ((char *)dst)[cols[i].off + cols[i].size - 1] = 0;
    }
}
/* The columns of the masks, plus always the tag's name, id, data type and class. */
static void project(void *dst, const Tag *t, int cls, int64_t comm, int64_t ext) {
    int64_t ident = 1LL << COL_NAME | 1LL << COL_TAGID | 1LL << COL_TYPE | 1LL << COL_CLASS;
    copy_cols(dst, &t->p, common_cols, N(common_cols), comm | ident);
    if (cls >= 0 && t->p.c.nTagClass == cls) copy_cols(dst, &t->p, classes[cls].ext, classes[cls].next, ext);
}
static int valid_type(int type) { return type >= HD_INT8 && type <= HD_BLOB; }

/* Applies the masked columns of `prop` to tag `t` (NULL: a new tag of class cls). */
static int put_tag(int cls, Tag *t, const void *prop, const HDMaskStruct *m, uint32_t *newID) {
    if (!prop || !m) return EC_NULL_ARGUMENT;
    AnyProp p;
    if (t) p = t->p; else memset(&p, 0, sizeof p);
    int64_t comm = m->nComm & ~(1LL << COL_TAGID | 1LL << COL_CLASS);   /* the store owns these */
    copy_cols(&p, prop, common_cols, N(common_cols), comm);
    copy_cols(&p, prop, classes[cls].ext, classes[cls].next, m->nExt);
    Tag *same = find_tag_name(p.c.tagName);
    if (!p.c.tagName[0]) return EC_TAGNAME_EMPTY;
    if (same && same != t) return EC_TAGNAME_TAKEN;
    if (!valid_type(p.c.nTagType)) return EC_BAD_DATA_TYPE;
    if (t && t->nrec && p.c.nTagType != t->p.c.nTagType) return EC_TYPE_CHANGE_WITH_RECORDS;
    if (!t) {
        Tag **a = realloc(tags, sizeof *a * (ntags + 1));
        if (!a) return EC_NO_MEMORY;
        tags = a;
        if (!(t = tags[ntags] = calloc(1, sizeof *t))) return EC_NO_MEMORY;
        ntags++;
        p.c.nTagID = next_id++;
        p.c.nTagClass = cls;
        if (newID) *newID = p.c.nTagID;
    }
    t->p = p;
    return save();
}
static int add_tag(int cls, const void *prop, const HDMaskStruct *m, uint32_t *tagID) {
    lock();
    int r = put_tag(cls, NULL, prop, m, tagID);
    unlock();
    return r;
}
static int modify_tag(int cls, uint32_t tagID, const void *prop, const HDMaskStruct *m) {
    lock();
    Tag *t = find_tag(tagID);
    int r = !t ? EC_TAGID_NOT_EXIST : t->p.c.nTagClass != cls ? EC_WRONG_TAG_CLASS : put_tag(cls, t, prop, m, NULL);
    unlock();
    return r;
}
/* pt3_query_tag_prop reads a tag of any class (its own columns then stay zero), since the data
 * calls and cyveMex use it for every tag; the other classes' queries want their own class. */
static int query_tag(int cls, uint32_t tagID, void *out) {
    if (!out) return EC_NULL_ARGUMENT;
    lock();
    Tag *t = find_tag(tagID);
    int r = !t ? EC_TAGID_NOT_EXIST : cls != CLASS_BASIC && t->p.c.nTagClass != cls ? EC_WRONG_TAG_CLASS : SUCCESS;
    if (r == SUCCESS) {
        memset(out, 0, classes[cls].size);
        memcpy(out, &t->p, t->p.c.nTagClass == cls ? classes[cls].size : COMMON_END);
    }
    unlock();
    return r;
}

int pt3_add_tag(const TagProp *p, const HDMaskStruct *m, const char *node, uint32_t *id) { return add_tag(CLASS_BASIC, p, m, id); }
int am3_add_tag(const AlarmTagProp *p, const HDMaskStruct *m, const char *node, uint32_t *id) { return add_tag(CLASS_ALARM, p, m, id); }
int st3_add_tag(const StatsTagProp *p, const HDMaskStruct *m, const char *node, uint32_t *id) { return add_tag(CLASS_STATS, p, m, id); }
int ca3_add_tag(const CalcTagProp *p, const HDMaskStruct *m, const char *node, uint32_t *id) { return add_tag(CLASS_CALC, p, m, id); }
int pt3_modify_tag_prop(uint32_t id, const TagProp *p, const HDMaskStruct *m) { return modify_tag(CLASS_BASIC, id, p, m); }
int am3_modify_tag_prop(uint32_t id, const AlarmTagProp *p, const HDMaskStruct *m) { return modify_tag(CLASS_ALARM, id, p, m); }
int st3_modify_tag_prop(uint32_t id, const StatsTagProp *p, const HDMaskStruct *m) { return modify_tag(CLASS_STATS, id, p, m); }
int ca3_modify_tag_prop(uint32_t id, const CalcTagProp *p, const HDMaskStruct *m) { return modify_tag(CLASS_CALC, id, p, m); }
int pt3_query_tag_prop(uint32_t id, TagProp *p) { return query_tag(CLASS_BASIC, id, p); }
int am3_query_tag_prop(uint32_t id, AlarmTagProp *p) { return query_tag(CLASS_ALARM, id, p); }
int st3_query_tag_prop(uint32_t id, StatsTagProp *p) { return query_tag(CLASS_STATS, id, p); }
int ca3_query_tag_prop(uint32_t id, CalcTagProp *p) { return query_tag(CLASS_CALC, id, p); }

int tag3_query_id_by_name(const char *tagName, uint32_t *tagID) {
    if (!tagName || !tagID) return EC_NULL_ARGUMENT;
    lock();
    Tag *t = find_tag_name(tagName);
    if (t) *tagID = t->p.c.nTagID;
    unlock();
    return t ? SUCCESS : EC_TAGNAME_NOT_EXIST;
}
int pt3_query_tag_type(uint32_t tagID, uint8_t *tagType) {
    if (!tagType) return EC_NULL_ARGUMENT;
    lock();
    Tag *t = find_tag(tagID);
    if (t) *tagType = (uint8_t)t->p.c.nTagType;
    unlock();
    return t ? SUCCESS : EC_TAGID_NOT_EXIST;
}
int tag3_delete_tag(uint32_t tagID) {
    lock();
    int i = 0, r = EC_TAGID_NOT_EXIST;
    while (i < ntags && tags[i]->p.c.nTagID != tagID) i++;
    if (i < ntags) {
        free_tag(tags[i]);
        memmove(&tags[i], &tags[i + 1], sizeof *tags * (ntags - i - 1));
        ntags--;
        r = save();
    }
    unlock();
    return r;
}

/* Class arguments: a HDTagClass value, or ALL (6) / any negative value for every class. */
static int class_ok(int64_t mask, int cls) { return mask < 0 || mask == CLASS_ALL || mask == cls; }
static int class_mask_valid(int64_t mask) { return mask < 0 || mask == CLASS_ALL || (mask >= 0 && mask <= 5); }

int tag3_query_all_tags_prop(int64_t classMask, int *tagNum, int64_t propMask, CommonTagProp **props, int **errCodes) {
    if (!tagNum || !props) return EC_NULL_ARGUMENT;
    if (!class_mask_valid(classMask)) return EC_BAD_TAG_CLASS;
    *props = NULL; *tagNum = 0;
    if (errCodes) *errCodes = NULL;                    /* no per-tag codes: nothing to free */
    lock();
    int r = SUCCESS;
    CommonTagProp *a = ntags ? calloc(ntags, sizeof *a) : NULL;
    if (ntags && !a) r = EC_NO_MEMORY;
    for (int i = 0; a && i < ntags; i++)
        if (class_ok(classMask, tags[i]->p.c.nTagClass)) project(&a[(*tagNum)++], tags[i], -1, propMask, 0);
    unlock();
    *props = a;
    return r;
}
int tag3_free_all_tags_prop(CommonTagProp *props) { free(props); return SUCCESS; }

int tag3_query_tags_basic_info_by_name(int64_t classMask, int tagNum, TagBasicInfo *infos, int *errCodes) {
    if (!infos || !errCodes) return EC_NULL_ARGUMENT;
    if (tagNum <= 0) return EC_BAD_COUNT;
    if (!class_mask_valid(classMask)) return EC_BAD_TAG_CLASS;
    lock();
    for (int i = 0; i < tagNum; i++) {
        TagBasicInfo *b = &infos[i];
        b->tagName[sizeof b->tagName - 1] = 0;
        Tag *t = find_tag_name(b->tagName);
        errCodes[i] = !t ? EC_TAGNAME_NOT_EXIST : !class_ok(classMask, t->p.c.nTagClass) ? EC_WRONG_TAG_CLASS : SUCCESS;
        if (errCodes[i] == SUCCESS) {
            b->nTagID = t->p.c.nTagID; b->nTagType = t->p.c.nTagType; b->nTagClass = t->p.c.nTagClass;
        }
    }
    unlock();
    return SUCCESS;   /* unknown names are told by their own codes in errCodes */
}

/* ---- Query by conditions ---- */
enum { REL_EQ, REL_NE, REL_GT, REL_LT, REL_GE, REL_LE, REL_LIKE };
static const Col *find_col(int cls, int id) {
    for (int i = 0; i < N(common_cols); i++) if (common_cols[i].id == id) return &common_cols[i];
    for (int i = 0; i < classes[cls].next; i++) if (classes[cls].ext[i].id == id) return &classes[cls].ext[i];
    return NULL;
}
static double col_num(const char *p, int kind) {
    int32_t i; uint32_t u; float f; double d;
    switch (kind) {
    case K_U8: return *(const uint8_t *)p;
    case K_I32: memcpy(&i, p, 4); return i;
    case K_U32: memcpy(&u, p, 4); return u;
    case K_F32: memcpy(&f, p, 4); return f;
    default: memcpy(&d, p, 8); return d;
    }
}
static int wild(const char *pat, const char *s) {     /* '*' any run, '?' any one character */
    if (*pat == '*') return wild(pat + 1, s) || (*s && wild(pat, s + 1));
    if (!*pat) return !*s;
    return *s && (*pat == '?' || *pat == *s) && wild(pat + 1, s + 1);
}
/* Checks a condition once; its value is copied, NUL-terminated, into val. */
static int check_cond(int cls, const QueryTagPropItemStruct *q, char *val, const Col **col) {
    memcpy(val, q->queryValue, sizeof q->queryValue);
    val[sizeof q->queryValue - 1] = 0;
    if (!(*col = find_col(cls, q->propItemID))) return EC_UNKNOWN_PROP_ID;
    if (q->relationType < REL_EQ || q->relationType > REL_LIKE) return EC_BAD_RELATION;
    char *end;
    if ((*col)->kind != K_STR && q->relationType != REL_LIKE && (strtod(val, &end), end == val || *end))
        return EC_BAD_QUERY_VALUE;
    return SUCCESS;
}
static int matches(const Tag *t, const Col *c, int rel, const char *val) {
    const char *p = (const char *)&t->p + c->off;
    char text[64];
    int cmp;
    if (c->kind == K_STR) {
        if (rel == REL_LIKE) return wild(val, p);
        cmp = strcmp(p, val);
    } else {
        double v = col_num(p, c->kind), w;
        if (rel == REL_LIKE) {
            snprintf(text, sizeof text, "%.*g", c->kind == K_F32 ? 7 : 15, v);
            return wild(val, text);
        }
        w = strtod(val, NULL);
        cmp = (v > w) - (v < w);
    }
    switch (rel) {
    case REL_EQ: return cmp == 0;
    case REL_NE: return cmp != 0;
    case REL_GT: return cmp > 0;
    case REL_LT: return cmp < 0;
    case REL_GE: return cmp >= 0;
    default: return cmp <= 0;
    }
}
/* The tags of the class meeting every condition, as that class's prop structs (the columns of
 * the masks filled, see project), behind a handle for ut3_get_item_step. */
static int query_cond(int cls, const QueryTagPropItemSetStruct *qs, const HDMaskStruct *m, void **handle) {
    if (!qs || !m || !handle || (qs->nSize && !qs->lpItem)) return EC_NULL_ARGUMENT;
    int nc = (int)qs->nSize, r = SUCCESS;
    char (*vals)[256] = malloc(sizeof *vals * (nc + 1));
    const Col **cols = malloc(sizeof *cols * (nc + 1));
    if (!vals || !cols) r = EC_NO_MEMORY;
    for (int i = 0; r == SUCCESS && i < nc; i++) r = check_cond(cls, &qs->lpItem[i], vals[i], &cols[i]);
    lock();
    int cap = ntags < cache_capacity ? ntags : cache_capacity;
    size_t size = classes[cls].size;
    Handle *h = r == SUCCESS ? calloc(1, sizeof *h + size * cap + 1) : NULL;
    if (r == SUCCESS && !h) r = EC_NO_MEMORY;
    for (int i = 0; h && i < ntags && h->n < cap; i++) {
        int ok = tags[i]->p.c.nTagClass == cls;
        for (int c = 0; ok && c < nc; c++) ok = matches(tags[i], cols[c], qs->lpItem[c].relationType, vals[c]);
        if (ok) project(h->items + size * h->n++, tags[i], cls, m->nComm, m->nExt);
    }
    if (h) { h->size = size; h->next = handles; handles = h; *handle = h; }
    unlock();
    free(vals); free(cols);
    return r;
}
int pt3_query_tags_cond(const QueryTagPropItemSetStruct *q, const HDMaskStruct *m, void **h) { return query_cond(CLASS_BASIC, q, m, h); }
int am3_query_tags_cond(const QueryTagPropItemSetStruct *q, const HDMaskStruct *m, void **h) { return query_cond(CLASS_ALARM, q, m, h); }
int st3_query_tags_cond(const QueryTagPropItemSetStruct *q, const HDMaskStruct *m, void **h) { return query_cond(CLASS_STATS, q, m, h); }
int ca3_query_tags_cond(const QueryTagPropItemSetStruct *q, const HDMaskStruct *m, void **h) { return query_cond(CLASS_CALC, q, m, h); }

/* ---- Handles ---- */
static Handle **find_handle(void *h) {
    Handle **p = &handles;
    while (*p && *p != h) p = &(*p)->next;
    return *p ? p : NULL;
}
int ut3_get_item_step(void *handle, void *item) {
    if (!item) return EC_NULL_ARGUMENT;
    lock();
    Handle **p = find_handle(handle), *h = p ? *p : NULL;
    int r = !h ? EC_BAD_HANDLE : h->pos >= h->n ? ITERATOR_QUERY_END : SUCCESS;
    if (r == SUCCESS) memcpy(item, h->items + h->size * h->pos++, h->size);
    unlock();
    return r;
}
int ut3_free_handle(void *handle) {
    lock();
    Handle **p = find_handle(handle), *h = p ? *p : NULL;
    if (h) { *p = h->next; free(h); }
    unlock();
    return h ? SUCCESS : EC_BAD_HANDLE;
}
int ut3_set_request_cache_capacity(int capacity) {
    if (capacity <= 0) return EC_BAD_COUNT;
    lock();
    cache_capacity = capacity;
    unlock();
    return SUCCESS;
}

/* ---- Connection and users ---- */
int nt3_connect(const HDConnectionStruct *c) {
    if (!c) return EC_NULL_ARGUMENT;
    if (!c->szAddress[0]) return EC_EMPTY_ADDRESS;
    lock();
    conn = *c;
    conn.szAddress[sizeof conn.szAddress - 1] = conn.szBakAddress[sizeof conn.szBakAddress - 1] = 0;
    unlock();
    return SUCCESS;
}
int nt3_disconnect(void) {
    lock();
    memset(&conn, 0, sizeof conn);
    current_user[0] = 0;
    unlock();
    return SUCCESS;
}

static HDUserStruct *find_user(const char *name) {
    for (int i = 0; i < nusers; i++) if (strcmp(users[i].userName, name) == 0) return &users[i];
    return NULL;
}
static int user_lengths(const char *name, const char *pwd, const char *desc) {
    if (!name[0]) return EC_USERNAME_EMPTY;
    if (strlen(name) > USERNAME_MAX_LENGTH || (pwd && strlen(pwd) > USERPWD_MAX_LENGTH)
        || (desc && strlen(desc) > USERDESC_MAX_LENGTH)) return EC_USER_FIELD_TOO_LONG;
    return SUCCESS;
}

int sc3_login(const char *name, const char *pwd) {
    if (!name || !pwd) return EC_NULL_ARGUMENT;
    lock();
    HDUserStruct *u = find_user(name);
    int r = !u ? EC_USER_NOT_EXIST : strcmp(u->userPwd, pwd) ? EC_WRONG_PASSWORD : SUCCESS;
    if (r == SUCCESS) strcpy(current_user, u->userName);
    unlock();
    return r;
}
int sc3_add_user(const HDUserStruct *user) {
    if (!user) return EC_NULL_ARGUMENT;
    HDUserStruct u = *user;
    u.userName[63] = u.userPwd[127] = u.userDesc[127] = 0;
    int r = user_lengths(u.userName, u.userPwd, u.userDesc);
    lock();
    if (r == SUCCESS && find_user(u.userName)) r = EC_USERNAME_TAKEN;
    HDUserStruct *a = r == SUCCESS ? realloc(users, sizeof *a * (nusers + 1)) : NULL;
    if (r == SUCCESS && !a) r = EC_NO_MEMORY;
    if (a) { users = a; users[nusers++] = u; r = save(); }
    unlock();
    return r;
}
int sc3_delete_user(const HDUserStruct *user) {
    if (!user) return EC_NULL_ARGUMENT;
    char name[64];
    memcpy(name, user->userName, 64);
    name[63] = 0;
    lock();
    HDUserStruct *u = find_user(name);
    int r = u ? SUCCESS : EC_USER_NOT_EXIST;
    if (u) {
        if (strcmp(current_user, name) == 0) current_user[0] = 0;   /* logged out */
        *u = users[--nusers];
        r = save();
    }
    unlock();
    return r;
}
int sc3_modify_password(const char *name, const char *oldPwd, const char *newPwd) {
    if (!name || !oldPwd || !newPwd) return EC_NULL_ARGUMENT;
    int r = user_lengths(name, newPwd, NULL);
    lock();
    HDUserStruct *u = r == SUCCESS ? find_user(name) : NULL;
    if (r == SUCCESS) r = !u ? EC_USER_NOT_EXIST : strcmp(u->userPwd, oldPwd) ? EC_WRONG_PASSWORD : SUCCESS;
    if (r == SUCCESS) { strcpy(u->userPwd, newPwd); r = save(); }
    unlock();
    return r;
}
int sc3_modify_user_desc(const char *name, const char *desc) {
    if (!name || !desc) return EC_NULL_ARGUMENT;
    int r = user_lengths(name, NULL, desc);
    lock();
    HDUserStruct *u = r == SUCCESS ? find_user(name) : NULL;
    if (r == SUCCESS && !u) r = EC_USER_NOT_EXIST;
    if (r == SUCCESS) { strcpy(u->userDesc, desc); r = save(); }
    unlock();
    return r;
}
/* Every user as an HDUserStruct behind a handle; passwords are not handed out (left empty). */
int sc3_query_all_users(void **handle) {
    if (!handle) return EC_NULL_ARGUMENT;
    lock();
    int n = nusers < cache_capacity ? nusers : cache_capacity;
    Handle *h = calloc(1, sizeof *h + sizeof(HDUserStruct) * n + 1);
    for (int i = 0; h && i < n; i++) {
        HDUserStruct *u = (HDUserStruct *)h->items + i;
        *u = users[i];
        memset(u->userPwd, 0, sizeof u->userPwd);
    }
    if (h) { h->size = sizeof(HDUserStruct); h->n = n; h->next = handles; handles = h; *handle = h; }
    unlock();
    return h ? SUCCESS : EC_NO_MEMORY;
}
int sc3_query_current_user_name(int nLen, char *name) {
    if (!name) return EC_NULL_ARGUMENT;
    lock();
    int r = !current_user[0] ? EC_NOT_LOGGED_IN
          : (int)strlen(current_user) >= nLen ? EC_NAME_BUFFER_TOO_SMALL : SUCCESS;
    if (r == SUCCESS) strcpy(name, current_user);
    unlock();
    return r;
}

/* ---- Monitor ---- */
int cc3_cmd(const char *cmdIn, char **cmdOut) {
    if (!cmdIn || !cmdOut) return EC_NULL_ARGUMENT;
    *cmdOut = NULL;
    if (strcmp(cmdIn, "cmdtype=read_version;") != 0) return EC_UNKNOWN_COMMAND;
    char text[64];
    snprintf(text, sizeof text, "version=%d;", STUB_VERSION);
    return (*cmdOut = strdup(text)) ? SUCCESS : EC_NO_MEMORY;
}
void cc3_cmd_free(char *p) { free(p); }
