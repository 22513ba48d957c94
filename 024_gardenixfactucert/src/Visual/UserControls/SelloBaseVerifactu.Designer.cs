namespace gardenix.factucert.Visual.UserControls
{
    using System.ComponentModel;

    /// <summary>
    /// Clase <c>SelloBaseVerifactu</c>
    /// </summary>
    public partial class SelloBaseVerifactu
    {
        #region Miembros

        /// <summary>
        /// Necesaria para el diseñador.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Constructores

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Libera los recursos que se estén utilizando.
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

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelloFactCertifEnv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SelloFactCertifEnv";
            this.Size = new System.Drawing.Size(161, 150);
            this.ResumeLayout(false);

        }

        #endregion

        #region Estructuras, enumeraciones e interfaces

        #endregion
    }
}
