using brinoria.images.Properties;


namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Permite mostrar un sello en pantalla.
    /// </summary>
    public class ewSelloAparcado : ewSello
    {
        /// <summary>
        /// This preset is a 200×200 image stamp, with the same order of steps as the other presets:
        /// size, then type, then image.
        /// </summary>
        public ewSelloAparcado()
        {
            this.Size = new System.Drawing.Size(200, 200);
            _TipoSello = ewSello.enumTipoSellos.Imagen;
            _Imagen = Resources.sello_aparcado;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This class has its own components container, which stays null, so this Dispose
            // releases nothing beyond what the base class disposes.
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
