/*
 * Adds the IExploreConfigSiteNotifyEvents interface to the partial ExploreConfigSiteClass and
 * declares ExploreConfigCOMBase, a control class that has no members.
 */
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region ExploreConfig Site/Control Interface
 /// <summary>
 /// ExploreConfig Site Interface
 /// </summary>

 // Site Class [ExploreConfigSite]
 public partial class ExploreConfigSiteClass : IExploreConfigSiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 #region ExploreConfig Control Class
 /// <summary>
 /// Holds no state or behaviour, so an instance only serves as a typed handle.
 /// </summary>
 public class ExploreConfigCOMBase
 {
 }
 #endregion
}
