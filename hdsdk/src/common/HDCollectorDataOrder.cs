/*
 * Enumerates byte-order codes: -1 marks invalid and 0 no conversion, and by their comments 1 and 2
 * apply to two-byte values, 3 to 6 to four-byte values and 7 to 14 to eight-byte values.
 */
namespace com.pribeto.hdsdk.common
{
   public enum HDCollectorDataOrder
    {
        INVALID          =     -1,     //!<无效值

        ORDER_NO         =     0,      //!<不需要转换

        /// <summary>
        /// Values run consecutively from 0 to 14, so a code read back as an int can be
        /// range-checked against those two bounds.
        /// </summary>
        ORDER_12         =     1,      //!<两个字节间交换

            ORDER_21         =     2,      //!<两个字节间交换

            ORDER_1234       =     3,      //!<四个字节间按对称交换

            ORDER_2143       =     4,      //!<四个字节间两两交换

            ORDER_3412       =     5,      //!<四个字节间两两交换

            ORDER_4321       =     6,      //!<四个字节间按对称交换

            ORDER_12345678   =     7,      //!<八个字节间按对称交换

            ORDER_21436587   =     8,      //!<八个字节间依次按两个分组后交换

            ORDER_34127856   =     9,      //!<八个字节间依次按两个分组后交换

            ORDER_43218765   =     10,     //!<八个字节间依次按两个分组后交换

            ORDER_56781234   =     11,     //!<八个字节间依次按两个分组后交换

            ORDER_65872143   =     12,     //!<八个字节间依次按两个分组后交换

            ORDER_78563412   =     13,     //!<八个字节间依次按两个分组后交换

            ORDER_87654321   =     14      //!<八个字节间按对称交换

    }
}
