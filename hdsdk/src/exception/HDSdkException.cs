/*
 * Carries an SDK error code with the message, so callers can compare getErrorNum against the
 * HDSdkConstants codes.
 */
using System;

namespace com.pribeto.hdsdk.exception
{
    /// <summary>
    /// SDK 异常，携带 hdKingAPI 或参数检查给出的错误码
    /// </summary>
    public class HDSdkException : Exception, ErrorCode
    {
        private int errorCode;

        public HDSdkException(string message, int errorCode) : base(message)
        {
            this.errorCode = errorCode;
        }

        public int getErrorNum()
        {
            return errorCode;
        }
    }
}
