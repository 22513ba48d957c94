/*
 * Copies a new description onto everything tied to one invoice of the current company
 * (EW_GLOBAL._Empresa._Codigo). It first finds the C_ALBVEN rows for that invoice and sets DESCFAC
 * on each one by its NUMERO and LETRA. It then sets SIIDESCOPE on the invoice's IVAREPER rows and
 * on its IVA_EXEN rows. After each of those two updates, it passes the same change to
 * CONTABILIDAD._RevisarActualizRegIvaEjerAnterior.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.contabilidad;
using brinoria.@global;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using brinoria.functions;
using System.Diagnostics.CodeAnalysis;
using gardenix.factucert.DataAccess.Interfaz;

namespace gardenix.factucert.DataAccess.Clases
{
   public partial class CertificationDA : BaseDA, ICertificationDA
    {
      [ExcludeFromCodeCoverage]
        public bool ModifDocuCertifVerifactuUpdateDescripFactura(string tcFactura, string tcDescripcionFactura)
        {
            // Each update below overwrites this flag, so the method returns the outcome of the
            // IVA_EXEN update, or false if any step throws.
            bool llResult = true;


            try
            {
              

                List<IQueryParams> lcolParams = new List<IQueryParams>();
                lcolParams.Add(new QueryParams("@empresa", EW_GLOBAL._Empresa._Codigo, SqlDbType.Char));
                lcolParams.Add(new QueryParams("@factura", tcFactura, SqlDbType.Char));

                // The query reads only NUMERO and LETRA per row, because the row update below
                // finds each row by those two columns rather than by FACTURA.
                string sQL = "SELECT EMPRESA, NUMERO, LETRA FROM " + SQLDatabase("GESTION", "C_ALBVEN") +
                "  WHERE EMPRESA=@empresa AND FACTURA=@factura";

                DataTable dtAlbiven = new DataTable();
                SQLExecParams(sQL, ref dtAlbiven, lcolParams, 0, false);

                if (dtAlbiven != null && dtAlbiven.Rows.Count > 0)
                {
                    #region BUCLE ALBIVEN
                    foreach (DataRow drAlbiven in dtAlbiven.Rows)
                    {
                        // The one parameter list is reused, so it is cleared and refilled for
                        // every row; otherwise parameter names would pile up across rows.
                        lcolParams.Clear();
                        lcolParams.Add(new QueryParams("@empresa", EW_GLOBAL._Empresa._Codigo, SqlDbType.Char));
                        lcolParams.Add(new QueryParams("@numero", Convert.ToString(drAlbiven["numero"]), SqlDbType.Char));
                        lcolParams.Add(new QueryParams("@letra", Convert.ToString(drAlbiven["letra"]), SqlDbType.Char));
                        lcolParams.Add(new QueryParams("@descfac", tcDescripcionFactura, SqlDbType.Char));

                        sQL = "UPDATE " + SQLDatabase("GESTION", "C_ALBVEN") +
                                " SET DESCFAC=@descfac WHERE empresa=@empresa AND numero=@numero AND letra=@letra";
                        llResult = this.SQLExecParams(sQL, lcolParams);
                    }
                    #endregion BUCLE ALBIVEN
                }


                // These three parameters serve both the IVAREPER and IVA_EXEN updates, since both
                // use @empresa, @factura and @descfac.
                lcolParams.Clear();
                lcolParams.Add(new QueryParams("@empresa", EW_GLOBAL._Empresa._Codigo, SqlDbType.Char));
                lcolParams.Add(new QueryParams("@factura", tcFactura, SqlDbType.Char));
                lcolParams.Add(new QueryParams("@descfac", tcDescripcionFactura, SqlDbType.Char));

                sQL = "UPDATE " + SQLDatabase("GESTION", "IVAREPER") +
                        " SET SIIDESCOPE = @descfac WHERE empresa=@empresa AND numfra=@factura";
                llResult = this.SQLExecParams(sQL, lcolParams);

                 // This call gets the assignment and filter as literal SQL text quoted with
                 // SQLString, not as parameters, and its result is not checked.
                 CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION"
                     , "IVAREPER"
                     , "SIIDESCOPE = " + SQLString(tcDescripcionFactura)
                     , "empresa=" + SQLString(EW_GLOBAL._Empresa._Codigo)
                     + " and " + "numfra = " + SQLString(tcFactura));

                #region IVA EXE
                // Only rows with tipo=2 change, and this table names its invoice column factura
                // where IVAREPER uses numfra.
                sQL = "UPDATE " + SQLDatabase("GESTION", "IVA_EXEN") +
                        " SET SIIDESCOPE = @descfac WHERE empresa=@empresa AND factura=@factura AND tipo=2";
                llResult = this.SQLExecParams(sQL, lcolParams);

                CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION"
                   , "IVA_EXEN"
                   , "SIIDESCOPE = " + SQLString(tcDescripcionFactura)
                   , "empresa=" + SQLString(EW_GLOBAL._Empresa._Codigo)
                   + " and " + "factura = " + SQLString(tcFactura)
                   + " and tipo=2");
                #endregion

                lcolParams.Clear();

                FUNCTIONS._DisposeDatatable(dtAlbiven);
            }
            catch (Exception ex)
            {
                // There is no transaction here, so updates that already ran stay in place; the
                // error is logged and false is returned.
                llResult = false;
                Registrar_Error(ex);
            }

            return llResult;
        }

        
    }
}
