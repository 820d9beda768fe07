/*
 * Adds the IWriteLogGridSiteNotifyEvents interface to the partial WriteLogGridSiteClass and
 * declares WriteLogGridCOMBase, a control class that has no members or state.
 */
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogGrid Site/Control Interface
 /// <summary>
 /// WriteLogGrid Site Interface
 /// </summary>

 // Site Class [WriteLogGridSite]
 public partial class WriteLogGridSiteClass : IWriteLogGridSiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 #region WriteLogGrid Control Class
 public class WriteLogGridCOMBase
 {
 }
 #endregion
}
