using brinoria.images.Properties;


namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Permite mostrar un sello en pantalla.
    /// </summary>
    public class ewSelloAceptado : ewSello
    {
        /// <summary>
        /// This preset is a 200×200 image stamp. The type is set first; the image setter does not
        /// depend on the type, but the Texto setters would.
        /// </summary>
        public ewSelloAceptado()
        {
            this.Size = new System.Drawing.Size(200, 200);
            _TipoSello = ewSello.enumTipoSellos.Imagen;
            _Imagen = Resources.sello_aceptado;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This class has its own components container, which is never created here, so only
            // the base container is released in practice.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null; 

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
