using System;
using brinoria.ewbase.DataAccess.Interfaz;
using brinoria.db;
using brinoria.global;
using brinoria.functions;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.ewbase.DataAccess.Clases
{
    /// <summary>
    /// Accounting queries that depend on company settings.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ContabilidadDA : BaseDA, IContabilidadDA
    {
        /// <summary>
        /// Comprobar que la serie FA.VENTA es de tipo rectificativa
        /// </summary>
        /// <param name="tcSerie">Char Serie factura venta</param>
        /// <returns>bool. Devuelve verdadero si la serie es de tipo rectificativa</returns>
        [ExcludeFromCodeCoverage]
        public bool _EsSerieFacturaVentaRectificativa(string tcSerie)
        {
            // When serie-based invoicing (Wl_SerFact) is off, no serie is treated as corrective.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_SerFact")))
            {
                return false;
            }
            bool llModeRectificativa = false;
            string vcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            // Checks the company's model-340 entry for this letter first. Any non-blank modrecti
            // counts as corrective.
            llModeRectificativa = !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("modrecti", "modelo = '340' AND empresa = " + DB.SQLString(vcEmpresa) + " AND letra", tcSerie, "letra", "GESTION")));

            if (!llModeRectificativa)
            {
                // Falls back to the fact_rect flag of the serie in COMUNES letras.
                llModeRectificativa = Convert.ToBoolean(DB.SQLValor("letras", "codigo", tcSerie, "fact_rect", "COMUNES"));
            }

            return llModeRectificativa;
        }


    }
}
