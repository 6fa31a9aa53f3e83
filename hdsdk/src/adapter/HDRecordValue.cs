using System;

namespace com.pribeto.hdsdk.adapter
{
    /// <summary>
    /// 记录的具体值部分
    /// </summary>
    public struct HDRecordValue
    {
        public SByte nInt8;           /*!< HD_INT8 的值    */

        public Int16 nInt16;           /*!< HD_INT16 的值    */
        public Int32 nInt32;          /*!< HD_INT32 的值    */

        public Single fFloat32;          /*!< HD_FLOAT32 的值  */
        public Double fFloat64;          /*!< HD_FLOAT64 的值  */
        public SByte nDigital;        /*!< HD_DIGITAL 的值 取值为 0 或 1 */
        /// <summary>
        /// A string value is not inline; it is described by a buffer address and a length.
        /// </summary>
        public StrBlob str;           /*!< HD_STRING的值   */
    }
}
