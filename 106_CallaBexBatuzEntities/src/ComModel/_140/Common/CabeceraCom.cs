/*
 * Holds the header values for a 140 declaration as plain settable properties and exposes them to
 * COM clients through ICabeceraCom. The one nested object, ObligadoTributario, is released only by
 * having its reference cleared in Dispose.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._140.Common
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients get no generated class interface and reach members
    /// only through ICabeceraCom. COM registration locates this class by the fixed Guid and ProgId.
    /// </summary>
    [ComVisible(true)]
    [Guid("31DABC98-85BC-4097-9802-B962AA618F49")]
    [ProgId("CallaBex_Batuz_140_Common.CabeceraCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.ICabeceraCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class CabeceraCom : ICabeceraCom
    {
        #region Properties

        public ModeloEnum Modelo { get; set; }

        public CapituloModelo140Enum Capitulo { get; set; }

        public SubcapituloModelo140Enum Subcapitulo { get; set; }

        /// <summary>
        /// Kept as a separate flag; assigning Subcapitulo does not change it, so callers set both.
        /// </summary>
        public bool SubcapituloSpecified { get; set; }

        public OperacionEnum Operacion { get; set; }

        public IDVersionEnum Version { get; set; }

        public Int32 Ejercicio { get; set; }        

        public INIFPersonaCom ObligadoTributario { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Drops the reference to ObligadoTributario without calling anything on that object.
        /// </summary>
        public void Dispose()
        {
            if (ObligadoTributario != null) ObligadoTributario = null;
        }
        #endregion
    }
}
