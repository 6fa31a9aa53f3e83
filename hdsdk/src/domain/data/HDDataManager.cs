/*
 * Hands out one shared instance of each SDK service: tag manager, data provider, user manager,
 * data writer and analysis. Each getter creates its object on the first call and returns that same
 * object afterwards. Every service except the tag manager is constructed with this manager.
 */
using log4net;
using log4net.Config;

namespace com.pribeto.hdsdk.domain.data
{
    public class HDDataManager
    {
        private static ILog logger = LogManager.GetLogger(typeof(HDDataManager));

        /// <summary>
        /// Each field is null until its matching getter first runs. These five fields are all the
        /// state the class keeps.
        /// </summary>
        HDDataProvider singleDataProvider = null;
        HDTagManager singleTagManager = null;
        HDUserManager singleUserManager = null;
        HDDataWriter singleDataWriter = null;
        HDDataAnalysis singleDataAna = null;

        public HDDataManager() { }

        public HDTagManager getTagManager()
        {
            if (singleTagManager == null)
            {
                singleTagManager = new HDTagManager();
            }
            return singleTagManager;
        }

        public HDDataProvider getDataProvider()
        {
            if (singleDataProvider == null)
            {
                singleDataProvider = new HDDataProvider(this);
            }
            return singleDataProvider;
        }

        public HDUserManager getUserManager()
        {
            if (singleUserManager == null)
            {
                // Passing this satisfies the non-null check in the HDUserManager constructor, so
                // this getter never takes that constructor's throw path.
                singleUserManager = new HDUserManager(this);
            }
            return singleUserManager;
        }

        public HDDataWriter getDataWriter()
        {
            if (singleDataWriter == null)
            {
                singleDataWriter = new HDDataWriter(this);
            }
            return singleDataWriter;
        }

        public HDDataAnalysis getDataAna()
        {
            if (singleDataAna == null)
            {
                // Passing this satisfies the non-null check in HDDataAnalysis, so creation here
                // does not hit its GENERAL_ERROR throw.
                singleDataAna = new HDDataAnalysis(this);
            }
            return singleDataAna;
        }
    }
}
