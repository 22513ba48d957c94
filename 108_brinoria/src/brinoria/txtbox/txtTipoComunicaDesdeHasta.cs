using brinoria.botones;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.txtbox
{
    /// <summary>
    /// Control de filtro desde/hasta de tipos de comunicación.
    /// </summary>
    public class txtTipoComunicaDesdeHasta : txtFiltroBase
    {
        #region Campos de clase
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructores
        /// <summary>
        /// Constructor de la clase txtTipoComunicaDesdeHasta
        /// </summary>
        public txtTipoComunicaDesdeHasta()
        {
            // The parameterless constructor calls _Init here; the overload with tlEditando relies
            // on the base class instead.
            _Init();
        }

        /// <summary>
        /// Constructor para la clase
        /// </summary>
        /// <param name="tlEditando">TRUE si está editando</param>
        public txtTipoComunicaDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }
        #endregion

        #region Inicializaciones
        /// <summary>
        /// Inicializa los controles del formulario
        /// </summary>
        public override void _Init()
        {
            base._Init();
            InitializeComponent();
        }

        /// <summary>
        /// Inicializa los filtros desde y hasta
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            // Both ends of the range use the same fixed list of communication types, so they
            // validate against the same codes.
            _oFiltroDesde = new txtTipoComunica();
            _oFiltroHasta = new txtTipoComunica();
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Component Designer
        //It can be modified using the Component Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(_oImagenAgrupaciones)).BeginInit();
            this.SuspendLayout();
            // 
            // _oFiltroDesde
            // 
            this._oFiltroDesde._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._oFiltroDesde._CrearManteSiCodigoNoExiste = false;
            // 
            // _oFiltroHasta
            // 
            this._oFiltroHasta._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._oFiltroHasta._CrearManteSiCodigoNoExiste = false;
            // 
            // btBrowserLista
            // 
            this.btBrowserLista._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowserLista._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowserLista._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowserLista._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this.btBrowserLista.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btBrowserLista.FlatAppearance.BorderSize = 0;
            // 
            // ewchkboxTodos
            // 
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkboxTodos.ForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "TipoComunica";
            // 
            // txtTipoComunicaDesdeHasta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtTipoComunicaDesdeHasta";
            ((System.ComponentModel.ISupportInitialize)(this._oImagenAgrupaciones)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
