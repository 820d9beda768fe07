/*
 * Adds the IFormRateGraphOptionsSiteNotifyEvents interface to the partial
 * FormRateGraphOptionsSiteClass and declares FormRateGraphOptionsCOMBase, a control class with no
 * members, fields or constructor of its own.
 */
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region FormRateGraphOptions Site/Control Interface
 /// <summary>
 /// FormRateGraphOptions Site Interface
 /// </summary>

 // Site Class [FormRateGraphOptionsSite]
 public partial class FormRateGraphOptionsSiteClass : IFormRateGraphOptionsSiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 #region FormRateGraphOptions Control Class
 public class FormRateGraphOptionsCOMBase
 {
 }
 #endregion
}
