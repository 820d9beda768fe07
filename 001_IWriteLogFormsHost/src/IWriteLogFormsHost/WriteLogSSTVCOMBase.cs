/*
 * Adds the IWriteLogSSTVSiteNotifyEvents interface to the partial WriteLogSSTVSiteClass and
 * declares WriteLogSSTVCOMBase, a control class that has no members or state.
 */
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogSSTV Site/Control Interface
 /// <summary>
 /// WriteLogSSTV Site Interface
 /// </summary>

 // Site Class [WriteLogSSTVSite]
 public partial class WriteLogSSTVSiteClass : IWriteLogSSTVSiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 #region WriteLogSSTV Control Class
 public class WriteLogSSTVCOMBase
 {
 }
 #endregion
}
