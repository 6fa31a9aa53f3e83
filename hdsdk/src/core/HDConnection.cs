/*
 * Holds the settings for reaching a server: a primary address and port, a backup address and port,
 * and a timeout. The constructor and the property setters store values exactly as given, with no
 * validation, and the properties read them back unchanged.
 */
using System;

namespace com.pribeto.hdsdk.core
{
	public class HDConnection
	{

        private string szAddress;
        /// <summary>
        /// UInt16 limits each port to the range 0 through 65535, so a larger port number cannot be
        /// stored.
        /// </summary>
        private UInt16 nPort;

		private string szBakAddress;
        private UInt16 nBakePort;

        private int nTimeout;

        /// <summary>
        /// Leaves both addresses null and both ports and the timeout at 0 until the properties are
        /// set.
        /// </summary>
        public HDConnection()
            : base()
		{
		}

        public HDConnection(string szAddress, UInt16 nPort, string szBakAddress, UInt16 nBakePort, int nTimeout) : base()
		{
			this.szAddress = szAddress;
			this.nPort = nPort;
			this.szBakAddress = szBakAddress;
			this.nBakePort = nBakePort;
			this.nTimeout = nTimeout;
		}

        /*
         * 设置IP地址
         */
        public string AddressIP
        {
            get
            {
                return szAddress;
            }

            set
            {
                szAddress = value;
            }
        }

        /*
         * 设置端口号
         */
        public UInt16 Port
        {
            get
            {
                return nPort;
            }

            set
            {
                nPort = value;
            }
        }

        /*
         * 获取服务器的备Ip地址
         */
        public string BakeAddressIP
        {
            get
            {
                return szBakAddress;
            }

            set
            {
                szBakAddress = value;
            }
        }

        /*
         * 获取备服务器的端口号
         */
        public UInt16 BakePort
        {
            get
            {
                return nBakePort;
            }

            set
            {
                nBakePort = value;
            }
        }

        /**
		* 获取操作过程中的时间限制
		*/
        public int TimeOut
        {
            get
            {
                return nTimeout;
            }

            set
            {
                nTimeout = value;
            }
        }

		/// <summary>
		/// Returns fixed text that names neither address, so the configured endpoints do not appear
		/// wherever the object is printed or logged.
		/// </summary>
		public override string ToString()
		{
            return "[HDConnection to server]";
		}
	}

}
