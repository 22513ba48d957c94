/*
 * Decides whether a certified sales invoice may be modified by running checks in a fixed order,
 * and shows a warning box when the answer is no. A pass/fail flag carries the result from one
 * stage to the next, so each later stage runs only if the earlier ones passed. The stages check
 * the document, the offline module, whether the invoice is certified and certified invoicing is
 * enabled, whether its XML file exists, and the company's tax data. The reason from the failing
 * stage is the one shown.
 */
using gardenix.factucert.Negocio.Documentos;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    /// <summary>
    /// Opciones para la Factura de venta
    /// </summary>
    public partial class btOpcionesFacturaTicket : AddonBotonMenuDoc
    {
        #region Métodos privados

        /// <summary>
        /// Realiza una serie de validaciones previas a la modificación de una factura certificada.
        /// </summary>
        /// <returns>
        /// Devuelve un valor que indica si se puede continuar con el proceso.
        /// </returns>
        private Boolean validacionesPreviasModificarFacturaCertif()
        {
            // Pass/fail flag shared by every stage; each stage reads it before running and may
            // overwrite it.
            Boolean continuarEmpresa = true;
            // Holds the reason shown to the user; filled by the stage that fails, or by the
            // offline check through its out parameter.
            String mensaje = String.Empty;

            // Returns at once, so this method shows no message box when this check fails.
            if (!this.VerificarDocumento(3))
            {
                return false;
            }
            if (EW_GLOBAL._ModuloActivo("OFFLINE"))
            {
                if (!this.validacionesPreviasModificarFacturaCertifAddonOffLine(out mensaje))
                    continuarEmpresa = false;
            }

            if (continuarEmpresa)
            {
                // The document is reached through dynamic, so the addon type is tested at run
                // time; only an ExtensionFacturaVenta addon can report certification.
                if (((dynamic)this._Documento)._Addons["FACTUCERT"] is ExtensionFacturaVenta)
                {
                    continuarEmpresa = ((ExtensionFacturaVenta)((dynamic)this._Documento)._Addons["FACTUCERT"])._IsFacturaCERTIFICADA();
                }
                else
                {
                    if (this.EsCobroTicket())
                        mensaje = "No se puede ejecutar el proceso de modificación de factura certificada estando situado en un ticket.";
                    else
                        mensaje = "No se puede modificar la factura desde terminal punto de venta. Opción solo accesible desde Facturas de venta.";
                    continuarEmpresa = false;
                }

                // Miramos si la factura es certificada
                if (!continuarEmpresa && String.IsNullOrWhiteSpace(mensaje))
                {
                    mensaje = "No se puede modificar la factura utilizando esta opción porque no es una factura certificada.";
                    continuarEmpresa = false;
                }

                if (continuarEmpresa)
                {
                    // Any earlier reason stays in mensaje, but it is replaced here if certified
                    // invoicing is not enabled.
                    continuarEmpresa = FACTUCERT.SeConsideraActivadaFacturacionCertificada(null, null, null, false);
                    if (!continuarEmpresa)
                    {
                        mensaje = "No está activada la facturación certificada." + System.Environment.NewLine + "Imposible certificar las modificaciones." + System.Environment.NewLine + "Emita una factura rectificativa si necesita modificar la información de la factura.";
                    }
                }
            }

            if (continuarEmpresa)
            {
                // These three parameters are shared by both queries below; the fiscal year comes
                // from the global variable wc_any, not from the document.
                List<DB.QueryParams> parametros = new List<DB.QueryParams>();
                parametros.Add(new DB.QueryParams("@empresa", ((dynamic)this._Documento)._Empresa, System.Data.SqlDbType.Char));
                parametros.Add(new DB.QueryParams("@ejercicio", Convert.ToString(EW_GLOBAL._GetVariable("wc_any")), System.Data.SqlDbType.Char));
                parametros.Add(new DB.QueryParams("@factura", ((dynamic)this._Documento)._Cabecera._Factura, System.Data.SqlDbType.Char));

                // A row with MODIFICADO>0 means the invoice was already modified once, which
                // changes which XML record is read next.
                String sql = "SELECT EMPRESA, EJERCICIO, NUMERO, MODIFICADO FROM " + DB.SQLDatabase("FACTUCERT", "MODOCERT") + " WHERE EMPRESA=@empresa AND EJERCICIO=@ejercicio AND NUMERO=@factura AND MODIFICADO>0";
                System.Data.DataTable dtMOD = new System.Data.DataTable();
                // The query result overwrites the flag, but only the row count decides which XML
                // query follows.
                continuarEmpresa = DB.SQLExecParams(sql, ref dtMOD, parametros);
                bool bFacturaModificada = (dtMOD.Rows.Count > 0);
                FUNCTIONS._DisposeDatatable(dtMOD);
                // An unmodified invoice reads the XML of its original Factura record; a modified
                // one reads the newest FacturaModificada record by FECHAREG.
                if (!bFacturaModificada)
                    sql = "SELECT XML_CE FROM " + DB.SQLDatabase("FACTUCERT", "ESTVERICER") + " WHERE EMPRESA=@empresa AND EJERCICIO=@ejercicio AND NUMERO=@factura AND TIPOREG=" + Convert.ToString((int)gardenix.factucert.Negocio.Enums.TipoRegistroFactuCert.Factura);
                else
                    sql = "SELECT TOP 1 XML_CE FROM " + DB.SQLDatabase("FACTUCERT", "ESTVERICER") + " WHERE EMPRESA=@empresa AND EJERCICIO=@ejercicio AND NUMERO=@factura AND TIPOREG=" + Convert.ToString((int)gardenix.factucert.Negocio.Enums.TipoRegistroFactuCert.FacturaModificada) + " ORDER BY FECHAREG DESC"; // *** 23/08/2022 - Cogemos la última firma registrada

                System.Data.DataTable dtFirma = new System.Data.DataTable();
                // The flag is overwritten again, so a failure of the first query is not kept here.
                continuarEmpresa = DB.SQLExecParams(sql, ref dtFirma, parametros);
                Boolean bError = false;
                String ficheroXML = String.Empty;
                if (dtFirma.Rows.Count == 0)
                    bError = true;
                else
                {
                    // *** 23/08/2022 - Cogemos la última firma registrada
                    ficheroXML = Convert.ToString(dtFirma.Rows[0]["xml_ce"]);
                    // The stored value is a file name resolved against the invoice XML folder; a
                    // blank name or a missing file counts as an XML problem.
                    if (String.IsNullOrWhiteSpace(ficheroXML) || !System.IO.File.Exists(System.IO.Path.Combine(factucert.GetRutaXmlParaFacturas(""), ficheroXML)))
                        bError = true;
                    // *** 
                }

                // A missing record or file forces failure even if the query itself succeeded.
                if (bError)
                {
                    mensaje = "No se puede modificar la factura porque hay una incidencia con el fichero XML de la factura certificada.";
                    continuarEmpresa = false;
                }
                FUNCTIONS._DisposeDatatable(dtFirma);
            }

            if (continuarEmpresa)
            {
                // Both the CIF and the name or company name come from the global company data and
                // must be non-blank.
                String cifEmpresa = (string)brinoria.@global.EW_GLOBAL._Empresa._CifTC;
                String apellidosEmpresa = (string)brinoria.@global.EW_GLOBAL._Empresa._ApellidosTC;
                if (String.IsNullOrWhiteSpace(cifEmpresa) || String.IsNullOrWhiteSpace(apellidosEmpresa))
                {
                    continuarEmpresa = false;
                    mensaje = "No se puede modificar la factura porque no ha informado los siguientes datos en la pestaña 'Datos fiscales' de la pestaña 'General' del mantenimiento de empresas:" + System.Environment.NewLine + System.Environment.NewLine + "CIF de la empresa" + System.Environment.NewLine + "Nombre y apellidos o Razón social de la empresa";
                }
            }

            // Fallback text covers failures that set no reason, for example when the XML query
            // fails but still returns a row, leaving the flag false with an empty message.
            if (!continuarEmpresa)
            {
                if (String.IsNullOrWhiteSpace(mensaje))
                    mensaje = "No se puede modificar la factura certificada.";
                FUNCTIONS._MessageBox(mensaje, "Modificar factura certificada", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // True only if every stage passed.
            return continuarEmpresa;
        }

        #endregion

    }
}
