/*
 * Adds the IReceiveTextSiteNotifyEvents interface to the partial ReceiveTextSiteClass and declares
 * ReceiveTextCOMBase, a control class that has no members or state.
 */
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region ReceiveText Site/Control Interface
 /// <summary>
 /// ReceiveText Site Interface
 /// </summary>

 // Site Class [ReceiveTextSite]
 public partial class ReceiveTextSiteClass : IReceiveTextSiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 #region ReceiveText Control Class
 public class ReceiveTextCOMBase
 {
 }
 #endregion
}
