/*
 * COM-visible record of a registration found to be a duplicate, holding a request id, a state, and
 * an error code and description. It has no logic.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [ComVisible(true)]
    [Guid("6DACF62A-642B-4EBA-B635-E3E8E3913F54")]
    [ProgId("CallaBex_Verifactu_V1_0.RegistroDuplicadoCom")]
    [ComSourceInterfaces(typeof(IRegistroDuplicadoCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class RegistroDuplicadoCom : IRegistroDuplicadoCom
    {
        public string IdPeticionRegistroDuplicado { get;  set; }

        public EstadoRegistroSFEnum EstadoRegistro { get; set; }

        /// <summary>
        /// This flag is a separate auto-property, so setting EstadoRegistro does not change it.
        /// </summary>
        public bool EstadoRegistroSpecified { get;  set; }

        public string CodigoErrorRegistro { get; set; }

        public string DescripcionErrorRegistro { get; set; }
    }
}
