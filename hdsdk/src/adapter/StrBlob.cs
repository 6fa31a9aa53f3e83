namespace com.pribeto.hdsdk.adapter
{
    /// <summary>
    /// 字符串值的缓冲区描述
    /// </summary>
    public struct StrBlob
    {
        /// <summary>
        /// The address is held as a long, so it stays 64 bits wide whatever the pointer size of the
        /// process.
        /// </summary>
        public long pBuf;            /*!< 缓冲区地址 */
        public ushort nLenBuf;       /*!< 缓冲区长度 */
        public short reserved;
    }
}
