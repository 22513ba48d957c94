namespace brinoria.docscompra.Forms
{
    public partial class frmDocumentosPropuestasPorProveedor : frmDocumentosPorProveedor
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Liberar los recursos utilizados
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicialización de componentes
        /// </summary>
        protected void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
