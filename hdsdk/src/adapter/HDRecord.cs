namespace com.pribeto.hdsdk.adapter
{
    /// <summary>
    /// 记录。不可直接作为参数传递。
    /// sizeof(HDRecord)是24，每次申请更大一点，28
    /// </summary>
    public struct HDRecord
    {
        /// <summary>
        /// This struct is not passed directly. Callers allocate a little more than its size for
        /// each record.
        /// </summary>
        public int nSec;             /*!< 数据点时标的秒  */
        public short nMsec;           /*!< 数据点时标的 ms */
        public ushort nQuality;       /*!< 质量码          */
        public int nTagType;          /*!< 数据点的类型    */
        /// <summary>
        /// HDRecordValue is a sequential struct, not a union, so every typed field takes its own
        /// space. Read only the field that matches nTagType.
        /// </summary>
        public HDRecordValue value;
    }
}
