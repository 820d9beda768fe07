using System;

namespace IWriteLogFormsHost
{
 #region MFCMIFC80 Site/Control Interface
 /// <summary>
 /// MFCMIFC80 Event Multicast Delegate
 /// </summary>
 public delegate void MFCMIFC80OnAltKeyDownEventHandler();

 #endregion
}
