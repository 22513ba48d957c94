/*
 * Builds and runs the cash count for the selected till and date, then shows the result in
 * gridCierreCaja. btCalcular_Click checks the till and refuses a final count already recorded in
 * _ArqueosDef. It may take the sync lock, then hides the grid behind ewImagen and starts
 * backgroundWorker. DoWork disables the form and feeds _Arqueo the till, date and typed amounts,
 * marshalling control access through Invoke, before calling _DescargarDatos and _Load.
 * RunWorkerCompleted re-enables the form, binds _MontaArqueo's result and, for a final count,
 * saves it, records its key and releases the lock. DataBindingComplete then styles each row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.usuario;
using brinoria.@global;
using brinoria.tpv.Clases;
using brinoria.images.Properties;
using brinoria.tpv.UserControls;

namespace brinoria.tpv.Forms
{
    public partial class frmArqueo : formul.Forms.FormSalir
    {
        #region SetEvent
        /// <summary>
        /// Da formato a las filas y columnas del grid una vez cargados los datos.
        /// </summary>
        private void gridCierreCaja_DataBindingComplete(object sender, System.Windows.Forms.DataGridViewBindingCompleteEventArgs e)
        {
            // Runs after every rebind, so styles and navigation icons are reapplied each time the
            // data source changes.
            foreach (DataGridViewRow row in gridCierreCaja.Rows)
            {
                // The row must be bound through a DataRowView, as with the DataTable sources set
                // in this class; any other item type makes this cast null and the next access
                // throws.
                var drow = (row.DataBoundItem as DataRowView).Row;
                // tipo_fila must hold text convertible to a short. Total rows get bold description
                // and total cells, Subtotal rows only a bold description, and any other value
                // leaves the row unstyled.
                switch (Convert.ToInt16(drow["tipo_fila"]))
                {
                    case (short)TiposDeFilas.Total:
                        row.Cells["cDescripcion"].Style.Font = new Font(gridCierreCaja.DefaultCellStyle.Font, FontStyle.Bold);
                        row.Cells["total"].Style.Font = new Font(gridCierreCaja.DefaultCellStyle.Font, FontStyle.Bold);
                        break;
                    case (short)TiposDeFilas.Subtotal:
                        row.Cells["cDescripcion"].Style.Font = new Font(gridCierreCaja.DefaultCellStyle.Font, FontStyle.Bold);
                        break;
                }

                DataGridViewImageCell cellNav = (DataGridViewImageCell)gridCierreCaja.Rows[row.Index].Cells["cNav"];
                // The stored number is turned into a numeric string and parsed. A number with no
                // named member still parses, reaches the default case and gets the icon with an
                // empty tooltip.
                Navegacion nav_type = (Navegacion)Enum.Parse(typeof(Navegacion), Convert.ToString(Convert.ToInt16(drow["tipo_navegacion"])));
                if (nav_type != Navegacion.No)
                {
                    string sNav = "";
                    switch (nav_type)
                    {
                        case Navegacion.VentasTickets:
                            sNav = "Tickets";
                            break;
                        case Navegacion.VentasAlbaranes:
                            sNav = "albaranes";
                            break;
                        case Navegacion.VentasFacturas:
                            sNav = "facturas";
                            break;
                        case Navegacion.OperCajaReposiciones:
                            sNav = "reposiciones";
                            break;
                        case Navegacion.OperCajaCobrosTickets:
                            sNav = "Cobros tickets";
                            break;
                        case Navegacion.OperCajaValesEjecutados:
                            sNav = "vales ejecutados";
                            break;
                        case Navegacion.OperCajaEntregasCuentaAlbaranes:
                            sNav = "Entregas albaranes";
                            break;
                        case Navegacion.OperCajaCobrosVarios:
                            sNav = "cobros varios";
                            break;
                        case Navegacion.OperCajaCobrosFacturas:
                            sNav = "cobros facturas";
                            break;
                        case Navegacion.OperCajaPagosVarios:
                            sNav = "pagos varios";
                            break;
                        case Navegacion.OperCajaPagosFacturas:
                            sNav = "pagos facturas";
                            break;
                        case Navegacion.OperCajaRetiradas:
                            sNav = "Retiros";
                            break;
                        case Navegacion.Caja:
                            sNav = "Caja";
                            break;
                        case Navegacion.Familias:
                            sNav = "Ventas Familia";
                            break;
                        case Navegacion.OperCajaEntregasCuentaPedidos:
                            sNav = "Entregas pedidos";
                            break;
                        default:
                            sNav = "";
                            break;
                    }
                    // Example: VentasTickets gives the tooltip "Ver Tickets"; an empty label
                    // leaves the tooltip empty.
                    cellNav.ToolTipText = string.IsNullOrEmpty(sNav) ? "" : $"Ver {sNav}";
                    cellNav.Value = Resources.search_16;
                }
                else
                {
                    // A 1x1 bitmap keeps the image cell blank when a row has no navigation, rather
                    // than leaving it without an image value.
                    cellNav.Value = new Bitmap(1, 1);
                }
            }
            // Configuración 1ª columna
            gridCierreCaja.Columns[0].Width = 30;
            gridCierreCaja.Columns[0].HeaderText = "";
            //formateamos las columnas a partir de la 3ª('', cDescripcion, nav)
            for (int i = 3; i < gridCierreCaja.Columns.Count; i++)
            {
                // Applies to every column from index 3 on, which includes all the "Importe ..."
                // currency columns.
                gridCierreCaja.Columns[i].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                gridCierreCaja.Columns[i].Width = 100;
            }
        }

        private void btCalcular_Click(object sender, EventArgs e)
        {
            bool isContinue = true;
            #region Definitivo no realizado
            // A final count is refused when the key (till code, "#", date in _CustomFormatDate) is
            // already in _ArqueosDef. RunWorkerCompleted adds the same key after saving, so a
            // second final count for that till and date stops here.
            if (!ValidCaja())
                return;
            if (_ArqueosDef.IndexOf(txtCaja._Codigo + "#" + txtFecha.Value.ToString(EW_GLOBAL._CustomFormatDate)) >= 0)
            {
                _MessageBox("Ya se ha realizado el arqueo definitivo.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            #endregion

            // siempre y cuando no esté cargando nada haremos el background
            if (!backgroundWorker.IsBusy)
            {
                #region Mensaje informativo sobre consulta de arqueo
                // The hint is shown only for a plain query on a single till, and only while
                // _MostrarAlertaConsulta is set.
                if (_TipoArqueo == TiposDeArqueos.Consulta && !_ConsultaArqueos && !_Consolidacion && _MostrarAlertaConsulta)
                    _MessageBox("La opción \"Consulta\" permite simular el arqueo. En caso de querer cerrar la caja y realizar el arqueo, seleccione la opción \"Definitivo\".", MessageBoxButtons.OK, MessageBoxIcon.Information);
                #endregion
                #region Bloqueo de sincronización automática
                // The sync lock is taken only for a final count with wl_Torbetro on and
                // _DocumentosArqueados set. If a sync is running the count is abandoned. Otherwise
                // the lock is released in RunWorkerCompleted.
                if (_TipoArqueo == TiposDeArqueos.Definitivo && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Torbetro")) && _ConexionSincro._DocumentosArqueados)
                {
                    if (_ConexionSincro._Ejecutandose())
                    {
                        this._MessageBox("No es posible realizar el arqueo ya que se está realizando una sincronización automática de datos. Una vez finalizada, podrá ejecutar el aqueo de caja.",
                                        this.Text,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information,
                                        MessageBoxDefaultButton.Button1);
                        // Skipping the worker here also means no lock was taken, so nothing is
                        // left to release.
                        isContinue = false;
                    }
                    else
                    {
                        _ConexionSincro._Bloquear();
                    }
                }
                #endregion

                if (isContinue)
                {
                    // The grid stays hidden behind the loading image until RunWorkerCompleted
                    // swaps them back, whether or not the work failed.
                    gridCierreCaja.Visible = false;
                    ewImagen.Visible = true;
                    backgroundWorker.RunWorkerAsync();
                }
            }
        }
        #endregion

        #region Operaciones
        /// <summary>
        /// Rellena a el gridCierreCaja en alguno de sus campos no db.
        /// Los campos no db son aquellos que no tienen realción directa con la tabla de datos.<br></br>
        /// En este caso tenemos el campo total que contiene el total a restar (si lo hubiese) en los datos devueltos
        /// </summary>
        private void _initializeForm()
        {
            // With no currencies passed, the table has only the five fixed columns. Its data stays
            // empty until the first calculation rebinds the grid.
            gridCierreCaja.DataSource = this._DataTableCierreCaja();
            // These buttons stay off until RunWorkerCompleted calls setFormEnabled(true) after the
            // first run.
            btIVATickets.Enabled = btImprimirNet.Enabled = false;
            /*** Se impide el arqueo y la edición de campos ***/
            if (_ReadOnly)
            {
                this.txtImporteReposicion.ReadOnly = true;
                this.txtImporteRetirado.ReadOnly = true;
                this.txtImporteTecleado.ReadOnly = true;
                this.btArqueoCaja.Enabled = false;
            }
        }

        /// <summary>
        /// Returns an empty table: ini, descripcion, total, tipo_fila and tipo_navegacion, plus one
        /// "Importe &lt;name&gt;" column per currency in insertion order. Columns are added without
        /// a type, so they hold strings.
        /// </summary>
        public DataTable _DataTableCierreCaja(Dictionary<string, string> monedas = null)
        {
            string _Moneda = "*";

            DataTable table = new DataTable();
            table.Columns.Add("ini");
            table.Columns.Add("descripcion");
            table.Columns.Add("total");
            table.Columns.Add("tipo_fila");
            table.Columns.Add("tipo_navegacion");

            if (monedas != null)
            {
                foreach (var _m in monedas)
                {
                    // _Moneda is fixed at "*", so every entry passes. Example:
                    // {"01":"Euro","02":"Dólar"} adds "Importe Euro" and "Importe Dólar".
                    if (_Moneda == "*" || _Moneda == _m.Key)
                        table.Columns.Add($"Importe {_m.Value}");
                }
            }
            return table;
        }

        void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs off the UI thread, so every control read or write goes through Invoke.
            // Disabling btCalcular first blocks a second click while the worker runs.
            this.Invoke((MethodInvoker)(() => setFormEnabled(false)));
            if (_Consolidacion)
            {
                // Consolidation runs on the UI thread through Invoke and blocks the worker until
                // it returns.
                this.Invoke((MethodInvoker)(() => this.ConsolidaTodasCajas()));
            }
            else
            {
                // Till and date are copied only for a live count; when reviewing stored counts,
                // _Arqueo keeps the ones it already has.
                if (!_ConsultaArqueos)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        ((dynamic)_Arqueo)._Caja = txtCaja._Codigo;
                        ((dynamic)_Arqueo)._Fecha = txtFecha.Value;
                    }));
                }
                
                if (_TipoArqueo == TiposDeArqueos.Definitivo)
                    this.Invoke((MethodInvoker)(() => btObservaciones.Enabled = true));
            }

            ((dynamic)_Arqueo)._DescargarDatos();

            // The typed amounts go to _Arqueo after _DescargarDatos and before _Load, so _Load can
            // use them. Consolidation and stored counts skip them. An exception anywhere here
            // reaches RunWorkerCompleted as e.Error.
            if (!_Consolidacion && !_ConsultaArqueos)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    ((dynamic)_Arqueo)._ImporteRepEnCaja = txtImporteReposicion.Value;
                    ((dynamic)_Arqueo)._ImporteRetirado = this.txtImporteRetirado.Value;
                    ((dynamic)_Arqueo)._ImporteTecleado = this.txtImporteTecleado.Value;
                }));
            }
            ((dynamic)_Arqueo)._Load();
        }


        private void setFormEnabled(bool enabled)
        {
            // Observations are available only for a single count (at most one entry in _Numeros),
            // never in consolidation, and only when reviewing stored counts or making a final
            // count.
            btObservaciones.Enabled =   enabled 
                                        && !_Consolidacion
                                        && ((dynamic)_Arqueo)._Numeros.Count <= 1
                                        && (_ConsultaArqueos || _TipoArqueo == TiposDeArqueos.Definitivo);
            btCalcular.Enabled = enabled;
            btIVATickets.Enabled = enabled;
            btImprimirNet.Enabled = enabled;
            // Option "0038" of the current user locks the count-type selector even when the form
            // is enabled.
            ewCmbTipoArqueo.Enabled = enabled && !_Consolidacion && !Usuario._This._Opcesp("0038");
            ewlblTipoArqueo.Enabled = enabled && !_Consolidacion && !Usuario._This._Opcesp("0038");
            ewchkTodas.Enabled = enabled && _Consolidacion;
            // The till and date stay locked while the worker runs, since DoWork reads them.
            txtCaja._ReadOnly = !enabled;
            txtFecha.Enabled = enabled;
            txtImporteReposicion.Enabled = enabled && !_Consolidacion;
            txtImporteRetirado.Enabled = enabled && !_Consolidacion;
            txtImporteTecleado.Enabled = enabled && !_Consolidacion;
            btArqueoCaja.Enabled = enabled && !_Consolidacion;

            /*** Se impide el arqueo y la edición de campos ***/
            if (_ReadOnly || _Listados)
            {
                this.txtImporteReposicion.ReadOnly = true;
                this.txtImporteRetirado.ReadOnly = true;
                this.txtImporteTecleado.ReadOnly = true;
                this.btArqueoCaja.Enabled = false;
            }
        }


        void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enables the form before anything else, so a failed run leaves the form usable.
            setFormEnabled(true);
            if (e.Error != null)
                _MessageBox(e.Error.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Turning off auto-generation keeps only the columns defined on the grid when
            // _MontaArqueo's table is bound.
            gridCierreCaja.AutoGenerateColumns = false;
            // On error the grid keeps its previous data, nothing is saved and no key is recorded,
            // so a final count can be retried.
            if (e.Error == null)
                gridCierreCaja.DataSource = ((dynamic)_Arqueo)._MontaArqueo();
            if (e.Error == null && _TipoArqueo == TiposDeArqueos.Definitivo)
            {
                ((dynamic)_Arqueo)._Save();
                // Recorded only after _Save, so btCalcular_Click refuses the same till and date
                // again.
                _ArqueosDef.Add(txtCaja._Codigo + "#" + txtFecha.Value.ToString(EW_GLOBAL._CustomFormatDate));
            }
            ewImagen.Visible = false;
            gridCierreCaja.Visible = true;

            #region Desbloqueo de la sincronización automática
            // This releases the lock taken in btCalcular_Click. Its condition checks only the
            // final type and wl_Torbetro, not _DocumentosArqueados.
            if (_TipoArqueo == TiposDeArqueos.Definitivo && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Torbetro")))
                _oConexionSincro._DesBloquear();
            #endregion
        }

        #endregion

        #region eventos
        private void txtCaja__Codigo_Cambiado()
        {
            // Keeps ewAvisoAparcado pointed at the till currently chosen in txtCaja.
            ewAvisoAparcado._CajaActiva = txtCaja._Codigo;
        }
        #endregion
    }
}
