/*
 * Describes a corrective invoice by its code, its type and an optional nested amounts object. It
 * exposes these to COM clients through IFacturaRectificativaImporteCom.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Common
{
    [ComVisible(true)]
    [Guid("17F13285-1AE5-47BF-90BF-2F54E6D115FE")]
    [ProgId("CallaBex_Batuz_140_Common.FacturaRectificativaImporteCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IFacturaRectificativaImporteCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class FacturaRectificativaImporteCom : IFacturaRectificativaImporteCom
    {
        #region Properties

        public ClaveCodigoFacturaRectificativaEnum Codigo { get; set; }

        public ClaveTipoRectificativaEnum Tipo { get; set; }

        /// <summary>
        /// A nested object that the caller supplies; the class never creates one, so it stays null
        /// until assigned.
        /// </summary>
        public IImporteRectificacionSustitutivaCom ImporteRectificacionSustitutiva { get; set; }
        #endregion
        #region Methods

        /// <summary>
        /// Clears the nested reference without disposing the object itself.
        /// </summary>
        public void Dispose()
        {
            if (ImporteRectificacionSustitutiva != null) ImporteRectificacionSustitutiva = null;
        }
        #endregion
    }
}
