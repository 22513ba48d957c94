/*
 * A WinForms tab page for editing an amortisation record's accounting accounts, amortisation type
 * and accounting and tax percentages. _Binding attaches each of the seven editors to a property of
 * extensionMante on the first call and only re-reads the values on later calls. _BloquearControles
 * turns editing on or off for all of them together, and a cancelled subscription always forces
 * read-only. extensionMante must be set before _Binding runs, and only the second constructor sets
 * it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.botones;
using System.Drawing;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.interficies;
using brinoria.ewbase;
using System.Collections.Generic;
using gardenix.amortiza;


namespace gardenix.amortiza.Visual.UserControls
{
    public class amortizaCUENTASCONTABLES : UserControl, ITabMante
    {
        /// <summary>
        /// The data source for every binding in _Binding. It stays null when the parameterless
        /// constructor is used.
        /// </summary>
        public _ExtensionMante extensionMante;
        /// <summary>
        /// Refreshed from the AMORTIZA object on each _BloquearControles call, so it always
        /// reflects the current subscription state.
        /// </summary>
        bool _lBajaSuscripcion = false;
        /// <summary>
        /// Read once from the global variable "wc_empresa" when the control is built.
        /// </summary>
        string cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));

        private System.ComponentModel.IContainer components = null;
        private ewlabel ewlabel4;
        private ewlabel ewlabel3;
        private ewlabel ewlabel2;
        private ewlabel ewlabel1;
        private ewlabel ewlabel5;
        private ewlabel ewlabel6;
        private ewlabel ewlabel7;
        private txtCuentaContable txtCuentaInmovilizado;
        private txtCuentaContable txtCuentaPerdidaInmovilizado;
        private txtCuentaContable txtCuentaDotacionAmort;
        private txtCuentaContable txtCuentaAmortAcumulada;
        private txttipoamor txtTipoAmort;
        private ewnumericupdown ewnuPorcentajeContable;
        private ewnumericupdown ewnuPorcentajeFiscal;

        #region Constructor y overloads

        public amortizaCUENTASCONTABLES()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Use this constructor whenever the control will be bound, because it provides the source
        /// object that _Binding needs.
        /// </summary>
        public amortizaCUENTASCONTABLES(Negocio.Mantes.ManteExtCContablesamortiza _extensionMante)
        {
            InitializeComponent();
            extensionMante = _extensionMante;
        }
        #endregion

        #region Metodos de la interficie

        public ewMante _ewMante
        {
            get;
            set;
        }

        //Método en el que se realizan los Bindings
        public void _Binding()
        {
            // Calling Add a second time for the same property would throw. So when a binding
            // already exists, the first binding is re-read from extensionMante instead. The last
            // argument, true, turns on formatting so the decimal converts to and from the text.
            if (ewnuPorcentajeFiscal.DataBindings["Text"] != null)
            {
                ewnuPorcentajeFiscal.DataBindings[0].ReadValue();
            }
            else
            {
                ewnuPorcentajeFiscal.DataBindings.Add("Text", extensionMante, "_PORFISC", true);
            }

            if (ewnuPorcentajeContable.DataBindings["Text"] != null)
            {
                ewnuPorcentajeContable.DataBindings[0].ReadValue();
            }
            else
            {
                ewnuPorcentajeContable.DataBindings.Add("Text", extensionMante, "_PORCONT", true);
            }

            // The account editors bind their _Codigo property rather than Text. The hidden
            // txtCuentaInmovilizado is still bound to _CUENTA.
            if (txtCuentaInmovilizado.DataBindings["_Codigo"] != null)
            {
                txtCuentaInmovilizado.DataBindings[0].ReadValue();
            }
            else
            {
                txtCuentaInmovilizado.DataBindings.Add("_Codigo", extensionMante, "_CUENTA", true);
            }

            if (txtCuentaPerdidaInmovilizado.DataBindings["_Codigo"] != null)
            {
                txtCuentaPerdidaInmovilizado.DataBindings[0].ReadValue();
            }
            else
            {
                txtCuentaPerdidaInmovilizado.DataBindings.Add("_Codigo", extensionMante, "_PERDIDA", true);
            }

            if (txtCuentaDotacionAmort.DataBindings["_Codigo"] != null)
            {
                txtCuentaDotacionAmort.DataBindings[0].ReadValue();
            }
            else
            {
                txtCuentaDotacionAmort.DataBindings.Add("_Codigo", extensionMante, "_GASTOS", true);
            }

            if (txtCuentaAmortAcumulada.DataBindings["_Codigo"] != null)
            {
                txtCuentaAmortAcumulada.DataBindings[0].ReadValue();
            }
            else
            {
                txtCuentaAmortAcumulada.DataBindings.Add("_Codigo", extensionMante, "_ACUMULADA", true);
            }

            if (txtTipoAmort.DataBindings["_Codigo"] != null)
            {
                txtTipoAmort.DataBindings[0].ReadValue();
            }
            else
            {
                txtTipoAmort.DataBindings.Add("_Codigo", extensionMante, "_TIPOAMOR", true);
            }
        }

      //Método en el que se realizan los estados editable y no editables dependiendo del RO recibido y de la baja de la suscripción
        public void _BloquearControles(Boolean tlReadOnly)
        {
            // Overrides the caller's flag. For example, with tlReadOnly false and _BajaSuscripcion
            // true, all seven editors end up disabled.
            _lBajaSuscripcion = AMORTIZA._Get_Objeto_Amortiza()._BajaSuscripcion;
            if (_lBajaSuscripcion)
                tlReadOnly = true;

            
            // Enabled is the inverse of tlReadOnly, so one flag governs every editor, including
            // the hidden one.
            ewnuPorcentajeContable.Enabled = !tlReadOnly;
            ewnuPorcentajeFiscal.Enabled = !tlReadOnly;
            txtCuentaAmortAcumulada.Enabled = !tlReadOnly;
            txtCuentaDotacionAmort.Enabled = !tlReadOnly;
            txtCuentaInmovilizado.Enabled = !tlReadOnly;
            txtCuentaPerdidaInmovilizado.Enabled = !tlReadOnly;
            txtTipoAmort.Enabled = !tlReadOnly;
        }

        #endregion Metodos de la interficie

        #region Diseñador

        /// <summary>
        /// Disposes the designer's component container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and EndInit bracket the numeric editors so DecimalPlaces and Value are applied
        /// together. Each code editor's list of codes is loaded from the control's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(amortizaCUENTASCONTABLES));
            this.ewlabel4 = new ewlabel();
            this.ewlabel3 = new ewlabel();
            this.ewlabel2 = new ewlabel();
            this.ewlabel1 = new ewlabel();
            this.ewlabel5 = new ewlabel();
            this.ewlabel6 = new ewlabel();
            this.ewlabel7 = new ewlabel();
            this.txtCuentaInmovilizado = new txtCuentaContable();
            this.txtCuentaPerdidaInmovilizado = new txtCuentaContable();
            this.txtCuentaDotacionAmort = new txtCuentaContable();
            this.txtCuentaAmortAcumulada = new txtCuentaContable();
            this.ewnuPorcentajeContable = new ewnumericupdown();
            this.ewnuPorcentajeFiscal = new ewnumericupdown();
            this.txtTipoAmort = new txttipoamor();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuPorcentajeContable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuPorcentajeFiscal)).BeginInit();
            this.SuspendLayout();
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(30, 90);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(144, 17);
            this.ewlabel4.TabIndex = 3;
            this.ewlabel4.Text = "Cta. Amort. Acumulada:";
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(30, 59);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(132, 17);
            this.ewlabel3.TabIndex = 2;
            this.ewlabel3.Text = "Cta. Dotacion Amort.:";
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(30, 28);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(124, 17);
            this.ewlabel2.TabIndex = 1;
            this.ewlabel2.Text = "Cta. Pérdida Inmov.:";
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(30, 195);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(110, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Cta. Inmovilizado:";
            this.ewlabel1.Visible = false;
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(30, 121);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(117, 17);
            this.ewlabel5.TabIndex = 4;
            this.ewlabel5.Text = "Tipo Amortización:";
            // 
            // ewlabel6
            // 
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(30, 152);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(128, 17);
            this.ewlabel6.TabIndex = 5;
            this.ewlabel6.Text = "Porcentaje Contable:";
            // 
            // ewlabel7
            // 
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(287, 152);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(42, 17);
            this.ewlabel7.TabIndex = 6;
            this.ewlabel7.Text = "Fiscal:";
            // 
            // txtCuentaInmovilizado
            // 
            this.txtCuentaInmovilizado._Alto_Despleg_Combo = 106;
            this.txtCuentaInmovilizado._Ancho_Despleg_Combo = 197;
            this.txtCuentaInmovilizado._AnchoCombo = 0;
            this.txtCuentaInmovilizado._Autoload_Mante_FirstValue = false;
            this.txtCuentaInmovilizado._CaracterAncho = ' ';
            this.txtCuentaInmovilizado._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaInmovilizado._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaInmovilizado._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaInmovilizado._ListaTodosCodigos")));
            this.txtCuentaInmovilizado._Mostrar_Mensaje = true;
            this.txtCuentaInmovilizado._Tipo_Visual = default(ewtxtcodlabel._Tipos_Visuales);
            this.txtCuentaInmovilizado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaInmovilizado.Location = new System.Drawing.Point(193, 190);
            this.txtCuentaInmovilizado.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaInmovilizado.Name = "txtCuentaInmovilizado";
            this.txtCuentaInmovilizado.Size = new System.Drawing.Size(330, 25);
            this.txtCuentaInmovilizado.TabIndex = 7;
            this.txtCuentaInmovilizado.Visible = false;
            // 
            // txtCuentaPerdidaInmovilizado
            // 
            this.txtCuentaPerdidaInmovilizado._Alto_Despleg_Combo = 106;
            this.txtCuentaPerdidaInmovilizado._Ancho_Despleg_Combo = 197;
            this.txtCuentaPerdidaInmovilizado._AnchoCombo = 0;
            this.txtCuentaPerdidaInmovilizado._Autoload_Mante_FirstValue = false;
            this.txtCuentaPerdidaInmovilizado._CaracterAncho = ' ';
            this.txtCuentaPerdidaInmovilizado._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaPerdidaInmovilizado._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaPerdidaInmovilizado._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaPerdidaInmovilizado._ListaTodosCodigos")));
            this.txtCuentaPerdidaInmovilizado._Mostrar_Mensaje = true;
            this.txtCuentaPerdidaInmovilizado._Tipo_Visual = default(ewtxtcodlabel._Tipos_Visuales);
            this.txtCuentaPerdidaInmovilizado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaPerdidaInmovilizado.Location = new System.Drawing.Point(193, 24);
            this.txtCuentaPerdidaInmovilizado.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaPerdidaInmovilizado.Name = "txtCuentaPerdidaInmovilizado";
            this.txtCuentaPerdidaInmovilizado.Size = new System.Drawing.Size(330, 25);
            this.txtCuentaPerdidaInmovilizado.TabIndex = 1;
            // 
            // txtCuentaDotacionAmort
            // 
            this.txtCuentaDotacionAmort._Alto_Despleg_Combo = 106;
            this.txtCuentaDotacionAmort._Ancho_Despleg_Combo = 197;
            this.txtCuentaDotacionAmort._AnchoCombo = 0;
            this.txtCuentaDotacionAmort._Autoload_Mante_FirstValue = false;
            this.txtCuentaDotacionAmort._CaracterAncho = ' ';
            this.txtCuentaDotacionAmort._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaDotacionAmort._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaDotacionAmort._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaDotacionAmort._ListaTodosCodigos")));
            this.txtCuentaDotacionAmort._Mostrar_Mensaje = true;
            this.txtCuentaDotacionAmort._Tipo_Visual = default(ewtxtcodlabel._Tipos_Visuales);
            this.txtCuentaDotacionAmort.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaDotacionAmort.Location = new System.Drawing.Point(193, 56);
            this.txtCuentaDotacionAmort.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaDotacionAmort.Name = "txtCuentaDotacionAmort";
            this.txtCuentaDotacionAmort.Size = new System.Drawing.Size(330, 25);
            this.txtCuentaDotacionAmort.TabIndex = 2;
            // 
            // txtCuentaAmortAcumulada
            // 
            this.txtCuentaAmortAcumulada._Alto_Despleg_Combo = 106;
            this.txtCuentaAmortAcumulada._Ancho_Despleg_Combo = 197;
            this.txtCuentaAmortAcumulada._AnchoCombo = 0;
            this.txtCuentaAmortAcumulada._Autoload_Mante_FirstValue = false;
            this.txtCuentaAmortAcumulada._CaracterAncho = ' ';
            this.txtCuentaAmortAcumulada._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaAmortAcumulada._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaAmortAcumulada._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaAmortAcumulada._ListaTodosCodigos")));
            this.txtCuentaAmortAcumulada._Mostrar_Mensaje = true;
            this.txtCuentaAmortAcumulada._Tipo_Visual = default(ewtxtcodlabel._Tipos_Visuales);
            this.txtCuentaAmortAcumulada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaAmortAcumulada.Location = new System.Drawing.Point(193, 88);
            this.txtCuentaAmortAcumulada.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaAmortAcumulada.Name = "txtCuentaAmortAcumulada";
            this.txtCuentaAmortAcumulada.Size = new System.Drawing.Size(330, 25);
            this.txtCuentaAmortAcumulada.TabIndex = 3;
            // 
            // ewnuPorcentajeContable
            // 
            this.ewnuPorcentajeContable._ErrorValidation = false;
            this.ewnuPorcentajeContable._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewnuPorcentajeContable._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnuPorcentajeContable._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewnuPorcentajeContable._ReadOnly = false;
            this.ewnuPorcentajeContable._SelectOnEntry = false;
            this.ewnuPorcentajeContable._Tooltip = "";
            this.ewnuPorcentajeContable.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuPorcentajeContable.Location = new System.Drawing.Point(193, 150);
            this.ewnuPorcentajeContable.Name = "ewnuPorcentajeContable";
            this.ewnuPorcentajeContable.Size = new System.Drawing.Size(77, 24);
            this.ewnuPorcentajeContable.TabIndex = 5;
            this.ewnuPorcentajeContable.DecimalPlaces = 2;
            this.ewnuPorcentajeContable.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewnuPorcentajeFiscal
            // 
            this.ewnuPorcentajeFiscal._ErrorValidation = false;
            this.ewnuPorcentajeFiscal._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewnuPorcentajeFiscal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnuPorcentajeFiscal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewnuPorcentajeFiscal._ReadOnly = false;
            this.ewnuPorcentajeFiscal._SelectOnEntry = false;
            this.ewnuPorcentajeFiscal._Tooltip = "";
            this.ewnuPorcentajeFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuPorcentajeFiscal.Location = new System.Drawing.Point(335, 150);
            this.ewnuPorcentajeFiscal.Name = "ewnuPorcentajeFiscal";
            this.ewnuPorcentajeFiscal.Size = new System.Drawing.Size(77, 24);
            this.ewnuPorcentajeFiscal.TabIndex = 6;
            this.ewnuPorcentajeFiscal.DecimalPlaces = 2;
            this.ewnuPorcentajeFiscal.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // txtTipoAmort
            // 
            this.txtTipoAmort._Alto_Despleg_Combo = 106;
            this.txtTipoAmort._Ancho_Despleg_Combo = 197;
            this.txtTipoAmort._AnchoCombo = 0;
            this.txtTipoAmort._Autoload_Mante_FirstValue = false;
            this.txtTipoAmort._CaracterAncho = ' ';
            this.txtTipoAmort._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoAmort._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoAmort._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoAmort._ListaTodosCodigos")));
            this.txtTipoAmort._Mostrar_Mensaje = true;
            this.txtTipoAmort._Tipo_Visual = default(ewtxtcodlabel._Tipos_Visuales);
            this.txtTipoAmort.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoAmort.Location = new System.Drawing.Point(193, 120);
            this.txtTipoAmort.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoAmort.Name = "txtTipoAmort";
            this.txtTipoAmort.Size = new System.Drawing.Size(330, 25);
            this.txtTipoAmort.TabIndex = 4;
            // 
            // amortizaCUENTASCONTABLES
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewnuPorcentajeFiscal);
            this.Controls.Add(this.ewnuPorcentajeContable);
            this.Controls.Add(this.txtTipoAmort);
            this.Controls.Add(this.txtCuentaAmortAcumulada);
            this.Controls.Add(this.txtCuentaDotacionAmort);
            this.Controls.Add(this.txtCuentaPerdidaInmovilizado);
            this.Controls.Add(this.txtCuentaInmovilizado);
            this.Controls.Add(this.ewlabel7);
            this.Controls.Add(this.ewlabel6);
            this.Controls.Add(this.ewlabel5);
            this.Controls.Add(this.ewlabel4);
            this.Controls.Add(this.ewlabel3);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabel1);
            this.Name = "amortizaCUENTASCONTABLES";
            this.Size = new System.Drawing.Size(601, 238);
            ((System.ComponentModel.ISupportInitialize)(this.ewnuPorcentajeContable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuPorcentajeFiscal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Diseñador
    }
}
