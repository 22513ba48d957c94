#pragma warning disable 1591

namespace brinoria.docscompra
{
    partial class btVerDocumentoCompraLinea
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // btVerDocumentoCompraLinea
            // 
            this.Text = "Ver albaranes de venta de la línea";
            this.Click += new System.EventHandler(this.btVerDocumentoCompraLinea_Click);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
#pragma warning restore 1591
