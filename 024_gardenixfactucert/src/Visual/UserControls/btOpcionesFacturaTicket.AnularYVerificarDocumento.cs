/*
 * Guards the menu actions this button offers on a certified invoice or ticket document. One check
 * applies to offline setups: it decides whether this installation may modify the invoice by
 * comparing the invoice's recorded origin with whether this site is central and with its branch
 * code. Cancelling first runs the shared document check with origin code 2, then clicks the form's
 * accounting button, so that button's handler does the cancellation. The document check warns when
 * no document is loaded and otherwise dispatches by document type.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class btOpcionesFacturaTicket : AddonBotonMenuDoc
    {
        // Validaciones previas para las opciones de menu de modificar factura certificada
        private bool validacionesPreviasModificarFacturaCertifAddonOffLine(out string tcMensajeError)
        {
            // Variables generales
            bool lbExito = false;
            tcMensajeError = string.Empty;

            // validaciones previas
            // > Si offline comprobamos que la factura se ha creado en la central
            bool lbEsCentral = DB.SQLValor("VARIABLES", "VARIABLE", "TIPOOFFLINE", "VALOR", "OFFLINE").ToString().TrimEnd().ToUpper() == "CENTRAL";
            string lcCodigoSucursal = DB.SQLValor("VARIABLES", "VARIABLE", "CODIGOSUCURSAL", "VALOR", "OFFLINE").ToString().TrimEnd();

            // > Parámetros de la consulta de la factura
            List<DB.QueryParams> lcParamsTabla = new List<DB.QueryParams>();
            lcParamsTabla.Add(new DB.QueryParams("@empresa", ((dynamic)this._Documento)._Empresa, SqlDbType.Char));
            lcParamsTabla.Add(new DB.QueryParams("@factura", ((dynamic)this._Documento)._Cabecera._Factura, SqlDbType.Char));
            // The fiscal year comes from the global wc_any variable, so only the control row for
            // the current working year is matched.
            lcParamsTabla.Add(new DB.QueryParams("@ejercicio", Convert.ToString(EW_GLOBAL._GetVariable("wc_any")), SqlDbType.Char));

            string lcSql = "SELECT ORIGEN FROM " + DB.SQLDatabase("OFFLINE", "CTRL_FACV") +
                                 " WHERE EMPRESA=@empresa AND NUMERO=@factura AND EJERCICIO=@ejercicio ";


            DataTable ldtInforme = new DataTable();

            // > Obtenemos el origen de la factura
            lbExito = DB.SQLExecParams(lcSql, ref ldtInforme, lcParamsTabla, 0, false);

            // With no control row for the invoice, no origin rule applies, so a missing row does
            // not block modification.
            if (ldtInforme.Rows.Count > 0)
            {
                if (lbEsCentral)
                {
                    if (ldtInforme.Rows[0]["origen"].ToString().TrimEnd().ToUpper() != "CENTRAL")
                    {
                        tcMensajeError = "No se puede modificar la factura porque se ha creado en una sucursal." +
                                                Environment.NewLine +
                                                "Debe realizar la modificación en la sucursal.";
                        return false;
                    }
                }
                else
                {
                    if (ldtInforme.Rows[0]["origen"].ToString().TrimEnd().ToUpper() == "CENTRAL")
                    {
                        tcMensajeError = "No se puede modificar la factura porque se ha creado en la central." +
                                                Environment.NewLine +
                                                "Debe realizar la modificación en la central.";
                        return false;
                    }
                    else
                        if (ldtInforme.Rows[0]["origen"].ToString().TrimEnd().ToUpper() != lcCodigoSucursal)
                    {
                        tcMensajeError = "No se puede modificar la factura porque se ha creado en otra sucursal." +
                                                Environment.NewLine +
                                                "Debe realizar la modificación en dicha sucursal.";
                        return false;
                    }
                }
            }

            return lbExito;
        }

       
        private void AnularFacturaCertificada()
        {
            // Origin code 2 selects the cancellation wording for the warning shown when no
            // document is loaded.
            if (!VerificarDocumento(2))
                return;

            // Buscar y pulsar el botón btContabilizarFactura del formulario
            var facForm = this.FindForm();
            if (facForm != null)
            {
                var ctrl = ((FormBase)facForm)._FindControl("btContabilizarFactura");
                if (ctrl != null) ((ewbutton)ctrl).PerformClick();
            }
        }
        /// <summary>
        /// tnOrigen picks the warning text: 1 for certification data, 2 for cancelling and 3 for
        /// modifying. Any other value leaves both the title and the message empty.
        /// </summary>
        private bool VerificarDocumento(int tnOrigen)
        {
            // Verificar que hay un documento cargado
            if (this._Documento == null)
            {
                string lcMensaje = "";
                string lcTitulo = "";

                // Mostrar mensaje según el origen
                switch (tnOrigen)
                {
                    case 1:
                        lcTitulo = "Datos certificación";
                        lcMensaje = "Para mostrar los datos de la certificación debe escoger un documento.";
                        break;
                    case 2:
                        lcTitulo = "Anular factura certificada";
                        lcMensaje = "Para anular una factura certificada debe estar situado en una factura certificada.";
                        break;
                    case 3:
                        lcTitulo = "Modificar factura certificada";
                        lcMensaje = "Para modificar una factura certificada debe estar situado en una factura certificada.";
                        break;
                }

                FUNCTIONS._MessageBox(lcMensaje, lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, (FormBase)null);
                return false;
            }

            // Verificar el tipo de documento
            if (this._Documento is Asientos)
                return VerificarDocumentoAsiento();

            // Asientos documents are checked without tnOrigen. Every other loaded document is
            // treated as a sales document and keeps tnOrigen for its check.
            return VerificarDocumentoVenta(tnOrigen);
        }
    }
}
