namespace gardenix.idatos.Visual.UserControls
{
    partial class idatosPLINTER_C
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.mantegridplinter_d = new brinoria.objetos.UserControls.Mantegrid();
            this.SuspendLayout();
            // 
            // mantegridplinter_d
            // 
            this.mantegridplinter_d.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mantegridplinter_d.Location = new System.Drawing.Point(0, 0);
            this.mantegridplinter_d.Name = "mantegridplinter_d";
            this.mantegridplinter_d.Size = new System.Drawing.Size(511, 294);
            this.mantegridplinter_d.TabIndex = 0;
            // 
            // idatosPLINTER_C
            // 
            this.Name = "idatosPLINTER_C";
            this.Size = new System.Drawing.Size(514, 297);
            this.Controls.Add(this.mantegridplinter_d);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
