using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;

namespace brinoria.docsven
{
	/// <summary>
	/// Description of btLoanBook.
	/// </summary>
	partial class btLoanBook
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            // btLoanBook
            // 
            this.Text = "Acceso a financiación";
            this.Click += new System.EventHandler(this.btLoanBook_Click);
            this.ResumeLayout(false);

		}
	}
}
