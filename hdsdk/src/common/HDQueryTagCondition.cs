/*
 * Holds one tag query condition: a property id, a relation and a value string. The relation is
 * kept as a byte and cast to and from HDQueryRelation in its accessors.
 */
using System;

namespace com.pribeto.hdsdk.common
{
    /// <summary>
    /// 标签条件函数
    /// </summary>
    public class HDQueryTagCondition
    {
        /// <summary>
        /// Starts as an empty string rather than null, though setQueryValue accepts null.
        /// </summary>
        private String queryValue="";

        private int tagPropID;

        private byte queryRelation;


        public HDQueryRelation getQueryRelation()
        {
            return (HDQueryRelation)this.queryRelation;
        }

        public void setQueryRelation(HDQueryRelation queryRel)
        {
            this.queryRelation = (byte)queryRel;
        }

        public String getQueryValue()
        {
            return this.queryValue;
        }

        public void setQueryValue(String queryValue)
        {
            this.queryValue = queryValue;
        }

        public int getTagPropID()
        {
            return this.tagPropID;
        }

        public void setTagPropID(int tagPropID)
        {
            this.tagPropID = tagPropID;
        }
    }
}
