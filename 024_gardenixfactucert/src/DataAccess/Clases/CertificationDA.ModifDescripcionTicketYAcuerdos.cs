/*
 * Updates certification-related fields on existing rows. One method sets the ticket description of
 * a sales document row keyed by company, number and letter. The other sets one or both agreement
 * columns of an invoice row keyed by company, fiscal year and invoice number. Both build a list of
 * typed parameters, compose the UPDATE text around a table name resolved by SQLDatabase, run it
 * through SQLExecParams and return that result. Any exception is logged through Registrar_Error
 * and turned into false.
 */
using gardenix.factucert.DataAccess.Interfaz;
using brinoria.@global;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;


namespace gardenix.factucert.DataAccess.Clases
{
    public partial class CertificationDA : BaseDA, ICertificationDA
    {
        #region Métodos públicos

        [ExcludeFromCodeCoverage]
        public bool ModifDocuCertifVerifactuUpdateDescripcionTicket(
            string tcNumero,
            string tcLetra,
            string tcDescripcionTicket)
        {
            // Starts true but is replaced either by the SQLExecParams result or by false in the
            // catch.
            bool llResulta = true;
            string lcSQL = string.Empty;

            try
            {
                List<IQueryParams> queryParams = new List<IQueryParams>();

                // The company code comes from the global company object, so only rows of the
                // current company are matched.
                queryParams.Add(new QueryParams("@empresa", EW_GLOBAL._Empresa._Codigo, SqlDbType.Char));
                queryParams.Add(new QueryParams("@numero", tcNumero, SqlDbType.Char));
                queryParams.Add(new QueryParams("@letra", tcLetra, SqlDbType.Char));
                queryParams.Add(new QueryParams("@descripcion", tcDescripcionTicket, SqlDbType.Char));

                // Only the table name is concatenated, resolved from a logical database name by
                // SQLDatabase; every value is passed as a parameter.
                lcSQL = "UPDATE " + SQLDatabase("GESTION", "C_ALBVEN") +
                     " SET DESCFAC=@descripcion" +
                     " WHERE empresa=@empresa" +
                     " AND numero=@numero" +
                     " AND letra=@letra";

                llResulta = SQLExecParams(lcSQL, queryParams);

                queryParams.Clear();
            }

            catch (Exception ex)
            {
                // Exceptions are not rethrown, so callers see only false while the error is
                // recorded by Registrar_Error.
                llResulta = false;
                Registrar_Error(ex);
            }

            return llResulta;
        }

        [ExcludeFromCodeCoverage]
        public bool ModifDocuCertifVerifactuUpdateAcuerdos(
            string tcFactura,
            bool tlActualizarAcuerdoFacturacion,
            string tcAcuerdoFacturacion,
            bool tlActualizarAcuerdoSistema,
            string tcAcuerdoSistemaInformatico)
        {
            bool llInformado = true;
            string lcCampos = string.Empty;
            string lcSQL = string.Empty;
            
            try
            {
                List<IQueryParams> queryParams = new List<IQueryParams>();

                queryParams.Add(new QueryParams("@empresa", EW_GLOBAL._Empresa._Codigo, SqlDbType.Char));
                // The fiscal year is read from the global variable wc_any and converted to a
                // string to fill the EJERCICIO key.
                queryParams.Add(new QueryParams("@ejercicio", Convert.ToString(EW_GLOBAL._GetVariable("wc_any")), SqlDbType.Char));
                queryParams.Add(new QueryParams("@factura", tcFactura, SqlDbType.Char));

                // Each flag decides whether its column joins the SET list, and a comma is added
                // only when a column is already present.
                if (tlActualizarAcuerdoFacturacion)
                {
                    lcCampos = lcCampos + "MODAUTORIZ=@acuerdofacturacion";
                    queryParams.Add(new QueryParams("@acuerdofacturacion", tcAcuerdoFacturacion, SqlDbType.Char));
                }

                if (tlActualizarAcuerdoSistema)
                {
                    // For example, both flags true give
                    // "MODAUTORIZ=@acuerdofacturacion,MODAUTORIF=@acuerdosistemainformatico",
                    // while only this flag gives "MODAUTORIF=@acuerdosistemainformatico".
                    lcCampos = lcCampos + (!string.IsNullOrWhiteSpace(lcCampos) ? "," : "") + "MODAUTORIF=@acuerdosistemainformatico";
                    queryParams.Add(new QueryParams("@acuerdosistemainformatico", tcAcuerdoSistemaInformatico, SqlDbType.Char));
                }

                lcSQL = "UPDATE " + SQLDatabase("FACTUCERT", "FCFACTUVEN") +
                         " SET " + lcCampos +
                         " WHERE EMPRESA=@empresa" +
                         " AND EJERCICIO=@ejercicio" +
                         " AND NUMERO=@factura";

                llInformado = SQLExecParams(lcSQL, queryParams);

                queryParams.Clear();
            }

            catch (Exception ex)
            {
                llInformado = false;
                Registrar_Error(ex);
            }

            return llInformado;
        }

        #endregion
    }
}
