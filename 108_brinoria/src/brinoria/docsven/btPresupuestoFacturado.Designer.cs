namespace brinoria.docsven
{
	/// <summary>
	/// Description of btPresupuestoFacturado.
	/// </summary>
	partial class btPresupuestoFacturado
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // btPresupuestoFacturado
            // 
            this.Text = "Facturar presupuesto";
            this.ResumeLayout(false);

		}
	}
}
