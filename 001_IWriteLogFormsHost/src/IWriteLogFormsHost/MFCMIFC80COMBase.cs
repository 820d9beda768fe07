/*
 * Adds the IMFCMIFC80SiteNotifyEvents interface to the partial MFCMIFC80SiteClass and declares
 * MFCMIFC80COMBase, a control class that has no members or state.
 */
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region MFCMIFC80 Site/Control Interface
 /// <summary>
 /// MFCMIFC80 Site Interface
 /// </summary>

 // Site Class [MFCMIFC80Site]
 public partial class MFCMIFC80SiteClass : IMFCMIFC80SiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 #region MFCMIFC80 Control Class
 public class MFCMIFC80COMBase
 {
 }
 #endregion
}
