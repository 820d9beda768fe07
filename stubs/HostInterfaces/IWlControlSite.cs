// Stand-in for the logging program's published control-site interfaces (IWlControlSite).
namespace IWlControlSite
{
    public delegate void OnRpcDataReceived(ushort cmdId, byte[] data);

    public interface IRpcChannel
    {
        OnRpcDataReceived rpcDataReceived { set; }

        ushort Send(byte[] buf, out bool ok);
    }

    public interface ILocalHeadphones
    {
        void SetupHeadphones(bool Split, int IfMono);
    }

    public interface ISetupRigManager
    {
        short GetNumChoices(int Index, short clearCache);
        string GetRadioName(int Index, short RadioIndex);
        short GetSavedChoice(int Index, short SlotNumber);
        WriteLogRigTypes.IWlRig GetRigObject(int Index, short RadioChoice, short SlotNumber);
    }
}
