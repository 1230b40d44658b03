namespace obvevio
{
  using Gupta.TD.Runtime;
  using Gupta.TD.Runtime.Database;
  using Gupta.TD.Runtime.SalSystem;
  using System.Windows;

  public class AppEventHandlers
  {
    /// <summary>
    /// An empty body adds no handling of its own, so database errors go through the runtime's
    /// default path.
    /// </summary>
    public static void SqlError(SqlErrorMsgEventArgs WindowsMsgArgs)
    {
    }

    /// <summary>
    /// Both message parameters are written to the log as whole numbers with no decimals. The
    /// session itself is left alone.
    /// </summary>
    public static void SessionError(SqlErrorMsgEventArgs WindowsMsgArgs)
    {
      /* let's see what we get when we have the session error ...*/
      b.ccLogger.SaveToLogWS(" -->SAM_SessionError  -  wParam:" + SalNumber.ToStrX(SalMsgUtils.ToDecimal(WindowsMsgArgs.wParam), 0) + "   -  lParam:" + SalNumber.ToStrX(SalMsgUtils.ToDecimal(WindowsMsgArgs.lParam), 0));
    }
    
    public static void NetException(WindowsMsgEventArgs WindowsMsgArgs)
    {
      // The exception is written to the log; marking the message as processed tells the runtime
      // it has been dealt with, so execution continues instead of stopping.
      b.ccLogger.SaveToLogWS(" -->SAM_NetException  -  wParam:" + SalNumber.ToStrX(SalMsgUtils.ToDecimal(WindowsMsgArgs.wParam), 0) + "   -  lParam:" + SalNumber.ToStrX(SalMsgUtils.ToDecimal(WindowsMsgArgs.lParam), 0));
      WindowsMsgArgs.Processed = true;
    }
  }
}
