namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 点是否可用
    /// </summary>
    public enum HDTagAvaliableType
    {
        /**
         * 无效状态
         */
        INVALID = -1,
        /**
		 * 已撤销
		 */
        UNAVALIABLE = 0,
        /**
		 * 可读取
		 */
        AVALIABLE = 1
    }
}
