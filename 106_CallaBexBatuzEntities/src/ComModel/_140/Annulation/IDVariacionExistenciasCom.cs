/*
 * Plain COM-visible data holder for a string and an enum value set by the caller; it defines no
 * Dispose and no logic of its own.
 */
using System;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces.Entities;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented interface's members to COM clients.
    /// </summary>
    [Guid("7D3D887A-C330-4238-9C0A-084451079DCD")]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_140_Annulation.IDVariacionExistenciasCom")]
    [ComSourceInterfaces(typeof(IIDVariacionExistenciasCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class IDVariacionExistenciasCom : IIDVariacionExistenciasCom
    {
        public string Epigrafe { get; set; }

        public MetodoEstimacionEnum MetodoEstimacion { get; set; }
    }
}
