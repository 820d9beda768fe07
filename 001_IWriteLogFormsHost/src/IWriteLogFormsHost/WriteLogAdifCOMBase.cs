/*
 * Adds the IWriteLogAdifSiteNotifyEvents interface to the partial WriteLogAdifSiteClass and
 * declares WriteLogAdifCOMBase, a control class that has no members or state.
 */
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogAdif Site/Control Interface
 /// <summary>
 /// WriteLogAdif Site Interface
 /// </summary>

 // Site Class [WriteLogAdifSite]
 public partial class WriteLogAdifSiteClass : IWriteLogAdifSiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 #region WriteLogAdif Control Class
 public class WriteLogAdifCOMBase
 {
 }
 #endregion
}
