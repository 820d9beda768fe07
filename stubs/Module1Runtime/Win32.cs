// Stand-in for the Win32 and MFC window calls Module1 makes: mutex handles, profile (INI) file reads, and window calls on Windows Forms controls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

internal partial class Module1
{
    private static readonly Dictionary<int, WaitHandle> kernelHandles = new Dictionary<int, WaitHandle>();

    private static int lastKernelHandle;

    /// <summary>
    /// A mutex, named when lpName points at a name and owned by the calling thread when
    /// bInitialOwner is nonzero. Returns its handle, or null when it cannot be created.
    /// </summary>
    internal static unsafe void* CreateMutexA(int lpMutexAttributes, int bInitialOwner, int lpName)
    {
        Mutex mutex;
        try
        {
            mutex = new Mutex(bInitialOwner != 0, lpName != 0 ? new string((sbyte*)lpName) : null);
        }
        catch (Exception)
        {
            return null;
        }
        lock (kernelHandles)
        {
            lastKernelHandle += 4;
            kernelHandles.Add(lastKernelHandle, mutex);
            return (void*)lastKernelHandle;
        }
    }

    /// <summary>
    /// Closes the object behind the handle; 0 for a handle that is not open.
    /// </summary>
    internal static unsafe int CloseHandle(void* handle)
    {
        WaitHandle waitHandle;
        lock (kernelHandles)
        {
            if (!kernelHandles.TryGetValue((int)handle, out waitHandle))
            {
                return 0;
            }
            kernelHandles.Remove((int)handle);
        }
        waitHandle.Dispose();
        return 1;
    }

    /// <summary>
    /// The trimmed lines of the first section named app, without case, leaving out blank lines and
    /// ';' comments; with app null, the names of all sections. A file that cannot be read has none.
    /// </summary>
    private static unsafe List<string> ReadProfileSection(string app, sbyte* fileName)
    {
        List<string> result = new List<string>();
        string[] lines;
        try
        {
            lines = File.ReadAllLines(new string(fileName), Encoding.Default);
        }
        catch (Exception)
        {
            return result;
        }
        bool inSection = false;
        foreach (string text in lines)
        {
            string line = text.Trim();
            if (line.Length == 0 || line[0] == ';')
            {
                continue;
            }
            if (line[0] == '[')
            {
                if (inSection)
                {
                    break;
                }
                int close = line.IndexOf(']');
                string name = (close < 0 ? line.Substring(1) : line.Substring(1, close - 1)).Trim();
                if (app == null)
                {
                    result.Add(name);
                }
                inSection = app != null && string.Equals(name, app, StringComparison.OrdinalIgnoreCase);
            }
            else if (inSection)
            {
                result.Add(line);
            }
        }
        return result;
    }

    private static string ProfileKey(string line)
    {
        int equals = line.IndexOf('=');
        return equals < 0 ? line : line.Substring(0, equals).Trim();
    }

    /// <summary>
    /// The value of key in the section's lines, trimmed and without one pair of enclosing quotes;
    /// null when the key is missing.
    /// </summary>
    private static string FindProfileValue(List<string> lines, string key)
    {
        foreach (string line in lines)
        {
            if (string.Equals(ProfileKey(line), key, StringComparison.OrdinalIgnoreCase))
            {
                int equals = line.IndexOf('=');
                string value = equals < 0 ? "" : line.Substring(equals + 1).Trim();
                if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
                {
                    value = value.Substring(1, value.Length - 2);
                }
                return value;
            }
        }
        return null;
    }

    /// <summary>
    /// Copies as much of value as fits with its terminating zero; returns the characters copied.
    /// </summary>
    private static unsafe uint WriteProfileString(string value, sbyte* buffer, uint size)
    {
        if (size == 0u)
        {
            return 0u;
        }
        byte[] bytes = Encoding.Default.GetBytes(value);
        uint count = Math.Min((uint)bytes.Length, size - 1u);
        Marshal.Copy(bytes, 0, new IntPtr(buffer), (int)count);
        buffer[count] = 0;
        return count;
    }

    /// <summary>
    /// Copies the items, each ended by a zero, and one more zero after the last. When they do not
    /// fit, the buffer ends with two zeros after what fits and size - 2 is returned; otherwise the
    /// count without the final zero.
    /// </summary>
    private static unsafe uint WriteProfileList(List<string> items, sbyte* buffer, uint size)
    {
        if (size < 2u)
        {
            if (size == 1u)
            {
                buffer[0] = 0;
            }
            return 0u;
        }
        uint used = 0u;
        foreach (string item in items)
        {
            byte[] bytes = Encoding.Default.GetBytes(item);
            if (used + (uint)bytes.Length + 1u > size - 1u)
            {
                Marshal.Copy(bytes, 0, new IntPtr(buffer + used), (int)(size - 2u - used));
                buffer[size - 2u] = 0;
                buffer[size - 1u] = 0;
                return size - 2u;
            }
            Marshal.Copy(bytes, 0, new IntPtr(buffer + used), bytes.Length);
            used += (uint)bytes.Length;
            buffer[used++] = 0;
        }
        buffer[used] = 0;
        return used;
    }

    /// <summary>
    /// With lpAppName null, the section names; with lpKeyName null, the section's key names; else
    /// the key's value, or lpDefault without trailing blanks ("" for null) when it is missing.
    /// </summary>
    internal static unsafe uint GetPrivateProfileStringA(sbyte* lpAppName, sbyte* lpKeyName, sbyte* lpDefault, sbyte* lpReturnedString, uint nSize, sbyte* lpFileName)
    {
        List<string> lines = ReadProfileSection(lpAppName == null ? null : new string(lpAppName).Trim(), lpFileName);
        if (lpAppName == null)
        {
            return WriteProfileList(lines, lpReturnedString, nSize);
        }
        if (lpKeyName == null)
        {
            return WriteProfileList(lines.ConvertAll(ProfileKey), lpReturnedString, nSize);
        }
        string value = FindProfileValue(lines, new string(lpKeyName).Trim());
        if (value == null)
        {
            value = lpDefault == null ? "" : new string(lpDefault).TrimEnd(' ');
        }
        return WriteProfileString(value, lpReturnedString, nSize);
    }

    /// <summary>
    /// The section's lines as key=value strings in the list form of GetPrivateProfileStringA.
    /// </summary>
    internal static unsafe uint GetPrivateProfileSectionA(sbyte* lpAppName, sbyte* lpReturnedString, uint nSize, sbyte* lpFileName)
    {
        return WriteProfileList(ReadProfileSection(lpAppName == null ? "" : new string(lpAppName).Trim(), lpFileName), lpReturnedString, nSize);
    }

    /// <summary>
    /// The key's value read as an integer: an optional sign, decimal digits or 0x and hex digits, up
    /// to the first other character, so "12ab" gives 12 and "ab" gives 0. A missing key or an
    /// empty value gives nDefault.
    /// </summary>
    internal static unsafe uint GetPrivateProfileIntA(sbyte* lpAppName, sbyte* lpKeyName, int nDefault, sbyte* lpFileName)
    {
        string value = FindProfileValue(ReadProfileSection(new string(lpAppName).Trim(), lpFileName), new string(lpKeyName).Trim());
        if (string.IsNullOrEmpty(value))
        {
            return (uint)nDefault;
        }
        int i = value[0] == '-' || value[0] == '+' ? 1 : 0;
        uint radix = 10u;
        if (value.Length > i + 1 && value[i] == '0' && (value[i + 1] == 'x' || value[i + 1] == 'X'))
        {
            radix = 16u;
            i += 2;
        }
        uint result = 0u;
        for (; i < value.Length; i++)
        {
            uint digit = (uint)"0123456789abcdef".IndexOf(char.ToLowerInvariant(value[i]));
            if (digit >= radix)
            {
                break;
            }
            result = result * radix + digit;
        }
        return value[0] == '-' ? 0u - result : result;
    }

    /// <summary>
    /// Nonzero when hWnd is the handle of a live window.
    /// </summary>
    internal static int IsWindow(int hWnd)
    {
        Control control = Control.FromHandle(new IntPtr(hWnd));
        return control != null && !control.IsDisposed ? 1 : 0;
    }

    /// <summary>
    /// CWnd::MoveWindow: places the window whose handle the CWnd keeps at offset 32, repainting it
    /// when bRepaint is nonzero.
    /// </summary>
    internal static unsafe void MoveFormWindow(CWnd* window, int x, int y, int width, int height, int bRepaint)
    {
        Control control = Control.FromHandle(new IntPtr(*(int*)((byte*)window + 32)));
        if (control != null)
        {
            control.SetBounds(x, y, width, height);
            if (bRepaint != 0)
            {
                control.Refresh();
            }
        }
    }

    /// <summary>
    /// CWnd::DestroyWindow: destroys the window whose handle the CWnd keeps at offset 32 and clears
    /// that handle. Nonzero when there was a window to destroy.
    /// </summary>
    internal static unsafe int DestroyWindow(CWnd* window)
    {
        Control control = Control.FromHandle(new IntPtr(*(int*)((byte*)window + 32)));
        *(int*)((byte*)window + 32) = 0;
        if (control == null)
        {
            return 0;
        }
        control.Dispose();
        return 1;
    }
}
