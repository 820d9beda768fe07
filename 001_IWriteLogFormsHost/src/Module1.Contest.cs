/*
 * Contest state kept by the host: the Cabrillo setup, the broadcast score's name and the extra
 * exchange fields of a contact, plus the module's global mutex. The Cabrillo setup holds its file
 * name as an ATL string at offset 2500 and the score-posting thread at offset 2504, which is zero
 * while no scores are being posted; the thread counts saves waiting to be posted in its word at
 * offset 80. A broadcast score keeps the GCHandle of its score record in its first word. An extra
 * field descriptor gives the field's offset within the contact record in its first word and the
 * field's attributes in its second.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// The host's Cabrillo setup; zero until the host creates one.
    /// </summary>
    internal static unsafe CCabrilloSetup* cabrilloSetup;

    /// <summary>
    /// Created by CreateGlobalMutex; OnModuleExit closes it.
    /// </summary>
    internal static unsafe void* globalMutex;

    internal static unsafe CCabrilloSetup* GetCabrilloSetup()
    {
        return cabrilloSetup;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCabrilloSetupRunning(CCabrilloSetup* setup)
    {
        return GetScoresThreadHandle((std.ScoresThreadHolder*)((byte*)setup + 2504)) != null;
    }

    /// <summary>
    /// Hands the save to the score-posting thread, which posts the score once for each save
    /// waiting; with no thread running there is nothing to post.
    /// </summary>
    internal static unsafe void SaveCabrilloSetup(CCabrilloSetup* setup)
    {
        CGetscoresThread* thread = GetScoresThreadHandle((std.ScoresThreadHolder*)((byte*)setup + 2504));
        if (thread != null)
        {
            *(int*)((byte*)thread + 80) += 1;
        }
    }

    /// <summary>
    /// An ATL string's first word points at its characters.
    /// </summary>
    internal static unsafe sbyte* GetFrameWorkText(AtlFrameWork* text)
    {
        return (sbyte*)*(int*)text;
    }

    /// <summary>
    /// Gives the score record that SendBroadcast serialises the new name as its contest.
    /// </summary>
    internal static unsafe void UpdateBroadcastScoreName(CBroadcastScore* self, std.NarrowString* name)
    {
        GCHandle handle = GCHandle.FromIntPtr(new System.IntPtr(*(int*)self));
        ((UDP.dynamicresults)handle.Target).contest = new string(GetStringData(name), 0, *(int*)((byte*)name + 16));
    }

    internal static unsafe sbyte* exfq_place(exf_stru* Exf, qso_stru* Qso)
    {
        return (sbyte*)Qso + *(int*)Exf;
    }

    /// <summary>
    /// Bit 2 marks a numeric field.
    /// </summary>
    internal static unsafe int exf_attr(exf_stru* Exf)
    {
        return *(int*)((byte*)Exf + 4);
    }

    /// <summary>
    /// Reads a decimal number, with an optional sign, from the first len characters of text and
    /// stops at the first character that is not a digit; "12 " gives 12, "-3" gives -3 and "x"
    /// gives 0.
    /// </summary>
    internal static unsafe int cvt_long(sbyte* text, int len)
    {
        int i = 0;
        bool negative = false;
        if (len > 0 && (text[0] == '-' || text[0] == '+'))
        {
            negative = text[0] == '-';
            i = 1;
        }
        int value = 0;
        for (; i < len && text[i] >= '0' && text[i] <= '9'; i++)
        {
            value = value * 10 + (text[i] - '0');
        }
        return negative ? -value : value;
    }

    /// <summary>
    /// Registered by RegisterExitHandler: closes the global mutex.
    /// </summary>
    internal static unsafe void OnModuleExit()
    {
        if (globalMutex != null)
        {
            CloseHandle(globalMutex);
            globalMutex = null;
        }
    }
}
