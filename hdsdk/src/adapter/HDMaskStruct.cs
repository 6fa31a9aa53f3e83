namespace com.pribeto.hdsdk.adapter
{
    /// <summary>
    /// 能力层更新数据时的掩码
    /// </summary>
    public struct HDMaskStruct
    {
        /// <summary>
        /// Bits 32 to 34 lie above the low 32 bits, which is why this field is a long.
        /// </summary>
        public long nComm;    //<!通讯层掩码 32:可连接掩码 33:用户名密码掩码 34:超时掩码

        public long nExt;     //<!扩展掩码
    }
}
