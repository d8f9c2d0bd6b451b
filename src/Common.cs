/*
 * Keeps one application path string in the current user's registry, under a subkey of SOFTWARE.
 * getAppPath creates that subkey when it is absent and returns the stored value or null,
 * saveAppPath writes the value, and delAppPath removes it.
 */
using System;
using Microsoft.Win32;

namespace CymeLio
{
    class Common
    {

        public static String getAppPath()
        {
            var keyApp = Registry.CurrentUser.OpenSubKey("SOFTWARE", true).OpenSubKey("QuadaVel", true);
            if (keyApp == null)
                keyApp = Registry.CurrentUser.OpenSubKey("SOFTWARE", true).CreateSubKey("QuadaVel",Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);

            var vl = keyApp.GetValue("WindowClientPath");
            if (vl != null) return vl.ToString();
            return null;
        }

        public static void saveAppPath(String path)
        {
            Registry.CurrentUser.OpenSubKey("SOFTWARE", true).OpenSubKey("QuadaVel", true).SetValue("WindowClientPath", path);
        }

        public static void delAppPath()
        {
            // The null-conditional call and the false argument let this return quietly when the
            // subkey or the value is already gone.
            Registry.CurrentUser.OpenSubKey("SOFTWARE", true).OpenSubKey("QuadaVel", true)?.DeleteValue("WindowClientPath", false);
        }

    }
}
