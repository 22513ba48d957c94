/*
 * Shows a tab page with three labelled account-code boxes, each in its own row. Each box is tied
 * to a different account property of the maintenance object passed to the constructor. The
 * constructor that takes that object first builds the controls through the parameterless
 * constructor. Then, outside design mode only, it wires events, stores the object and form, and
 * turns on data-annotation validation for the three boxes. _Binding reads the stored _ewMante, so
 * it only makes sense after that constructor has run.
 */
using brinoria.objetos;
using brinoria.formul.UserControls;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.interficies;
using brinoria.objetos.UserControls;

namespace gardenix.amortiza.Visual.UserControls
{
    public class PartidasPaginaCuentas : PaginaManteBase, ITabMante
    {
        #region Controles
        private System.ComponentModel.IContainer components;
        private ewpanel _Panel;
        private ewPanelTitulo ewPanelTituloCuentas;
        private ewpanel ewpanelPerdidaInmovilizado;
        private ewlabel ewlblPerdidaInmovilizado;
        private txtCuenta txtPerdidaInmovilizado;
        private ewpanel ewpanelDotacionAmortizacion;
        private ewlabel ewlblDotacionAmortizacion;
        private txtCuenta txtDotacionAmortizacion;
        private ewpanel ewpanelAmortizacionAcumulada;
        private ewlabel ewlblAmortizacionAcumulada;
        private txtCuenta txtAmortizacionAcumulada;
        private ewpanel ewpanelDatosCuentas;
        #endregion

        #region Constructores
        public PartidasPaginaCuentas()
        {
            // Constructor para Diseño
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() builds every control before anything below touches them. The
        /// DesignMode guard keeps the designer from storing a maintenance object or wiring events.
        /// loForm may be left null.
        /// </summary>
        public PartidasPaginaCuentas(brinoria.ewbase.ewMante toPartida, brinoria.formul.FormBase loForm = null)
            : this()
        {
            if (!DesignMode)
            {
                eventosControles();
                
                _ewMante = toPartida;
                _oForm = loForm;

                constructorVarios();
            }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// The chained assignment sets the flag on all three boxes at once.
        /// </summary>
        private void constructorVarios() {
            //Activo el txtbox para que realice validaciones de DataAnnotation
            this.txtAmortizacionAcumulada._DataAnnotationValidation
                = this.txtDotacionAmortizacion._DataAnnotationValidation
                = this.txtPerdidaInmovilizado._DataAnnotationValidation
                = true;
        }
        /// <summary>
        /// Passing true disables all three boxes and false enables them; the labels keep their
        /// state.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            this.txtPerdidaInmovilizado.Enabled = !llReadOnlyPaginas;
            this.txtDotacionAmortizacion.Enabled = !llReadOnlyPaginas;
            this.txtAmortizacionAcumulada.Enabled = !llReadOnlyPaginas;
        }
        /// <summary>
        /// Each box is passed with the same "_Codigo" member and a distinct property of _ewMante.
        /// _ewMante is null if only the designer constructor ran.
        /// </summary>
        public override void _Binding()
        {
            //Cuentas: Mantenimiento-Página-control  
            this.bindearControlPropiedadMante(this.txtPerdidaInmovilizado, _ewMante, "_Codigo", "_CuentaPerdidaInmovilizado");
            this.bindearControlPropiedadMante(this.txtDotacionAmortizacion, _ewMante, "_Codigo", "_CuentaDotacionAmortizacion");
            this.bindearControlPropiedadMante(this.txtAmortizacionAcumulada, _ewMante, "_Codigo", "_CuentaAmortizacionAcumulada");
        }
        #endregion

        #region Diseñador
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three boxes load their _ListaTodosCodigos from this type's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartidasPaginaCuentas));
            this._Panel = new ewpanel();
            this.ewPanelTituloCuentas = new ewPanelTitulo();
            this.ewpanelPerdidaInmovilizado = new ewpanel();
            this.ewlblPerdidaInmovilizado = new ewlabel();
            this.txtPerdidaInmovilizado = new txtCuenta();
            this.ewpanelDotacionAmortizacion = new ewpanel();
            this.ewlblDotacionAmortizacion = new ewlabel();
            this.txtDotacionAmortizacion = new txtCuenta();
            this.ewpanelAmortizacionAcumulada = new ewpanel();
            this.ewlblAmortizacionAcumulada = new ewlabel();
            this.txtAmortizacionAcumulada = new txtCuenta();
            this.ewpanelDatosCuentas = new ewpanel();
            this.ewPanelTituloCuentas.SuspendLayout();
            this.ewpanelPerdidaInmovilizado.SuspendLayout();
            this.ewpanelDotacionAmortizacion.SuspendLayout();
            this.ewpanelAmortizacionAcumulada.SuspendLayout();
            this.ewpanelDatosCuentas.SuspendLayout();
            this.SuspendLayout();
            // 
            // _Panel
            // 
            this._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(200, 106);
            this._Panel.TabIndex = 1;
            // 
            // ewPanelTituloCuentas
            // 
            this.ewPanelTituloCuentas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCuentas._Panel.Name = "_Panel";
            this.ewPanelTituloCuentas._Panel.Size = new System.Drawing.Size(200, 136);
            this.ewPanelTituloCuentas._Panel.TabIndex = 1;
            this.ewPanelTituloCuentas._Titulo = "Cuentas de amortización";
            this.ewPanelTituloCuentas.AllowDrop = true;
            this.ewPanelTituloCuentas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCuentas.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloCuentas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCuentas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCuentas.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloCuentas.Name = "ewPanelTituloCuentas";
            this.ewPanelTituloCuentas.Size = new System.Drawing.Size(750, 30);
            this.ewPanelTituloCuentas.TabIndex = 0;
            // 
            // ewpanelPerdidaInmovilizado
            // 
            this.ewpanelPerdidaInmovilizado.AutoSize = true;
            this.ewpanelPerdidaInmovilizado.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPerdidaInmovilizado.Controls.Add(this.ewlblPerdidaInmovilizado);
            this.ewpanelPerdidaInmovilizado.Controls.Add(this.txtPerdidaInmovilizado);
            this.ewpanelPerdidaInmovilizado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPerdidaInmovilizado.Location = new System.Drawing.Point(3, 3);
            this.ewpanelPerdidaInmovilizado.Name = "ewpanelPerdidaInmovilizado";
            this.ewpanelPerdidaInmovilizado.Size = new System.Drawing.Size(741, 29);
            this.ewpanelPerdidaInmovilizado.TabIndex = 0;
            // 
            // ewlblPerdidaInmovilizado
            // 
            this.ewlblPerdidaInmovilizado.AutoSize = true;
            this.ewlblPerdidaInmovilizado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPerdidaInmovilizado.Location = new System.Drawing.Point(10, 6);
            this.ewlblPerdidaInmovilizado.Name = "ewlblPerdidaInmovilizado";
            this.ewlblPerdidaInmovilizado.Size = new System.Drawing.Size(133, 17);
            this.ewlblPerdidaInmovilizado.TabIndex = 0;
            this.ewlblPerdidaInmovilizado.Text = "Pérdida inmovilizado:";
            // 
            // txtPerdidaInmovilizado
            // 
            this.txtPerdidaInmovilizado._Alto_Despleg_Combo = 106;
            this.txtPerdidaInmovilizado._Ancho_Despleg_Combo = 197;
            this.txtPerdidaInmovilizado._AnchoCombo = 0;
            this.txtPerdidaInmovilizado._Autoload_Mante_FirstValue = false;
            this.txtPerdidaInmovilizado._CaracterAncho = ' ';
            this.txtPerdidaInmovilizado._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPerdidaInmovilizado._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPerdidaInmovilizado._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPerdidaInmovilizado._ListaTodosCodigos")));
            this.txtPerdidaInmovilizado._Mostrar_Mensaje = true;
            this.txtPerdidaInmovilizado._Tipo_Visual = default(ewtxtcodlabel._Tipos_Visuales);
            this.txtPerdidaInmovilizado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPerdidaInmovilizado.Location = new System.Drawing.Point(225, 2);
            this.txtPerdidaInmovilizado.Margin = new System.Windows.Forms.Padding(2);
            this.txtPerdidaInmovilizado.Name = "txtPerdidaInmovilizado";
            this.txtPerdidaInmovilizado.Size = new System.Drawing.Size(514, 25);
            this.txtPerdidaInmovilizado.TabIndex = 1;
            // 
            // ewpanelDotacionAmortizacion
            // 
            this.ewpanelDotacionAmortizacion.AutoSize = true;
            this.ewpanelDotacionAmortizacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDotacionAmortizacion.Controls.Add(this.ewlblDotacionAmortizacion);
            this.ewpanelDotacionAmortizacion.Controls.Add(this.txtDotacionAmortizacion);
            this.ewpanelDotacionAmortizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDotacionAmortizacion.Location = new System.Drawing.Point(3, 38);
            this.ewpanelDotacionAmortizacion.Name = "ewpanelDotacionAmortizacion";
            this.ewpanelDotacionAmortizacion.Size = new System.Drawing.Size(741, 29);
            this.ewpanelDotacionAmortizacion.TabIndex = 1;
            // 
            // ewlblDotacionAmortizacion
            // 
            this.ewlblDotacionAmortizacion.AutoSize = true;
            this.ewlblDotacionAmortizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDotacionAmortizacion.Location = new System.Drawing.Point(10, 6);
            this.ewlblDotacionAmortizacion.Name = "ewlblDotacionAmortizacion";
            this.ewlblDotacionAmortizacion.Size = new System.Drawing.Size(142, 17);
            this.ewlblDotacionAmortizacion.TabIndex = 0;
            this.ewlblDotacionAmortizacion.Text = "Dotación amortización:";
            // 
            // txtDotacionAmortizacion
            // 
            this.txtDotacionAmortizacion._Alto_Despleg_Combo = 106;
            this.txtDotacionAmortizacion._Ancho_Despleg_Combo = 197;
            this.txtDotacionAmortizacion._AnchoCombo = 0;
            this.txtDotacionAmortizacion._Autoload_Mante_FirstValue = false;
            this.txtDotacionAmortizacion._CaracterAncho = ' ';
            this.txtDotacionAmortizacion._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtDotacionAmortizacion._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDotacionAmortizacion._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtDotacionAmortizacion._ListaTodosCodigos")));
            this.txtDotacionAmortizacion._Mostrar_Mensaje = true;
            this.txtDotacionAmortizacion._Tipo_Visual = default(ewtxtcodlabel._Tipos_Visuales);
            this.txtDotacionAmortizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDotacionAmortizacion.Location = new System.Drawing.Point(225, 2);
            this.txtDotacionAmortizacion.Margin = new System.Windows.Forms.Padding(2);
            this.txtDotacionAmortizacion.Name = "txtDotacionAmortizacion";
            this.txtDotacionAmortizacion.Size = new System.Drawing.Size(514, 25);
            this.txtDotacionAmortizacion.TabIndex = 1;
            // 
            // ewpanelAmortizacionAcumulada
            // 
            this.ewpanelAmortizacionAcumulada.AutoSize = true;
            this.ewpanelAmortizacionAcumulada.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelAmortizacionAcumulada.Controls.Add(this.ewlblAmortizacionAcumulada);
            this.ewpanelAmortizacionAcumulada.Controls.Add(this.txtAmortizacionAcumulada);
            this.ewpanelAmortizacionAcumulada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAmortizacionAcumulada.Location = new System.Drawing.Point(3, 73);
            this.ewpanelAmortizacionAcumulada.Name = "ewpanelAmortizacionAcumulada";
            this.ewpanelAmortizacionAcumulada.Size = new System.Drawing.Size(741, 29);
            this.ewpanelAmortizacionAcumulada.TabIndex = 2;
            // 
            // ewlblAmortizacionAcumulada
            // 
            this.ewlblAmortizacionAcumulada.AutoSize = true;
            this.ewlblAmortizacionAcumulada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAmortizacionAcumulada.Location = new System.Drawing.Point(10, 6);
            this.ewlblAmortizacionAcumulada.Name = "ewlblAmortizacionAcumulada";
            this.ewlblAmortizacionAcumulada.Size = new System.Drawing.Size(154, 17);
            this.ewlblAmortizacionAcumulada.TabIndex = 0;
            this.ewlblAmortizacionAcumulada.Text = "Amortización acumulada:";
            // 
            // txtAmortizacionAcumulada
            // 
            this.txtAmortizacionAcumulada._Alto_Despleg_Combo = 106;
            this.txtAmortizacionAcumulada._Ancho_Despleg_Combo = 197;
            this.txtAmortizacionAcumulada._AnchoCombo = 0;
            this.txtAmortizacionAcumulada._Autoload_Mante_FirstValue = false;
            this.txtAmortizacionAcumulada._CaracterAncho = ' ';
            this.txtAmortizacionAcumulada._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAmortizacionAcumulada._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAmortizacionAcumulada._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAmortizacionAcumulada._ListaTodosCodigos")));
            this.txtAmortizacionAcumulada._Mostrar_Mensaje = true;
            this.txtAmortizacionAcumulada._Tipo_Visual = default(ewtxtcodlabel._Tipos_Visuales);
            this.txtAmortizacionAcumulada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAmortizacionAcumulada.Location = new System.Drawing.Point(225, 2);
            this.txtAmortizacionAcumulada.Margin = new System.Windows.Forms.Padding(2);
            this.txtAmortizacionAcumulada.Name = "txtAmortizacionAcumulada";
            this.txtAmortizacionAcumulada.Size = new System.Drawing.Size(514, 25);
            this.txtAmortizacionAcumulada.TabIndex = 1;
            // 
            // ewpanelDatosCuentas
            // 
            this.ewpanelDatosCuentas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatosCuentas.Controls.Add(this.ewpanelPerdidaInmovilizado);
            this.ewpanelDatosCuentas.Controls.Add(this.ewpanelDotacionAmortizacion);
            this.ewpanelDatosCuentas.Controls.Add(this.ewpanelAmortizacionAcumulada);
            this.ewpanelDatosCuentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatosCuentas.Location = new System.Drawing.Point(3, 33);
            this.ewpanelDatosCuentas.Name = "ewpanelDatosCuentas";
            this.ewpanelDatosCuentas.Size = new System.Drawing.Size(744, 110);
            this.ewpanelDatosCuentas.TabIndex = 1;
            // 
            // PartidasPaginaCuentas
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTituloCuentas);
            this.Controls.Add(this.ewpanelDatosCuentas);
            this.Name = "PartidasPaginaCuentas";
            this.Size = new System.Drawing.Size(750, 384);
            this.ewPanelTituloCuentas.ResumeLayout(false);
            this.ewpanelPerdidaInmovilizado.ResumeLayout(false);
            this.ewpanelPerdidaInmovilizado.PerformLayout();
            this.ewpanelDotacionAmortizacion.ResumeLayout(false);
            this.ewpanelDotacionAmortizacion.PerformLayout();
            this.ewpanelAmortizacionAcumulada.ResumeLayout(false);
            this.ewpanelAmortizacionAcumulada.PerformLayout();
            this.ewpanelDatosCuentas.ResumeLayout(false);
            this.ewpanelDatosCuentas.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
