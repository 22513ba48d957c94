using brinoria.objetos.UserControls;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
	partial class ProduccionPaginaComponentes
	{
		private System.ComponentModel.IContainer components;
		public Mantegrid mantegridprod_componentes;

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
			this.mantegridprod_componentes = new Mantegrid();
			this.SuspendLayout();
			// 
			// mantegridprod_componentes
			// 
			this.mantegridprod_componentes._Anadir_Location = new System.Drawing.Point(0, 0);
			this.mantegridprod_componentes._Anadir_Text = "Añadir";
			this.mantegridprod_componentes._Anadir_Tooltip = "";
			this.mantegridprod_componentes._Borrar_Location = new System.Drawing.Point(82, 221);
			this.mantegridprod_componentes._Borrar_Text = "Borrar";
			this.mantegridprod_componentes._Borrar_Tooltip = "";
			this.mantegridprod_componentes._CurrentCel = null;
			this.mantegridprod_componentes._Insertar_Text = "Insertar";
			this.mantegridprod_componentes._Insertar_Tooltip = "";
			this.mantegridprod_componentes._InsertarConIntro = true;
			this.mantegridprod_componentes._ManteTRel = null;
			this.mantegridprod_componentes._MostrarBrowMante = true;
			this.mantegridprod_componentes._ReadOnly = false;
			this.mantegridprod_componentes._RecuadroVisible = true;
			this.mantegridprod_componentes._Tactil = false;
			this.mantegridprod_componentes._Texto_Borrar_Registro = "";
			this.mantegridprod_componentes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.mantegridprod_componentes.Location = new System.Drawing.Point(0, 0);
			this.mantegridprod_componentes.Name = "mantegridprod_componentes";
			this.mantegridprod_componentes.Size = new System.Drawing.Size(511, 294);
			this.mantegridprod_componentes.TabIndex = 1;
			// 
			// ProduccionPaginaComponentes
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.mantegridprod_componentes);
			this.Name = "ProduccionPaginaComponentes";
			this.Size = new System.Drawing.Size(514, 297);
			this.ResumeLayout(false);
		}
	}
}
