/*
 * Maintenance form for a group of cost types, built on FormMante. A General tab shows the group's
 * associated cost types in an editable grid, which OnLoad hands to the maintenance object's
 * _TipoGastosGrupo. A Facturación tab has a billing-type combo, bound to _TipoFacturacion, and an
 * article field, bound to _ArticuloFac. The article field is enabled only for the Agrupado billing
 * type. Saving requires an article for that type, and cancelling falls back to Desglosado. The
 * lock state computed in _BloquearControles also gates the combo's change handler.
 */
using gardenix.services.Negocio.Mantes;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static gardenix.services.Negocio.Mantes.TipoGastos;

namespace gardenix.services.Visual.Forms
{
    public class frmGrupTipGas : FormMante
    {
        #region Definicion de variables

        /// <summary>
        /// Set from the maintenance state in _BloquearControles and read by the combo's change
        /// handler, so that a value change while locked neither enables nor clears the article
        /// field.
        /// </summary>
        private bool _bBloquearControles = false;

        #endregion

        #region Controles

        private IContainer components = null;
        private ewgrid ewgridTiposGasto;
        public Mantegrid mantegridtipogastos;
        private TabPage tabPageFacturacion;
        private ewlabel ewlabel3;
        private ewcombobox ewComboTipoFacturacion;
        private txtArticulo txtArticuloCosteAgrupado;
        private ewlabel ewlabel2;

        #endregion

        public frmGrupTipGas()
        {
            InitializeComponent();

            ewPanelTituloLineaDetalles._Titulo = "Tipos de coste asociados";

            ewgridTiposGasto.AllowUserToAddRows = false;
            ewgridTiposGasto.ReadOnly = true;

            // Fills the combo before any binding runs, so _Binding can bind SelectedValue to a
            // list that already holds every billing type.
            PrepararTipoFacturacion();

            // Column sizing waits until Shown, when column index 1 of the inner grid must already
            // exist.
            Shown += FrmGrupTipGas_Shown;
        }

        private void FrmGrupTipGas_Shown(object sender, EventArgs e)
        {
            mantegridtipogastos._Grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, then the editable grid is attached to the group's
            // cost-type object so that object can drive the grid's rows.
            base.OnLoad(e);
            ((GrupTipGas)_ewMante)._TipoGastosGrupo._Grid = mantegridtipogastos;

            // Subscribed here rather than in the constructor, so Activated is only handled once
            // the maintenance object is wired.
            Activated += FrmGrupTipGas_Activated;
        }

        private void FrmGrupTipGas_Activated(object sender, EventArgs e)
        {
            // Reloads only in read-only display, so coming back to the form refreshes the record
            // without discarding an edit in progress.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistroSoloLectura)
                _ewMante._Load();
        }

        #region Binding

        private void _ConfigurarGrid()
        {
            using (DataGridViewColumn oCel = ewgridTiposGasto.Columns["CODIGO"])
            {
                oCel.DataPropertyName = "CODIGO";
                oCel.HeaderText = "Código";
                oCel.ToolTipText = "Código tipo coste";
                oCel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                oCel.ValueType = typeof(string);
                oCel.ReadOnly = false;
                oCel.DisplayIndex = 0;
                oCel.Resizable = DataGridViewTriState.True;
            }
            using (DataGridViewColumn oCel = ewgridTiposGasto.Columns["NOMBRE"])
            {
                oCel.DataPropertyName = "NOMBRE";
                oCel.HeaderText = "Nombre";
                oCel.ToolTipText = "Nombre tipo coste";
                oCel.MinimumWidth = 200;
                oCel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                oCel.ValueType = typeof(decimal);
                oCel.ReadOnly = true;
                oCel.DisplayIndex = 1;
                oCel.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        protected override void _Binding()
        {
            base._Binding();
            ewgridTiposGasto.DataSource = ((GrupTipGas)_ewMante)._dtTiposGasto;
            // Columns are configured only when the data source produced them, and _ConfigurarGrid
            // expects both CODIGO and NOMBRE to be present.
            if (ewgridTiposGasto.Columns.Count > 0)
                _ConfigurarGrid();

            // _Binding may run more than once. An existing binding is refreshed with ReadValue
            // instead of being added again, because a second binding on the same property would
            // fail.
            if (ewComboTipoFacturacion.DataBindings["SelectedValue"] != null)
            {
                ewComboTipoFacturacion.DataBindings[0].ReadValue();
            }
            else
                ewComboTipoFacturacion.DataBindings.Add("SelectedValue", _ewMante, "_TipoFacturacion", true);

            // Same reuse rule for the article code bound to _ArticuloFac.
            if (txtArticuloCosteAgrupado.DataBindings["_Codigo"] != null)
                txtArticuloCosteAgrupado.DataBindings[0].ReadValue();
            else
                txtArticuloCosteAgrupado.DataBindings.Add("_Codigo", _ewMante, "_ArticuloFac", true);
        }

        #endregion

        #region Guardar y Cancelar

        protected override bool _Guardar()
        {
            // Example: combo on Agrupado with an article code of "  " trims to empty, so the error
            // is shown on _ArticuloFac, false is returned and the base save never runs.
            if (ewComboTipoFacturacion.SelectedValue is TipoFacturacion facturacion
                && facturacion == TipoFacturacion.Agrupado
                && string.IsNullOrEmpty(txtArticuloCosteAgrupado._Codigo.Trim()))
            {
                //Cuando el tipo de facturación esté en 'Agrupado' el artículo es obligatorio.
                _SetError_OnControl("_ArticuloFac", "Debe informar el artículo para  la facturación agrupada.");
                return false;
            }

            return base._Guardar();
        }

        protected override void _Cancelar()
        {
            // Cancelling from Agrupado with no article puts the combo back to Desglosado before
            // the base cancel runs.
            if (ewComboTipoFacturacion.SelectedValue is TipoFacturacion facturacion
                && facturacion == TipoFacturacion.Agrupado
                && string.IsNullOrEmpty(txtArticuloCosteAgrupado._Codigo.Trim()))
            {
                ewComboTipoFacturacion.SelectedValue = TipoFacturacion.Desglosado;
            }

            base._Cancelar();
        }

        #endregion

        #region Métodos

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // Only Bloqueado and MostrandoRegistroSoloLectura lock the controls, and every other
            // state unlocks them.
            switch (_ewMante._Estado)
            {
                //Si el mant esta bloqueado o empezando a editar no permitir editar el mant.
                case ewMante._EstadosMantenimiento.Bloqueado:
                case ewMante._EstadosMantenimiento.MostrandoRegistroSoloLectura:
                    _bBloquearControles = true;
                    break;

                //Si está añadiendo o editando permitir editar el mant.
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    _bBloquearControles = false;
                    break;

                default:
                    _bBloquearControles = false;
                    break;
            }
            mantegridtipogastos._ReadOnly = _bBloquearControles;
            ewComboTipoFacturacion.Enabled = !_bBloquearControles;
            // Example: in EditandoRegistro with Desglosado selected, the combo is enabled but the
            // article stays disabled.
            txtArticuloCosteAgrupado.Enabled = !_bBloquearControles && ewComboTipoFacturacion.SelectedValue is TipoFacturacion facturacion && facturacion == TipoFacturacion.Agrupado;
        }

        private void PrepararTipoFacturacion()
        {
            // Maps each enum member's description to the member itself. If two members share a
            // description, Add throws.
            Dictionary<string, TipoFacturacion> dict = new Dictionary<string, TipoFacturacion>();

            foreach (TipoFacturacion item in Enum.GetValues(typeof(TipoFacturacion)))
            {
                dict.Add(item.__GetDescription(), item);
            }

            // Key and Value are the KeyValuePair properties, so SelectedValue is the
            // TipoFacturacion itself, which is what the "is TipoFacturacion" checks rely on.
            ewComboTipoFacturacion.DisplayMember = "Key";
            ewComboTipoFacturacion.ValueMember = "Value";
            ewComboTipoFacturacion.DataSource = dict.ToList();
        }

        #endregion

        #region Eventos

        private void ewComboTipoFacturacion_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!_bBloquearControles)
            {
                //El artículo solo puede ser informado si el modo de facturación es 'Agrupado'.
                if (ewComboTipoFacturacion.SelectedValue is TipoFacturacion facturacion
                    && facturacion == TipoFacturacion.Agrupado)
                    txtArticuloCosteAgrupado.Enabled = true;
                else
                {
                    // Leaving Agrupado clears the code, so a non-grouped billing type is not left
                    // holding an article.
                    txtArticuloCosteAgrupado._Codigo = string.Empty;
                    txtArticuloCosteAgrupado.Enabled = false;
                }
            }
        }

        #endregion

        #region Diseño

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released here, and the base class handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the Facturación tab to the inherited page control, placing tpGeneral at index 0. It
        /// puts the hidden ewgridTiposGasto underneath mantegridtipogastos on the General tab.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle estiloCeldas = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmGrupTipGas));
            ewgridTiposGasto = new ewgrid();
            mantegridtipogastos = new Mantegrid();
            tabPageFacturacion = new TabPage();
            ewlabel3 = new ewlabel();
            ewComboTipoFacturacion = new ewcombobox();
            txtArticuloCosteAgrupado = new txtArticulo();
            ewlabel2 = new ewlabel();
            ewtcCodigoNombre.SuspendLayout();
            tabPageCodigoNombre.SuspendLayout();
            ewtcPaginas.SuspendLayout();
            tpGeneral.SuspendLayout();
            _oToolStripContainer.SuspendLayout();
            ewPanelTituloLineaDetalles.SuspendLayout();
            ((ISupportInitialize)_oErrorProvider).BeginInit();
            ((ISupportInitialize)ewgridTiposGasto).BeginInit();
            tabPageFacturacion.SuspendLayout();
            SuspendLayout();
            //
            // _btBrowser
            //
            _btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            _btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            _btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            _btBrowser.FlatAppearance.BorderSize = 0;
            //
            // ewtextboxNombre
            //
            ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            //
            // ewtextboxCodigo
            //
            ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            //
            // ewtcCodigoNombre
            //
            ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            //
            // ewtcPaginas
            //
            ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            ewtcPaginas.Controls.Add(tabPageFacturacion);
            ewtcPaginas.Size = new Size(637, 229);
            ewtcPaginas.Controls.SetChildIndex(tabPageFacturacion, 0);
            ewtcPaginas.Controls.SetChildIndex(tpGeneral, 0);
            //
            // tpGeneral
            //
            tpGeneral.Controls.Add(ewgridTiposGasto);
            tpGeneral.Controls.Add(mantegridtipogastos);
            tpGeneral.Size = new Size(629, 197);
            tpGeneral.Text = "Tipos de coste asociados";
            //
            // _oToolStripContainer
            //
            _oToolStripContainer.ContentPanel.Size = new Size(637, 401);
            //
            // ewPanelTituloLineaDetalles
            //
            ewPanelTituloLineaDetalles._Panel.Size = new Size(623, 22);
            ewPanelTituloLineaDetalles.Size = new Size(623, 22);
            //
            // ewgridTiposGasto
            //
            ewgridTiposGasto._BackgroundColor = SystemColors.Window;
            ewgridTiposGasto.BackgroundColor = SystemColors.Window;
            ewgridTiposGasto.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            estiloCeldas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCeldas.BackColor = SystemColors.Window;
            estiloCeldas.Font = new Font("Segoe UI", 8.25F);
            estiloCeldas.ForeColor = SystemColors.WindowText;
            estiloCeldas.SelectionBackColor = SystemColors.Highlight;
            estiloCeldas.SelectionForeColor = SystemColors.HighlightText;
            estiloCeldas.WrapMode = DataGridViewTriState.False;
            ewgridTiposGasto.DefaultCellStyle = estiloCeldas;
            ewgridTiposGasto.EnableHeadersVisualStyles = false;
            ewgridTiposGasto.Font = new Font("Segoe UI", 9.5F);
            ewgridTiposGasto.Location = new Point(6, 17);
            ewgridTiposGasto.Name = "ewgridTiposGasto";
            ewgridTiposGasto.RowHeadersVisible = false;
            ewgridTiposGasto.Size = new Size(615, 162);
            ewgridTiposGasto.TabIndex = 0;
            ewgridTiposGasto.Visible = false;
            //
            // mantegridtipogastos
            //
            mantegridtipogastos._Anadir_Location = new Point(0, 0);
            mantegridtipogastos._Anadir_Text = "Añadir";
            mantegridtipogastos._Anadir_Tooltip = "";
            mantegridtipogastos._Borrar_Location = new Point(82, 221);
            mantegridtipogastos._Borrar_Text = "Borrar";
            mantegridtipogastos._Borrar_Tooltip = "";
            mantegridtipogastos._CurrentCel = null;
            mantegridtipogastos._Insertar_Text = "Insertar";
            mantegridtipogastos._Insertar_Tooltip = "";
            mantegridtipogastos._InsertarConIntro = true;
            mantegridtipogastos._ManteTRel = null;
            mantegridtipogastos._MostrarBrowMante = false;
            mantegridtipogastos._ReadOnly = false;
            mantegridtipogastos._RecuadroVisible = true;
            mantegridtipogastos._Tactil = false;
            mantegridtipogastos._Texto_Borrar_Registro = "";
            mantegridtipogastos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            mantegridtipogastos.Location = new Point(4, 3);
            mantegridtipogastos.Name = "mantegridtipogastos";
            mantegridtipogastos.Size = new Size(622, 191);
            mantegridtipogastos.TabIndex = 4;
            //
            // tabPageFacturacion
            //
            tabPageFacturacion.BackColor = SystemColors.Control;
            tabPageFacturacion.Controls.Add(ewlabel3);
            tabPageFacturacion.Controls.Add(ewComboTipoFacturacion);
            tabPageFacturacion.Controls.Add(txtArticuloCosteAgrupado);
            tabPageFacturacion.Controls.Add(ewlabel2);
            tabPageFacturacion.Location = new Point(4, 28);
            tabPageFacturacion.Name = "tabPageFacturacion";
            tabPageFacturacion.Size = new Size(629, 197);
            tabPageFacturacion.TabIndex = 1;
            tabPageFacturacion.Text = "Facturación";
            //
            // ewlabel3
            //
            ewlabel3._Localizacion = LocalizacionOpcion.Si;
            ewlabel3.AutoSize = true;
            ewlabel3.Font = new Font("Segoe UI", 9.5F);
            ewlabel3.Location = new Point(13, 17);
            ewlabel3.Name = "ewlabel3";
            ewlabel3.Size = new Size(97, 17);
            ewlabel3.TabIndex = 16;
            ewlabel3.Text = "Tipos de coste:";
            //
            // ewComboTipoFacturacion
            //
            ewComboTipoFacturacion._ErrorValidation = false;
            ewComboTipoFacturacion._Localizacion = LocalizacionOpcion.Si;
            ewComboTipoFacturacion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            ewComboTipoFacturacion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            ewComboTipoFacturacion.BackColor = SystemColors.Window;
            ewComboTipoFacturacion.DropDownStyle = ComboBoxStyle.DropDownList;
            ewComboTipoFacturacion.Font = new Font("Segoe UI", 9.5F);
            ewComboTipoFacturacion.ForeColor = SystemColors.ControlText;
            ewComboTipoFacturacion.FormattingEnabled = true;
            ewComboTipoFacturacion.Location = new Point(147, 13);
            ewComboTipoFacturacion.Name = "ewComboTipoFacturacion";
            ewComboTipoFacturacion.Size = new Size(131, 24);
            ewComboTipoFacturacion.TabIndex = 15;
            ewComboTipoFacturacion.SelectedValueChanged += new EventHandler(ewComboTipoFacturacion_SelectedValueChanged);
            //
            // txtArticuloCosteAgrupado
            //
            txtArticuloCosteAgrupado._Alto_Despleg_Combo = 106;
            txtArticuloCosteAgrupado._Ancho_Despleg_Combo = 197;
            txtArticuloCosteAgrupado._AnchoCombo = 0;
            txtArticuloCosteAgrupado._Autoload_Mante_FirstValue = false;
            txtArticuloCosteAgrupado._Browser_Titulo = "Listado de artículos";
            txtArticuloCosteAgrupado._CaracterAncho = ' ';
            txtArticuloCosteAgrupado._Consultar_Usuario_Seleccion_Multiple = true;
            txtArticuloCosteAgrupado._CrearManteSiCodigoNoExiste = true;
            txtArticuloCosteAgrupado._Font = new Font("Segoe UI", 9.5F);
            txtArticuloCosteAgrupado._ListaTodosCodigos = (List<string>)resources.GetObject("txtArticuloCosteAgrupado._ListaTodosCodigos");
            txtArticuloCosteAgrupado._MensajeNoSePuedeCrear = "El código no es válido.";
            txtArticuloCosteAgrupado._Mostrar_Mensaje = true;
            txtArticuloCosteAgrupado._PermitirFiltradoAutomaticoTextoParcial = true;
            txtArticuloCosteAgrupado._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtArticuloCosteAgrupado._Valor_Vacio = true;
            txtArticuloCosteAgrupado.Font = new Font("Segoe UI", 9.5F);
            txtArticuloCosteAgrupado.Location = new Point(147, 47);
            txtArticuloCosteAgrupado.Margin = new Padding(2);
            txtArticuloCosteAgrupado.Name = "txtArticuloCosteAgrupado";
            txtArticuloCosteAgrupado.Size = new Size(330, 25);
            txtArticuloCosteAgrupado.TabIndex = 13;
            //
            // ewlabel2
            //
            ewlabel2._Localizacion = LocalizacionOpcion.Si;
            ewlabel2.AutoSize = true;
            ewlabel2.Font = new Font("Segoe UI", 9.5F);
            ewlabel2.Location = new Point(13, 51);
            ewlabel2.Name = "ewlabel2";
            ewlabel2.Size = new Size(129, 17);
            ewlabel2.TabIndex = 14;
            ewlabel2.Text = "Concepto facturable:";
            //
            // frmGrupTipGas
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(637, 434);
            Name = "frmGrupTipGas";
            Text = "Mantenimiento de Grupo Tipo Coste";
            Controls.SetChildIndex(_oToolStripContainer, 0);
            ewtcCodigoNombre.ResumeLayout(false);
            tabPageCodigoNombre.ResumeLayout(false);
            tabPageCodigoNombre.PerformLayout();
            ewtcPaginas.ResumeLayout(false);
            tpGeneral.ResumeLayout(false);
            _oToolStripContainer.ResumeLayout(false);
            _oToolStripContainer.PerformLayout();
            ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((ISupportInitialize)_oErrorProvider).EndInit();
            ((ISupportInitialize)ewgridTiposGasto).EndInit();
            tabPageFacturacion.ResumeLayout(false);
            tabPageFacturacion.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
