/*
 * Collects the SDK return codes, string length limits and the UTC epoch from which record
 * timestamps count seconds.
 */
using System;

namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// SDK 常量：返回码、长度限制和时间基准，与 hdKingAPI 的返回码一致
    /// </summary>
    public class HDSdkConstants
    {
        /// <summary>
        /// Success is zero and every failure code here is negative, from -1 down to -5.
        /// </summary>
        public const int SUCCESS = 0;
        public const int GENERAL_ERROR = -1;
        public const int EC_TAGNAME_NOT_EXIST = -2;
        public const int ITERATOR_QUERY_END = -3;
        public const int QUERY_INTERP_RECORD_FAILED_PARTLY = -4;
        public const int SAVE_SNAPSHOTS_FAILED_PARTLY = -5;

        public const int TAG_STRINGBLOB_LENGTH = 1024;
        public const int USERNAME_MAX_LENGTH = 31;
        public const int USERPWD_MAX_LENGTH = 63;
        public const int USERDESC_MAX_LENGTH = 63;

        /// <summary>
        /// HD 库时间戳的起点 1970-01-01 00:00:00 UTC
        /// </summary>
        public static readonly DateTime BASETIME = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }
}
