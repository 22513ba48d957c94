/*
 * Handles ticket entry and selection for a rectifying ticket: keyboard navigation, validation of
 * the typed ticket key, picking from the ticket browser, and loading the original ticket's VAT
 * figures. A typed key is normalised on Leave and looked up by ComprobarTicket. A browser pick
 * goes straight to SeleccionTicket. Either way, SeleccionTicket extracts year, number and series
 * for CargarDatosTicket. _AddonsDatosTicketRectificativaAbono then lets document add-ons adjust
 * base, VAT and surcharge, and Binding refreshes the controls. txtTicket.Tag holds the key from
 * before editing, and _DatosTicket._DatosRectificativa holds the amounts all these steps read and
 * write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.botones.UserControls;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tpv;
using gardenix.factucert.Negocio.Clases;
using static brinoria.@global.EW_GLOBAL;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class DatosTicketRectificado : UserControl, IUserControlCobroTicket, IAddOnsUserControl, ICustomObjectTab
    {

        #region Events

        /// <summary>
        /// Sobreescritura de ProcessCmdKey.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Stays true for every key except Return, so only Return skips the base handling.
            bool lbRetorno = true;

            // Guardamos la última tecla pulsada para poder evaluar en los siguientes eventos.
            _oLastKey = keyData;

            // Return is the only key intercepted here; every other key goes straight to
            // base.ProcessCmdKey.
            switch (keyData)
            {
                case Keys.Return:
                    // Return in the document number field jumps directly to the ticket date; in
                    // any other control it is turned into a Tab.
                    if (txtTicket.txtFacturaDocNum.Focused == true)
                    {
                        ewdateFechaTicket.Focus();
                    }
                    else
                    {
                        SendKeys.Send("{TAB}");
                    }
                    // With false, the && short-circuits, so base.ProcessCmdKey is not called for
                    // Return and the method returns false.
                    lbRetorno = false;
                    break;
            }

            return lbRetorno && base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// TextBox de la clave de factura guarda el valor al entrar el foco
        /// </summary>
        private void TxtTicket_Enter(object sender, EventArgs e)
        {
            // Snapshot of the ticket key at focus entry; TxtTicket_Leave compares against it to
            // search only when the key changed.
            txtTicket.Tag = txtTicket._Factura;
        }

        /// <summary>
        /// Válida el numero de ticket al pasar de un control a otro
        /// </summary>
        private void TxtTicket_Leave(object sender, EventArgs e)
        {
            string tcClaveFacturaOld = Convert.ToString(txtTicket.Tag);
            //Solo si ha cambiado realizamos la busquedad de los datos
            if (tcClaveFacturaOld != txtTicket._Factura)
            {
                int length = txtTicket.txtFacturaDocNum.Text.Length;
                // A number not already ending in "T" gets one appended. Then PadLeft(8)
                // right-aligns it: "123" becomes "123T" and then "    123T". An empty field skips
                // the suffix and becomes eight spaces.
                if (length > 0 && txtTicket.txtFacturaDocNum.Text.Substring(length - 1) != "T")
                {
                    txtTicket.txtFacturaDocNum.Text = txtTicket.txtFacturaDocNum.Text + "T";
                }
                txtTicket.txtFacturaDocNum.Text = txtTicket.txtFacturaDocNum.Text.PadLeft(8);
                // Comprobamos el ticket
                if (this.ComprobarTicket() == false)
                {
                    // If the check fails, the key from before editing is put back and nothing
                    // further happens.
                    txtTicket._Factura = tcClaveFacturaOld;
                    return;
                }
            }
        }

        /// <summary>
        /// Se ejecuta al cerrar el bróker de selección de ticket
        /// </summary>
        /// <param name="tlAceptar">Indica si ha selecionado un registro o cancelado el broker</param>
        private void BtBrowTicketsRecti__Click_After(bool tlAceptar)
        {
            // Acts only on acceptance with at least four entries in the selection dictionary.
            if (tlAceptar == true && btBrowTicketsRecti._CodigosDiccionario != null && btBrowTicketsRecti._CodigosDiccionario.Count >= 4)
            {
                // Order matters: ticket data is loaded first, then add-ons may adjust its amounts,
                // then Binding shows the result and the not-found warning is hidden.
                SeleccionTicket(btBrowTicketsRecti._CodigosDiccionario);
                _AddonsDatosTicketRectificativaAbono();
                this.Binding();
                ewInfoFra.Visible = false;
            }
        }

        [ExcludeFromCodeCoverage]
        protected void _AddonsDatosTicketRectificativaAbono()
        {

            // Seeded with the current rectification amounts, so add-ons receive them and may
            // overwrite them.
            DatosIvaRectificativa oDatosIvaRecti = new DatosIvaRectificativa { BaseIva = _DatosTicket._DatosRectificativa._BaseRecti, Iva = _DatosTicket._DatosRectificativa._IVARecti, Recargo = _DatosTicket._DatosRectificativa._RecargoRecti };

            decimal lnTotalFacturado = 0.0m,
                lnDescuentos = 0.0m,
                lnBasePie = 0.0m,
                lnImporteIva = 0.0m,
                lnImporteRecargo = 0.0m,
                lnTotal = 0.0m,
                lnTotalDocumento = 0.0m;
            TipoRetencionVentas RetencionTipo = TipoRetencionVentas.ESP_RETENCION_VEN_INDETERMINADO;
            DataTable ldtIva = new DataTable();
            obveVanTPV ldvDocumento = new obveVanTPV();
            // The trimmed key gives the series from its first two characters and the number from
            // index 3 on, skipping the character at index 2. A key shorter than three characters
            // makes Substring throw.
            string lcTicket = _DatosTicket._DatosRectificativa._TicketRecti.Trim().Substring(3);
            string lcSerie = _DatosTicket._DatosRectificativa._TicketRecti.Trim().Substring(0, 2);
            ldvDocumento._Load(_GetVariable("wc_empresa").ToString().Trim(), lcTicket, lcSerie, "GESTION");
            // When the form currency differs from the document currency, the VAT breakdown is
            // recalculated; otherwise a copy of the document footer's VAT table is used.
            if (_Moneda != null && _Moneda._Codigo != (ldvDocumento._Divisa))
            {
                ldtIva = ldvDocumento._Calcular_Iva(ref lnTotalFacturado, ref lnDescuentos, ref lnBasePie, ref lnImporteIva, ref lnImporteRecargo, ref lnTotal, ref RetencionTipo, ref lnTotalDocumento, false);
            }
            else
            {
                ldtIva = ldvDocumento._Pie._Iva.Copy();
            }
            // Add-ons run only with a non-empty VAT table, a loaded document number and at least
            // one registered add-on.
            if ((ldtIva != null && ldtIva.Rows.Count > 0) && (!string.IsNullOrWhiteSpace(ldvDocumento._Numero) && ldvDocumento._Addons.Count > 0))
            {
                foreach (KeyValuePair<string, dynamic> lo in ldvDocumento._Addons)
                {
                    try
                    {
                        // The same oDatosIvaRecti is passed by ref to each matching add-on in
                        // turn, so each sees the previous one's output. The rectification data is
                        // updated after every add-on.
                        if (lo.Value is _ExtensionDocVentaDocumento)
                        {
                            _ExtensionDocVentaDocumento _loAddOn = lo.Value;
                            _loAddOn._eBeforeAfter = TipoExecute.After;
                            _loAddOn._DatosRectificativaAbono(ref oDatosIvaRecti, ldtIva);
                            _DatosTicket._DatosRectificativa._BaseRecti = oDatosIvaRecti.BaseIva;
                            _DatosTicket._DatosRectificativa._IVARecti = oDatosIvaRecti.Iva;
                            _DatosTicket._DatosRectificativa._RecargoRecti = oDatosIvaRecti.Recargo;
                        }
                    }
                    catch (Exception ex)
                    {
                        ((dynamic)_oDocumento)._Addons_Messagebox(lo.Key, "_AddonsDatosTicketRectificativaAbono", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// The touch keypad targets the base field with the import mask's decimals. The IVA and
        /// surcharge handlers don't set _Decimals, so the keypad keeps the last value set.
        /// </summary>
        private void EwnumericupdownBase_GotFocus(object sender, EventArgs e)
        {
            btNumerosTactiles1._otxtBox = ewnumericupdownBase;
            btNumerosTactiles1._Decimals = _oMascaraImport._Num_Decimales;
        }

        private void EwnumericupdownIVA_GotFocus(object sender, EventArgs e)
        {
            btNumerosTactiles1._otxtBox = ewnumericupdownIVA;
        }

        private void EwnumericupdownRecargo_GotFocus(object sender, EventArgs e)
        {
            btNumerosTactiles1._otxtBox = ewnumericupdownRecargo;
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Applies the import mask's decimal places and min/max range, a step of 1, no thousands
        /// separator and right alignment.
        /// </summary>
        private void ConfigurarNumericUpdown(ewnumericupdown toNumericUpDown)
        {
            toNumericUpDown._Tactil = true;
            toNumericUpDown.DecimalPlaces = _oMascaraImport._Num_Decimales;
            toNumericUpDown.Maximum = _oMascaraImport._Rango_Max;
            toNumericUpDown.Minimum = _oMascaraImport._Rango_Min;
            toNumericUpDown.Increment = 1;
            toNumericUpDown.ThousandsSeparator = false;

            toNumericUpDown.TextAlign = HorizontalAlignment.Right;

        }

        /// <summary>
        /// With an empty tcTicket, number and series come from txtTicket. Otherwise the first two
        /// characters are the series and the rest the number: "AB123T" gives series "AB" and number
        /// "123T". With tlSoloComprobar true, only the not-found warning changes.
        /// </summary>
        private bool ComprobarTicket(string tcTicket = "", bool tlSoloComprobar = false)
        {
            DataTable ldtTicket = null;
            string lcNumero = string.IsNullOrWhiteSpace(tcTicket) == true ? txtTicket._Numero : tcTicket.Substring(2);
            string lcSerie = string.IsNullOrWhiteSpace(tcTicket) == true ? txtTicket._Letra : tcTicket.Substring(0, 2);
            // Nothing to look up: returns without touching the warning or the loaded data.
            if (string.IsNullOrWhiteSpace(tcTicket) && string.IsNullOrWhiteSpace(txtTicket._Numero))
            {
                return true;
            }
            // Uses the ticket browser's own query, going back five fiscal years. Without
            // _oDocumento, no search runs and the ticket counts as not found.
            if (_oDocumento != null)
            {
                btBrowTicketsRecti._Documento = (obveVanTPV)_oDocumento;
                btBrowTicketsRecti._NumeroEjerciciosAtras = 5;
                ldtTicket = btBrowTicketsRecti._ObtenerResultados();
            }
            Boolean llEncontrado = false;
            if (ldtTicket != null && ldtTicket.Rows.Count > 0)
            {
                // Left-padded to ten characters to match the stored format: "123T" becomes "
                // 123T".
                lcNumero = lcNumero.Trim().PadLeft(10, ' ');
                DataRow[] ldrTickets = ldtTicket.Select($"Numero = {DB.SQLString(lcNumero)} and Serie = {DB.SQLString(lcSerie)}");
                if (ldrTickets != null && ldrTickets.Count() > 0)
                {
                    llEncontrado = true;
                    if (tlSoloComprobar == false)
                    {
                        SeleccionTicket(ldrTickets.First());
                        _AddonsDatosTicketRectificativaAbono();
                        this.Binding();
                    }
                }
                else if (tlSoloComprobar == false)
                {
                    // Clears loaded rectification data only when the search returned rows and none
                    // matched; a null or empty result clears nothing.
                    VaciarFactura();
                }
            }
            // The warning shows whenever no match was found, including when the search returned no
            // rows.
            ewInfoFra.Visible = !llEncontrado;
            // true on every path; whether the ticket was found is reflected only by ewInfoFra.
            return true;
        }

        private void VaciarFactura()
        {
            // Discards the rectification data held for the previously loaded ticket.
            _DatosTicket._DatosRectificativa._DescargarDatos();
        }

        /// <summary>
        /// Reads year, number and series from the row, trimmed; a missing column leaves that value
        /// empty.
        /// </summary>
        private void SeleccionTicket(DataRow tdrTicket)
        {
            string lcEjercicio = "";
            if (tdrTicket.Table.Columns.Contains("ejercicio"))
            {
                lcEjercicio = Convert.ToString(tdrTicket["ejercicio"]).Trim();
            }
            else if (tdrTicket.Table.Columns.Contains("EJERCICIO"))
            {
                lcEjercicio = Convert.ToString(tdrTicket["EJERCICIO"]).Trim();
            }
            string lcNumero = "";
            if (tdrTicket.Table.Columns.Contains("numero"))
            {
                lcNumero = Convert.ToString(tdrTicket["numero"]).Trim();
            }
            else if (tdrTicket.Table.Columns.Contains("NUMERO"))
            {
                lcNumero = Convert.ToString(tdrTicket["NUMERO"]).Trim();
            }
            string lcSerie = "";
            if (tdrTicket.Table.Columns.Contains("serie"))
            {
                lcSerie = Convert.ToString(tdrTicket["serie"]).Trim();
            }
            else if (tdrTicket.Table.Columns.Contains("SERIE"))
            {
                lcSerie = Convert.ToString(tdrTicket["SERIE"]).Trim();
            }
            this.CargarDatosTicket(lcEjercicio,lcNumero,lcSerie);
        }

        /// <summary>
        /// The dictionary lookup is case-sensitive, so each key is tried lowercase first, then
        /// uppercase; a missing key leaves that value empty.
        /// </summary>
        private void SeleccionTicket(Dictionary<string, dynamic> tdicTicket)
        {
            string lcEjercicio = "";
            if (tdicTicket.ContainsKey("ejercicio"))
            {
                lcEjercicio = Convert.ToString(tdicTicket["ejercicio"]).Trim();
            }
            else if (tdicTicket.ContainsKey("EJERCICIO"))
            {
                lcEjercicio = Convert.ToString(tdicTicket["EJERCICIO"]).Trim();
            }
            string lcNumero = "";
            if (tdicTicket.ContainsKey("numero"))
            {
                lcNumero = Convert.ToString(tdicTicket["numero"]).Trim();
            }
            else if (tdicTicket.ContainsKey("NUMERO"))
            {
                lcNumero = Convert.ToString(tdicTicket["NUMERO"]).Trim();
            }
            string lcSerie = "";
            if (tdicTicket.ContainsKey("serie"))
            {
                lcSerie = Convert.ToString(tdicTicket["serie"]).Trim();
            }
            else if (tdicTicket.ContainsKey("SERIE"))
            {
                lcSerie = Convert.ToString(tdicTicket["SERIE"]).Trim();
            }
            this.CargarDatosTicket(lcEjercicio, lcNumero, lcSerie);
        }

        #endregion Methods
    }
}
