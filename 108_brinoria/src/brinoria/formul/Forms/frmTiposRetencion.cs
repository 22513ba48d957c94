/*
 * Maintains withholding-tax types: a percentage, a supported account, a charged account, a
 * contributor group and an "apply percentage" flag, each bound to a property of the base form's
 * _ewMante record. At load time the two account pickers are narrowed to codes sharing the first
 * four characters of the standard accounts read from global variables. _BloquearControles sets
 * whether these editors can be changed, based on the record state.
 */
using brinoria.ewbase;
using brinoria.@global;
using System;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public class frmTiposRetencion : FormMante
    {
        private System.ComponentModel.IContainer components;
        private brinoria.txtbox.UserControls.txtCuenta txtCta_re_sop;
        private brinoria.objetos.ewlabel ewLabelG_Contri;
        private brinoria.objetos.ewlabel ewLabelCta_re_rep;
        private brinoria.txtbox.UserControls.txtCuenta txtCta_re_rep;
        private brinoria.objetos.ewlabel ewlabelCta_re_sop;
        private brinoria.objetos.ewlabel ewLabelRetencion;
        private brinoria.objetos.ewTpc ewTpcRetencion;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtGrpContri;
        private brinoria.objetos.ewpanel ewpanelSopor;
        private brinoria.objetos.ewpanel ewpanelReper;
        private brinoria.objetos.ewpanel ewpanelContrib;
        private brinoria.objetos.ewcheckbox ewcheckboxAplicarPorcentaje;

        /// <summary>
        /// Standard supported and charged withholding account codes, filled in OnLoad and used only
        /// to build the picker filters and messages.
        /// </summary>
        private string _cCtaStdRetSopor = "";
        private string _cCtaStdRetReper = "";


        ///<summary>
        /// Constructor
        ///</summary>	
    	public frmTiposRetencion()
		{
			InitializeComponent();

            _Relleno = '0';
            _Pantalla = "TIPO_RET";

            // Shows and edits the withholding percentage with two decimals.
            ewTpcRetencion.DecimalPlaces = 2;
		}


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Both variables must hold at least four characters, because the Substring(0, 4) calls
            // below throw on shorter strings, including the empty string a null value converts to.
            _cCtaStdRetReper = Convert.ToString(EW_GLOBAL._GetVariable("wc_retreper"));
            _cCtaStdRetSopor = Convert.ToString(EW_GLOBAL._GetVariable("wc_retsopor"));

            // Builds an SQL-style filter on the first four characters of CODIGO, doubling any
            // single quote so the prefix stays one literal. For example, a variable starting
            // "4751" gives LEFT(CODIGO,4) = '4751'.
            txtCta_re_rep._Browser_Condicion = "LEFT(CODIGO,4) = '" + _cCtaStdRetReper.Substring(0, 4).Replace("'", "''") + "'";
            // The prefix in the message is display text, so it is not escaped.
            txtCta_re_rep._Mensaje_No_Existe = "La cuenta de retención repercutida introducida no existe o debería empezar por " + _cCtaStdRetReper.Substring(0, 4) + ".";
            txtCta_re_sop._Browser_Condicion = "LEFT(CODIGO,4) = '" + _cCtaStdRetSopor.Substring(0, 4).Replace("'", "''") + "'";
            txtCta_re_sop._Mensaje_No_Existe = "La cuenta de retención soportada introducida no existe o debería empezar por " + _cCtaStdRetSopor.Substring(0, 4) + ".";
        }


		///<summary>
		/// Binding
		///</summary>	
		protected override void _Binding()
		{
			//Llamamos al binding de la clase Base
			base._Binding();

            // Each control's bindings are cleared before one is added, so repeated _Binding calls
            // do not try to bind the same control property twice; WinForms rejects a second
            // binding for a property.
            ewTpcRetencion.DataBindings.Clear();
            ewTpcRetencion.DataBindings.Add("Text", _ewMante, "_Retencion");

            txtCta_re_sop.DataBindings.Clear();
            txtCta_re_sop.DataBindings.Add("_Codigo", _ewMante, "_CTA_RE_SOP");

            txtCta_re_rep.DataBindings.Clear();
            txtCta_re_rep.DataBindings.Add("_Codigo", _ewMante, "_CTA_RE_REP");

            txtGrpContri.DataBindings.Clear();
            txtGrpContri.DataBindings.Add("_Codigo", _ewMante, "_G_Contri");
            ewcheckboxAplicarPorcentaje.DataBindings.Clear(); 
            // The checkbox follows _AplicarPorcentaje through Checked; the account and group
            // pickers bind their _Codigo property instead.
            ewcheckboxAplicarPorcentaje.DataBindings.Add("Checked", _ewMante, "_AplicarPorcentaje");
        }
        protected override void _BloquearControles()
        {
            base._BloquearControles();


            // Locking follows the record state. EntrandoNuevo makes the four editors read-only and
            // disables the checkbox. EditandoRegistro and every other state leave them editable.
            bool bloquear = false;

            switch (_ewMante._Estado)
            {
                case (ewMante._EstadosMantenimiento.EntrandoNuevo):
                    {
                        bloquear = true;
                        break;
                    }
                case (ewMante._EstadosMantenimiento.EditandoRegistro):
                    {
                        bloquear = false;
                        break;
                    }
                default:
                    bloquear = false;
                    break;

            }

            ewTpcRetencion.ReadOnly = bloquear;
            txtCta_re_sop._ReadOnly = bloquear;
            txtCta_re_rep._ReadOnly = bloquear;
            txtGrpContri._ReadOnly = bloquear;
            // The checkbox is locked through Enabled rather than a read-only flag, so it takes the
            // inverse of bloquear.
            ewcheckboxAplicarPorcentaje.Enabled = !bloquear;
        }

        #region "Sobreescribiendo métodos"

        /// <summary>
        /// Saving adds no behaviour of its own and returns the base result unchanged.
        /// </summary>
        protected override bool _Guardar()
        {
            return base._Guardar();
        }
        #endregion

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador, no se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTiposRetencion));
            this.txtCta_re_sop = new brinoria.txtbox.UserControls.txtCuenta();
            this.txtCta_re_rep = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewLabelG_Contri = new brinoria.objetos.ewlabel();
            this.ewLabelCta_re_rep = new brinoria.objetos.ewlabel();
            this.ewlabelCta_re_sop = new brinoria.objetos.ewlabel();
            this.ewLabelRetencion = new brinoria.objetos.ewlabel();
            this.ewTpcRetencion = new brinoria.objetos.ewTpc();
            this.txtGrpContri = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.ewpanelSopor = new brinoria.objetos.ewpanel();
            this.ewpanelReper = new brinoria.objetos.ewpanel();
            this.ewpanelContrib = new brinoria.objetos.ewpanel();
            this.ewcheckboxAplicarPorcentaje = new brinoria.objetos.ewcheckbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTpcRetencion)).BeginInit();
            this.ewpanelSopor.SuspendLayout();
            this.ewpanelReper.SuspendLayout();
            this.ewpanelContrib.SuspendLayout();
            this.SuspendLayout();
            //
            // _btBrowser
            //
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this._btBrowser.FlatAppearance.BorderSize = 0;
            //
            // ewtextboxNombre
            //
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            //
            // ewtextboxCodigo
            //
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            //
            // ewtcCodigoNombre
            //
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            //
            // tabPageCodigoNombre
            //
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            //
            // ewtcPaginas
            //
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            //
            // tpGeneral
            //
            this.tpGeneral.Controls.Add(this.ewcheckboxAplicarPorcentaje);
            this.tpGeneral.Controls.Add(this.ewpanelContrib);
            this.tpGeneral.Controls.Add(this.ewpanelReper);
            this.tpGeneral.Controls.Add(this.ewpanelSopor);
            this.tpGeneral.Controls.Add(this.ewTpcRetencion);
            this.tpGeneral.Controls.Add(this.ewLabelRetencion);
            //
            // _oToolStripContainer
            //
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(637, 348);
            this._oToolStripContainer.Size = new System.Drawing.Size(637, 395);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            //
            // ewPanelTituloLineaDetalles
            //
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(623, 22);
            this.ewPanelTituloLineaDetalles.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(623, 22);
            //
            // txtCta_re_sop
            //
            this.txtCta_re_sop._Alto_Despleg_Combo = 106;
            this.txtCta_re_sop._Ancho_Despleg_Combo = 197;
            this.txtCta_re_sop._AnchoCombo = 0;
            this.txtCta_re_sop._Autoload_Mante_FirstValue = false;
            this.txtCta_re_sop._Browser_Campo_Predet = "NOMBRE";
            this.txtCta_re_sop._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCta_re_sop._Browser_Clave = "CODIGO";
            this.txtCta_re_sop._Browser_Database = "GESTION";
            this.txtCta_re_sop._Browser_Tabla = "CUENTAS";
            this.txtCta_re_sop._Browser_Titulo = "Listado de cuentas";
            this.txtCta_re_sop._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCta_re_sop._CaracterAncho = ' ';
            this.txtCta_re_sop._Clave = "CODIGO";
            this.txtCta_re_sop._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCta_re_sop._CrearManteSiCodigoNoExiste = true;
            this.txtCta_re_sop._Database = "GESTION";
            this.txtCta_re_sop._Expandir = true;
            this.txtCta_re_sop._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCta_re_sop._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCta_re_sop._ListaTodosCodigos")));
            this.txtCta_re_sop._Mante = "CUENTAS";
            this.txtCta_re_sop._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCta_re_sop._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCta_re_sop._Mostrar_Mensaje = true;
            this.txtCta_re_sop._MostrarCif = false;
            this.txtCta_re_sop._Nombre = "NOMBRE";
            this.txtCta_re_sop._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCta_re_sop._Relleno = '0';
            this.txtCta_re_sop._Tabla = "CUENTAS";
            this.txtCta_re_sop._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCta_re_sop._Valor_Vacio = true;
            this.txtCta_re_sop.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCta_re_sop.Location = new System.Drawing.Point(192, 6);
            this.txtCta_re_sop.Margin = new System.Windows.Forms.Padding(2);
            this.txtCta_re_sop.Name = "txtCta_re_sop";
            this.txtCta_re_sop.Size = new System.Drawing.Size(395, 25);
            this.txtCta_re_sop.TabIndex = 4;
            //
            // txtCta_re_rep
            //
            this.txtCta_re_rep._Alto_Despleg_Combo = 106;
            this.txtCta_re_rep._Ancho_Despleg_Combo = 197;
            this.txtCta_re_rep._AnchoCombo = 0;
            this.txtCta_re_rep._Autoload_Mante_FirstValue = false;
            this.txtCta_re_rep._Browser_Campo_Predet = "NOMBRE";
            this.txtCta_re_rep._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCta_re_rep._Browser_Clave = "CODIGO";
            this.txtCta_re_rep._Browser_Database = "GESTION";
            this.txtCta_re_rep._Browser_Tabla = "CUENTAS";
            this.txtCta_re_rep._Browser_Titulo = "Listado de cuentas";
            this.txtCta_re_rep._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCta_re_rep._CaracterAncho = ' ';
            this.txtCta_re_rep._Clave = "CODIGO";
            this.txtCta_re_rep._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCta_re_rep._CrearManteSiCodigoNoExiste = true;
            this.txtCta_re_rep._Database = "GESTION";
            this.txtCta_re_rep._Expandir = true;
            this.txtCta_re_rep._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCta_re_rep._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCta_re_rep._ListaTodosCodigos")));
            this.txtCta_re_rep._Mante = "CUENTAS";
            this.txtCta_re_rep._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCta_re_rep._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCta_re_rep._Mostrar_Mensaje = true;
            this.txtCta_re_rep._MostrarCif = false;
            this.txtCta_re_rep._Nombre = "NOMBRE";
            this.txtCta_re_rep._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCta_re_rep._Relleno = '0';
            this.txtCta_re_rep._Tabla = "CUENTAS";
            this.txtCta_re_rep._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCta_re_rep._Valor_Vacio = true;
            this.txtCta_re_rep.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCta_re_rep.Location = new System.Drawing.Point(192, 6);
            this.txtCta_re_rep.Margin = new System.Windows.Forms.Padding(2);
            this.txtCta_re_rep.Name = "txtCta_re_rep";
            this.txtCta_re_rep.Size = new System.Drawing.Size(395, 25);
            this.txtCta_re_rep.TabIndex = 5;
            //
            // ewLabelG_Contri
            //
            this.ewLabelG_Contri._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelG_Contri.AutoSize = true;
            this.ewLabelG_Contri.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelG_Contri.Location = new System.Drawing.Point(24, 9);
            this.ewLabelG_Contri.Name = "ewLabelG_Contri";
            this.ewLabelG_Contri.Size = new System.Drawing.Size(131, 17);
            this.ewLabelG_Contri.TabIndex = 0;
            this.ewLabelG_Contri.Text = "Grupo contribuyente:";
            //
            // ewLabelCta_re_rep
            //
            this.ewLabelCta_re_rep._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelCta_re_rep.AutoSize = true;
            this.ewLabelCta_re_rep.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelCta_re_rep.Location = new System.Drawing.Point(24, 8);
            this.ewLabelCta_re_rep.Name = "ewLabelCta_re_rep";
            this.ewLabelCta_re_rep.Size = new System.Drawing.Size(162, 17);
            this.ewLabelCta_re_rep.TabIndex = 0;
            this.ewLabelCta_re_rep.Text = "Cta. retención repercutida:";
            //
            // ewlabelCta_re_sop
            //
            this.ewlabelCta_re_sop._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelCta_re_sop.AutoSize = true;
            this.ewlabelCta_re_sop.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCta_re_sop.Location = new System.Drawing.Point(24, 9);
            this.ewlabelCta_re_sop.Name = "ewlabelCta_re_sop";
            this.ewlabelCta_re_sop.Size = new System.Drawing.Size(156, 17);
            this.ewlabelCta_re_sop.TabIndex = 0;
            this.ewlabelCta_re_sop.Text = "Cta. retención soportada:";
            //
            // ewLabelRetencion
            //
            this.ewLabelRetencion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelRetencion.AutoSize = true;
            this.ewLabelRetencion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelRetencion.Location = new System.Drawing.Point(29, 13);
            this.ewLabelRetencion.Name = "ewLabelRetencion";
            this.ewLabelRetencion.Size = new System.Drawing.Size(91, 17);
            this.ewLabelRetencion.TabIndex = 0;
            this.ewLabelRetencion.Text = "Retención (%):";
            //
            // ewTpcRetencion
            //
            this.ewTpcRetencion._ErrorValidation = false;
            this.ewTpcRetencion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTpcRetencion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTpcRetencion._ReadOnly = false;
            this.ewTpcRetencion._SelectOnEntry = false;
            this.ewTpcRetencion._Tooltip = "";
            this.ewTpcRetencion.BackColor = System.Drawing.SystemColors.Window;
            this.ewTpcRetencion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTpcRetencion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewTpcRetencion.Location = new System.Drawing.Point(198, 10);
            this.ewTpcRetencion.Name = "ewTpcRetencion";
            this.ewTpcRetencion.Size = new System.Drawing.Size(90, 24);
            this.ewTpcRetencion.TabIndex = 3;
            this.ewTpcRetencion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTpcRetencion.Value = 0M;
            //
            // txtGrpContri
            //
            this.txtGrpContri._Alto_Despleg_Combo = 106;
            this.txtGrpContri._Ancho_Despleg_Combo = 197;
            this.txtGrpContri._AnchoCombo = 0;
            this.txtGrpContri._Autoload_Mante_FirstValue = false;
            this.txtGrpContri._Browser_Campo_Predet = "NOMBRE";
            this.txtGrpContri._Browser_Campos = "CODIGO,NOMBRE";
            this.txtGrpContri._Browser_Clave = "CODIGO";
            this.txtGrpContri._Browser_Database = "COMUNES";
            this.txtGrpContri._Browser_Tabla = "G_CONTRI";
            this.txtGrpContri._Browser_Titulo = "Listado de grupos de contribuyentes";
            this.txtGrpContri._Browser_Titulos_Campos = "Código,Nombre";
            this.txtGrpContri._CaracterAncho = ' ';
            this.txtGrpContri._Clave = "CODIGO";
            this.txtGrpContri._Concepto = "NOMBRE";
            this.txtGrpContri._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtGrpContri._CrearManteSiCodigoNoExiste = true;
            this.txtGrpContri._Database = "COMUNES";
            this.txtGrpContri._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGrpContri._Len = 2;
            this.txtGrpContri._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtGrpContri._ListaTodosCodigos")));
            this.txtGrpContri._Mante = "G_CONTRI";
            this.txtGrpContri._Mensaje_No_Existe = "El código de grupo de contribuyentes no existe";
            this.txtGrpContri._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtGrpContri._Mostrar_Mensaje = true;
            this.txtGrpContri._Nombre = "NOMBRE";
            this.txtGrpContri._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtGrpContri._Tabla = "G_CONTRI";
            this.txtGrpContri._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtGrpContri._Valor_Vacio = true;
            this.txtGrpContri.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGrpContri.Location = new System.Drawing.Point(192, 6);
            this.txtGrpContri.Margin = new System.Windows.Forms.Padding(2);
            this.txtGrpContri.Name = "txtGrpContri";
            this.txtGrpContri.Size = new System.Drawing.Size(395, 25);
            this.txtGrpContri.TabIndex = 6;
            //
            // ewpanelSopor
            //
            this.ewpanelSopor.Controls.Add(this.ewlabelCta_re_sop);
            this.ewpanelSopor.Controls.Add(this.txtCta_re_sop);
            this.ewpanelSopor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelSopor.Location = new System.Drawing.Point(6, 36);
            this.ewpanelSopor.Name = "ewpanelSopor";
            this.ewpanelSopor.Size = new System.Drawing.Size(613, 36);
            this.ewpanelSopor.TabIndex = 7;
            //
            // ewpanelReper
            //
            this.ewpanelReper.Controls.Add(this.ewLabelCta_re_rep);
            this.ewpanelReper.Controls.Add(this.txtCta_re_rep);
            this.ewpanelReper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelReper.Location = new System.Drawing.Point(6, 76);
            this.ewpanelReper.Name = "ewpanelReper";
            this.ewpanelReper.Size = new System.Drawing.Size(613, 36);
            this.ewpanelReper.TabIndex = 8;
            //
            // ewpanelContrib
            //
            this.ewpanelContrib.Controls.Add(this.ewLabelG_Contri);
            this.ewpanelContrib.Controls.Add(this.txtGrpContri);
            this.ewpanelContrib.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelContrib.Location = new System.Drawing.Point(6, 115);
            this.ewpanelContrib.Name = "ewpanelContrib";
            this.ewpanelContrib.Size = new System.Drawing.Size(613, 36);
            this.ewpanelContrib.TabIndex = 9;
            //
            // ewcheckboxAplicarPorcentaje
            //
            this.ewcheckboxAplicarPorcentaje._GuardarEnSettings = false;
            this.ewcheckboxAplicarPorcentaje._OpcionConfiguracion = "";
            this.ewcheckboxAplicarPorcentaje._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewcheckboxAplicarPorcentaje._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewcheckboxAplicarPorcentaje.AutoSize = true;
            this.ewcheckboxAplicarPorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxAplicarPorcentaje.Location = new System.Drawing.Point(311, 10);
            this.ewcheckboxAplicarPorcentaje.Name = "ewcheckboxAplicarPorcentaje";
            this.ewcheckboxAplicarPorcentaje.Size = new System.Drawing.Size(315, 21);
            this.ewcheckboxAplicarPorcentaje.TabIndex = 4;
            this.ewcheckboxAplicarPorcentaje.Text = "Aplicar % de retención en documentos y asientos";
            this.ewcheckboxAplicarPorcentaje.UseVisualStyleBackColor = true;
            //
            // frmTiposRetencion
            //
            this._Pantalla = "TIPO_RET";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(637, 428);
            this.Name = "frmTiposRetencion";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTpcRetencion)).EndInit();
            this.ewpanelSopor.ResumeLayout(false);
            this.ewpanelSopor.PerformLayout();
            this.ewpanelReper.ResumeLayout(false);
            this.ewpanelReper.PerformLayout();
            this.ewpanelContrib.ResumeLayout(false);
            this.ewpanelContrib.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
