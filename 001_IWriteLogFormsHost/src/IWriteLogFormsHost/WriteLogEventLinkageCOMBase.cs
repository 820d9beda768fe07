/*
 * Adds the IWriteLogEventLinkageSiteNotifyEvents interface to the partial
 * WriteLogEventLinkageSiteClass and declares WriteLogEventLinkageCOMBase, a control class that has
 * no members, fields or state.
 */
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogEventLinkage Site/Control Interface
 /// <summary>
 /// WriteLogEventLinkage Site Interface
 /// </summary>

 // Site Class [WriteLogEventLinkageSite]
 public partial class WriteLogEventLinkageSiteClass : IWriteLogEventLinkageSiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 #region WriteLogEventLinkage Control Class
 public class WriteLogEventLinkageCOMBase
 {
 }
 #endregion
}
