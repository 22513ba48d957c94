/*
 * Provides the communications tab of an entity maintenance screen. It has two sub-tabs: one lists
 * the communications already sent and the recipient groups, and the other sets email and letter
 * blocking with dates and observations. The constructor stores the maintenance object in _ewMante.
 * ConstructorVarios then builds the history grid columns, fills the group labels and attaches the
 * groups grid. _Binding links the controls to entity properties and loads the history and group
 * data. _BloquearControles sets editability from the read-only flag, and for accounting accounts
 * also from the account type and maintenance state. The two CheckedChanged handlers keep each
 * blocking date in step with its checkbox while a record is edited or created.
 */
using System;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.db;
using brinoria.objetos.UserControls;
using brinoria.formul.UserControls;

using CallaBex.S50.Comunicados.Negocio.Clases;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public partial class PaginaEntidadComunicados : PaginaManteBase, brinoria.interficies.ITabMante
    {
        /// <summary>Nos indica si tenemos que bloquearle a el usuario la posibilidad de modificar parámetro(True).</summary>
        public bool _FromCuentasContables;

        #region Propiedades
        /// <summary>
        /// Reads the code straight from _ewMante, so it needs the maintenance object to be assigned
        /// first.
        /// </summary>
        public string _Codigo { get { return this._ewMante._Codigo; } }
        public brinoria.interficies.IManteEntidadComunicados _Entidad
        {
            // This is a hard cast, so an _ewMante that does not implement IManteEntidadComunicados
            // throws InvalidCastException on every use of _Entidad.
            get { return (brinoria.interficies.IManteEntidadComunicados)_ewMante; }
        }
        #endregion // Propiedades

        /// <summary>
        /// ConstructorVarios runs only if the base class already provides a maintenance object;
        /// otherwise the control is left with just its designer layout.
        /// </summary>
        public PaginaEntidadComunicados()
        {
           InitializeComponent();
            if (this._ewMante != null)
                ConstructorVarios();
        }
        /// <summary>
        /// Control events are wired and the entity and form are stored only at run time, not inside
        /// the designer.
        /// </summary>
        public PaginaEntidadComunicados(ewMante toEntidad, brinoria.formul.FormBase toForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                // eventos de los controles
                this.eventosControles();

                this._ewMante = toEntidad;
                this._oForm = toForm;                
            }

            // Runs after _ewMante is assigned, because ConstructorVarios reads _Entidad and
            // _Entidad casts _ewMante.
            ConstructorVarios();
        }

        private void ConstructorVarios()
        {
            #region Grupos Comunicados
            // Only entities of type Usuarios show the group labels, which stay hidden as set in
            // InitializeComponent for every other type.
            if (this._Entidad._TipoEntidad == TipoDestinatarios.Usuarios)
            {
                String lcCodigoGrupo = GrupoEmpresa._CodigoGrupoActual().ToString().Trim();
                // The value returned by DB.SQLValor for the current group code is trimmed and
                // shown after that code.
                string grupoZallaViaSys = DB.SQLValor("GRUPOSEMP", "CODIGO", lcCodigoGrupo, "NOMBRE", "ZALLAVIASYS").ToString().Trim();
                // The chained assignment gives both tabs the same text. For example, group code
                // "01" with value "Central" gives "Configuración de comunicados del grupo: 01
                // Central".
                this.lblGrupoComunicados.Text = this.lblGrupoBloqueo.Text = "Configuración de comunicados del grupo: " + lcCodigoGrupo + " " + grupoZallaViaSys;
                this.lblGrupoComunicados.Visible = this.lblGrupoBloqueo.Visible = true;
            }

            #region GRID Historico
            // The columns are defined here, before _Binding assigns the DataSource. With
            // AutoGenerateColumns off, only these columns will display data.
            this.LoadGridHistorial();
            #endregion GRID Historico

            // The groups collection is linked to mtgGrupos only if it has no grid yet, so a grid
            // that is already attached is never replaced.
            GrupoDestEntidadComunicados lolistGrupos = _Entidad._GrupoDestinatariosComunicados;
            if (lolistGrupos._Grid == null)
                lolistGrupos._Grid = this.mtgGrupos;
            #endregion
        }

        /// <summary>
        /// The incoming flag is overwritten for accounting accounts. Client or supplier accounts
        /// become editable only while editing or entering a new record. Any other account is forced
        /// read-only whatever the caller passed.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // Contabilidad: Lo más rápido es comprobar si el control del cual se instancia esta pestaña es de 
            // un control de cuenta, así no hay que ir cambiando en los demás controles.
            if (_ewMante is brinoria.contabilidad.Cuenta)
            {
                //Si la cuenta contable no es cliente ni proveedor, porque los comunicados solo son para tipos cliente y proveedor
                // desabilitamos todos los controles de la pestaña
                if (((brinoria.contabilidad.Cuenta)_ewMante)._Nivel3._Cliente || ((brinoria.contabilidad.Cuenta)_ewMante)._Nivel3._Proveedor)
                    llReadOnlyPaginas = !GetEnabled();
                else
                    llReadOnlyPaginas = true;
            }

            // Both sub-tabs receive the same final flag.
            this.BloquearControlesPaginaBloqueos(llReadOnlyPaginas);
            this.BloquearControlesPaginaComunicacionesGrupos(llReadOnlyPaginas);
        }
        /// <summary>
        /// Property names are passed as strings and must match the property names on _ewMante. The
        /// method then stores the list from FunctionsComu.HistorialComunicadosEntidad on the entity
        /// and uses it as the history grid's source. Last, it loads the recipient groups through
        /// the collection attached in ConstructorVarios.
        /// </summary>
        public override void _Binding()
        {
            // Bloqueo de comunicados
            bindearControlPropiedadMante(this.ewchNoComuEma, _ewMante, "Checked", "_NoComunicadoEmail");
            bindearControlPropiedadMante(this.txtFechaBloqNoComuEma, _ewMante, "Value", "_FechaBloqComunicadoEmail");
            bindearControlPropiedadMante(this.ewchNoComuCarta, _ewMante, "Checked", "_NoComunicadoCarta");
            bindearControlPropiedadMante(this.txtFechaBloqNoComuCarta, _ewMante, "Value", "_FechaBloqComunicadoCarta");
            bindearControlPropiedadMante(this.ewtxtObserNoComu, _ewMante, "Text", "_NoComunicadoObserv");
            // Comunicaciones y grupos
            //  - Etiqueta
            this.bindearControlPropiedadMante(this.txtEtiqueta, this._ewMante, "Text", "_EtiquetaComunicados");

            #region GRID Comunicados enviados
            // Carga los comunicados enviados a la entidad
            gridHistorico.DataSource = this._Entidad._HistorialComunicados = FunctionsComu.HistorialComunicadosEntidad(_Codigo);
            #endregion GRID Comunicados enviados

            #region GRID Grupos
            // Carga los datos grupos del destinatario 
            this._Entidad._GrupoDestinatariosComunicados._Load();
            #endregion GRID Grupos
        }

        #region MÉTODOS PRIVADOS
        /// <summary>
        /// This returns true only while editing or entering a new record. Showing, waiting and any
        /// other state yield false.
        /// </summary>
        private bool GetEnabled()
        {
            // Any state not listed in the switch keeps this default of false.
            bool enabled = false;
            switch (this._ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    enabled = false;
                    break;
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    enabled = true;
                    break;
            }

            return enabled;
        }

        /// <summary>Establece las propiedades del grid GridHistorico.</summary>
        private void LoadGridHistorial()
        {
            // Clearing the columns first means a second call rebuilds the set and does not append
            // duplicate columns.
            this.gridHistorico.Columns.Clear();
            // Each DataPropertyName below must match a property of the history items, or that
            // column stays empty.
            this.gridHistorico.AutoGenerateColumns = false;
            var colTipoEnvio = new Mantegrid.ewDataGridViewTextBoxColumn();
            {
                colTipoEnvio.Name = "TipoEnvio";
                colTipoEnvio.HeaderText = "Tipo envío";
                colTipoEnvio.DataPropertyName = "TipoEnvio";
                colTipoEnvio.ValueType = typeof(string);
                colTipoEnvio.Visible = true;
                colTipoEnvio.ReadOnly = true;
                colTipoEnvio.Width = 100;
                colTipoEnvio.ToolTipText = "Tipo de envío del comunicado";
                this.gridHistorico.Columns.Add(colTipoEnvio);
            }
            var colCodigo = new Mantegrid.ewDataGridViewTextBoxColumn();
            {
                colCodigo.Name = "Codigo";
                colCodigo.HeaderText = "Código";
                colCodigo.DataPropertyName = "Codigo";
                colCodigo.ValueType = typeof(string);
                colCodigo.Visible = true;
                colCodigo.ReadOnly = true;
                colCodigo.Width = 75;
                colCodigo.ToolTipText = "Código del comunicado";
                this.gridHistorico.Columns.Add(colCodigo);
            }
            var colNombre = new Mantegrid.ewDataGridViewTextBoxColumn();
            {
                colNombre.Name = "Nombre";
                colNombre.HeaderText = "Nombre";
                colNombre.DataPropertyName = "Nombre";
                colNombre.ValueType = typeof(string);
                colNombre.Visible = true;
                colNombre.ReadOnly = true;
                colNombre.Width = 150;
                colNombre.ToolTipText = "Nombre del comunicado";
                // Nombre takes up the leftover width; every other column keeps its fixed width.
                colNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.gridHistorico.Columns.Add(colNombre);
            }
            var colAsunto = new Mantegrid.ewDataGridViewTextBoxColumn();
            {
                colAsunto.Name = "Asunto";
                colAsunto.HeaderText = "Asunto";
                colAsunto.DataPropertyName = "Asunto";
                colAsunto.ValueType = typeof(string);
                colAsunto.Visible = true;
                colAsunto.ReadOnly = true;
                colAsunto.Width = 150;
                colAsunto.ToolTipText = "Asunto del comunicado";
                this.gridHistorico.Columns.Add(colAsunto);
            }
            var colDestino = new Mantegrid.ewDataGridViewTextBoxColumn();
            {
                colDestino.Name = "Destino";
                colDestino.HeaderText = "Destino";
                colDestino.DataPropertyName = "Destino";
                colDestino.ValueType = typeof(string);
                colDestino.Visible = true;
                colDestino.ReadOnly = true;
                colDestino.Width = 200;
                colDestino.ToolTipText = "Email o dirección destino del comunicado";
                this.gridHistorico.Columns.Add(colDestino);
            }
            // The last-sent date uses the calendar column type and holds DateTime values rather
            // than strings.
            var colFechaUltEnvio = new Mantegrid.CalendarColumn();
            {
                colFechaUltEnvio.Name = "Fecha";
                colFechaUltEnvio.HeaderText = "Último envío";
                colFechaUltEnvio.DataPropertyName = "Fecha";
                colFechaUltEnvio.ValueType = typeof(DateTime);
                colFechaUltEnvio.Visible = true;
                colFechaUltEnvio.ReadOnly = true;
                colFechaUltEnvio.Width = 90;
                colFechaUltEnvio.ToolTipText = "Fecha del último envío del comunicado";
                this.gridHistorico.Columns.Add(colFechaUltEnvio);
            }
        }

        #region Funciones para bloquear / desbloquear controles
        /// <summary>Bloquea o desbloquea los controles de la página de datos de comunicados y grupos a los que pertenece la entidad.</summary>
        private void BloquearControlesPaginaComunicacionesGrupos(bool tlReadOnlyPaginas)
        {
            // The view button stays enabled even in read-only mode, because opening a
            // communication does not change the entity.
            this.btVerComunicado.Enabled = true;
            // gridHistorico only receives the flag here, while each of its columns is set ReadOnly
            // in LoadGridHistorial.
            this.gridHistorico.ReadOnly = tlReadOnlyPaginas;
            this.mtgGrupos._ReadOnly = tlReadOnlyPaginas;
            this.txtEtiqueta.ReadOnly = tlReadOnlyPaginas;
        }

        /// <summary>Bloquea o desbloquea los controles de la página de datos de bloqueos de comunicados.</summary>
        private void BloquearControlesPaginaBloqueos(bool tlReadOnlyPaginas)
        {
            // ewchNoComuEma
            this.ewchNoComuEma.Enabled = !tlReadOnlyPaginas;
            // The email date picker is enabled only when three things hold: the checkbox is
            // enabled, the entity has a non-blank code, and a blocking date already exists. For
            // example, an existing record with _FechaBloqComunicadoEmail null keeps the picker
            // disabled until the checkbox handler turns it on.
            if (this.ewchNoComuEma.Enabled==true)
            {
                if (!string.IsNullOrWhiteSpace(this._Codigo))
                    this.txtFechaBloqNoComuEma.Enabled = this._Entidad._FechaBloqComunicadoEmail != null;
                else
                    this.txtFechaBloqNoComuEma.Enabled = false;
            }
            else
                this.txtFechaBloqNoComuEma.Enabled = false;

            // ewchNoComuCarta
            this.ewchNoComuCarta.Enabled = !tlReadOnlyPaginas;
            if (this.ewchNoComuCarta.Enabled == true)
            {
                // The letter date picker follows the same three conditions, using
                // _FechaBloqComunicadoCarta.
                if (!string.IsNullOrWhiteSpace(this._Codigo))
                    this.txtFechaBloqNoComuCarta.Enabled = this._Entidad._FechaBloqComunicadoCarta != null;
                else
                    this.txtFechaBloqNoComuCarta.Enabled = false;
            }
            else
                this.txtFechaBloqNoComuCarta.Enabled = false;

            // ewtxtObserNoComu
            this.ewtxtObserNoComu.ReadOnly = tlReadOnlyPaginas;
        }
        #endregion Funciones para bloquear / desbloquear controles
        #endregion MÉTODOS PRIVADOS

        #region EVENTOS
        /// <summary>
        /// Does nothing unless the checkbox is enabled and the record is being edited or entered
        /// new. Checking the box sets today's date only when the picker was disabled, so an
        /// existing blocking date is never reset. Unchecking clears the date to null and blanks the
        /// picker.
        /// </summary>
        private void ewchNoComuEma_CheckedChanged(object sender, EventArgs e)
        {
            brinoria.objetos.ewcheckbox lewcheckbox = (brinoria.objetos.ewcheckbox)sender;
            if (lewcheckbox.Enabled == true)
            {
                if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro ||
                    this._ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    if (lewcheckbox.Checked && !this.txtFechaBloqNoComuEma.Enabled)
                    {
                        this.txtFechaBloqNoComuEma.Enabled = true;
                        txtFechaBloqNoComuEma.SetCustomFormat(brinoria.objetos.ewdatetimebase.TypeFormat.DATE);
                        _Entidad._FechaBloqComunicadoEmail = DateTime.Today;
                    }
                    else if (!lewcheckbox.Checked && this.txtFechaBloqNoComuEma.Enabled)
                    {
                        this.txtFechaBloqNoComuEma.Enabled = false;
                        txtFechaBloqNoComuEma.SetCustomFormatEmpty();
                        _Entidad._FechaBloqComunicadoEmail = null;
                    }
                    // The entity value was changed directly, so the picker is refreshed from it to
                    // show the new date or the empty format.
                    actualizarControlVisualConValorDeNegocio(txtFechaBloqNoComuEma);
                }
            }
        }

        /// <summary>
        /// Works the same as the email handler, but uses the letter picker and
        /// _FechaBloqComunicadoCarta.
        /// </summary>
        private void ewchNoComuCarta_CheckedChanged(object sender, EventArgs e)
        {
            brinoria.objetos.ewcheckbox lewcheckbox = (brinoria.objetos.ewcheckbox)sender;
            if (lewcheckbox.Enabled == true)
            {
                if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro ||
                    this._ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    if (lewcheckbox.Checked && !this.txtFechaBloqNoComuCarta.Enabled)
                    {
                        this.txtFechaBloqNoComuCarta.Enabled = true;
                        this.txtFechaBloqNoComuCarta.SetCustomFormat(brinoria.objetos.ewdatetimebase.TypeFormat.DATE);
                        _Entidad._FechaBloqComunicadoCarta = DateTime.Today;
                    }
                    else if (!lewcheckbox.Checked && this.txtFechaBloqNoComuCarta.Enabled)
                    {
                        this.txtFechaBloqNoComuCarta.Enabled = false;
                        txtFechaBloqNoComuCarta.SetCustomFormatEmpty();
                        _Entidad._FechaBloqComunicadoCarta = null;
                    }
                    actualizarControlVisualConValorDeNegocio(txtFechaBloqNoComuCarta);
                }
            }
        }

        /// <summary>
        /// Does nothing without a current cell. Otherwise it opens the COMUNICA maintenance form on
        /// the code read from the current row.
        /// </summary>
        private void btVerComunicado_Click(object sender, EventArgs e)
        {
            if (this.gridHistorico.CurrentCell != null)
            {
                brinoria.botones.btMante btManteComunicados = new brinoria.botones.btMante();
                btManteComunicados._Form = "COMUNICA";
                // The code is taken from the row that owns the current cell, so any selected cell
                // in that row gives the same code.
                btManteComunicados._Codigo = Convert.ToString(this.gridHistorico.CurrentCell.OwningRow.Cells["codigo"].Value);
                btManteComunicados.PerformClick();
            }
        }

        /// <summary>
        /// Because this handler is attached and empty, grid data errors are swallowed instead of
        /// showing the default DataGridView error dialog.
        /// </summary>
        private void gridHistorico_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        #endregion EVENTOS
    }
}
