#pragma warning disable 1591

namespace brinoria.txtbox.UserControls {
    
    
    /// <summary>
    ///Represents the properties, methods, and events of a customized account number text box.
    /// </summary>
    partial class txtCliente {
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
        #endregion
    }
}

#pragma warning restore 1591
