/*
 * Drives the cash count (arqueo) screen for three modes, chosen in _PrepararFormulario by the
 * runtime type of _Arqueo: a regular count, a consolidation over date and till ranges, and a query
 * of past counts. The Shown handler runs first: it lays out controls and data bindings, then picks
 * the count type from the user's option, then loads the till and initialises figures unless
 * _Listados is set. In query mode it refreshes the data by clicking btCalcular. The remaining
 * handlers switch the count type, fill till ranges, open reports, undo a count and show details.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using brinoria.db;
using brinoria.usuario;
using brinoria.formul.Forms;


namespace brinoria.tpv.Forms
{
    public partial class frmArqueo : FormSalir
    {
        #region Eventos

        private void frmArqueo_Shown(object sender, EventArgs e)
        {
            // Prepara la presentacion del formulario segun el objeto _Arqueo pasado como parametro.
            _PrepararFormulario();
            // When this user option is true, the type is fixed to definitive and the combo is
            // locked. Otherwise it starts as a query and stays editable.
            if (Usuario._This._Opcesp("0038"))
            {
                // Permiso arqueos definitivos (permitir concepto novendido) para los usuario permitidos:
                // Por defecto se selecciona la opcion de arqueo definitivo, y no se permite cambiar a consulta.
                _TipoArqueo = TiposDeArqueos.Definitivo;
                // Item 1 is the definitive entry and item 0 the query entry, matching the index
                // test in ewCmbTipoArqueo_SelectedIndexChanged.
                ewCmbTipoArqueo.SelectedItem = ewCmbTipoArqueo.Items[1];
                ewCmbTipoArqueo.Enabled = false;
            }
            else
            {
                // Permiso arqueos definitivos (permitir concepto novendido) para los usuarios no permitidos:
                // Por defecto se selecciona la opcion de arqueo y se permite cambiar a definitivo.
                _TipoArqueo = TiposDeArqueos.Consulta;
                ewCmbTipoArqueo.SelectedItem = ewCmbTipoArqueo.Items[0];
            }
            ewCmbTipoArqueo.Refresh();


            // The till code comes from the global variable wc_cajatpv before _initializeForm runs,
            // so the initial figures are computed for that till.
            if (_Listados == false)
            {
                // Si no son listados se realiza el calculo de las cantidades del arqueo para mostrarlas.
                this.txtCaja._Codigo = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_cajatpv"));
                this.txtCaja._Refresh();

                _initializeForm();
            }

            resize();

            // The flag is cleared only for this programmatic click and restored afterwards, so
            // later clicks by the user show the alert again.
            if (_ConsultaArqueos)
            {
                // En la consulta de arqueos se refrescan los datos sin mostrar la alerta.
                _MostrarAlertaConsulta = false;
                btCalcular.PerformClick();
                _MostrarAlertaConsulta = true;
                btInformacion.Visible = true;
                // The till is set from the stored count after the refresh, overriding the
                // wc_cajatpv value loaded above.
                this.txtCaja._Codigo = _Arqueo._Caja;
                this.txtCaja.Refresh();
            }
        }

        #endregion

        #region Métodos

        private void _PrepararFormulario()
        {
            // Carga las propiedades de este formulario segun el objeto _Arqueo asignado.
            this.btCalcular.Image = images.Properties.Resources.refresh_16;
            this.btObservaciones.Image = images.Properties.Resources.doc_comments_white;
            this.btInformacion.Image = images.Properties.Resources.info;
            this.btDesarquear.Image = images.Properties.Resources.mant_undo;

            // Es consolidacion
            this._Consolidacion = (this._Arqueo is ArqueoTpvConsolidacion);
            // Es consulta 
            this._ConsultaArqueos = (this._Arqueo is ArqueoTpvConsulta);
            // Only consolidation forces the screen key to ARQUEO_TPV. The other modes keep
            // whatever _Pantalla already holds.
            this._Pantalla = (this._Consolidacion ? "ARQUEO_TPV" : this._Pantalla);

            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Maximized;

            // Consolidation shows the end date, end till and "all tills" controls and hides the
            // count type selector. The branches below may override these settings.
            this.lblFechaFin.Visible = this._Consolidacion;
            this.txtFechaFin.Visible = this._Consolidacion;
            this.lblCajaFin.Visible = this._Consolidacion;
            this.txtCajaFin.Visible = this._Consolidacion;
            this.ewCmbTipoArqueo.Visible = !this._Consolidacion;
            this.ewlblTipoArqueo.Visible = !this._Consolidacion;
            this.ewchkTodas.Visible = this._Consolidacion;

            // The query branch is tested before consolidation, so its layout wins if both flags
            // are set.
            if (_ConsultaArqueos == true)
            {
                // Parámetros de pantalla de consulta de arqueos de caja:
                this.Text = "Consulta de arqueos";
                this._MostrarAccesoFavoritos = false;
                this.btCalcular.Text = "Refrescar";
                lblFecha.Visible = !this._ConsultaArqueos;
                txtFecha.Visible = !this._ConsultaArqueos;
                ewlblTipoArqueo.Visible = !this._ConsultaArqueos;
                ewCmbTipoArqueo.Visible = !this._ConsultaArqueos;
                ewPanelImporte.Visible = !this._ConsultaArqueos;
                // With the date hidden, the till label and field shift left into the date's
                // position.
                lblCaja.Left = lblFecha.Left;
                txtCaja.Left = txtFecha.Left;
                txtCaja.Enabled = false;

                // The undo button takes the hidden combo's slot beside btCalcular. It is shown
                // only to users for whom option 0038 is false, and read-only mode keeps it
                // disabled.
                this.btDesarquear.Left = ewCmbTipoArqueo.Left;
                this.btDesarquear.Top = btCalcular.Top;
                this.btDesarquear.Visible = !(Usuario._This._Opcesp("0038"));
                if (this._ReadOnly)
                {
                    btDesarquear.Enabled = false;
                }

                this.ewPanelFiltro.Height = 70;
                this.ewPanelFiltro.Refresh();
            }
            else if (this._Consolidacion)
            {
                // Parámetros de pantalla de consolidacion de arqueos de caja:
                this.Text = "Consolidación de arqueos";
                // This filter panel is taller (94) than in the other modes (70), and the amount
                // panel is collapsed to zero size as well as hidden.
                this.ewPanelFiltro.Height = 94;
                this.ewPanelFiltro.Refresh();
                this.ewPanelImporte.Height = 0;
                this.ewPanelImporte.Width = 0;
                this.ewPanelImporte.Visible = false;
                this.ewPanelImporte.Refresh();
            }
            else
            {
                // Parámetros de pantalla de arqueo de caja:
                this.Text = "Arqueo de caja";
                this.btCalcular.Height = this.btArqueoCaja.Height;
                this.btCalcular.Top = this.ewCmbTipoArqueo.Top;
                this.btCalcular.Image = images.Properties.Resources.refresh_16;
                this.ewPanelFiltro.Height = 70;
                this.ewPanelFiltro.Refresh();
            }
            this.ewtblPrincipal.Refresh();
            //Activo el botón observaciones solo para arqueo
            this.btObservaciones.Visible = !this._Consolidacion;

            if (this._Consolidacion == true)
            {
                // Venta TPV.
                this.txtFecha.DataBindings.Clear();
                this.txtFecha.DataBindings.Add("Value", this._Arqueo, "_FechaDesde", true);
                this.txtFechaFin.DataBindings.Clear();
                this.txtFechaFin.DataBindings.Add("Value", this._Arqueo, "_FechaHasta", true);

                this.txtCaja.DataBindings.Clear();
                this.txtCaja.DataBindings.Add("_Codigo", this._Arqueo, "_CajaDesde", true);
                this.txtCajaFin.DataBindings.Clear();
                this.txtCajaFin.DataBindings.Add("_Codigo", this._Arqueo, "_CajaHasta", true);
            }
            else
            {
                // Venta TPV.               
                this.txtFecha.DataBindings.Clear();
                this.txtFecha.DataBindings.Add("Value", this._Arqueo, "_Fecha", true);

                this.txtCaja.DataBindings.Clear();
                this.txtCaja.DataBindings.Add("_Codigo", this._Arqueo, "_Caja", true);
            }
        }

        private void Definir_Menu_Listados()
        {         
            Menu_Listados.Items.Clear();
            // index tracks the position of the item just added so it can be named. The click
            // handler is then attached by that name, so adding items in another order needs index
            // to stay in step.
            int index = 0;
            
            Menu_Listados.Items.Add("Créditos");
            this.Menu_Listados.Items[index].Name = "Creditos";
            this.Menu_Listados.Items["Creditos"].Click += new System.EventHandler(this.btCreditos_Click);
            index++;

            Menu_Listados.Items.Add("Líneas abono");
            this.Menu_Listados.Items[index].Name = "LineasAbono";
            this.Menu_Listados.Items["LineasAbono"].Click += new System.EventHandler(this.btLineasAbono_Click);
            index++;  
        }

        #endregion

        #region Eventos Formulario

        private void ewchkTodas_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox _chk = (CheckBox)sender;

            // Checking the box fills the range with the lowest and highest till, using the
            // aggregate expressions passed to _ObtenerCaja. Unchecking keeps those values but
            // makes the fields editable again.
            if (_chk.Checked == true)
            {
                this.txtCaja._Codigo = _Arqueo._ObtenerCaja("Min(CAJA)");
                this.txtCajaFin._Codigo = _Arqueo._ObtenerCaja("Max(CAJA)");
            }

            this.txtCaja.Enabled = !(_chk.Checked);
            this.txtCajaFin.Enabled = !(_chk.Checked);
            
            // The consolidation is recalculated on both check and uncheck.
            this.ConsolidaTodasCajas();
        }

        private void ewCmbTipoArqueo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means a query count and re-enables btCalcular, which read-only definitive
            // mode may have disabled.
            if (ewCmbTipoArqueo.SelectedIndex == 0)
            {
                // Arqueo consulta
                _TipoArqueo = TiposDeArqueos.Consulta;
                btCalcular.Enabled = true;
            }
            else if (ewAvisoAparcado.Visible)
            {
                _MessageBox("Existen tickets aparcados, no se puede arquear.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                ewCmbTipoArqueo.SelectedIndex = 0;
            }
            else
            {
                // Arqueo definitivo (despues de confirmar, se actualizarán las tablas con los importes).
                _TipoArqueo = TiposDeArqueos.Definitivo;
                if (this._ReadOnly)
                {
                    btCalcular.Enabled = false;
                }
            }

            // (frmArqueo_Load ->) btCalcular_Click -> ewCmbTipoArqueo_SelectedIndexChanged
            // Cuando vuelvo a seleccionar "Arqueo" habia marcado antes "definitivo", como estaba definitivo volvia a realizar un arqueo definitivo al salir.
            // La funcion btCalcular_Click volvera a habilitar el boton Observaciones cuando termine.
            this.btObservaciones.Enabled = false;
        }

    private void btCreditos_Click(object sender, EventArgs e)
        {
            _Arqueo._Navegar_Creditos();
        }

        private void btLineasAbono_Click(object sender, EventArgs e)
        {
            _Arqueo._Navegar_Abonos();
        }

        private void btDesarquear_Click(object sender, EventArgs e)
        {
            DialogResult daResultado = DialogResult.None;

            // The operator check is skipped for SUPERVISOR and when no TPV operator is set.
            // Otherwise the operator's opc_user value for opctpv '08' in the comunes database must
            // convert to true.
            if (_lcUsuario != "SUPERVISOR" && !string.IsNullOrWhiteSpace(_lcOperarioTpv))
            {
                bool lbPermiso = Convert.ToBoolean(DB.SQLValor("opc_user", "opctpv='08' and operario", _lcOperarioTpv, "valor", "comunes"));
                if (!lbPermiso)
                {
                    this._MessageBox("El operario de TPV '" + _lcOperarioTpv + "' no tiene permisos para desarquear.",
                       System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning,
                       System.Windows.Forms.MessageBoxDefaultButton.Button1, daResultado);

                    return;
                }
            }

            // The form closes whether or not the user confirms. Only a Yes answer calls
            // _DesArquear.
            daResultado = functions.FUNCTIONS._MessageBox("¿ Está seguro de desarquear ?", "Consulta arqueos", MessageBoxButtons.YesNo,
                                                               MessageBoxIcon.Information, null);

            if (daResultado == DialogResult.Yes)
                _Arqueo._DesArquear();
            this.Close();
        }

        #endregion

        private void btListados_Click(object sender, EventArgs e)
        {
            // The menu is attached only long enough to show it at the cursor's screen position. It
            // is then detached so the button carries no context menu otherwise.
            this.btListados.ContextMenuStrip = Menu_Listados;
            this.btListados.ContextMenuStrip.Show(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
            this.btListados.ContextMenuStrip = null;
        }

        private void btInformacion_Click(object sender, EventArgs e)
        {
            // The detail form receives the same _Arqueo that this form is bound to.
            frmArqueoDetalle f = new frmArqueoDetalle();
            f._Arqueo = _Arqueo;
            f._ShowDialog();
        }
    }
}
