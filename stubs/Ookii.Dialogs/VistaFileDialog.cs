// Stand-in for Ookii.Dialogs (not served by NuGet here): the Vista file dialog that MainForm's
// Start column asks for, handing on to the WinForms OpenFileDialog.
using System;
using System.Windows.Forms;

namespace Ookii.Dialogs
{
    public abstract class VistaFileDialog
    {
        public static bool IsVistaFileDialogSupported
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6; }
        }
    }

    public class VistaOpenFileDialog : VistaFileDialog
    {
        private readonly OpenFileDialog dialog = new OpenFileDialog();

        public string FileName
        {
            get { return dialog.FileName; }
        }

        /// <summary>
        /// Always shows the WinForms dialog, whereas Ookii shows the Vista dialog where supported.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            return dialog.ShowDialog(owner);
        }
    }
}
