/*
 * Static helpers that classify invoices for SII/TBAI/VERIFACTU reporting. They decide whether a
 * sale invoice counts as simplified, whether it replaces a simplified invoice, whether its
 * rectification reason is R5, and whether a VAT type code is excluded. The two simplified checks
 * apply the same three-way rule: one reads typed DTO fields and the other reads DataRow columns by
 * name. The exclusion check loads a company's excluded-model list and then asks the same
 * data-access object whether the VAT type is configured in it.
 */
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Interfaz;
using brinoria.contabilidad;
using brinoria.global;
using System;
using System.Data;

namespace gardenix.factucert.Negocio.Clases
{
    public static class Utils
    {
        /// <summary>
        /// Static initializer, so the company is read once when the class is first used; later
        /// changes to the global variable do not reach the one-argument ComprobarExcluidos.
        /// </summary>
        private static string empresa = (EW_GLOBAL._GetVariable("wc_empresa").ToString());
        private static DatosAdicionalesFacturarAlbaranDA datosAdicionalesDA = (new DatosAdicionalesFacturarAlbaranDA());


        #region SII/TBAI/VERIFACTU
        /// <summary>
        /// Función que determina si el cliente/proveedor o rango de cliente tiene consideración de simplificada
        /// </summary>
        /// <param name="datosFactura">Los datos de la factura</param>
        /// <param name="facRow">Los datos SII y TICKET_BAI</param>
        /// <returns></returns>
        public static bool TieneConsideracionDeSimplificada(AsientosFacturasGenerador datosFactura, DatosFacturaRowDTO facRow)
        {
            // Only sale invoice generators can qualify; any other generator falls through to
            // false.
            if (datosFactura is AsientosFacturasVentaGenerador datosFacturaVenta)
            {
                // When _Es_Contado() is true the identifier comes from _CifCliProVarios, otherwise
                // from the client's _NIF; a blank or whitespace value counts as no identifier.
                bool tieneCodigoID = datosFacturaVenta._oCliente._Es_Contado()
                    ? !string.IsNullOrWhiteSpace(datosFactura._CifCliProVarios)
                    : !string.IsNullOrWhiteSpace(datosFacturaVenta._oCliente._NIF);
                // True if any condition holds: the SIIF1NOID flag is set; the start and end
                // numbers are both present and equal (e.g. "A10" and "A10" qualifies, "A10" and
                // "A12" does not); or the client has no identifier.
                if ((facRow.Siif1noid)
                    || (!string.IsNullOrWhiteSpace(facRow.Siinumini) && !string.IsNullOrWhiteSpace(facRow.Siinumfin) &&
                    (facRow.Siinumini == facRow.Siinumfin))
                    || (datosFactura != null && datosFacturaVenta._oCliente != null && !tieneCodigoID))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool TieneConsideracionDeSimplificada(AsientosFacturasGenerador datosFactura, DataRow facRow)
        {
            if (datosFactura is AsientosFacturasVentaGenerador datosFacturaVenta)
            {
                bool tieneCodigoID = datosFacturaVenta._oCliente._Es_Contado()
                    ? !string.IsNullOrWhiteSpace(datosFactura._CifCliProVarios)
                    : !string.IsNullOrWhiteSpace(datosFacturaVenta._oCliente._NIF);
                // Same rule as the DTO overload, except each number column must be non-null,
                // non-DBNull and non-blank before the two string forms are compared.
                if (Convert.ToBoolean(facRow["SIIF1NOID"])
                    || ((facRow["SIINUMINI"] != null && facRow["SIINUMINI"] != DBNull.Value && !string.IsNullOrWhiteSpace(facRow["SIINUMINI"].ToString()))
                    && (facRow["SIINUMFIN"] != null && facRow["SIINUMFIN"] != DBNull.Value && !string.IsNullOrWhiteSpace(facRow["SIINUMFIN"].ToString()))
                    && (facRow["SIINUMINI"].ToString() == facRow["SIINUMFIN"].ToString()))
                    || (datosFactura != null && datosFacturaVenta._oCliente != null && !tieneCodigoID))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Función que determina si la factura que se está tratando de generar sustituye a una factura simplificada
        /// </summary>
        /// <param name="facRow">DataRow de factura</param>
        /// <returns></returns>
        public static bool SustituyeFraSimplificada(DataRow facRow)
        {
            bool sustituyeFraSimplificada = false;
            if (facRow != null)
            {
                // A null row gives false; otherwise the result is true only when OPERACION equals
                // the FacturaSustitucionSimplificada value.
                sustituyeFraSimplificada = Convert.ToInt32(facRow["OPERACION"]).Equals((int)brinoria.contabilidad.eOperacionesAsientos.FacturaSustitucionSimplificada);
            }
            return sustituyeFraSimplificada;
        }

        /// <summary>
        /// Función que comprueba si se trata de una factura rectificativa de tipo R5
        /// </summary>
        /// <param name="facRow"></param>
        /// <returns></returns>
        public static bool EsRectificativaR5(DataRow facRow)
        {
            bool sustituyeFraSimplificada = false;
            // The trimmed SIIORIMOT text is compared exactly and case-sensitively, so " R5 "
            // matches but "r5" does not; a null row or blank value gives false.
            if (facRow != null && facRow["SIIORIMOT"] != null && facRow["SIIORIMOT"] != DBNull.Value && !string.IsNullOrWhiteSpace(facRow["SIIORIMOT"].ToString()))
            {
                sustituyeFraSimplificada = facRow["SIIORIMOT"].ToString().Trim().Equals("R5");
            }
            return sustituyeFraSimplificada;
        }

        #endregion
        #region SII
        public static bool ComprobarExcluidos(string CodigotipoIva)
        {
            // Uses the static company and data-access instance; the three-argument overload lets
            // callers supply their own.
            return ComprobarExcluidos(CodigotipoIva, empresa, datosAdicionalesDA);
        }

        public static bool ComprobarExcluidos(string CodigotipoIva, string empresa, IDatosAdicionalesFacturarAlbaranDA datosAdicionalesDA)
        {
            // The excluded-model list is fetched on every call and passed back in, so the check
            // uses that company's current list.
            var excluidos = datosAdicionalesDA.GetListaModelosExcluidos(empresa);
            return datosAdicionalesDA.TieneTipoIvaConfiguradoEnModelo(empresa, CodigotipoIva, "EXCLUI", excluidos);
        }
        #endregion
    }
}
