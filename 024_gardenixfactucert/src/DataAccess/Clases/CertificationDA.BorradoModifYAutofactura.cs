/*
 * Deletes and upserts rows in FACTUCERT tables for a document's certification. Two methods each
 * delete one row: one from the certification-mode table and one from the verification-status
 * lines. A third method inserts or updates the self-invoice record built from a purchase invoice
 * and the data returned by its certification. Every method builds a parameter list and resolves
 * table names through SQLDatabase. It runs the SQL with the base class's SQLExecParams, and any
 * exception goes to Registrar_Error and becomes a false result. The methods share no state and can
 * be called in any order.
 */
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using brinoria.@global;
using brinoria.ewbase.DataAccess;
using brinoria.docscompra;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.DataAccess.Clases
{
    public partial class CertificationDA : BaseDA, ICertificationDA
    {
        /// <summary>
        /// Removes the certification-mode row for one exact modification of a document, matched on
        /// all six key values, and returns whatever SQLExecParams reports. If nothing matches, the
        /// DELETE simply affects no rows.
        /// </summary>
        [ExcludeFromCodeCoverage]
        // Eliminar Registro ModoCert
        public bool ModifDocuCertifVerifactuEliminarRegistroModoCert(int tnTipoDocumento, string tcEjercicio, string tcEmpresa, string tcNumero, string tcLetra, int tnModificacion)
        {
            bool llExito = true;
            string lcSQL = string.Empty;

            try
            {
                // The integer keys are passed as trimmed strings while still typed as
                // SqlDbType.Int, the same convention the other methods here use for numeric
                // parameters.
                List<IQueryParams> loParams = new List<IQueryParams>
                {
                    new QueryParams("@tipodocumento", Convert.ToString(tnTipoDocumento).Trim(), SqlDbType.Int),
                    new QueryParams("@ejercicio", tcEjercicio, SqlDbType.Char),
                    new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                    new QueryParams("@numero", tcNumero, SqlDbType.Char),
                    new QueryParams("@letra", tcLetra, SqlDbType.Char),
                    new QueryParams("@modificacion", tnModificacion.ToString().Trim(), SqlDbType.Int)
                };

                // Every key column is in the WHERE clause, so only the row for this document type,
                // company, year, number, letter and modification number is removed, never other
                // modifications of the same document.
                lcSQL = "DELETE " + SQLDatabase("FACTUCERT", "MODOCERT") + " WHERE TIPO_DOC=@tipodocumento AND EMPRESA=@empresa AND EJERCICIO=@ejercicio AND NUMERO=@numero AND LETRA=@letra AND MODIFICADO=@modificacion";
                llExito = base.SQLExecParams(lcSQL, loParams);
                loParams.Clear();
            }
            catch (Exception ex)
            {
                // An exception from building the parameters or running the statement is logged and
                // turned into false, so callers only need to check the return value.
                llExito = false;
                base.Registrar_Error(ex);
            }

            return llExito;
        }

        /// <summary>
        /// Removes one verification-status line, identified by the document keys plus the
        /// certification id and the line number. Other lines of the same document stay in place.
        /// </summary>
        [ExcludeFromCodeCoverage]
        // Eliminar Registro EstVericer
        public bool ModifDocuCertifVerifactuEliminarRegistroEstVeriCer(string tcEjercicio, string tcEmpresa, string tcNumero, string tcLetra, string tcId_Fc, int tnLineaEstVericer)
        {
            bool llExito = true;
            string lcSQL = string.Empty;

            try
            {
                List<IQueryParams> loParams = new List<IQueryParams>
                {
                    new QueryParams("@ejercicio", tcEjercicio, SqlDbType.Char),
                    new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                    new QueryParams("@numero", tcNumero, SqlDbType.Char),
                    new QueryParams("@letra", tcLetra, SqlDbType.Char),
                    new QueryParams("@id_fc", tcId_Fc, SqlDbType.Char),
                    new QueryParams("@linea", tnLineaEstVericer.ToString().Trim(), SqlDbType.Int)
                };

                // Unlike the certification-mode delete, this filter has no document-type column;
                // the certification id and line number narrow the match instead.
                lcSQL = "DELETE " + SQLDatabase("FACTUCERT", "ESTVERICER") + " WHERE EJERCICIO=@ejercicio AND EMPRESA=@empresa AND NUMERO=@numero AND LETRA=@letra AND ID_FC=@id_fc AND LINEA=@linea";
                llExito = base.SQLExecParams(lcSQL, loParams);
                loParams.Clear();
            }
            catch (Exception ex)
            {
                llExito = false;
                base.Registrar_Error(ex);
            }

            return llExito;
        }

        /// <summary>
        /// Records the self-invoice generated from a purchase invoice in AUTOFACTUR, inserting it
        /// when no row exists for company, year and invoice number, and updating that row
        /// otherwise. On failure it returns false and fills tcMensajeError; on success the message
        /// stays empty.
        /// </summary>
        [ExcludeFromCodeCoverage]
        // AutoFactura
        public bool AutoFactura_CrearRegistroAutoFactura(ewDocCompraFACTURA toFacturaCom, bool tlCertificable, DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifAutofactura, out string tcMensajeError)
        {
            bool llExito = true;
            tcMensajeError = string.Empty;
            string lcSQL = string.Empty;

            try
            {
                // The fiscal year, user and terminal come from session variables, not from the
                // invoice, so the key used for the lookup depends on the session's current year.
                string lcEjercicio          = Convert.ToString((EW_GLOBAL._GetVariable("wc_any"))).Trim();
                string lcUsuario            = Convert.ToString((EW_GLOBAL._GetVariable("wc_usuario"))).Trim();
                string lcHuso               = FunctionsFactuCert._GetHusoHora();
                string lcTerminal           = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).Trim();
                string lcIdentificador      = toDatosDevueltosCertifAutofactura._RefExterna;

                // The eight parameters added here are enough for the purchase-invoice lookup
                // below. The remaining ones are appended afterwards, and the same list then serves
                // the SELECT and the INSERT or UPDATE.
                List<IQueryParams> loParams = new List<IQueryParams>
                {
                    new QueryParams("@usuario",      lcUsuario,                                                      SqlDbType.Char),
                    new QueryParams("@empresa",      toFacturaCom._Empresa,                                          SqlDbType.Char),
                    new QueryParams("@ejercicio",    lcEjercicio,                                                    SqlDbType.Char),
                    new QueryParams("@factura",      toFacturaCom._NumeroAutoFacturaCreacion,                        SqlDbType.Char),
                    new QueryParams("@fecha",        toFacturaCom._Cabecera._FechaFac.Value.ToString("dd/MM/yyyy HH:mm:ss"),SqlDbType.DateTime),
                    new QueryParams("@cliente",      EW_GLOBAL._Empresa._AutoFacturaComprasCliente,                  SqlDbType.Char),
                    new QueryParams("@proveedor",    toFacturaCom._Cabecera._Proveedor,                              SqlDbType.Char),
                    new QueryParams("@facturacom",   toFacturaCom._Cabecera._Factura,                                SqlDbType.Char)
                };

                DataTable ldtFacturaCom = new DataTable();
                lcSQL = "select c.guid_id, c.empresa, c.proveedor, c.numero from " + SQLDatabase("gestion", "c_factucom") + " c where c.empresa=@empresa and c.numero=@facturacom and c.proveedor=@proveedor";
                base.SQLExecParams(lcSQL, ref ldtFacturaCom, loParams);

                loParams.Add(new QueryParams("@idfcfactu",   toDatosDevueltosCertifAutofactura._GuidId,                          SqlDbType.Char));
                loParams.Add(new QueryParams("@sistema",     FACTUCERT._FactuCertConfig._Sistema.ToString(),                     SqlDbType.Int));
                loParams.Add(new QueryParams("@territorio",  FACTUCERT._FactuCertConfig._Territorio.ToString(),                  SqlDbType.Int));
                // Certifiable self-invoices are stored with estado 1 and tipo_cert 2;
                // non-certifiable ones get 0 for both and empty fingerprint, time zone and QR
                // values.
                loParams.Add(new QueryParams("@estado",      tlCertificable ? "1" : "0",                                         SqlDbType.Int));
                loParams.Add(new QueryParams("@firma",       string.Empty,                                                       SqlDbType.Char));
                loParams.Add(new QueryParams("@tipo_cert",   tlCertificable ? "2" : "0",                                         SqlDbType.Int));
                loParams.Add(new QueryParams("@tipoenvio",   FACTUCERT._FactuCertConfig._EntornoEnvio.ToString(),                SqlDbType.Int));

                // Campos que sólo se añaden si hay certificación
                if (tlCertificable)
                {
                    // @hora is only added when certifiable, and the INSERT and UPDATE texts add
                    // the hora column under the same condition, so the parameter list and the SQL
                    // always agree.
                    loParams.Add(new QueryParams("@hora",        toDatosDevueltosCertifAutofactura._HoraCertificacion.ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime));
                }

                loParams.Add(new QueryParams("@huella",      tlCertificable ? toDatosDevueltosCertifAutofactura._Huella          : "", SqlDbType.Char));
                loParams.Add(new QueryParams("@huella_ant",  tlCertificable ? toDatosDevueltosCertifAutofactura._Huella_Ant      : "", SqlDbType.Char));
                loParams.Add(new QueryParams("@husohora",    tlCertificable ? lcHuso                                             : "", SqlDbType.Char));
                loParams.Add(new QueryParams("@qrverifac",   tlCertificable ? toDatosDevueltosCertifAutofactura._QrVerifac       : "", SqlDbType.Char));
                loParams.Add(new QueryParams("@terminal",    lcTerminal,                                                         SqlDbType.Char));
                loParams.Add(new QueryParams("@guid_id",     lcIdentificador,                                                    SqlDbType.Char));

                // This lookup uses the same key (company, year, invoice) as the UPDATE's WHERE
                // clause, so the choice between inserting and updating matches the row that will
                // be changed.
                lcSQL = "SELECT * FROM " + SQLDatabase("FACTUCERT", "AUTOFACTUR") + " WHERE EMPRESA=@empresa AND EJERCICIO=@ejercicio AND FACTURA=@factura";
                DataTable ldtDatos = new DataTable();

                llExito = base.SQLExecParams(lcSQL, ref ldtDatos, loParams);

                if (ldtDatos.Rows.Count == 0)
                {
                    // The new row takes its guid_id from the certification's external reference in
                    // lcIdentificador, which was bound to @guid_id above.
                    lcSQL = "INSERT INTO " + SQLDatabase("factucert", "autofactur") +
                        " (usuario, empresa, ejercicio, factura, fecha, cliente, proveedor, facturacom, idfcfactu, sistema, territorio, estado, firma, tipo_cert, tipoenvio, huella, huella_ant, husohora, qr_verifac, terminal, guid_id" + (tlCertificable ? ",hora" : "") + " ) Values (@usuario, @empresa, @ejercicio, @factura, @fecha, @cliente, @proveedor, @facturacom, @idfcfactu, @sistema, @territorio, @estado, @firma, @tipo_cert, @tipoenvio, @huella, @huella_ant, @husohora, @qrverifac, @terminal, @guid_id" + (tlCertificable ? ",@hora" : "") + " ) ";
                    llExito = base.SQLExecParams(lcSQL, loParams);
                }
                else
                {
                    lcIdentificador = ldtDatos.Rows[0]["guid_id"].ToString().Trim();

                    // The UPDATE leaves guid_id and the three key columns untouched. It rewrites
                    // every other field, so fingerprint and QR values from an earlier
                    // certification are cleared when the call is not certifiable.
                    lcSQL = "UPDATE " + SQLDatabase("factucert", "autofactur") + @" set usuario=@usuario, fecha=@fecha, cliente=@cliente, proveedor=@proveedor, facturacom=@facturacom, idfcfactu=@idfcfactu, sistema=@sistema, territorio=@territorio, estado=@estado, firma=@firma, tipo_cert=@tipo_cert, tipoenvio=@tipoenvio, huella=@huella, huella_ant=@huella_ant, husohora=@husohora, qr_verifac=@qrverifac, terminal=@terminal" + (tlCertificable ? ", hora=@hora" : "") + @" where ejercicio=@ejercicio and empresa=@empresa and factura=@factura";
                    llExito = base.SQLExecParams(lcSQL, loParams);
                }

                // DB.Error_Message supplies the database-side reason, and it is appended only when
                // the INSERT or UPDATE itself reported failure.
                if (!llExito)
                {
                    tcMensajeError = "No se ha podido crear registro en FACTUCERT!AUTOFACTUR para la autofactura '" + toFacturaCom._NumeroAutoFacturaCreacion + "'. " + Environment.NewLine +
                        Environment.NewLine + "Error:" + DB.Error_Message;
                }
                // The lookup table is released and the shared parameter list emptied on the normal
                // path.
                FUNCTIONS._DisposeDatatable(ldtDatos);
                loParams.Clear();
            }
            catch (Exception ex)
            {
                // The exception path sets its own message with the exception text. It does not
                // include the invoice number, unlike the message built on the normal failure path.
                llExito = false;
                base.Registrar_Error(ex);
                tcMensajeError = "No se ha podido crear registro en FACTUCERT!AUTOFACTUR para la autofactura. " + Environment.NewLine + Environment.NewLine + "Se produjo una excepción: " + ex.Message;
            }

            return llExito;
        }
    }
}
