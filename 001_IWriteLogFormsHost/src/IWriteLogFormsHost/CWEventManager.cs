/*
 * Holds CWEventManager as a single shared instance: the private constructor allows no other
 * instance beyond the static readonly EventManager field.
 */
using System;

namespace IWriteLogFormsHost
{
 #region CW Site/Control Enum Definition

 #endregion

 #region CW Site Event Multicaster
 public class CWEventManager
 {
  private CWEventManager()
  {
  }

  public static readonly CWEventManager EventManager = new CWEventManager();
 }
 #endregion
}
