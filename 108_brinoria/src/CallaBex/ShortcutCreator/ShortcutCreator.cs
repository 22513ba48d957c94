// Written from its callers: brinoria.usuario.Usuario creates a desktop shortcut (.lnk) that opens
// a screen of the program with the user's parameters. No file of the tree holds the
// CallaBex.ShortcutCreator library and only this program uses it, so it is written here. The
// shortcut is made through the Windows shell's scripting object (WScript.Shell); where the
// system has none (for example under Mono on Linux) an exception says so, which the caller shows.
using System;
using System.Reflection;

namespace CallaBex.ShortcutCreator
{
    public static class ShortcutCreator
    {
        public static void CreateShortcutWithArguments(string shortcutPath, string targetPath, string arguments, string description, string workingDirectory)
        {
            Type shellType = Type.GetTypeFromProgID("WScript.Shell");
            if (shellType == null)
            {
                throw new PlatformNotSupportedException("El sistema no dispone del componente necesario para crear accesos directos.");
            }

            object shell = Activator.CreateInstance(shellType);
            object shortcut = shellType.InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, shell, new object[] { shortcutPath });
            Type shortcutType = shortcut.GetType();
            shortcutType.InvokeMember("TargetPath", BindingFlags.SetProperty, null, shortcut, new object[] { targetPath });
            shortcutType.InvokeMember("Arguments", BindingFlags.SetProperty, null, shortcut, new object[] { arguments ?? "" });
            shortcutType.InvokeMember("Description", BindingFlags.SetProperty, null, shortcut, new object[] { description ?? "" });
            shortcutType.InvokeMember("WorkingDirectory", BindingFlags.SetProperty, null, shortcut, new object[] { workingDirectory ?? "" });
            shortcutType.InvokeMember("Save", BindingFlags.InvokeMethod, null, shortcut, null);
        }
    }
}
