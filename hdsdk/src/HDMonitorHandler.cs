/*
 * Asks the server for its version with a text command and turns the reply into an integer. The
 * reply pointer from cc3_cmd is handed back to cc3_cmd_free once its text has been copied out.
 */
using System;

using log4net;
using log4net.Config;

using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using com.pribeto.hdsdk.core;
using com.pribeto.hdsdk.adapter;
using com.pribeto.hdsdk.exception;
using com.pribeto.hdsdk.domain.data;
using com.pribeto.hdsdk.common;

namespace com.pribeto.hdsdk
{
	public class HDMonitorHandler
	{
		public int queryTagVersion()
		{
			int version = 0;

			//返回结果
			IntPtr retInfo = IntPtr.Zero;

            // 立即请求
            String cmd = "cmdtype=read_version;";

            int nRes = com.pribeto.hdsdk.adapter.HDMonitorAdapter.cc3_cmd(cmd, out  retInfo);

            // The ANSI text is copied into a managed string here, before the native buffer is
            // released below.
            string retStr = Marshal.PtrToStringAnsi(retInfo);

            // Takes the first run of digits in the reply, so reply text containing 12 yields 12.
            // If there are no digits, version stays 0.
            Match mat = Regex.Match(retStr, @"\d+");
            if (mat.Success)
            {
                version = Int32.Parse(mat.Value);
            }

			// 释放返回消息
			com.pribeto.hdsdk.adapter.HDMonitorAdapter.cc3_cmd_free(retInfo);

			return version;
		}
	}
}
