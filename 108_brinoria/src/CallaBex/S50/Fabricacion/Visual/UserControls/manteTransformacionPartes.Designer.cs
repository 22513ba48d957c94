using brinoria.objetos.UserControls;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    partial class manteTransformacionPartes
    {
        public Mantegrid mantegridPartes;

        private void InitializeComponent()
        {
            this.mantegridPartes = new Mantegrid();
            this.SuspendLayout();
            // 
            // mantegridPartes
            // 
            this.mantegridPartes._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridPartes._Anadir_Text = "Asignar";
            this.mantegridPartes._Anadir_Tooltip = "";
            this.mantegridPartes._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridPartes._Borrar_Text = "Liberar";
            this.mantegridPartes._Borrar_Tooltip = "";
            this.mantegridPartes._CurrentCel = null;
            this.mantegridPartes._Insertar_Text = "Insertar";
            this.mantegridPartes._Insertar_Tooltip = "";
            this.mantegridPartes._InsertarConIntro = true;
            this.mantegridPartes._ManteTRel = null;
            this.mantegridPartes._MostrarBrowMante = true;
            this.mantegridPartes._ReadOnly = false;
            this.mantegridPartes._RecuadroVisible = true;
            this.mantegridPartes._Tactil = false;
            this.mantegridPartes._Texto_Borrar_Registro = "";
            this.mantegridPartes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegridPartes.Location = new System.Drawing.Point(0, 0);
            this.mantegridPartes.Name = "mantegridPartes";
            this.mantegridPartes.Size = new System.Drawing.Size(511, 294);
            this.mantegridPartes.TabIndex = 0;
            // 
            // manteTransformacionPartes
            // 
            this.Name = "Partes";
            this.Size = new System.Drawing.Size(514, 297);
            this.Controls.Add(this.mantegridPartes);
            this.ResumeLayout(false);
        }
    }
}
