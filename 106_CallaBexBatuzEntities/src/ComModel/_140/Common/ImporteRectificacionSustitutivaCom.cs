/*
 * Carries the corrected base, quota and surcharge quota amounts of a substitutive correction as
 * text, exposed to COM clients through IImporteRectificacionSustitutivaCom.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._140.Common
{
    [ComVisible(true)]
    [Guid("62F0A899-4804-4A2C-A5EF-F9AC149526E3")]
    [ProgId("CallaBex_Batuz_140_Common.ImporteRectificacionSustitutivaCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IImporteRectificacionSustitutivaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ImporteRectificacionSustitutivaCom : IImporteRectificacionSustitutivaCom
    {
        #region Properties

        /// <summary>
        /// All three amounts are strings that are never parsed, so their formatting is entirely up
        /// to the caller.
        /// </summary>
        public string BaseRectificada { get; set; }
        
        public string CuotaRectificada { get; set; }
        
        public string CuotaRecargoRectificada { get; set; }
        #endregion
    }
}
