/*
 * Runs the 125K form as a single instance. A named event shows whether another copy is already
 * running; if so, a second launch shows a message in the device's language and exits.
 */
using System;
using System.Windows.Forms;
using WincePda.Chinese;
using System.Runtime.InteropServices;
using WincePda;

namespace RFID_125K
{
    static class Program
    {
        [DllImport("coredll.dll")]
        public extern static IntPtr CreateEvent(IntPtr lpEventAttributes, [MarshalAs(UnmanagedType.Bool)]bool bManualReset,
        [MarshalAs(UnmanagedType.Bool)]bool bInitialState, [MarshalAs(UnmanagedType.LPWStr)]string lpName);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern int WaitForSingleObject(IntPtr Handle, int Wait);

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // The event is auto-reset and created signaled. The first process's zero-timeout wait
            // therefore succeeds and resets it, so a later process opening the same name finds it
            // unsignaled.
            IntPtr hevent = CreateEvent(IntPtr.Zero, false, true, "Form125K");

            if (WaitForSingleObject(hevent, 0) != 0)
            {
                UIInfo.GetLanguageType();
                if (UIInfo.languageType == UIInfo.LanguageType.EN)
                    MessageBox.Show("Programs are running!");
                else
                    MessageBox.Show("重复打开!");
                return;
            }
            else
            {
                Application.Run(new Form125K());
            }
        }
    }
}
