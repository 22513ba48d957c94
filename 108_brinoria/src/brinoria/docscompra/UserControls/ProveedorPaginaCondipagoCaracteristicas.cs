/*
 * Provides a supplier maintenance tab page with a cadastral reference field in a titled business
 * premises lease section. The constructor that takes a record first builds the controls, then
 * hooks the field's before-change event, then stores the record and form. Each candidate value is
 * parsed into a RefCatastral and rejected with a warning when it has no reference and its
 * territory and situation codes fall in certain combinations. _Binding ties the field to the
 * record's _ReferCatastral property, and _BloquearControles toggles read-only.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;


namespace brinoria.docscompra.UserControls
{

    /// <summary>
    /// Comentario para la clase "ProveedorPaginaCondipagoCaracteristicas".
    /// </summary>
    public class ProveedorPaginaCondipagoCaracteristicas : PaginaManteBase, ITabMante
    {
        /// <summary>
        /// _Binding uses this field to choose between bindearControlPropiedadMante when it is false
        /// and ReBindearControlPropiedadMante when it is true, so it must be set before _Binding
        /// runs.
        /// </summary>
        public bool _FromCuentasContables = false;

        private IContainer components;
        private ewFlowLayoutPanel ewFlowPanelTabCaracteristicas;
        private ewFlowLayoutPanel ewFlowPanelCaracGenerales;
        private ewFlowLayoutPanel ewFlowPanelArrendLocales;
        private ewPanelTitulo ewPanelTituloArrendamLocales;
        private ewpanel ewpanelArrendamLocales;
        private ewlabel ewlblRefereCatastral;
        private txtReferenciaCatastral txtReferCatastral;

        public Proveedor _oProveedor
        {
            get
            {
                return (Proveedor)_ewMante;
            }
        }

        public string _Proveedor
        {
            get
            {
                return _ewMante._Codigo;
            }
        }

        public ProveedorPaginaCondipagoCaracteristicas()
        {
            InitializeComponent();
        }

        public ProveedorPaginaCondipagoCaracteristicas(ewMante toProveedor, FormBase loForm = null)
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                // The subscription uses txtReferCatastral, so it has to come after
                // InitializeComponent.
                eventosControles();
                _ewMante = toProveedor;
                _oForm = loForm;
                constructorVarios();
            }
        }

        private void constructorVarios()
        {
        }

        protected override void eventosControles()
        {
            txtReferCatastral._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(TxtReferCatastral__Codigo_Cambiado_Before_Extended);
        }

        private void TxtReferCatastral__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            // Blank candidates pass with tlOk left unchanged; only non-blank text is parsed.
            if (!string.IsNullOrWhiteSpace(tcValorCandidato))
            {
                brinoria.contabilidad.RefCatastral loRefCatastral = new brinoria.contabilidad.RefCatastral(tcValorCandidato);
                if (string.IsNullOrWhiteSpace(loRefCatastral._Referencia))
                {
                    // A blank reference is rejected outside territory 5 unless the situation is 3
                    // or 4, and in territory 5 only when the situation is 1 or 3. For example,
                    // territory 2 with situation 1 is rejected, territory 2 with situation 4
                    // passes, territory 5 with situation 3 is rejected, and territory 5 with
                    // situation 4 passes.
                    if ((loRefCatastral._Territorio != 5 && loRefCatastral._Situacion != 3 && loRefCatastral._Situacion != 4)
                         || (loRefCatastral._Territorio == 5 && (loRefCatastral._Situacion == 1 || loRefCatastral._Situacion == 3)))
                    {
                        FUNCTIONS._MessageBox("No es posible seleccionar una referencia catastral sin referencia.", "Referencia catastral", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        // tlOk is a ref parameter, so setting it to false reports the rejection of
                        // the candidate back to the code that raised the event.
                        tlOk = false;
                    }
                }

                loRefCatastral = null;
            }
        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtReferCatastral._ReadOnly = llReadOnlyPaginas;
        }
        
        public override void _Binding()
        {
            if (_FromCuentasContables == false)
            {
                bindearControlPropiedadMante(txtReferCatastral, _ewMante, "_Codigo", "_ReferCatastral");
            }
            else
            {
                ReBindearControlPropiedadMante(txtReferCatastral, _ewMante, "_Codigo", "_ReferCatastral");
            }
        }

        public override object _ObtenerDato(string tcNombreDato)
        {
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProveedorPaginaCondipagoCaracteristicas));
            this.ewFlowPanelTabCaracteristicas = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelCaracGenerales = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelArrendLocales = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloArrendamLocales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelArrendamLocales = new brinoria.objetos.ewpanel();
            this.ewlblRefereCatastral = new brinoria.objetos.ewlabel();
            this.txtReferCatastral = new brinoria.txtbox.UserControls.txtReferenciaCatastral();
            this.ewFlowPanelTabCaracteristicas.SuspendLayout();
            this.ewFlowPanelArrendLocales.SuspendLayout();
            this.ewPanelTituloArrendamLocales.SuspendLayout();
            this.ewpanelArrendamLocales.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelTabCaracteristicas
            // 
            this.ewFlowPanelTabCaracteristicas.AutoSize = true;
            this.ewFlowPanelTabCaracteristicas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelTabCaracteristicas.Controls.Add(this.ewFlowPanelCaracGenerales);
            this.ewFlowPanelTabCaracteristicas.Controls.Add(this.ewFlowPanelArrendLocales);
            this.ewFlowPanelTabCaracteristicas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelTabCaracteristicas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelTabCaracteristicas.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelTabCaracteristicas.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelTabCaracteristicas.Name = "ewFlowPanelTabCaracteristicas";
            this.ewFlowPanelTabCaracteristicas.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowPanelTabCaracteristicas.Size = new System.Drawing.Size(973, 479);
            this.ewFlowPanelTabCaracteristicas.TabIndex = 23;
            // 
            // ewFlowPanelCaracGenerales
            // 
            this.ewFlowPanelCaracGenerales.AutoSize = true;
            this.ewFlowPanelCaracGenerales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelCaracGenerales.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelCaracGenerales.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelCaracGenerales.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ewFlowPanelCaracGenerales.Name = "ewFlowPanelCaracGenerales";
            this.ewFlowPanelCaracGenerales.Size = new System.Drawing.Size(0, 0);
            this.ewFlowPanelCaracGenerales.TabIndex = 0;
            // 
            // ewFlowPanelArrendLocales
            // 
            this.ewFlowPanelArrendLocales.AutoSize = true;
            this.ewFlowPanelArrendLocales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelArrendLocales.Controls.Add(this.ewPanelTituloArrendamLocales);
            this.ewFlowPanelArrendLocales.Controls.Add(this.ewpanelArrendamLocales);
            this.ewFlowPanelArrendLocales.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelArrendLocales.Location = new System.Drawing.Point(3, 6);
            this.ewFlowPanelArrendLocales.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ewFlowPanelArrendLocales.Name = "ewFlowPanelArrendLocales";
            this.ewFlowPanelArrendLocales.Size = new System.Drawing.Size(959, 63);
            this.ewFlowPanelArrendLocales.TabIndex = 1;
            // 
            // ewPanelTituloArrendamLocales
            // 
            this.ewPanelTituloArrendamLocales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloArrendamLocales._Panel.Name = "_Panel";
            this.ewPanelTituloArrendamLocales._Panel.Size = new System.Drawing.Size(200, 120);
            this.ewPanelTituloArrendamLocales._Panel.TabIndex = 1;
            this.ewPanelTituloArrendamLocales._Titulo = "Arrendamiento locales de negocio";
            this.ewPanelTituloArrendamLocales.AllowDrop = true;
            this.ewPanelTituloArrendamLocales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloArrendamLocales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewPanelTituloArrendamLocales.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloArrendamLocales.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewPanelTituloArrendamLocales.Name = "ewPanelTituloArrendamLocales";
            this.ewPanelTituloArrendamLocales.Size = new System.Drawing.Size(959, 25);
            this.ewPanelTituloArrendamLocales.TabIndex = 19;
            this.ewPanelTituloArrendamLocales.TabStop = false;
            // 
            // ewpanelArrendamLocales
            // 
            this.ewpanelArrendamLocales.AutoSize = true;
            this.ewpanelArrendamLocales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelArrendamLocales.Controls.Add(this.ewlblRefereCatastral);
            this.ewpanelArrendamLocales.Controls.Add(this.txtReferCatastral);
            this.ewpanelArrendamLocales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelArrendamLocales.Location = new System.Drawing.Point(3, 30);
            this.ewpanelArrendamLocales.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ewpanelArrendamLocales.Name = "ewpanelArrendamLocales";
            this.ewpanelArrendamLocales.Size = new System.Drawing.Size(659, 30);
            this.ewpanelArrendamLocales.TabIndex = 1;
            // 
            // ewlblRefereCatastral
            // 
            this.ewlblRefereCatastral._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblRefereCatastral.AutoSize = true;
            this.ewlblRefereCatastral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRefereCatastral.Location = new System.Drawing.Point(8, 6);
            this.ewlblRefereCatastral.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblRefereCatastral.Name = "ewlblRefereCatastral";
            this.ewlblRefereCatastral.Size = new System.Drawing.Size(125, 17);
            this.ewlblRefereCatastral.TabIndex = 3;
            this.ewlblRefereCatastral.Text = "Referencia catastral:";
            // 
            // txtReferCatastral
            // 
            this.txtReferCatastral._Alto_Despleg_Combo = 106;
            this.txtReferCatastral._Ancho_Despleg_Combo = 197;
            this.txtReferCatastral._AnchoCombo = 0;
            this.txtReferCatastral._Autoload_Mante_FirstValue = false;
            this.txtReferCatastral._CaracterAncho = 'X';
            this.txtReferCatastral._ColumnasMultiLine = (Dictionary<string, int>)resources.GetObject("txtReferCatastral._ColumnasMultiLine");
            this.txtReferCatastral._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtReferCatastral._CrearManteSiCodigoNoExiste = true;
            this.txtReferCatastral._DesactivarRespuestasAutomaticas = false;
            this.txtReferCatastral._DescripcionError = "";
            this.txtReferCatastral._DescripcionOpcional = null;
            this.txtReferCatastral._EditMode = false;
            this.txtReferCatastral._EsOpcionalConfigUser = false;
            this.txtReferCatastral._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferCatastral._ListaTodosCodigos = (List<string>)resources.GetObject("txtReferCatastral._ListaTodosCodigos");
            this.txtReferCatastral._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtReferCatastral._Mostrar_Mensaje = true;
            this.txtReferCatastral._PermitirConfigUser = true;
            this.txtReferCatastral._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtReferCatastral._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtReferCatastral._UsuarioPermiteConfigUser = false;
            this.txtReferCatastral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferCatastral.Location = new System.Drawing.Point(137, 3);
            this.txtReferCatastral.Margin = new System.Windows.Forms.Padding(2);
            this.txtReferCatastral.Name = "txtReferCatastral";
            this.txtReferCatastral.Size = new System.Drawing.Size(520, 25);
            this.txtReferCatastral.TabIndex = 4;
            // 
            // ProveedorPaginaCondipagoCaracteristicas
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelTabCaracteristicas);
            this.Name = "ProveedorPaginaCondipagoCaracteristicas";
            this.Size = new System.Drawing.Size(973, 479);
            this.ewFlowPanelTabCaracteristicas.ResumeLayout(false);
            this.ewFlowPanelTabCaracteristicas.PerformLayout();
            this.ewFlowPanelArrendLocales.ResumeLayout(false);
            this.ewFlowPanelArrendLocales.PerformLayout();
            this.ewPanelTituloArrendamLocales.ResumeLayout(false);
            this.ewpanelArrendamLocales.ResumeLayout(false);
            this.ewpanelArrendamLocales.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
