/*
 * A Windows Forms page for editing a tax type. It shows two account-code fields bound to
 * properties of the maintenance object (_ewMante) for non-deductible input tax accounts. The
 * second field and its title appear only when FUNCTIONS._UtilizaCriterioCaja() returns true. The
 * parameterized constructor must assign _ewMante before _Binding runs, because the bindings target
 * that object. _BloquearControles toggles read-only on both fields, and _ActualizarLiteralesIVA
 * rewrites both labels with a given tax name.
 */
using System;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.functions;
using Unity;
using Unity.Resolution;

namespace brinoria.formul.UserControls
{
	public class TipoIvaPaginaProrrata : PaginaManteBase, brinoria.interficies.ITabMante
	{
        private bool _lReadOnly;
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewpanel ewpanelGeneral;
        private brinoria.objetos.UserControls.ewPanelTitulo ewpanelTituloDatosGenerales;
        private brinoria.objetos.UserControls.ewPanelTitulo ewpanelTituloCriterio;
        private brinoria.objetos.ewpanel ewpanelCriterioCaja;
        private brinoria.txtbox.UserControls.txtCuenta txt_PENDEDSOP;
        private brinoria.objetos.ewlabel ewlbl_PENDEDSOP;
        private brinoria.objetos.ewpanel ewpanelDatosGenerales;
        private brinoria.txtbox.UserControls.txtCuenta txtCta_iv_sop;
        private brinoria.objetos.ewlabel ewLabelCta_iv_sop;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        /// <summary>
        /// Evaluated once per instance, before either constructor body runs; a later change to the
        /// setting does not affect an existing page.
        /// </summary>
        private bool _bCriterioCaja = functions.FUNCTIONS._UtilizaCriterioCaja();
        private string _cIVA = "IVA";
        /// <summary>
        /// Casting fails with InvalidCastException if the constructor received an ewMante that is
        /// not a TipoIVA.
        /// </summary>
        public TipoIVA _oTipoIva { get { return (TipoIVA)_ewMante; } }
        public string _TipoIva { get { return _ewMante._Codigo; } }

        public TipoIvaPaginaProrrata()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Constructor de la página de prorrata del tipo de IVA
		/// </summary>
		/// <param name="toTipoIva">Clase tipo de IVA</param>
		/// <param name="loForm">Formulario</param>
		public TipoIvaPaginaProrrata(ewMante toTipoIva, FormBase loForm = null)
		{
			InitializeComponent();
			if (!DesignMode)
			{
				eventosControles();
				// Set here, outside design mode only, so that _Binding and _oTipoIva have a
				// target.
				_ewMante = toTipoIva;
				_oForm = loForm;
				constructorVarios();
			}
		}

        /// <summary>
        /// Constructor de tipos iva de prorrata
        /// </summary>
        private void constructorVarios()
        {
            if (!DesignMode)
            {
                ewpanelTituloCriterio.Visible = _bCriterioCaja;
                ewpanelCriterioCaja.Visible = _bCriterioCaja;
            }
        }

        #region Eventos

        /// <summary>
        /// Eventos de los controles
        /// </summary>
        protected override void eventosControles()
        {
        }

        #endregion

        #region MÉTODOS PÚBLICOS

        /// <summary>
        /// Método para bloquear los controles para la visualización en modo lectura en la página.
        /// </summary>
        /// <param name="llReadOnlyPaginas"></param>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;
            txtCta_iv_sop._ReadOnly = llReadOnlyPaginas;
            txt_PENDEDSOP._ReadOnly = llReadOnlyPaginas;
        }

        /// <summary>
        /// Método para enlazar los datos del tipo de IVA con los controles de la página.
        /// </summary>
        public override void _Binding()
        {
            txtCta_iv_sop.DataBindings.Clear();
            // The page clears the bindings before adding them, so repeated calls work; WinForms
            // throws ArgumentException when a second binding is added for the same property.
            txtCta_iv_sop.DataBindings.Add("_Codigo", _ewMante, "_Cta_IVA_Sop_Nodeduc");
            txt_PENDEDSOP.DataBindings.Clear();
            txt_PENDEDSOP.DataBindings.Add("_Codigo", _ewMante, "_Pendedsop_Nodeduc");
        }

        /// <summary>
        /// Método para obtener datos
        /// </summary>
        /// <param name="tcNombreDato"></param>
        /// <returns></returns>
        public override Object _ObtenerDato(string tcNombreDato)
        {
            // Returns null for every name, so this page exposes no values through this call.
            return null;
        }

        /// <summary>
        /// Método que actualiza los textos de las etiquetas referentes al IVA
        /// </summary>
        public void _ActualizarLiteralesIVA(string lcIVA)
        {
            _cIVA = lcIVA;
            // For example, passing "IVA" restores the designer texts "Cta. IVA soportado no
            // deducible:" and the matching pending-accrual label.
            ewLabelCta_iv_sop.Text = "Cta. " + _cIVA + " soportado no deducible:";
            ewlbl_PENDEDSOP.Text = "Cta. " + _cIVA + " soportado no deducible pendiente devengo:";
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a one-column table with four rows: the two title rows are fixed at 28 pixels and
        /// the two field panels size to their content. Each account list is loaded from the form's
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipoIvaPaginaProrrata));
            this.ewpanelGeneral = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelTituloDatosGenerales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCriterioCaja = new brinoria.objetos.ewpanel();
            this.txt_PENDEDSOP = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlbl_PENDEDSOP = new brinoria.objetos.ewlabel();
            this.ewpanelTituloCriterio = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosGenerales = new brinoria.objetos.ewpanel();
            this.txtCta_iv_sop = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewLabelCta_iv_sop = new brinoria.objetos.ewlabel();
            this.ewpanelGeneral.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanelTituloDatosGenerales.SuspendLayout();
            this.ewpanelCriterioCaja.SuspendLayout();
            this.ewpanelTituloCriterio.SuspendLayout();
            this.ewpanelDatosGenerales.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelGeneral
            // 
            this.ewpanelGeneral.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewpanelGeneral.Name = "ewpanelGeneral";
            this.ewpanelGeneral.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.ewpanelGeneral.Size = new System.Drawing.Size(679, 262);
            this.ewpanelGeneral.TabIndex = 2;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.AutoSize = true;
            this.ewtablelayoutpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelTituloDatosGenerales, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelCriterioCaja, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelTituloCriterio, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelDatosGenerales, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(10, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 4;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(659, 262);
            this.ewtablelayoutpanel1.TabIndex = 52;
            // 
            // ewpanelTituloDatosGenerales
            // 
            this.ewpanelTituloDatosGenerales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTituloDatosGenerales._Panel.Name = "_Panel";
            this.ewpanelTituloDatosGenerales._Panel.Size = new System.Drawing.Size(669, 38);
            this.ewpanelTituloDatosGenerales._Panel.TabIndex = 1;
            this.ewpanelTituloDatosGenerales._Titulo = "Iva soportado (prorrata)";
            this.ewpanelTituloDatosGenerales.AllowDrop = true;
            this.ewpanelTituloDatosGenerales.BackColor = System.Drawing.SystemColors.Control;
            this.ewpanelTituloDatosGenerales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTituloDatosGenerales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelTituloDatosGenerales.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTituloDatosGenerales.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTituloDatosGenerales.Name = "ewpanelTituloDatosGenerales";
            this.ewpanelTituloDatosGenerales.Size = new System.Drawing.Size(659, 28);
            this.ewpanelTituloDatosGenerales.TabIndex = 40;
            // 
            // ewpanelCriterioCaja
            // 
            this.ewpanelCriterioCaja.Controls.Add(this.txt_PENDEDSOP);
            this.ewpanelCriterioCaja.Controls.Add(this.ewlbl_PENDEDSOP);
            this.ewpanelCriterioCaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCriterioCaja.Location = new System.Drawing.Point(3, 140);
            this.ewpanelCriterioCaja.Name = "ewpanelCriterioCaja";
            this.ewpanelCriterioCaja.Size = new System.Drawing.Size(653, 75);
            this.ewpanelCriterioCaja.TabIndex = 51;
            // 
            // txt_PENDEDSOP
            // 
            this.txt_PENDEDSOP._Alto_Despleg_Combo = 106;
            this.txt_PENDEDSOP._Ancho_Despleg_Combo = 197;
            this.txt_PENDEDSOP._AnchoCombo = 0;
            this.txt_PENDEDSOP._Autoload_Mante_FirstValue = false;
            this.txt_PENDEDSOP._Browser_Campo_Predet = "NOMBRE";
            this.txt_PENDEDSOP._Browser_Campos = "CODIGO,NOMBRE";
            this.txt_PENDEDSOP._Browser_Clave = "CODIGO";
            this.txt_PENDEDSOP._Browser_Database = "GESTION";
            this.txt_PENDEDSOP._Browser_Tabla = "CUENTAS";
            this.txt_PENDEDSOP._Browser_Titulo = "Listado de cuentas";
            this.txt_PENDEDSOP._Browser_Titulos_Campos = "Código,Nombre";
            this.txt_PENDEDSOP._CaracterAncho = ' ';
            this.txt_PENDEDSOP._Clave = "CODIGO";
            this.txt_PENDEDSOP._Consultar_Usuario_Seleccion_Multiple = true;
            this.txt_PENDEDSOP._CrearManteSiCodigoNoExiste = true;
            this.txt_PENDEDSOP._Database = "GESTION";
            this.txt_PENDEDSOP._Expandir = true;
            this.txt_PENDEDSOP._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt_PENDEDSOP._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txt_PENDEDSOP._ListaTodosCodigos")));
            this.txt_PENDEDSOP._Mante = "CUENTAS";
            this.txt_PENDEDSOP._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txt_PENDEDSOP._Mostrar_Mensaje = true;
            this.txt_PENDEDSOP._Nombre = "NOMBRE";
            this.txt_PENDEDSOP._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txt_PENDEDSOP._Relleno = '0';
            this.txt_PENDEDSOP._Tabla = "CUENTAS";
            this.txt_PENDEDSOP._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txt_PENDEDSOP._Valor_Vacio = true;
            this.txt_PENDEDSOP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt_PENDEDSOP.Location = new System.Drawing.Point(20, 32);
            this.txt_PENDEDSOP.Margin = new System.Windows.Forms.Padding(2);
            this.txt_PENDEDSOP.Name = "txt_PENDEDSOP";
            this.txt_PENDEDSOP.Size = new System.Drawing.Size(613, 25);
            this.txt_PENDEDSOP.TabIndex = 49;
            // 
            // ewlbl_PENDEDSOP
            // 
            this.ewlbl_PENDEDSOP.AutoSize = true;
            this.ewlbl_PENDEDSOP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbl_PENDEDSOP.Location = new System.Drawing.Point(17, 7);
            this.ewlbl_PENDEDSOP.Name = "ewlbl_PENDEDSOP";
            this.ewlbl_PENDEDSOP.Size = new System.Drawing.Size(318, 17);
            this.ewlbl_PENDEDSOP.TabIndex = 53;
            this.ewlbl_PENDEDSOP.Text = "Cta. IVA soportado no deducible pendiente devengo:";
            // 
            // ewpanelTituloCriterio
            // 
            this.ewpanelTituloCriterio._Panel.AllowDrop = true;
            this.ewpanelTituloCriterio._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTituloCriterio._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTituloCriterio._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTituloCriterio._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewpanelTituloCriterio._Panel.Name = "_Panel";
            this.ewpanelTituloCriterio._Panel.Size = new System.Drawing.Size(659, 28);
            this.ewpanelTituloCriterio._Panel.TabIndex = 1;
            this.ewpanelTituloCriterio._Titulo = "Criterio de caja (prorrata)";
            this.ewpanelTituloCriterio.AllowDrop = true;
            this.ewpanelTituloCriterio.BackColor = System.Drawing.SystemColors.Control;
            this.ewpanelTituloCriterio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTituloCriterio.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelTituloCriterio.Location = new System.Drawing.Point(0, 109);
            this.ewpanelTituloCriterio.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTituloCriterio.Name = "ewpanelTituloCriterio";
            this.ewpanelTituloCriterio.Size = new System.Drawing.Size(659, 28);
            this.ewpanelTituloCriterio.TabIndex = 41;
            // 
            // ewpanelDatosGenerales
            // 
            this.ewpanelDatosGenerales.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatosGenerales.Controls.Add(this.txtCta_iv_sop);
            this.ewpanelDatosGenerales.Controls.Add(this.ewLabelCta_iv_sop);
            this.ewpanelDatosGenerales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatosGenerales.Location = new System.Drawing.Point(3, 31);
            this.ewpanelDatosGenerales.Name = "ewpanelDatosGenerales";
            this.ewpanelDatosGenerales.Size = new System.Drawing.Size(653, 75);
            this.ewpanelDatosGenerales.TabIndex = 49;
            // 
            // txtCta_iv_sop
            // 
            this.txtCta_iv_sop._Alto_Despleg_Combo = 106;
            this.txtCta_iv_sop._Ancho_Despleg_Combo = 197;
            this.txtCta_iv_sop._AnchoCombo = 0;
            this.txtCta_iv_sop._Autoload_Mante_FirstValue = false;
            this.txtCta_iv_sop._Browser_Campo_Predet = "NOMBRE";
            this.txtCta_iv_sop._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCta_iv_sop._Browser_Clave = "CODIGO";
            this.txtCta_iv_sop._Browser_Database = "GESTION";
            this.txtCta_iv_sop._Browser_Tabla = "CUENTAS";
            this.txtCta_iv_sop._Browser_Titulo = "Listado de cuentas";
            this.txtCta_iv_sop._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCta_iv_sop._CaracterAncho = ' ';
            this.txtCta_iv_sop._Clave = "CODIGO";
            this.txtCta_iv_sop._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCta_iv_sop._CrearManteSiCodigoNoExiste = true;
            this.txtCta_iv_sop._Database = "GESTION";
            this.txtCta_iv_sop._Expandir = true;
            this.txtCta_iv_sop._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCta_iv_sop._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCta_iv_sop._ListaTodosCodigos")));
            this.txtCta_iv_sop._Mante = "CUENTAS";
            this.txtCta_iv_sop._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCta_iv_sop._Mostrar_Mensaje = true;
            this.txtCta_iv_sop._Nombre = "NOMBRE";
            this.txtCta_iv_sop._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCta_iv_sop._Relleno = '0';
            this.txtCta_iv_sop._Tabla = "CUENTAS";
            this.txtCta_iv_sop._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCta_iv_sop._Valor_Vacio = true;
            this.txtCta_iv_sop.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCta_iv_sop.Location = new System.Drawing.Point(20, 31);
            this.txtCta_iv_sop.Margin = new System.Windows.Forms.Padding(2);
            this.txtCta_iv_sop.Name = "txtCta_iv_sop";
            this.txtCta_iv_sop.Size = new System.Drawing.Size(613, 25);
            this.txtCta_iv_sop.TabIndex = 36;
            // 
            // ewLabelCta_iv_sop
            // 
            this.ewLabelCta_iv_sop.AutoSize = true;
            this.ewLabelCta_iv_sop.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelCta_iv_sop.Location = new System.Drawing.Point(17, 7);
            this.ewLabelCta_iv_sop.Name = "ewLabelCta_iv_sop";
            this.ewLabelCta_iv_sop.Size = new System.Drawing.Size(201, 17);
            this.ewLabelCta_iv_sop.TabIndex = 45;
            this.ewLabelCta_iv_sop.Text = "Cta. IVA soportado no deducible:";
            // 
            // TipoIvaPaginaProrrata
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelGeneral);
            this.Name = "TipoIvaPaginaProrrata";
            this.Size = new System.Drawing.Size(679, 262);
            this.ewpanelGeneral.ResumeLayout(false);
            this.ewpanelGeneral.PerformLayout();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanelTituloDatosGenerales.ResumeLayout(false);
            this.ewpanelCriterioCaja.ResumeLayout(false);
            this.ewpanelCriterioCaja.PerformLayout();
            this.ewpanelTituloCriterio.ResumeLayout(false);
            this.ewpanelDatosGenerales.ResumeLayout(false);
            this.ewpanelDatosGenerales.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
