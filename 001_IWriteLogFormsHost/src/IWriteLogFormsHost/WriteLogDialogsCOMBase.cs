using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogDialogs Site/Control Interface
 /// <summary>
 /// WriteLogDialogs Site Interface
 /// </summary>

 // Site Class [WriteLogDialogsSite]
 public partial class WriteLogDialogsSiteClass : IWriteLogDialogsSiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 public partial class WriteLogDialogs
 {
 }
}
