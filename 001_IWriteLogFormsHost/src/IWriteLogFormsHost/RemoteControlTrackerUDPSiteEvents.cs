using System;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region RemoteControlTrackerUDP Site/Control Enum Definition
 #endregion
}
