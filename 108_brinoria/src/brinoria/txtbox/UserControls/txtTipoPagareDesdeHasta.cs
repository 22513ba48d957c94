/*
 * Builds a from/to range filter for promissory note types out of two txtTipoPagare fields placed
 * inside the inherited frame, and hands them to the inherited filter through _oFiltroDesde and
 * _oFiltroHasta. A third field is created and configured but stays hidden.
 */
namespace brinoria.txtbox.UserControls
{
    public class txtTipoPagareDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components = null;
        private txtTipoPagare FiltroDesde;
        private txtTipoPagare FiltroHasta;
        private txtTipoPagare txtTipoPagare1;

        #region Constructor

        public txtTipoPagareDesdeHasta()
        {
            _Init();
        }

        public txtTipoPagareDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            _Init();
        }

        #endregion Constructor

        #region Inicializadores

        public override void _Init()
        {
            base._Init();

            this.InitializeComponent();

            // This must follow InitializeComponent, which creates the two fields assigned here.
            _oFiltroDesde = FiltroDesde;
            _oFiltroHasta = FiltroHasta;

            _Parametrizacion_Demorada();
        }

        #endregion Inicializadores

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(txtTipoPagareDesdeHasta));
            this.FiltroDesde = new txtTipoPagare();
            this.FiltroHasta = new txtTipoPagare();
            this.txtTipoPagare1 = new txtTipoPagare();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btBrowserLista
            // 
            this.btBrowserLista._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowserLista.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btBrowserLista.FlatAppearance.BorderSize = 0;
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.txtTipoPagare1);
            this.ewRecuadro1.Controls.Add(this.FiltroDesde);
            this.ewRecuadro1.Controls.Add(this.FiltroHasta);
            this.ewRecuadro1.Size = new System.Drawing.Size(693, 62);
            this.ewRecuadro1.Text = "Tipos de pagaré";
            // 
            // ewchkboxTodos
            // 
            this.ewchkboxTodos.ForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // FiltroDesde
            // 
            this.FiltroDesde._Alto_Despleg_Combo = 106;
            this.FiltroDesde._Ancho_Despleg_Combo = 197;
            this.FiltroDesde._Autoload_Mante_FirstValue = false;
            this.FiltroDesde._Browser_Campo_Predet = "nombre";
            this.FiltroDesde._Browser_Campos = "codigo,nombre";
            this.FiltroDesde._Browser_Clave = "codigo";
            this.FiltroDesde._Browser_Database = "gestion";
            this.FiltroDesde._Browser_Tabla = "tipopag";
            this.FiltroDesde._Browser_Titulo = "Listado de tipos de pagaré";
            this.FiltroDesde._Browser_Titulos_Campos = "Código,Nombre";
            this.FiltroDesde._CaracterAncho = ' ';
            this.FiltroDesde._Clave = "codigo";
            this.FiltroDesde._Consultar_Usuario_Seleccion_Multiple = true;
            this.FiltroDesde._Database = "gestion";
            this.FiltroDesde._Font = new System.Drawing.Font("Arial", 9.5F);
            this.FiltroDesde._Mante = "tipopag";
            this.FiltroDesde._Mensaje_No_Existe = "El código del tipo de pagaré no existe";
            this.FiltroDesde._Mostrar_Mensaje = true;
            this.FiltroDesde._Nombre = "nombre";
            this.FiltroDesde._Relleno = '0';
            this.FiltroDesde._Tabla = "tipopag";
            this.FiltroDesde._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.FiltroDesde._Valor_Vacio = true;
            this.FiltroDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.FiltroDesde.Location = new System.Drawing.Point(163, 21);
            this.FiltroDesde.Margin = new System.Windows.Forms.Padding(2);
            this.FiltroDesde.Name = "FiltroDesde";
            this.FiltroDesde.Size = new System.Drawing.Size(230, 23);
            this.FiltroDesde.TabIndex = 3;
            // 
            // FiltroHasta
            // 
            this.FiltroHasta._Alto_Despleg_Combo = 106;
            this.FiltroHasta._Ancho_Despleg_Combo = 197;
            this.FiltroHasta._Autoload_Mante_FirstValue = false;
            this.FiltroHasta._Browser_Campo_Predet = "nombre";
            this.FiltroHasta._Browser_Campos = "codigo,nombre";
            this.FiltroHasta._Browser_Clave = "codigo";
            this.FiltroHasta._Browser_Database = "gestion";
            this.FiltroHasta._Browser_Tabla = "tipopag";
            this.FiltroHasta._Browser_Titulo = "Listado de tipos de pagaré";
            this.FiltroHasta._Browser_Titulos_Campos = "Código,Nombre";
            this.FiltroHasta._CaracterAncho = ' ';
            this.FiltroHasta._Clave = "codigo";
            this.FiltroHasta._Consultar_Usuario_Seleccion_Multiple = true;
            this.FiltroHasta._Database = "gestion";
            this.FiltroHasta._Font = new System.Drawing.Font("Arial", 9.5F);
            this.FiltroHasta._Mante = "tipopag";
            this.FiltroHasta._Mensaje_No_Existe = "El código del tipo de pagaré no existe";
            this.FiltroHasta._Mostrar_Mensaje = true;
            this.FiltroHasta._Nombre = "nombre";
            this.FiltroHasta._Relleno = '0';
            this.FiltroHasta._Tabla = "tipopag";
            this.FiltroHasta._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.FiltroHasta._Valor_Vacio = true;
            this.FiltroHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.FiltroHasta.Location = new System.Drawing.Point(445, 21);
            this.FiltroHasta.Margin = new System.Windows.Forms.Padding(2);
            this.FiltroHasta.Name = "FiltroHasta";
            this.FiltroHasta.Size = new System.Drawing.Size(218, 23);
            this.FiltroHasta.TabIndex = 4;
            // 
            // txtTipoPagare1
            // 
            this.txtTipoPagare1._Alto_Despleg_Combo = 106;
            this.txtTipoPagare1._Ancho_Despleg_Combo = 197;
            this.txtTipoPagare1._Autoload_Mante_FirstValue = false;
            this.txtTipoPagare1._Browser_Campo_Predet = "nombre";
            this.txtTipoPagare1._Browser_Campos = "codigo,nombre";
            this.txtTipoPagare1._Browser_Clave = "codigo";
            this.txtTipoPagare1._Browser_Database = "gestion";
            this.txtTipoPagare1._Browser_Tabla = "tipopag";
            this.txtTipoPagare1._Browser_Titulo = "Listado de tipos de pagaré";
            this.txtTipoPagare1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtTipoPagare1._CaracterAncho = ' ';
            this.txtTipoPagare1._Clave = "codigo";
            this.txtTipoPagare1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoPagare1._Database = "gestion";
            this.txtTipoPagare1._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTipoPagare1._Mante = "tipopag";
            this.txtTipoPagare1._Mensaje_No_Existe = "El código del tipo de pagaré no existe";
            this.txtTipoPagare1._Mostrar_Mensaje = true;
            this.txtTipoPagare1._Nombre = "nombre";
            this.txtTipoPagare1._Relleno = '0';
            this.txtTipoPagare1._Tabla = "tipopag";
            this.txtTipoPagare1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoPagare1._Valor_Vacio = true;
            this.txtTipoPagare1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoPagare1.Location = new System.Drawing.Point(237, 20);
            this.txtTipoPagare1.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoPagare1.Name = "txtTipoPagare1";
            this.txtTipoPagare1.Size = new System.Drawing.Size(218, 23);
            this.txtTipoPagare1.TabIndex = 5;
            this.txtTipoPagare1.Visible = false;
            // 
            // txtTipoPagareDesdeHasta
            // 
            this._TituloFiltro = "Tipos de pagaré";
            this._VariableFiltro = "TipoPagare";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtTipoPagareDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
