using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to user range filter, built from two txtUsuario controls with the maintenance buttons
    /// shown.
    /// </summary>
    public class txtUsuarioDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        #region Constructores
        //Constructor espefico para diseñador
        public txtUsuarioDesdeHasta() : base()
        {
            _Init();
        }

        //Constructor espefico para edición
        public txtUsuarioDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            // Unlike the designer constructor, this one does not call _Init here. It only turns on
            // the maintenance option.
            _Mostrar_Mante = true;
        }
        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
        }
        #endregion Constructores

        /// <summary>
        /// Creates a new txtUsuario for each end of the range. Any txtUsuario options have to be
        /// set on these instances.
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtUsuario();
            _oFiltroHasta = new txtUsuario();
        }

        /// <summary>
        /// Sobreescribimos el onload para dar valor a lo botones de Mante que en Txtusuario estan false para que no se muestren en otros casos.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The buttons are made visible after base.OnLoad, so these values are the ones left
            // once loading ends.
            base.OnLoad(e);
            _oFiltroHasta._btMante.Visible = true;
            _oFiltroDesde._btMante.Visible = true;
        }

        #region Dispose Cleanup
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _TituloFiltro
            // 
            _TituloFiltro = "Usuarios";
            // 
            // _VariableFiltro
            // 
            _VariableFiltro = "Usuario";
            // 
            // txtUsuarioDesdeHasta
            // 
            this.Name = "txtUsuarioDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
