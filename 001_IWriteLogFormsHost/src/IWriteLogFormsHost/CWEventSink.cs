namespace IWriteLogFormsHost
{
 #region CW Event Sink Helper Class
 /// <summary>
 /// CW Event Sink Helper Class
 /// </summary>
 public partial class CWEventSink
 {
 }
 #endregion
}
