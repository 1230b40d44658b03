// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// the message event arguments the application's handlers take (nothing raises them here) and
// SalMsgUtils.ToDecimal for their message parameters.
using System;

namespace Gupta.TD.Runtime.SalSystem
{
	public class WindowsMsgEventArgs : EventArgs
	{
		public IntPtr wParam;
		public IntPtr lParam;
		public bool Processed;
	}

	public static class SalMsgUtils
	{
		public static SalDecimal ToDecimal(IntPtr p)
		{
			return p.ToInt64();
		}
	}
}

namespace Gupta.TD.Runtime.Database
{
	public class SqlErrorMsgEventArgs : Gupta.TD.Runtime.SalSystem.WindowsMsgEventArgs
	{
	}
}
