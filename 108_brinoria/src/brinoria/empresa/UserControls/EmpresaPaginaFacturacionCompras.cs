/*
 * Provides the purchase-invoicing settings page of the company maintenance form: a due-date basis
 * combo, an SII billing-period warning checkbox and a _Contaco checkbox, bound to Empresa
 * properties. The parameterized constructor fills the combo and, in _lSage50 mode, sets the SII
 * tooltip. _BloquearControles then decides which controls are editable, and _Binding connects them
 * to the company in _ewMante or resets them when it has no code.
 */
using CallaBex.FaceB2B.Interfaces;
using CallaBex.SII.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.empresa.UserControls
{
    public class EmpresaPaginaFacturacionCompras : PaginaManteBase, ITabMante
    {
        /// <summary>
        /// Records the last read-only flag given to _BloquearControles.
        /// </summary>
        private bool _lReadOnly = false;

        private IContainer components;
        private ewToolTip ewToolTipCfg;
        private ewpanel ewpanelFacturacionCompras;
        private ewPanelTitulo ewPanelTituloFactComprasVarios;
        private ewlabel ewlabel117;
        private ewcheckbox ewcheckboxAvisosSIIC;
        private ewcombobox cmbCalcularVencimientosFecha;
        private ewcheckbox ewcheckboxContaco;

        /// <summary>
        /// Direct cast, so _ewMante must hold an Empresa or be null; _BloquearControles and
        /// _Binding read the company through it.
        /// </summary>
        public Empresa _oEmpresa
        {
            get { return (Empresa)_ewMante; }
        }

        /// <summary>
        /// 25/10/2024. Propiedad que devuelve el código de empresa.
        /// </summary>
        /// <returns>Propiedad de solo lectura.</returns>
        public String _Empresa
        {
            get
            {
                return _ewMante._Codigo;
            }
        }


        #region CONSTRUCTORES

        /// <summary>
        /// 26/05/2016
        /// Constructor vacío
        /// </summary>
        public EmpresaPaginaFacturacionCompras()
        {
            // Llamada necesaria para el diseñador.
            InitializeComponent();
        }

        /// <summary>
        /// 26/05/2016
        /// Constructor con parámetros
        /// </summary>
        public EmpresaPaginaFacturacionCompras(ewMante toEmpresa, FormBase loForm = null)
        {
            // Llamada necesaria para el diseñador.
            InitializeComponent();

            // constructorVarios does not touch _oForm, so the null default is accepted here.
            if (!this.DesignMode)
            {
                eventosControles();
                _ewMante = toEmpresa;
                _oForm = loForm;
                constructorVarios();
            }
        }
        #endregion CONSTRUCTORES

        #region MÉTODOS
        private void constructorVarios()
        {
            loadCalculoVencimiento(cmbCalcularVencimientosFecha);

            if (_lSage50)
            {
                ewToolTipCfg.SetToolTip(ewcheckboxAvisosSIIC, "Al activar esta opción se mostrará en el widget de listado de facturas de compra una nueva columna con los días restantes hasta llegar a la fecha máxima de facturación");
            }
        }

        /// <summary>
        /// Asignación de eventos de los controles
        /// </summary>
        protected override void eventosControles()
        {

        }

        /// <summary>
        /// ValueMember is id, so SelectedValue is the string "1", "2" or "3"; "1" is the default
        /// that _Binding sets.
        /// </summary>
        private void loadCalculoVencimiento(ewcombobox toCombo)
        {
            DataTable loDt = new DataTable();
            loDt.Columns.Add("id");
            loDt.Columns.Add("nombre");

            loDt.Rows.Add("1", "Factura");
            loDt.Rows.Add("2", "Contabilización");
            loDt.Rows.Add("3", "Operación");

            toCombo.ValueMember = "id";
            toCombo.DisplayMember = "nombre";
            toCombo.DataSource = loDt;
            toCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        }


        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;

            cmbCalcularVencimientosFecha.Enabled = !llReadOnlyPaginas;

            if (llReadOnlyPaginas)
            {
                ewcheckboxAvisosSIIC.Enabled = false;
            }
            else
            {
                // With a form, the SII box needs both the company's _SII flag and Completo access:
                // _SII true with any other level gives false. With no form, only _SII counts.
                if (_oForm != null)
                {
                    ewcheckboxAvisosSIIC.Enabled = _oEmpresa._SII && (_oForm._NivelAcceso == _TiposAccesosPantalla.Completo);
                }
                else
                {
                    ewcheckboxAvisosSIIC.Enabled = _oEmpresa._SII;
                }
            }

            // Contaco follows the read-only flag alone.
            ewcheckboxContaco.Enabled = !llReadOnlyPaginas;
        }


        /// <summary>
        /// 26/05/2016
        /// Función para implementar el Binding de control con la variable en BD
        /// </summary>
        public override void _Binding()
        {
            // Cleared first so that a repeated call does not add a second binding for the same
            // property, which WinForms rejects.
            cmbCalcularVencimientosFecha.DataBindings.Clear();

            ewcheckboxAvisosSIIC.DataBindings.Clear();
            ewcheckboxContaco.DataBindings.Clear();

            // A null, empty or whitespace-only code such as "  " takes the else branch, so the
            // controls get defaults and stay unbound.
            if (!String.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                cmbCalcularVencimientosFecha.DataBindings.Add("SelectedValue", _oEmpresa, "_CalcularVencimientosFechaOperacionCompras", true);

                ewcheckboxAvisosSIIC.DataBindings.Add("Checked", _oEmpresa, "_SIIAvisosCompras", true);
                ewcheckboxContaco.DataBindings.Add("Checked", _oEmpresa, "_Contaco", true);
            }
            else
            {
                cmbCalcularVencimientosFecha.SelectedValue = "1";

                ewcheckboxAvisosSIIC.Checked = false;
                ewcheckboxContaco.Checked = false;
            }
        }



        /// <summary>
        /// 02/06/2016. Función para obtener los datos de la página de "Empresa"
        /// </summary>
        /// <param name="tcNombreDato">Nombre del dato</param>
        /// <returns>Dato</returns>
        public override System.Object _ObtenerDato(String tcNombreDato)
        {
            // The single case only breaks, so every name returns null.
            switch (tcNombreDato)
            {
                case "NmbreDatoConsultar":
                    break;
            }

            return null;
        }

        #endregion MÉTODOS

        /// <summary>
        /// Disposes the designer component container when disposing, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The fill-docked panel holds the title strip, label, combo and both checkboxes, and
        /// layout stays suspended until they are all added.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanelFacturacionCompras = new ewpanel();
            this.ewcheckboxContaco = new ewcheckbox();
            this.ewPanelTituloFactComprasVarios = new ewPanelTitulo();
            this.ewlabel117 = new ewlabel();
            this.cmbCalcularVencimientosFecha = new ewcombobox();
            this.ewcheckboxAvisosSIIC = new ewcheckbox();
            this.ewToolTipCfg = new ewToolTip();
            this.ewpanelFacturacionCompras.SuspendLayout();
            this.ewPanelTituloFactComprasVarios.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelFacturacionCompras
            // 
            this.ewpanelFacturacionCompras.Controls.Add(this.ewcheckboxContaco);
            this.ewpanelFacturacionCompras.Controls.Add(this.ewPanelTituloFactComprasVarios);
            this.ewpanelFacturacionCompras.Controls.Add(this.ewlabel117);
            this.ewpanelFacturacionCompras.Controls.Add(this.cmbCalcularVencimientosFecha);
            this.ewpanelFacturacionCompras.Controls.Add(this.ewcheckboxAvisosSIIC);
            this.ewpanelFacturacionCompras.Dock = DockStyle.Fill;
            this.ewpanelFacturacionCompras.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelFacturacionCompras.Location = new Point(3, 3);
            this.ewpanelFacturacionCompras.Name = "ewpanelFacturacionCompras";
            this.ewpanelFacturacionCompras.Size = new Size(540, 124);
            this.ewpanelFacturacionCompras.TabIndex = 0;
            // 
            // ewcheckboxContaco
            // 
            this.ewcheckboxContaco._DescripcionError = "";
            this.ewcheckboxContaco._DescripcionOpcional = null;
            this.ewcheckboxContaco._EditMode = false;
            this.ewcheckboxContaco._EsOpcionalConfigUser = false;
            this.ewcheckboxContaco._GuardarEnSettings = false;
            this.ewcheckboxContaco._OpcionConfiguracion = "";
            this.ewcheckboxContaco._PermitirConfigUser = true;
            this.ewcheckboxContaco._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcheckboxContaco._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcheckboxContaco._UsuarioPermiteConfigUser = false;
            this.ewcheckboxContaco.AutoSize = true;
            this.ewcheckboxContaco.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxContaco.Location = new Point(30, 91);
            this.ewcheckboxContaco.Name = "ewcheckboxContaco";
            this.ewcheckboxContaco.Size = new Size(324, 21);
            this.ewcheckboxContaco.TabIndex = 18;
            this.ewcheckboxContaco.Text = "Contabilizar automáticamente al facturar albaranes";
            this.ewcheckboxContaco.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloFactComprasVarios
            // 
            this.ewPanelTituloFactComprasVarios._Panel.Location = new Point(0, 0);
            this.ewPanelTituloFactComprasVarios._Panel.Name = "_Panel";
            this.ewPanelTituloFactComprasVarios._Panel.Size = new Size(501, 22);
            this.ewPanelTituloFactComprasVarios._Panel.TabIndex = 1;
            this.ewPanelTituloFactComprasVarios._Titulo = "Varios";
            this.ewPanelTituloFactComprasVarios.AllowDrop = true;
            this.ewPanelTituloFactComprasVarios.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelTituloFactComprasVarios.BackColor = SystemColors.Control;
            this.ewPanelTituloFactComprasVarios.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFactComprasVarios.Location = new Point(19, 0);
            this.ewPanelTituloFactComprasVarios.Margin = new Padding(0);
            this.ewPanelTituloFactComprasVarios.Name = "ewPanelTituloFactComprasVarios";
            this.ewPanelTituloFactComprasVarios.Size = new Size(501, 26);
            this.ewPanelTituloFactComprasVarios.TabIndex = 10;
            this.ewPanelTituloFactComprasVarios.TabStop = false;
            // 
            // ewlabel117
            // 
            this.ewlabel117._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabel117.AutoSize = true;
            this.ewlabel117.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel117.Location = new Point(27, 34);
            this.ewlabel117.Name = "ewlabel117";
            this.ewlabel117.Size = new Size(210, 17);
            this.ewlabel117.TabIndex = 17;
            this.ewlabel117.Text = "Calcular vencimientos según fecha:";
            // 
            // cmbCalcularVencimientosFecha
            // 
            this.cmbCalcularVencimientosFecha._DescripcionError = "";
            this.cmbCalcularVencimientosFecha._DescripcionOpcional = null;
            this.cmbCalcularVencimientosFecha._EditMode = false;
            this.cmbCalcularVencimientosFecha._ErrorValidation = false;
            this.cmbCalcularVencimientosFecha._EsOpcionalConfigUser = false;
            this.cmbCalcularVencimientosFecha._Localizacion = LocalizacionOpcion.Bottom;
            this.cmbCalcularVencimientosFecha._PermitirConfigUser = true;
            this.cmbCalcularVencimientosFecha._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.cmbCalcularVencimientosFecha._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.cmbCalcularVencimientosFecha._UsuarioPermiteConfigUser = false;
            this.cmbCalcularVencimientosFecha.BackColor = SystemColors.Window;
            this.cmbCalcularVencimientosFecha.Font = new Font("Segoe UI", 9.5F);
            this.cmbCalcularVencimientosFecha.ForeColor = SystemColors.WindowText;
            this.cmbCalcularVencimientosFecha.FormattingEnabled = true;
            this.cmbCalcularVencimientosFecha.Items.AddRange(new object[] {
            "Factura",
            "Contabilización",
            "Operación"});
            this.cmbCalcularVencimientosFecha.Location = new Point(243, 30);
            this.cmbCalcularVencimientosFecha.Name = "cmbCalcularVencimientosFecha";
            this.cmbCalcularVencimientosFecha.Size = new Size(141, 24);
            this.cmbCalcularVencimientosFecha.TabIndex = 15;
            // 
            // ewcheckboxAvisosSIIC
            // 
            this.ewcheckboxAvisosSIIC._DescripcionError = "";
            this.ewcheckboxAvisosSIIC._DescripcionOpcional = null;
            this.ewcheckboxAvisosSIIC._EditMode = false;
            this.ewcheckboxAvisosSIIC._EsOpcionalConfigUser = false;
            this.ewcheckboxAvisosSIIC._GuardarEnSettings = false;
            this.ewcheckboxAvisosSIIC._OpcionConfiguracion = "";
            this.ewcheckboxAvisosSIIC._PermitirConfigUser = true;
            this.ewcheckboxAvisosSIIC._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcheckboxAvisosSIIC._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcheckboxAvisosSIIC._UsuarioPermiteConfigUser = false;
            this.ewcheckboxAvisosSIIC.AutoSize = true;
            this.ewcheckboxAvisosSIIC.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxAvisosSIIC.Location = new Point(30, 64);
            this.ewcheckboxAvisosSIIC.Name = "ewcheckboxAvisosSIIC";
            this.ewcheckboxAvisosSIIC.Size = new Size(227, 21);
            this.ewcheckboxAvisosSIIC.TabIndex = 16;
            this.ewcheckboxAvisosSIIC.Text = "Avisos de periodos de facturación";
            this.ewcheckboxAvisosSIIC.UseVisualStyleBackColor = true;
            // 
            // EmpresaPaginaFacturacionCompras
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewpanelFacturacionCompras);
            this.Name = "EmpresaPaginaFacturacionCompras";
            this.Padding = new Padding(3);
            this.Size = new Size(546, 130);
            this.ewpanelFacturacionCompras.ResumeLayout(false);
            this.ewpanelFacturacionCompras.PerformLayout();
            this.ewPanelTituloFactComprasVarios.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
