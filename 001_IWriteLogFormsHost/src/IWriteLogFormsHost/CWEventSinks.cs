using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region CW Event Sink Implmentation
 #endregion
}
