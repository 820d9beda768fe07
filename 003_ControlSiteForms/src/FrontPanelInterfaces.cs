using System.Windows.Forms;

namespace ControlSiteForms
{
    /// <summary>
    /// Message codes of the payloads a front panel sends to the station (byte 0).
    /// </summary>
    public enum ToWriteLog
    {
        REQUEST_INIT_CONTROLS = 1,
        ENCODER_TRELLIS_CHANGE,
        ON_IDLE,
        REQUEST_RIG_COMMAND,
        CONFIG_DRIVER,
        LCD_IMAGE_VERSION,
    }

    /// <summary>
    /// Message codes of the payloads the station sends to a front panel.
    /// </summary>
    public enum FromWriteLog
    {
        CONTINUE_UPDATING = 1,
        REQUEST_INIT_CONTROLS_FAILED,
        SLOT_INIT_FLAG_RETURN_ONLY,
        INITIALIZE_ENCODER,
        PRESS_BUTTON,
        SET_STRING,
        SET_TRELLIS_GROUP,
        SET_ENCODER_MAP,
        SET_DISPLAY_OBJECTS,
        SET_RIG_TYPE,
        RIG_COMMAND_RESULTS,
        RESET_DISPLAY_DEFAULTS,
        SET_ENCODER_SWITCH_STATE,
        ENUM_BOUND
    }

    /// <summary>
    /// Reports a slot's control status: an empty status once the station gave control, with the
    /// flags of its reply.
    /// </summary>
    delegate void UpdateSlotStatusDisplay(string status, bool error, int flags);
    /// <summary>
    /// Reports the AF gain encoder's count and center while it works as local audio gain.
    /// </summary>
    delegate void UpdateAfGain(short count, uint center);

    interface IFrontPanelUsb
    {
        string GetUsbSerialNumber();
    }

    interface IFrontPanelInterface : IFrontPanelUsb
    {
        string Title { get; }
        void Stop();
    }

    /// <summary>
    /// What the station's messages do on a front panel or on the window that mirrors it.
    /// </summary>
    interface IFrontPanelControls
    {
        void ContinueUpdating();
        bool PreSetEncoderCenter(uint which, uint freq10Hz);
        bool SetEncoderCenter(uint which, uint freq10Hz);
        bool PressTrellisButton(byte which, byte set);
        bool SetStringObject(byte which, string displayString);
        bool SetTrellisGroup(byte which, ushort mask, ushort displayObjType, ushort objIndex);
        bool SetEncoderMap(byte which, ushort displayObjLowType, ushort displayObjLowIndex, ushort displayObjHighType, ushort displayObjHighIndex, short mult, int lowLimit, int highLimit);
        bool SetDisplayObjects(RadioPanelUsb.DisplayObject[] toDisplay);
        void SetRigType(string s);
        void RigCommandResult(uint data, byte[] res);
        bool ResetDisplayDefaults(string fn);
        bool SetEncoderSwitchState(byte mask);
    }

    interface IFrontPanelForm
    {
        void Stop();
    }

    /// <summary>
    /// The controls of a rig window that RigControlHelper works on; a null label is one the window
    /// does not have.
    /// </summary>
    interface IRigControlHelper
    {
        RadioButton rbSSB { get; }
        RadioButton rbCW { get; }
        RadioButton rbRTTY { get; }
        CheckBox cbSplit { get; }
        Label lblRxFreq { get; }
        Label lblTxFreq { get; }
    }

    static class RigControlDisplay
    {
        public delegate void OnCloseCb();
    }
}
