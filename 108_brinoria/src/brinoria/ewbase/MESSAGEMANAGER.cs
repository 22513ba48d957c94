/*
 * Keeps the process-wide list of _oManager registrations that ew_MessageFilters scans for each
 * window message, and maps function-key names to Windows virtual-key codes. An _oManager built
 * with arguments registers itself here through _AddManager. _AddManager drops registrations while
 * profile editing is on, refuses a zero key code, and keeps a single untargeted entry per message
 * and key. Entries leave the list through _oManager.Dispose.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using static brinoria.@global.EW_GLOBAL;

namespace brinoria.ewbase
{
    public static class MESSAGEMANAGER
    {
        /// <summary>
        /// Windows virtual-key codes for F1 to F24, consecutive from 0x70; _GetMsgTecla maps only
        /// F1 to F12.
        /// </summary>
        public const int VK_F1 = 0x70;
        public const int VK_F2 = 0x71;
        public const int VK_F3 = 0x72;
        public const int VK_F4 = 0x73;
        public const int VK_F5 = 0x74;
        public const int VK_F6 = 0x75;
        public const int VK_F7 = 0x76;
        public const int VK_F8 = 0x77;
        public const int VK_F9 = 0x78;
        public const int VK_F10 = 0x79;
        public const int VK_F11 = 0x7A;
        public const int VK_F12 = 0x7B;
        public const int VK_F13 = 0x7C;
        public const int VK_F14 = 0x7D;
        public const int VK_F15 = 0x7E;
        public const int VK_F16 = 0x7F;
        public const int VK_F17 = 0x80;
        public const int VK_F18 = 0x81;
        public const int VK_F19 = 0x82;
        public const int VK_F20 = 0x83;
        public const int VK_F21 = 0x84;
        public const int VK_F22 = 0x85;
        public const int VK_F23 = 0x86;
        public const int VK_F24 = 0x87;


        /// <summary>
        /// Shared by every form; _oManager.Dispose removes only its own entry and those of its target.
        /// </summary>
        public static List<_oManager> _ListManagers = new List<_oManager>();

        #region METHODS
        public static void _AddManager(_oManager toManager)
        {
            bool bTaskFound = false;

            // While the global profile-editing flag is set, nothing new is registered, so managers
            // built then never reach the filter.
            if (_EdicionPerfiles == true )
                return;

            //no varios suscriptores
            if (toManager._idWParam == 0)
            { return; }

            // An entry with the same message and key counts as a duplicate only when both it and
            // the new manager have no target; for example, of two untargeted F5 keydown managers
            // only the first is kept, while targeted ones are always added.
            for (int i = _ListManagers.Count - 1; i > -1; i--)
            {
                _oManager oAux = _ListManagers[i];
                if (oAux._IdMessage == toManager._IdMessage && oAux._idWParam == toManager._idWParam)
                {
                    if (oAux._ClasseDesti == null && toManager._ClasseDesti == null)
                    {
                        bTaskFound = true;
                        break;
                    }
                }
            }

            if (!bTaskFound)
            {
                _ListManagers.Add(toManager);
            }
        }

        /// <summary>
        /// Matching is case-sensitive: "F5" gives 0x74, while "f5", "F13" or null fall through to
        /// 0, which _AddManager then refuses as a key code.
        /// </summary>
        public static int _GetMsgTecla(string tcTecla)
        {
            int nMsgTecla = 0;
            switch (tcTecla)
            {
                case "F1": nMsgTecla = MESSAGEMANAGER.VK_F1; break;
                case "F2": nMsgTecla = MESSAGEMANAGER.VK_F2; break;
                case "F3": nMsgTecla = MESSAGEMANAGER.VK_F3; break;
                case "F4": nMsgTecla = MESSAGEMANAGER.VK_F4; break;
                case "F5": nMsgTecla = MESSAGEMANAGER.VK_F5; break;
                case "F6": nMsgTecla = MESSAGEMANAGER.VK_F6; break;
                case "F7": nMsgTecla = MESSAGEMANAGER.VK_F7; break;
                case "F8": nMsgTecla = MESSAGEMANAGER.VK_F8; break;
                case "F9": nMsgTecla = MESSAGEMANAGER.VK_F9; break;
                case "F10": nMsgTecla = MESSAGEMANAGER.VK_F10; break;
                case "F11": nMsgTecla = MESSAGEMANAGER.VK_F11; break;
                case "F12": nMsgTecla = MESSAGEMANAGER.VK_F12; break;
            }

            return nMsgTecla;
        }
        #endregion
    }
}
