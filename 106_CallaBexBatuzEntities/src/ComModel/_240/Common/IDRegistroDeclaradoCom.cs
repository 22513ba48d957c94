/*
 * Names one declared record by Ejercicio, a PeriodoEnum and an IdRegistro string. It is a
 * COM-visible holder with no logic.
 */
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Common
{
    [System.Runtime.InteropServices.GuidAttribute("FB7B5C97-2D67-4488-8662-73DBD2B5281D"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IIDRegistroDeclaradoCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Common.IDRegistroDeclaradoCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class IDRegistroDeclaradoCom : IIDRegistroDeclaradoCom
    {
        /// <summary>
        /// Defaults to 0 and has no range check.
        /// </summary>
        public int Ejercicio
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to the enum's zero member until assigned.
        /// </summary>
        public PeriodoEnum Periodo
        {
            get;
            set;
        }

        public string IdRegistro
        {
            get;
            set;
        }
    }
}
