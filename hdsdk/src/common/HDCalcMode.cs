namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 计算点计算模式
    /// </summary>
   public enum HDCalcMode
    {

         /// <summary>
         /// The values are stored in a byte field of CalcTagProp, so -1 is held there as 255.
         /// </summary>
         INVALID = -1,       //!<无效值

         POLL          = 0,   //!<定时方式

        HD3_CALC_MODE_NOTIFY      = 1, //!<数据到达时立即计算
    }
}
