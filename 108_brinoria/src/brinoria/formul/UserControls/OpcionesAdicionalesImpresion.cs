using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
    /// <summary>
    /// Base para poner UserControls en los menús de imprimir para que se puedan añadir opciones a la impresión de los informes del GRAPE
    /// </summary>
    public class OpcionesAdicionalesImpresion : UserControl
    {
        /// <summary>
        /// Descendants add their own controls and titles; the base sets _cTitulo and _cTituloBoton
        /// to empty strings.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Título con el que figurará en el menú
        /// </summary>
        public string _Titulo { get { return this._cTitulo; } }
        /// <summary>
        /// Título con el que figurará en el botón de impresión en el menú
        /// </summary>
        public string _TituloBoton { get { return this._cTituloBoton; } }

        protected string _cTitulo = "";
        protected string _cTituloBoton = "";
        public OpcionesAdicionalesImpresion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Método con implementación vacía que se inicializará al crear el ContextMenu.
        /// Para que se pueda utilizar correctamente hay que ponerle la conexión a la propiedad _Browser del ListasPreviasUI y los parámetros
        /// </summary>
        public virtual void _Initialize()
        {
        }
        /// <summary>
        /// Método para comprobar que se cumplen una serie de validaciones para que se pueda hacer la impresión.
        /// De momento no hay nada de validación.
        /// </summary>
        /// <returns></returns>
        public virtual bool _Valida()
        {
            return true;
        }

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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
