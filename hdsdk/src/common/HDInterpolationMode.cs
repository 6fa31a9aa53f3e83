namespace com.pribeto.hdsdk.common
{
   public  enum HDInterpolationMode
    {
         /// <summary>
         /// -1 marks an unset mode; 0 and 1 are the values actually used.
         /// </summary>
         INVALID           =    -1,    //!<无效值

         /// <summary>
         /// 线性插值
         /// </summary>
        LINEAR		    =    0,     //!<线性插值

         /// <summary>
         /// 用前值作插值
         /// </summary>
        FORWARD		    =    1	    //!<用前值作插值
    }
}
