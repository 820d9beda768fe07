/*
 * Adds the IFormLayoutSiteNotifyEvents interface to the partial FormLayoutSiteClass and declares
 * FormLayoutCOMBase, a control class that has no members or state.
 */
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region FormLayout Site/Control Interface
 /// <summary>
 /// FormLayout Site Interface
 /// </summary>

 // Site Class [FormLayoutSite]
 public partial class FormLayoutSiteClass : IFormLayoutSiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 #region FormLayout Control Class
 public class FormLayoutCOMBase
 {
 }
 #endregion
}
