using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace brinoria.formul.ButtonsPanelSage
{
	public partial class AyudaNoticiasPantalla
	{
		//UserControl overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		private brinoria.objetos.ewlabel ewNum;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.ewNum = new brinoria.objetos.ewlabel();
            //
            // ewNum
            //
            this.ewNum.Location = new System.Drawing.Point(14, 5);
			this.ewNum.Font = new Font("Segoe UI", (float)7.5);
			this.ewNum.ForeColor = Color.FromArgb(0, 126, 69);
			this.ewNum.BackColor = Color.White;
			this.ewNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ewNum.AutoSize = false;
			this.ewNum.Name = "ewNum";
			this.ewNum.Size = new System.Drawing.Size(10, 8);
			this.ewNum.TabIndex = 1;
			this.ewNum._PropiedadesDeEstilos._AplicarEstilos = false;
			//
			// AyudaNoticiasPantalla
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ewNum);
		}
	}
	
}
