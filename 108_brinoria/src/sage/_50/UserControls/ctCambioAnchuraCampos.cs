using brinoria.ewbase;
using brinoria.functions;
using brinoria.formul;
using brinoria.global;
using brinoria.interficies;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.db;
using CallaBex.S50.Addons;
using static sage._50.CambioAnchuraCampos;
using static brinoria.objetos.UserControls.Mantegrid;

namespace sage._50.UserControls
{
    public partial class ctCambioAnchuraCampos : UserControl, IAddons
    {
        #region Atributos generales, constructor y propiedades.

        BindingList<Campo> lstCamposAmpliables;//lista de campos que pueden ser ampliados de longitud

        public Dictionary<string, object> _Addons { get { return _oAddons; } set { _oAddons = value; } }
        Dictionary<string, object> _oAddons = new Dictionary<string, object>(); // Añadido para soportar Componenetes Software

        public ctCambioAnchuraCampos()
        {
            // Esta llamada es necesaria para el diseñador.
            InitializeComponent();

            // In the designer or outside the running executable, add-ons and grid events are not
            // wired. The control then only shows its layout.
            if (DesignMode || !EW_GLOBAL._EsEjecutable)
                return;

            _Addons_Cargar();

            // Eventos gestionados manualmente
            //-------------------------------------------------------------------------------------
            this.ewgridCampos.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgridCampos_CellContentClick);
            this.ewgridCampos.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgridCampos_CellEnter);
            this.ewgridCampos.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.ewgridCampos_CellValidating);
            this.ewgridCampos.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgridCampos_CellValidated);
            this.ewgridCampos.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.ewgridCampos_RowPrePaint);
        }
        void _Addons_Cargar()
        {
            if (AddonsController.Instance.AddonsManager.HasAddonsLoaded() == false)
                return;

            // Add-ons are loaded once per control. A non-empty dictionary means they are already
            // present, so they are not loaded a second time.
            if (_Addons.Count > 0)
                return; // Ya cargados

            AddonsController.Instance.Commands.CargarExtensionesCambioAnchuraCampos(this);
        }
        #endregion

        #region Funciones que realizan las acciones

        /// <summary>
        /// Configuración inicial del grid de campos,
        /// lista el nombre, la longitud y los datos de relleno de los campos a ampliar
        /// </summary>
        private void configurarGridCampos()
        {
            this.ewgridCampos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
            // Automatic column generation is turned off so that only the columns defined below
            // appear for the bound Campo properties.
            this.ewgridCampos.AutoGenerateColumns = false;

            ewgridCampos.AllowUserToAddRows = false;
            ewgridCampos.AllowUserToDeleteRows = false;
            ewgridCampos.AllowUserToResizeColumns = false;
            ewgridCampos.AllowUserToResizeRows = false;
            ewgridCampos._FiltrarPorColumna = true;

            // Columns are rebuilt from scratch on each call, so calling _Load again does not
            // duplicate them.
            ewgridCampos.Columns.Clear();

            // Selección
            //-------------------------
            ewDataGridViewCheckBoxColumn TiSel = new ewDataGridViewCheckBoxColumn();
            TiSel.Name = "_Sel";
            TiSel.HeaderText = "Sel.";
            TiSel.ValueType = typeof(bool);
            TiSel.Visible = true;
            TiSel.ReadOnly = false;
            TiSel.Width = 60;
            TiSel.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            TiSel.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            TiSel.DataPropertyName = "Sel";
            TiSel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ewgridCampos.Columns.Add(TiSel);

            // Nombre del campo
            //-------------------------
            ewDataGridViewTextBoxColumn TiNombre = new ewDataGridViewTextBoxColumn();
            TiNombre.Name = "_Nombre";
            TiNombre.HeaderText = "Nombre campo";
            TiNombre.ValueType = typeof(string);
            TiNombre.Visible = true;
            TiNombre.ReadOnly = true;
            TiNombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            TiNombre.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            TiNombre.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            TiNombre.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ewgridCampos.Columns.Add(TiNombre);

            // Nueva anchura
            //-------------------------
            DataGridViewNumericUpDownColumn TiAnchoNuevo = new DataGridViewNumericUpDownColumn();
            TiAnchoNuevo.Name = "_AnchoNuevo";
            TiAnchoNuevo.HeaderText = "Longitud";
            TiAnchoNuevo.ValueType = typeof(int);
            TiAnchoNuevo.Visible = true;
            // All editable columns start read-only. Ticking "Sel" on a row unlocks that row's
            // cells in CellContentClick.
            TiAnchoNuevo.ReadOnly = true;
            TiAnchoNuevo.Width = 90;
            TiAnchoNuevo.DefaultCellStyle.Format = new ewMascara("999")._Mascara_Net;
            TiAnchoNuevo.DecimalPlaces = 0;
            // The spinner allows lengths from 1 to 254. The per-field minimum and maximum are
            // enforced separately during validation.
            TiAnchoNuevo.Maximum = 254;
            TiAnchoNuevo.Minimum = 1;
            TiAnchoNuevo.Increment = 1;
            TiAnchoNuevo.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            TiAnchoNuevo.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            TiAnchoNuevo.ToolTipText = "Longitud";
            TiAnchoNuevo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ewgridCampos.Columns.Add(TiAnchoNuevo);
             
            // Relleno - valor a rellenar
            //-------------------------
            ewDataGridViewTextBoxColumn TiRellenoValor = new ewDataGridViewTextBoxColumn();
            TiRellenoValor.Name = "_RellenoValor";
            TiRellenoValor.HeaderText = "Rellenar con";
            TiRellenoValor.ValueType = typeof(string);
            TiRellenoValor.Visible = true;
            TiRellenoValor.ReadOnly = true;
            TiRellenoValor.Width = 115;
            TiRellenoValor.MaxInputLength = 5;
            TiRellenoValor.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            TiRellenoValor.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            TiRellenoValor.ToolTipText = "Valor relleno";
            TiRellenoValor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ewgridCampos.Columns.Add(TiRellenoValor);

            // Relleno - posición
            //-------------------------
            DataGridViewNumericUpDownColumn TiRellenoPosicion = new DataGridViewNumericUpDownColumn();
            TiRellenoPosicion.Name = "_RellenoPosicion";
            TiRellenoPosicion.HeaderText = "Desde la posición";
            TiRellenoPosicion.ValueType = typeof(int);
            TiRellenoPosicion.Visible = true;
            TiRellenoPosicion.ReadOnly = true;
            TiRellenoPosicion.Width = 135;
            TiRellenoPosicion.DefaultCellStyle.Format = new ewMascara("999")._Mascara_Net;
            TiRellenoPosicion.DecimalPlaces = 0;
            TiRellenoPosicion.Maximum = 100;
            TiRellenoPosicion.Minimum = 0;
            TiRellenoPosicion.Increment = 1;
            TiRellenoPosicion.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            TiRellenoPosicion.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            TiRellenoPosicion.ToolTipText = "Posición";
            TiRellenoPosicion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ewgridCampos.Columns.Add(TiRellenoPosicion);

            // Relleno - izquierda/derecha
            //-------------------------
            ewDataGridViewComboBoxColumn TiRellenoIzqDer = new ewDataGridViewComboBoxColumn();
            TiRellenoIzqDer.Name = "_RellenoIzqDer";
            TiRellenoIzqDer.HeaderText = "Empezando por la";
            TiRellenoIzqDer.ValueType = typeof(int);
            TiRellenoIzqDer.Visible = true;
            TiRellenoIzqDer.ReadOnly = true;
            TiRellenoIzqDer.Width = 155;
            TiRellenoIzqDer.DisplayMember = "izqder";
            TiRellenoIzqDer.ValueMember = "codigo";
            TiRellenoIzqDer.MaxDropDownItems = 10;
            TiRellenoIzqDer.FlatStyle = FlatStyle.Flat;
            TiRellenoIzqDer.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            TiRellenoIzqDer.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            TiRellenoIzqDer.ToolTipText = "Posición";
            TiRellenoIzqDer.DataSource = tiposIzqDer();
            TiRellenoIzqDer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ewgridCampos.Columns.Add(TiRellenoIzqDer);
            
            // Enlace datos
            //-------------------------------------------------------------------------------------
            this.ewgridCampos.DataSource = lstCamposAmpliables;

            foreach (DataGridViewColumn columna in ewgridCampos.Columns)
            {
                // Binds every column to the property named after the column (e.g. "_AnchoNuevo"),
                // replacing the DataPropertyName "Sel" set earlier on the selection column. The
                // column names must therefore match the member names of Campo exactly, or the cell
                // stays empty.
                columna.DataPropertyName = columna.Name;
            }

            ewgridCampos.Refresh();
        }
        private DataTable tiposIzqDer()
        {
            DataTable dttRellenoPosicionIzqDer = new DataTable();
            dttRellenoPosicionIzqDer.Columns.Add("codigo", typeof(int));
            dttRellenoPosicionIzqDer.Columns.Add("izqder", typeof(string));

            foreach (RellenarIzqDer tipo in Enum.GetValues(typeof(RellenarIzqDer)).Cast<RellenarIzqDer>().ToList())
            {
                DataRow dttLinea = dttRellenoPosicionIzqDer.NewRow();

                // The enum value itself is stored in an int column as the combo's value member,
                // and its description attribute is the text shown.
                dttLinea["codigo"] = tipo;
                dttLinea["izqder"] = FUNCTIONS._GetEnumDescription(tipo);

                dttRellenoPosicionIzqDer.Rows.Add(dttLinea);
            }

            return dttRellenoPosicionIzqDer;
        }

        /// <summary>
        /// Función llamada desde el evento click del botón aceptar
        /// Se llamará a la función que realiza el cambio de anchura en los campos seleccionados
        /// y que sea diferente a la anchura actual.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocEjecutar_Click(object sender, EventArgs e)
        {
            // The order matters: validate, confirm, back up, then alter the fields. The
            // application is closed afterwards whatever the outcome, because the running session
            // still holds the old field lengths.
            if (validacionesPreProceso() == false)
                return;

            //si no se acepta la pregunta se sale de la función y no se realizan los cambios
            if (preguntarUsuario() == false)
                return;

            // realiza copia de seguridad si se marca la opción
            if (ewchCopiaSeg.Checked)
                realizarCopiaSeg();

            string tcMensajeError = "";
            if (cambiarAnchurasCampos(out tcMensajeError) == false)
            {
                FUNCTIONS._MessageBox("El proceso de cambio de anchura de campos ha finalizado con incidencias." + Environment.NewLine + Environment.NewLine +
                                  tcMensajeError + Environment.NewLine + "Revise los campos con incidencias." + Environment.NewLine + Environment.NewLine + "Es necesario reiniciar la aplicación." , "Cambio de anchura de campos", MessageBoxButtons.OK,
                                  MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
            }
            else
            {
                string tcCamposModificados = "";
                // The same filter as in cambiarAnchurasCampos is used, so the success summary
                // lists exactly the fields that were processed.
                foreach (Campo tiCampo in lstCamposAmpliables.Where( x => x._Sel && x._AnchoNuevo != x._AnchoActual  ))
                {
                    tcCamposModificados += "Campo " + tiCampo._Nombre.Trim() + " nueva longitud: " + tiCampo._AnchoNuevo.ToString().Trim() + Environment.NewLine;
                }

                FUNCTIONS._MessageBox("El proceso de cambio de anchura de campos se ha realizado correctamente." + Environment.NewLine + Environment.NewLine +
                            "Campos modificados: " + Environment.NewLine + Environment.NewLine + tcCamposModificados + Environment.NewLine +
                            "Para el correcto funcionamiento es necesario reiniciar la aplicación.", "Cambio de anchura de campos", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
            }

            FUNCTIONS._CerrarAplicacion();
        }
        /// <summary>
        /// Validaciones previas a la realización del proceso de cambio de anchura de campos
        /// - no hemos seleccionado ningún campo
        /// - no hemos modificado la anchura de los campos seleccionados
        /// - el usuario que ejecuta el proceso no es el usuario SUPERVISOR
        /// - hay usuarios conectados a la aplicación
        /// </summary>
        private bool validacionesPreProceso()
        {
            // No se ha seleccionado ningún campo
            if (lstCamposAmpliables.Where( x => x._Sel).Count() == 0)
            {
                FUNCTIONS._MessageBox("No ha seleccionado ningún campo para ampliar su longitud.", "Cambio de anchura de campos", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return false;
            }
            // No se ha modificado el campo de ninguno de los campos sleccionados
            if (lstCamposAmpliables.Where(x => x._Sel && x._AnchoNuevo != x._AnchoActual ).Count() == 0)
            {
                FUNCTIONS._MessageBox("No ha modificado la longitud de ninguno de los campos seleccionados.", "Cambio de anchura de campos", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return false;
            }
            // El usuario actual no es el de supervisor
            if (Usuario._This._Codigo != "SUPERVISOR")
            {
                FUNCTIONS._MessageBox("Sólo el usuario SUPERVISOR puede ejecutar el proceso de cambio de anchura de campos.", "Cambio de anchura de campos", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return false;
            }

            // Si hay otros usuarios conectados a la aplicación no se ejecuta el proceso ya que los procesos que continúan asumiendo los campos no ampliados, darán error al estar utilizando la caché de esquemas
            if (FUNCTIONS._UsuariosConectados() == true)
            {
                FUNCTIONS._MessageBox("Se ha detectado que hay otros usuarios conectados a la aplicación en este momento." + Environment.NewLine + Environment.NewLine +
                                        "El proceso de cambio de anchuras de campos no se puede ejecutar con usuarios conectados a la aplicación. " + Environment.NewLine + Environment.NewLine +
                                        "Salga de la aplicación en todos los terminales que la estén utilizando y vuelva a ejecutar el proceso.", "Cambio de anchura de campos", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return false;
            }

            // Si hay addons se comprueban todavía las posibles validaciones
            string tcMensaje = "";
            if (_AddonsComprobaciones(ref tcMensaje) == false)
            {
                FUNCTIONS._MessageBox(tcMensaje, "Cambio de anchura de campos", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return false;
            }

            return true;
        }
        bool _AddonsComprobaciones(ref string tcMensajeError)
        {
            bool tlValidacion = true;

            if (lstCamposAmpliables == null)
                return true;

            // Si no hay Addons, salimos
            if (AddonsController.Instance.AddonsManager.GetAddons().Count <= 0) // Si no hay Addons, salimos
                return true;

            foreach (var addon in _Addons)
            {
                // A failing add-on is ignored and validation continues with the next one. Only an
                // explicit false result stops the run; it also ends the loop, keeping that
                // add-on's message.
                try
                {
                    ExtensionCambioAnchuraCamposBase tiAddon = (ExtensionCambioAnchuraCamposBase)addon.Value;

                    ((IExtensionCambioAnchuraCampos)tiAddon)._LstCamposAmpliables = lstCamposAmpliables;

                    tlValidacion = ((IExtensionCambioAnchuraCampos)tiAddon)._ValidacionesPreProceso(ref tcMensajeError);

                    if (!tlValidacion)
                        break;
                }
                catch (Exception)
                {
                    // Si el addon lanza una excepción no se bloquea la continuación del proceso.
                }
            }

            return tlValidacion;
        }

        /// <summary>
        /// Muestra mensaje al usuario informándole que se va a realizar el cambio de anchura de los campos
        /// comentando si va a realizar copia de seguridad
        /// Si no acepta no realiza los cambios
        /// </summary>
        /// <returns></returns>
        private bool preguntarUsuario()
        {
            string tcNombresCamposAmpliables = "";
            string tcInformacionCambios = "";
            string tcMensajeCopiaSeg;
            foreach (Campo tiCampo in lstCamposAmpliables)
            {
                if (tiCampo._Sel == true &&  tiCampo._AnchoNuevo != tiCampo._AnchoActual)
                {
                    tcInformacionCambios += "Campo: " + tiCampo._Nombre.Trim().ToUpper() + " Longitud Actual: " + tiCampo._AnchoActual.ToString().Trim() + " Longitud nueva: " + tiCampo._AnchoNuevo.ToString().Trim() + Environment.NewLine;
                }
                // The data-loss warning lists every selected field whose new length is below the
                // current one. A field can appear here as well as in the change list above.
                if (tiCampo._Sel == true && tiCampo._AnchoNuevo < tiCampo._AnchoActual)
                {
                    tcNombresCamposAmpliables += tiCampo._Nombre.Trim().ToUpper() + Environment.NewLine;
                }
            }
            
            tcMensajeCopiaSeg = "";
            if (ewchCopiaSeg.Checked)
            {
                tcMensajeCopiaSeg = "Antes de ejecutar el proceso de cambio de anchuras de campos, se realizará copia de seguridad local de los datos actuales." + Environment.NewLine + Environment.NewLine;
            }
            else
            {
                tcMensajeCopiaSeg = "No ha marcado la opción de realizar copia de seguridad. Es recomendable hacer copia de seguridad de los datos actuales antes de ejecutar el proceso." + Environment.NewLine + Environment.NewLine;
            }

            if (FUNCTIONS._MessageBox("Se van a realizar los siguientes cambios en las longitudes de los campos:" + Environment.NewLine + Environment.NewLine +
                tcInformacionCambios + Environment.NewLine + Environment.NewLine +
                (!string.IsNullOrWhiteSpace(tcNombresCamposAmpliables) ? "Se disminuirá la longitud de los siguientes campos lo cual podría provocar pérdida de datos, asegúrese antes de continuar: " + Environment.NewLine + tcNombresCamposAmpliables + Environment.NewLine : "") +
                "Los cambios afectarán a todas las empresa existentes en el grupo activo '" + DB.DbComunes.Substring(4) + "'." + Environment.NewLine + Environment.NewLine +
                 tcMensajeCopiaSeg +
                "¿Está seguro de ejecutar el proceso de cambio de anchuras especificado?",
                "Cambio de anchura de campos",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, null) == DialogResult.No)
            {
                //no se acepta el aviso y se sale de la función sin realizar el cambio
                return false;
            }
            else
            {
                //se realiza el proceso y por tanto se hace visible la etiqueta de estado
                ewLblEstado.Visible = true;
                return true;
            }
        }
        /// <summary>
        /// Realiza copia de seguridad de los datos actuales de la aplicación
        /// </summary>
        private void realizarCopiaSeg()
        {
            string groupDBActive = FUNCTIONS._Grupo_Actual();
            string tcRutaServidor = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")));
            GrupoEmpresa oGrupo = new GrupoEmpresa(groupDBActive);
            // Without a local backup path configured for the group, the backup goes under the
            // server path in "CopiasegSQL". Otherwise it goes under the group's path in
            // "Actualizacion".
            string tcRutaCopiaSeg = String.IsNullOrWhiteSpace(oGrupo._RutaLocalCopia) ? System.IO.Path.Combine(tcRutaServidor, "CopiasegSQL") : System.IO.Path.Combine(oGrupo._RutaLocalCopia, "Actualizacion");

            var oCopiaseg = new CopiaSeguridad(groupDBActive, tcRutaCopiaSeg, "",
                oGrupo._CopiaReports, oGrupo._CopiaImagenes, oGrupo._CopiaDocumentos, oGrupo._CopiaFacturasElec, 1, false,
                "", "", 1,
                Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe")), DB.VersionSQLServer)
            {
                // The backup covers all fiscal years of the group, not only the active one.
                _Ejercicio = "Todos"
            };

            oCopiaseg._ActualizarEstado += copiaseg__ActualizarEstado;
            oCopiaseg._EjecutarCopia();
        }
        /// <summary>
        /// Evento que muestra el progreso del estado de la copia de seguridad
        /// </summary>
        /// <param name="tcEstado"></param>
        /// <param name="tnPorcentaje"></param>
        /// <param name="tbCopiaCancelada"></param>
        private void copiaseg__ActualizarEstado(string tcEstado, int tnPorcentaje, ref bool tbCopiaCancelada)
        {
            // The label is refreshed explicitly because the backup runs on the UI thread, and the
            // form would not repaint while it works.
            ewLblEstado.Text = "Realizando copia de seguridad. " + tcEstado;
            ewLblEstado.Refresh();
        }
        /// <summary>
        /// Realiza el cambio de anchura de campos para los campos que hemos seleccionado
        /// </summary>
        /// <returns></returns>
        private bool cambiarAnchurasCampos(out string tcMensajeError)
        {
            string tcMensajeCampoOK = "";
            string tcMensajeCampoAnchuraNOOK = "";

            tcMensajeError = "";

            foreach (Campo tiCampo in lstCamposAmpliables.Where(x => x._Sel && x._AnchoNuevo != x._AnchoActual ))
            {
                ewLblEstado.Text = "Cambiando anchura de campo " + tiCampo._Nombre.Trim() + " de " + tiCampo._AnchoActual.ToString().Trim() + " a " + tiCampo._AnchoNuevo.ToString().Trim() + " ...";
                ewLblEstado.Refresh();
                //si hay algún error en el proceso guardamos en un mensaje dicho campo
                if (tiCampo._CambiarAnchura() == false || !string.IsNullOrWhiteSpace( tiCampo._MensajeError ))
                {
                    tcMensajeCampoAnchuraNOOK += tiCampo._Nombre + " " + (!string.IsNullOrWhiteSpace(tiCampo._MensajeError) ? "(" + tiCampo._MensajeError + ")" : "") + Environment.NewLine;
                }
                else
                {
                    tcMensajeCampoOK += tiCampo._Nombre + Environment.NewLine;
                }
            }
            // The status label is hidden before the result message is built, so it does not stay
            // on screen behind the summary dialog.
            ewLblEstado.Visible = false;

            // Nos mostrará en el mensaje los errores producidos si los hay
            if (!string.IsNullOrWhiteSpace(tcMensajeCampoAnchuraNOOK))
            {
                // The list of fields changed without problems is included only when there is at
                // least one such field and at least one failure.
                tcMensajeError = (!string.IsNullOrWhiteSpace(tcMensajeCampoOK) ? "Campos ampliados sin incidencias: " + Environment.NewLine + Environment.NewLine +
                                                                                tcMensajeCampoOK + Environment.NewLine + Environment.NewLine : "") +
                                                                                "Campos ampliados con alguna incidencia: " + Environment.NewLine + Environment.NewLine +
                                                                                tcMensajeCampoAnchuraNOOK;
                return false;
            }
            else
                return true;
        }
        #endregion

        #region Eventos del grid para comprobar cambios, validaciones

        /// <summary>
        /// Se almacena el valor previo que hemos seleccionado en la lista a la que accedemos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewgridCampos_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell dataGridView = ((ewgrid)sender).CurrentCell;
            if (dataGridView == null)
                return;
            // Tag remembers the value the cell had on entry. CellValidating uses it to restore the
            // editor text after rejecting an input.
            dataGridView.Tag = dataGridView.Value;
        }
        /// <summary>
        /// Selecciona si el campo debe ser ampliado, además desbloquea las celdas del grid de longitud y de relleno si el campo está seleccionado
        /// y las bloquea si el campo no está seleccionado. Realizado en CellContentClick para mostrar dicha actualización cuando marca el campo y no cuando pierde el foco
        /// dicho campo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewgridCampos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //si se pulsara la cabecera y no perteneciera a ninguna fila
            if (e.RowIndex == -1)
                return;

            if (ewgridCampos.Columns[e.ColumnIndex].Name.Trim().ToLower() == "_sel")
            {
                // The content click fires before the checkbox value is committed, so the state the
                // user is moving to is the negation of the value the cell holds now. The same
                // value is written back at the end of this block.
                bool tlChecked = !Convert.ToBoolean(ewgridCampos.CurrentCell.Value);
                string tcNombreCampo = Convert.ToString(ewgridCampos.Rows[e.RowIndex].Cells["_Nombre"].Value).Trim();
                ewgridCampos.Rows[e.RowIndex].Cells["_AnchoNuevo"].ReadOnly = (!tlChecked);
                // For FACTURA-COMPRA and OBRA only the length becomes editable. Their padding
                // cells keep whatever read-only state they had, so those fields cannot get padding
                // settings here.
                if (tcNombreCampo != "FACTURA-COMPRA" && tcNombreCampo != "OBRA")
                {
                    ewgridCampos.Rows[e.RowIndex].Cells["_RellenoPosicion"].ReadOnly = (!tlChecked);
                    ewgridCampos.Rows[e.RowIndex].Cells["_RellenoValor"].ReadOnly = (!tlChecked);
                    ewgridCampos.Rows[e.RowIndex].Cells["_RellenoIzqDer"].ReadOnly = (!tlChecked);
                }
                //si no está seleccionado reseteamos el valor de cada campo a sus valores previos
                if (!tlChecked)
                {
                    Campo tiCampoFila = (Campo)ewgridCampos.Rows[e.RowIndex].DataBoundItem;
                    tiCampoFila._AnchoNuevo = tiCampoFila._AnchoActual;
                    tiCampoFila._RellenoValor = tiCampoFila._RellenoValorPrevioEdicion;
                    tiCampoFila._RellenoPosicion = tiCampoFila._RellenoPosicionPrevioEdicion;
                    tiCampoFila._RellenoIzqDer = tiCampoFila._RellenoIzqDerPrevioEdicion;
                }
                // This flips the value directly rather than relying on the grid's own toggle. That
                // way the read-only changes above and the bound value stay consistent within one
                // click.
                ewgridCampos.CurrentCell.Value = !Convert.ToBoolean(ewgridCampos.CurrentCell.Value);
                return;
            }            
        }
        /// <summary>
        /// Validamos, cuando el campo esté seleccionado, que la posición de relleno no supere la nueva longitud menos una posición
        /// y que la nueva anchura no sea inferior a la anchura mínima.
        /// Si el valor que queremos modificar no es válido no nos deja pasar a otra celda del grid hasta que tenga un valor válido.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewgridCampos_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (ewgridCampos.CurrentCell == null)
                return;

            Campo tiCampoFila = (Campo)ewgridCampos.Rows[e.RowIndex].DataBoundItem;

            if (tiCampoFila._Sel == false)
                return;

            // validamos posición de relleno
            if (ewgridCampos.CurrentCell.ColumnIndex == ewgridCampos.Columns["_RellenoPosicion"].Index)
            {
                int liValor = Convert.ToInt32(((ewgrid)sender).CurrentCell.EditedFormattedValue);

                // The last position of a text field is reserved for the terminating null, so
                // padding may start at most at new length minus one. For example, with a new
                // length of 10 the highest valid position is 9.
                if (liValor > tiCampoFila._AnchoNuevo -1) //la posición de relleno de campo no puede superar la longitud del campo menos una posición, por el elemento nulo que hay que poner al final de cada campo para texto .
                {
                    FUNCTIONS._MessageBox("La posición de relleno para el campo " + tiCampoFila._Nombre.Trim().ToUpper() + " que ha seleccionado (" + liValor.ToString().Trim() + ") no puede superar la longitud del campo menos una posición (" + (tiCampoFila._AnchoNuevo - 1).ToString().Trim() + ").",
                        "Cambio de anchura de campos", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                    // Cancelling keeps focus in the cell. The editor text is then reset to the
                    // value stored in Tag by CellEnter, so the user sees the previous value again
                    // instead of the rejected one.
                    e.Cancel = true;
                    ewgridCampos.EditingControl.Text = Convert.ToString(ewgridCampos.CurrentCell.Tag).Trim();
                }
            }
            // validamos ancho
            if (ewgridCampos.CurrentCell.ColumnIndex == ewgridCampos.Columns["_AnchoNuevo"].Index)
            {
                int liValor = Convert.ToInt32(((ewgrid)sender).CurrentCell.EditedFormattedValue);

                // The minimum is a hard limit and cancels the edit. The maximum and shrink checks
                // in CellValidated are only warnings and let the value through.
                if (liValor < tiCampoFila._AnchoMinimo)
                {
                    FUNCTIONS._MessageBox("La nueva anchura del campo " + tiCampoFila._Nombre.Trim().ToUpper() + " que ha seleccionado (" + liValor.ToString().Trim() + ") es inferior a la anchura mínima (" + tiCampoFila._AnchoMinimo.ToString().Trim() + ") definida para el campo." + Environment.NewLine + Environment.NewLine + "No se permite reducir el ancho del campo.",
                        "Cambio de anchura de campos", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                    e.Cancel = true;
                    ewgridCampos.EditingControl.Text = Convert.ToString(ewgridCampos.CurrentCell.Tag).Trim();
                }
            }
        }
        /// <summary>
        /// Avisamos, cuando el campo esté seleccionado, si la nueva anchura supera la anchura máxima aconsejada
        /// o es inferior a la anchura actual, y reiniciamos la posición de relleno si supera la nueva anchura.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewgridCampos_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (ewgridCampos.CurrentCell == null)
                return;

            Campo tiCampoFila = (Campo)ewgridCampos.Rows[e.RowIndex].DataBoundItem;

            if (tiCampoFila._Sel == false)
                return;

            // validamos ancho
            if (ewgridCampos.CurrentCell.ColumnIndex == ewgridCampos.Columns["_AnchoNuevo"].Index)
            {
                // Here the committed Value is read, not EditedFormattedValue, because the edit has
                // already been accepted at this point.
                int valor = Convert.ToInt32(ewgridCampos.CurrentCell.Value);

                if (valor > tiCampoFila._AnchoMaximo)
                {
                    FUNCTIONS._MessageBox("La nueva anchura del campo " + tiCampoFila._Nombre.Trim().ToUpper() + " que ha seleccionado (" + valor.ToString().Trim() + ") es superior a la anchura máxima (" + tiCampoFila._AnchoMaximo.ToString().Trim() + ") aconsejada para el campo." + Environment.NewLine + Environment.NewLine + "No se recomienda una longitud superior a esta anchura máxima, podría tener problemas de visualización de dicho campo tanto en formularios como en informes impresos.",
                        "Cambio de anchura de campos", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                }
                if (valor < tiCampoFila._AnchoActual)
                {
                    FUNCTIONS._MessageBox("La nueva anchura del campo " + tiCampoFila._Nombre.Trim().ToUpper() + " que ha seleccionado (" + valor.ToString().Trim() + ") es inferior a la anchura actual (" + tiCampoFila._AnchoActual.ToString().Trim() + ")." + Environment.NewLine + Environment.NewLine + "No es aconsejable disminuir la anchura de un campo, podría tener pérdida de datos.",
                        "Cambio de anchura de campos", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                }
                // Once the new length is accepted, a padding position beyond it is reset to 0.
                // Note this compares against the length itself, not length minus one as
                // CellValidating does.
                if( valor < tiCampoFila._RellenoPosicion )
                    tiCampoFila._RellenoPosicion = 0;
            }
        }
        /// <summary>
        /// Mostramos por pantalla que campos hemos seleccionado y con que anchura se realizaría el cambio. Usando color verde y letra más gruesa, diferente
        /// a la que ven de forma habitual.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewgridCampos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DataGridViewRow dataGridRow = ewgridCampos.Rows[e.RowIndex];
            Campo tiCampo = (Campo)dataGridRow.DataBoundItem;

            // Si hemos marcado el campo como seleccionado, o la anchura de nuevo y actual son distintas, o la estándar y actual son distintas lo marcamos en otro color y más grueso
            if ((tiCampo._Sel && tiCampo._AnchoNuevo != tiCampo._AnchoActual) || tiCampo._AnchoActual != tiCampo._AnchoEstandar)
            {
                dataGridRow.DefaultCellStyle.Font = new Font(ewgridCampos.DefaultCellStyle.Font.Name, ewgridCampos.DefaultCellStyle.Font.Size + 1, FontStyle.Bold);
                //verde en el caso de que el ancho nuevo sea diferente al actual
                if(tiCampo._AnchoNuevo != tiCampo._AnchoActual)
                    dataGridRow.DefaultCellStyle.ForeColor = Color.FromArgb(0, 127, 100);
                else //negro si la anchura nueva y la actual son iguales
                    dataGridRow.DefaultCellStyle.ForeColor = Color.Black;
            }
            else
            {
                dataGridRow.DefaultCellStyle.Font = new Font(ewgridCampos.DefaultCellStyle.Font.Name, ewgridCampos.DefaultCellStyle.Font.Size);
                dataGridRow.DefaultCellStyle.ForeColor = Color.Black;
            }

            string tcTextoToolTip = "Campo " + tiCampo._Nombre.Trim() + ", ancho estándar: " + tiCampo._AnchoEstandar.ToString().Trim();

            // A limit of 0 means no minimum or maximum is defined, and the tooltip says so instead
            // of showing 0.
            if (tiCampo._AnchoMinimo != 0)
            {
                tcTextoToolTip = tcTextoToolTip + " ancho mínimo: " + tiCampo._AnchoMinimo.ToString().Trim();
            }
            else
            {
                tcTextoToolTip += " ancho mínimo: no especificado";
            }
            if (tiCampo._AnchoMaximo != 0)
            {
                tcTextoToolTip = tcTextoToolTip + " ancho máximo: " + tiCampo._AnchoMaximo.ToString().Trim();
            }
            else
            {
                tcTextoToolTip += " ancho máximo: no especificado";
            }

            dataGridRow.Cells["_Nombre"].ToolTipText = tcTextoToolTip;
        }




        #endregion

        #region EW_INITSISTEMA : Función llamada desde el inicio del proceso, despues del login

        public void _Load()
        {
            CambioAnchuraCampos tiAnchuraCampos = new CambioAnchuraCampos();

            // The grid is bound directly to the list from CambioAnchuraCampos, so edits in the
            // grid change those Campo objects in place.
            lstCamposAmpliables = tiAnchuraCampos._ListaCamposAmpliables;

            configurarGridCampos();
        }

        #endregion
    }
}
