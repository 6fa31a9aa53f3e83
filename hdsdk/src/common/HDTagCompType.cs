namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 数据压缩方法
    /// </summary>
    public enum HDTagCompType
    {
        /**
         * 无效状态
         */
        INVALID = -1,
        /**
		 * 不压缩
		 */
        UNCOMP = 0,
        /**
		 * 压缩
		 */
        SDT = 1
    }
}
