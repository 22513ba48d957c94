// Written for this build: the part's start, which no file of the first commit holds. The
// executable's name picks the wizard (Launcher, Params._AssemblyName): the updater's name
// (Params._NombreActualizaExe) opens the update wizard, any other the install wizard. A first
// argument "noupdate" skips the self-update check; what follows "noupdate|" goes to the wizard.
using System;

namespace Instalador
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            return new Clases.Launcher()._Launch(args);
        }
    }
}
