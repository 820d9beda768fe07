using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region CW Event Sink Helper Class
 /// <summary>
 /// CW Event Sink Helper Class
 /// </summary>
 public partial class CWEventSink
 {
  /// <summary>
  /// Recipient CWEventSink_WriteLog_ESMStart Sink Method
  /// </summary>
  public static void CWEventSink_WriteLog_ESMStart()
  {
  }

  /// <summary>
  /// Recipient CWEventSink_WriteLog_CWStop Sink Method
  /// </summary>
  public static void CWEventSink_WriteLog_CWStop()
  {
  }

  /// <summary>
  /// Recipient CWEventSink_WriteLog_TXOff Sink Method
  /// </summary>
  public static void CWEventSink_WriteLog_TXOff()
  {
  }

  /// <summary>
  /// Recipient CWEventSink_WriteLog_CWPTT Sink Method
  /// </summary>
  public static void CWEventSink_WriteLog_CWPTT()
  {
  }

  /// <summary>
  /// Recipient CWEventSink_WriteLog_DVKStart Sink Method
  /// </summary>
  public static void CWEventSink_WriteLog_DVKStart()
  {
  }

  /// <summary>
  /// Recipient CWEventSink_WriteLog_DVKStop Sink Method
  /// </summary>
  public static void CWEventSink_WriteLog_DVKStop()
  {
  }

 }
 #endregion
}
