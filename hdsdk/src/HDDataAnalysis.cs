/*
 * Computes one statistic for one tag by passing a parameter object to a native routine. Each
 * instance is bound to an HDDataManager when it is constructed. getTagStatsCalc turns the
 * HDStRelatedParam into its interop struct and calls the adapter. It then returns the value the
 * native side wrote, or throws an HDSdkException that carries the native error code.
 */
using log4net;
using log4net.Config;

using com.pribeto.hdsdk.core;
using com.pribeto.hdsdk.adapter;
using com.pribeto.hdsdk.exception;
using com.pribeto.hdsdk.domain.data;
using com.pribeto.hdsdk.common;

namespace com.pribeto.hdsdk
{
	public class HDDataAnalysis
	{
        private static ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// This constructor has no access modifier, so it is private, and outside code has to
        /// supply a manager through the other constructor.
        /// </summary>
        HDDataAnalysis() : base()
        {
        }

        private HDDataManager dataMgr;
        /// <summary>
        /// Rejects a null manager with GENERAL_ERROR, so dataMgr is non-null on every instance
        /// built through this constructor.
        /// </summary>
        public HDDataAnalysis(HDDataManager dataMgr) : base()
        {
            if (dataMgr == null)
            {
                logger.Error("初始化HDDataAnalysis对象的Manager对象为空！");
                throw new HDSdkException("初始化HDDataAnalysis对象的Manager对象为空！", HDSdkConstants.GENERAL_ERROR);
            }
            this.dataMgr = dataMgr;

        }
        public double getTagStatsCalc(uint tagID, HDStRelatedParam pParam)
        {
            logger.Debug("根据统计类型获取统计值");
            if (pParam == null)
            {
                HDSdkException hds = new HDSdkException("获取统计值", HDSdkConstants.GENERAL_ERROR);
                logger.Warn("参数为空！");
                throw hds;
            }

            // The native call writes the result back through the ref argument. The value starts at
            // 0.0 and is returned only when the call reports SUCCESS.
            double dStatsValue = 0.0;

            HDStatsCalcStruct statsCalcStruct = pParam.TransToStatsCalcStruct();

            int nRes = HDDataAnalysisAdapter.st3_tag_stats_calc(tagID, ref statsCalcStruct, ref dStatsValue);
            if (nRes != HDSdkConstants.SUCCESS)
            {
                HDSdkException hde = new HDSdkException("获取Tag点的统计值出错！", nRes);
                logger.Error("后台计算值出错！ ErrorCode = " + nRes);
                throw hde;
            }


            logger.Debug("获取普通Tag点在时间范围内的和值结束");
            return dStatsValue;
        }

    }
}
