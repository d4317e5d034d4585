// Stands in for user32.dll's FindWindow and SendMessage where user32 does not exist (Mono): SystemValue's
// FindWindow / SendMessage call it only when the real call cannot be made. It reaches this process's own
// forms only, which is where Program_StartupNextInstance hands a second start's files (WM_COPYDATA).
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NtCom.NtConst;

namespace NtCom.Stubs
{
    internal static class User32Stub
    {
        /// <summary>The handle of this process's open form titled lpWindowName, else 0 (the class is not looked at).</summary>
        public static int FindWindow(string lpClassName, string lpWindowName)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.Text == lpWindowName) return (int)f.Handle;
            }
            return 0;
        }

        /// <summary>Puts lParam in memory as SendMessage does and hands the message to the window's WndProc.</summary>
        public static int SendMessage(int hWnd, int Msg, int wParam, ref SystemValue.COPYDATASTRUCT lParam)
        {
            Control c = Control.FromHandle((IntPtr)hWnd);
            if (c == null) return 0;
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SystemValue.COPYDATASTRUCT)));
            Marshal.StructureToPtr(lParam, p, false);
            try
            {
                object[] args = { Message.Create(c.Handle, Msg, (IntPtr)wParam, p) };
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, args);
                return (int)((Message)args[0]).Result;
            }
            finally
            {
                Marshal.DestroyStructure(p, typeof(SystemValue.COPYDATASTRUCT));
                Marshal.FreeHGlobal(p);
            }
        }
    }
}
