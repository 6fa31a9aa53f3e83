namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 如何根据边界进行限定
    /// </summary>
    public enum HDQueryRelation
    {
        /// <summary>
        /// These numeric values are passed as-is in relationType, so they must not be renumbered.
        /// </summary>
        EQUAL = 0,              //!< 等于
        NO_EQUAL = 1,           //!< 不等于
        GREATER = 2,            //!< 大于
        LESS = 3,               //!< 小于
        GREATER_AND_EQUAL = 4,  //!< 大于等于
        LESS_AND_EQUAL = 5,     //!< 小于等于
        LIKE = 6                //!< 类似, 例如要匹配{AAA.,.bbb,1234}，则用的字符串限定条件可以如下写。
    }
}
