/*
 * Holds a pair of 64-bit property masks, one for common properties and one for extended
 * properties, and copies them into an HDMaskStruct for the native layer.
 */
using com.pribeto.hdsdk.adapter;

namespace com.pribeto.hdsdk.common
{
    public class HDMask
    {
        private long lComm;
        private long lExt;

        public HDMask(long lComm, long lExt)
        {
            this.lComm = lComm;
            this.lExt = lExt;
        }

        /// <summary>
        /// Builds a new struct on each call. Because HDMaskStruct is filled by value, later setter
        /// calls do not change a struct already returned.
        /// </summary>
        public HDMaskStruct TransToMaskStruct()
        {
            HDMaskStruct structObj = new HDMaskStruct();
            structObj.nComm = lComm;
            structObj.nExt = lExt;
            return structObj;
        }

        public void setCommPropMasks(long lcomm)
        {
            this.lComm = lcomm;
        }

        public void setExtPropMasks(long lext)
        {
            this.lExt = lext;
        }

        public long getCommPropMasks()
        {
            return lComm;
        }

        public long getExtPropMasks()
        {
            return lExt;
        }
    }
}
