namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 点是否是RTDB点
    /// </summary>
    public enum HDTagOpcRelease
    {
        /**
         * 无效状态
         */
        INVALID = -1,
        /**
		 * 非RTDB点
		 */
        UNRELEASE = 0,
        /**
		 * RTDB点
		 */
        RELEASE = 1
    }
}
