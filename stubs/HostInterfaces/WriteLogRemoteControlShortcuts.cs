// Stand-in for the logging program's published remote-control shortcut interfaces (WriteLogRemoteControlShortcuts).
namespace WriteLogRemoteControlShortcuts
{
    public interface IRemoteSiteShortcutRpc
    {
    }

    public interface IControlSiteShortcutRpc
    {
    }
}
