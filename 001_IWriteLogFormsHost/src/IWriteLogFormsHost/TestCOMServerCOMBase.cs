/*
 * Adds the ITestCOMServerSiteNotifyEvents interface to the partial TestCOMServerSiteClass and
 * declares TestCOMServerCOMBase, a control class that has no members or state.
 */
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region TestCOMServer Site/Control Interface
 /// <summary>
 /// TestCOMServer Site Interface
 /// </summary>

 // Site Class [TestCOMServerSite]
 public partial class TestCOMServerSiteClass : ITestCOMServerSiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 #region TestCOMServer Control Class
 public class TestCOMServerCOMBase
 {
 }
 #endregion
}
