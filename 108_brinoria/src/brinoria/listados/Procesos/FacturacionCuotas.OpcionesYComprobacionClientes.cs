/*
 * Enforces the dependency rules between the quota-invoicing option checkboxes and removes clients
 * from the invoicing detail table before they are processed. The option handlers cover delivery
 * note, invoice, booked invoice, one note per concept and asiento; each undoes a change that
 * breaks a rule. Its message goes to a message box in interactive runs or to _Error_Message in
 * scheduled runs. While _lCargandoValoresListado is set, the message is suppressed but the change
 * is still undone. Accepted changes are copied into _ValorDefecto, and the albarán and factura
 * handlers then call OpcionesImpresion. That call keeps the print options object built by
 * lchImprimir_CheckedChanged in step with the checkboxes.
 */
using brinoria.docsven;
using brinoria.empresa;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Procesos
{
    public partial class FacturacionCuotas : FacturacionBase
    {
        [ExcludeFromCodeCoverage]
        private void lochUnalbaran_CheckedChanged(
            object sender,
            EventArgs e,
            Dictionary<string, object> toControlsOpciones)
        {
            ewcheckbox ewcheckbox = (ewcheckbox) sender;
            // One note or invoice per concept is only allowed while delivery-note generation is
            // checked. A rejected check leaves _AlbaranConcepto as it was, because only the else
            // branch stores it.
            if (ewcheckbox.Checked && !this.lochAlbaran.Checked)
            {
                if (!this._lCargandoValoresListado)
                {
                    string message = "No se puede marcar la opción Un solo albarán/factura por concepto ya que no tiene activado Generar albarán.";
                    if (!this._EjecucionTareaProgramada)
                        FUNCTIONS._MessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "Facturación cuotas");
                    else
                        this._Error_Message = message;
                }
                // The reset also runs while saved values are loading, so a stored value that
                // breaks the rule is dropped without any message.
                ewcheckbox.Checked = false;
            }
            else
                this._ValorDefecto._AlbaranConcepto = ewcheckbox.Checked;
        }

        /// <summary>
        /// Copies the counter checkbox state into the defaults with no validation.
        /// </summary>
        private void lochUtilizarContador_CheckedChanged(
          object sender,
          EventArgs e,
          Dictionary<string, object> toControlsOpciones)
            => this._ValorDefecto._ContadorCuotas = ((ewcheckbox)sender).Checked;

        /// <summary>
        /// Applies two rules. An invoice cannot be checked without Albarán, and it cannot be
        /// unchecked while the booked-invoice option is checked. In both cases the box is set back
        /// to its previous state.
        /// </summary>
        private void loChFactura_CheckedChanged(
          object sender,
          EventArgs e,
          Dictionary<string, object> toControlsOpciones)
        {
            string empty = string.Empty;
            ewcheckbox ewcheckbox1 = (ewcheckbox)sender;
            ewcheckbox ewcheckbox2 = (ewcheckbox)toControlsOpciones["chAlbaran"];
            ewcheckbox ewcheckbox3 = (ewcheckbox)toControlsOpciones["chFacturacontabiliza"];
            if (ewcheckbox1.Checked && !ewcheckbox2.Checked)
            {
                ((ewcheckbox)sender).Checked = false;
                if (!this._lCargandoValoresListado)
                {
                    empty = "Para la generación de la factura debe marcar Albarán.";
                    if (!this._EjecucionTareaProgramada)
                        FUNCTIONS._MessageBox(empty, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "Facturación cuotas");
                    else
                        this._Error_Message = empty;
                }
            }
            else if (!ewcheckbox1.Checked && ewcheckbox3.Checked)
            {
                if (!this._lCargandoValoresListado)
                {
                    // The message quotes the booked-invoice checkbox's own trimmed caption rather
                    // than a fixed label.
                    empty = "Para desmarcar la opción Factura debe desmarcar " + ewcheckbox3.Text.Trim() + ".";
                    if (!this._EjecucionTareaProgramada)
                        FUNCTIONS._MessageBox(empty, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    else
                        this._Error_Message = empty;
                }
                ewcheckbox1.Checked = true;
            }
            // Runs on every path, including after a revert, so print flags always follow the final
            // checkbox states.
            this.OpcionesImpresion(toControlsOpciones);
        }

        [ExcludeFromCodeCoverage]
        private void loChAlbaran_CheckedChanged(
          object sender,
          EventArgs e,
          Dictionary<string, object> toControlsOpciones)
        {
            ewcheckbox ewcheckbox = (ewcheckbox)sender;
            // Despite its name, this holds the new checked state of the delivery-note box, not the
            // scheduled-run flag.
            bool ejecucionTareaProgramada = ewcheckbox.Checked;
            ewcheckbox ewcheckbox2 = (ewcheckbox)toControlsOpciones["chFactura"];
            ewcheckbox ewcheckbox3 = (ewcheckbox)toControlsOpciones["chFacturacontabiliza"];
            bool flag = false;
            // The one-per-concept option only counts when its control is present in the
            // dictionary; otherwise it is treated as unchecked.
            if (toControlsOpciones.ContainsKey(this._OpcionAlbFacConcepto))
                flag = ((ewcheckbox)toControlsOpciones[this._OpcionAlbFacConcepto]).Checked;
            if (!ejecucionTareaProgramada)
            {
                // Unchecking is refused while the invoice, booked invoice or one-per-concept
                // option is still checked. Because of the early return, _GenerarAlbaran and the
                // print options are not touched.
                if ((ewcheckbox3.Checked || ewcheckbox2.Checked) | flag)
                {
                    if (!this._lCargandoValoresListado)
                    {
                        string message = "Si quiere desmarcar generar Albarán deberá desmarcar Factura, Factura contabilizada y un solo albarán/factura por concepto.";
                        if (!this._EjecucionTareaProgramada)
                            FUNCTIONS._MessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "Facturación cuotas");
                        else
                            this._Error_Message = message;
                    }
                    ewcheckbox.Checked = true;
                    return;
                }
            }
            else
            {
                // Checking a delivery note is refused while the asiento option is checked.
                if (this.lochAsiCon.Checked)
                {
                    if (!this._lCargandoValoresListado)
                    {
                        string message = "Si quiere generar Albarán deberá desmarcar Asiento contable.";
                        if (!this._EjecucionTareaProgramada)
                            FUNCTIONS._MessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        else
                            this._Error_Message = message;
                    }
                    ewcheckbox.Checked = false;
                    return;
                }
                // Each accepted check resets the one-per-concept default to the company setting,
                // discarding the previous choice.
                this._ValorDefecto._AlbaranConcepto = Convert.ToBoolean(EW_GLOBAL._Empresa._UnAlbaranConceptoCuota);
            }
            // Reached only when the change was accepted.
            this._ValorDefecto._GenerarAlbaran = ejecucionTareaProgramada;
            this.OpcionesImpresion(toControlsOpciones);
        }

        /// <summary>
        /// Derives which documents get printed from the albarán and factura checkboxes. It does
        /// nothing while printing is off (_PrintOpciones null). With neither box checked, only the
        /// receipt may print, per the company setting. With factura checked, the invoice and
        /// receipt follow the company settings and the delivery note is off. With only albarán
        /// checked, the invoice and receipt are turned off and _ImprimirAlbaran is left unchanged.
        /// </summary>
        private void OpcionesImpresion(Dictionary<string, object> toControlsOpciones)
        {
            if (this._PrintOpciones == null)
                return;
            // The cast assumes _PrintOpciones is the quota-invoicing print type;
            // lchImprimir_CheckedChanged only ever assigns that type.
            bool ejecucionTareaProgramada = ((ewcheckbox)toControlsOpciones["chAlbaran"]).Checked;
            bool flag = ((ewcheckbox)toControlsOpciones["chFactura"]).Checked;
            if (!ejecucionTareaProgramada && !flag)
            {
                ((ewDocPrintFraProcesosFacturacionCuotas)this._PrintOpciones)._ImprimirFactura = false;
                ((ewDocPrintFraProcesosFacturacionCuotas)this._PrintOpciones)._ImprimirAlbaran = false;
                ((ewDocPrintFraProcesosFacturacionCuotas)this._PrintOpciones)._ImprimirRecibo = EW_GLOBAL._Empresa._ImprimirReciboCuota;
            }
            else if (flag)
            {
                ((ewDocPrintFraProcesosFacturacionCuotas)this._PrintOpciones)._ImprimirAlbaran = false;
                ((ewDocPrintFraProcesosFacturacionCuotas)this._PrintOpciones)._ImprimirFactura = EW_GLOBAL._Empresa._ImprimirFacturaCuota;
                ((ewDocPrintFraProcesosFacturacionCuotas)this._PrintOpciones)._ImprimirRecibo = EW_GLOBAL._Empresa._ImprimirReciboCuota;
            }
            else
            {
                ((ewDocPrintFraProcesosFacturacionCuotas)this._PrintOpciones)._ImprimirFactura = false;
                ((ewDocPrintFraProcesosFacturacionCuotas)this._PrintOpciones)._ImprimirRecibo = false;
            }
        }

        private void lchImprimir_CheckedChanged(
          object sender,
          EventArgs e,
          Dictionary<string, object> toControlsOpciones)
        {
            // The print-options button is enabled only while printing is checked.
            brinoria.botones.Clases.btOpcionesImpresion toControlsOpciones1 = (brinoria.botones.Clases.btOpcionesImpresion)toControlsOpciones["btOpcionesImpresion"];
            toControlsOpciones1._TipoImpresion = TipoOpcionesImpresion.FacturacionCuotas;
            ewcheckbox ewcheckbox = (ewcheckbox)sender;
            toControlsOpciones1.Enabled = ewcheckbox.Checked;
            if (ewcheckbox.Checked)
            {
                // A fresh options object is built on each check. It is seeded from the current
                // albarán and factura checkboxes and the company receipt and invoice print
                // settings, with grouping off. It is then handed to the button, which loads it.
                ewDocPrintFraProcesosFacturacionCuotas facturacionCuotas = new ewDocPrintFraProcesosFacturacionCuotas();
                this._PrintOpciones = null;
                ewcheckbox = (ewcheckbox)toControlsOpciones["chAlbaran"];
                facturacionCuotas._GenerarAlbaran = ewcheckbox.Checked;
                ewcheckbox = (ewcheckbox)toControlsOpciones["chFactura"];
                facturacionCuotas._FacturaAutomatica = ewcheckbox.Checked;
                facturacionCuotas._ImprimirRecibo = EW_GLOBAL._Empresa._ImprimirReciboCuota;
                facturacionCuotas._ImprimirFactura = EW_GLOBAL._Empresa._ImprimirFacturaCuota;
                facturacionCuotas._Imprimir_Agrupado = false;
                this._PrintOpciones = facturacionCuotas;
                toControlsOpciones1._PrintFra = this._PrintOpciones;
                toControlsOpciones1.CargarOpcionesImpresion();
            }
            else
                this._PrintOpciones = null;
        }

        /// <summary>
        /// Before the print-options button acts, the albarán and factura flags are refreshed from
        /// the stored option values "lAlbaran" and "lFactura" rather than from the checkboxes.
        /// Nothing happens if no print object exists or it is of another type, and tlOk is never
        /// changed.
        /// </summary>
        private void btOpcionesImpresion1__Click_Before(
          ref bool tlOk)
        {
            if (this._PrintOpciones == null || !(this._PrintOpciones is ewDocPrintFraProcesosFacturacionCuotas))
                return;
            ((ewDocPrintFraProcesosFacturacionCuotas)this._PrintOpciones)._GenerarAlbaran = Convert.ToBoolean(this._Opciones["lAlbaran"]);
            ((ewDocPrintFraProcesosFacturacionCuotas)this._PrintOpciones)._FacturaAutomatica = Convert.ToBoolean(this._Opciones["lFactura"]);
        }

        /// <summary>
        /// Collects cliente and nomcli from every detail row whose "idioma" value differs from the
        /// WC_MONEDA variable; a null "idioma" also counts as different. The table is not grouped,
        /// so a client with three such rows appears three times. The first pass deletes all of that
        /// client's rows, and the later passes find nothing to delete. In scheduled runs, no
        /// message is recorded.
        /// </summary>
        private void HayClientesDivisaDistinta(ref DataTable tdtDetalle)
        {
            string loMoneda = Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA"));
            // The ref parameter is never reassigned; rows are deleted in place.
            DataTable dataTable = ExtensionesListados.__CopyToDataTable(DataTableExtensions.AsEnumerable(tdtDetalle)
                .Where(cuotas => cuotas.Field<string>("idioma") != loMoneda)
                .Select(
                    cuotas =>
                        new
                        {
                            Cliente = cuotas.Field<string>("cliente"),
                            Nombre = cuotas.Field<string>("nomcli")
                        }));
            if (dataTable.Rows.Count > 0)
            {
                string text = "Se han detectado clientes con la divisa distinta a la divisa de la empresa." +
                              Environment.NewLine + "Estos clientes serán descartados de la facturación de cuotas.";
                if (!this._EjecucionTareaProgramada)
                    FUNCTIONS._MessageBox(text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1, DialogResult.OK, true, "Facturación cuotas");
                // All rows of each listed client are removed, whatever their currency.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    DataTableExtensions.AsEnumerable(tdtDetalle)
                        .Where(l => l.Field<string>("cliente") == dataRow["cliente"].ToString()).ToList()
                        .ForEach(lin => lin.Delete());
                    // AcceptChanges after each round physically removes the deleted rows. Without
                    // it, the next round's Field reads would hit rows in the Deleted state and
                    // throw.
                    tdtDetalle.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Runs only when the stored "lAlbaran" option is true, with false as the default. It picks
        /// selected rows whose client has bloq_cli set.
        /// </summary>
        private void HayClientesVentasBloqueadas(DataTable tdtDetalle)
        {
            if (!this._Opcion_Logico("lAlbaran", false))
                return;
            DataTable dataTable = ExtensionesListados.__CopyToDataTable(DataTableExtensions.AsEnumerable(tdtDetalle)
                .Where(ventbloq => ventbloq.Field<bool>("sel") && ventbloq.Field<bool>("bloq_cli"))
                .GroupBy(ventbloq => new
                    {
                        Cliente = ventbloq.Field<string>("cliente"),
                        Nombre = ventbloq.Field<string>("nomcli")
                    },
                    ventbloq => ventbloq)
                .Select(g => new
                {
                    Cliente = g.Key.Cliente,
                    Nombre = g.Key.Nombre
                }));
            if (dataTable.Rows.Count > 0)
            {
                if (!this._EjecucionTareaProgramada)
                {
                    FUNCTIONS._MessageBox(
                        "Los siguientes clientes tienen las ventas bloqueadas." + Environment.NewLine +
                        "No se generarán albaranes ni facturas para dichos clientes.", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true,
                        "Facturación cuotas");
                    // Shows a read-only list of the blocked clients, where Aceptar opens the
                    // chosen client and Salir leaves.
                    Seleccionar selectForm = new Seleccionar
                    {
                        _Titulo = "Clientes con las ventas bloqueadas",
                        _Boto_Aceptar = true,
                        _Width = 580,
                        _Height = 300,
                        _Texto_Cancelar = "Salir",
                        _Solo_lectura = true,
                        _Redimensionable = new bool?(false),
                        _Texto_Aceptar = "Ver cliente",
                        _DataTable = dataTable
                    };
                    bool flag = false;
                    // The list reopens after each client form closes. The loop ends when the
                    // dialog returns anything but OK, or OK with no row selected.
                    do
                    {
                        if (DialogResult.OK == selectForm.ShowDialog() && selectForm._DataRowSelect != null)
                            using (brinoria.cliente.Forms.frmClientes frmClientes =
                                new brinoria.cliente.Forms.frmClientes(new brinoria.cliente.Cliente(Convert.ToString(selectForm._DataRowSelect["cliente"]))))
                            {
                                frmClientes.ShowDialog();
                            }
                        else
                            flag = true;
                    } while (!flag);
                }
                else
                    this._Error_Message =
                        "Existen clientes con las ventas bloqueadas.No se generarán albaranes ni facturas para dichos clientes.";
                // Deletes every row of each blocked client, including rows that were not selected,
                // since the filter here matches only on cliente.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    DataTableExtensions.AsEnumerable(tdtDetalle)
                        .Where(l => l.Field<string>("cliente") == dataRow["cliente"].ToString()).ToList()
                        .ForEach(lin => lin.Delete());
                    // As in the currency check, committing after each client keeps deleted rows
                    // out of the next enumeration.
                    tdtDetalle.AcceptChanges();
                }
            }
        }
    }
}
