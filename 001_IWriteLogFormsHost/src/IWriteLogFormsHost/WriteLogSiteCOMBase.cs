/*
 * Adds the IWriteLogSiteSiteNotifyEvents interface to the partial WriteLogSiteSiteClass and
 * declares WriteLogSiteCOMBase, a control class that has no members or state.
 */
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogSite Site/Control Interface
 /// <summary>
 /// WriteLogSite Site Interface
 /// </summary>

 // Site Class [WriteLogSiteSite]
 public partial class WriteLogSiteSiteClass : IWriteLogSiteSiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 #region WriteLogSite Control Class
 public class WriteLogSiteCOMBase
 {
 }
 #endregion
}
