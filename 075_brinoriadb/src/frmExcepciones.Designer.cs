namespace brinoria.db
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class frmExcepciones : Form
    {
        #region Declaraciones

        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel TableLayoutPpal;

        #region Sección de Funciones
        
        private Panel PanelPie;
        private Panel PanelPila;
        private Panel PanelMensaje;

        private Panel PanelTituloMensaje;
        private Label lblMensaje;
        private Panel PanelSource;
        private Panel PanelTituloPila;
        private Label lblPila;
        private Panel PanelTituloSource;
        private Label lblSource;
        private Label lblStackTrace;
        private Label lblMessage;
        private Label lblSourceVal;
        private Panel PanelSalir;
        private Button btSalir;
        
        #endregion

        #region Sección de Títulos

        private Panel PanelTitulo;
        private Label lblTitulo;

        #endregion

        #endregion

        #region Excepciones

        public Exception _Excepcion { get; set; }

        #endregion

        #region Constructores

        public frmExcepciones()
        {
            this.InitializeComponent();
            this.Text = "Sage 50";
        }

        public frmExcepciones(Exception toException)
        {
            this.InitializeComponent();
            this._Excepcion = toException;
        } 

        #endregion

        #region Eventos

        /// <summary>
        /// Al abrir la pantalla se asigna a los labels los datos de la excepción original.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            if (this._Excepcion != null)
            {
                // Mensaje del estado de la excepción.
                this.lblMessage.Text = this._Excepcion.MensajeCompleto();

                this.lblSourceVal.Text = this._Excepcion.Source;
                
                // Pila de referencias
                this.lblStackTrace.Text = this._Excepcion.StackTrace;
            }
            else
            {
                this.lblMessage.Text = "No hay datos de la excepción.";
                this.lblSourceVal.Text = "Orígen indeterminado";
                this.lblStackTrace.Text = "Pila no disponible.";
            }
        }

        /// <summary>
        /// Al mostrarse la ventana, se centra respecto a la original.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);

            this.CenterToParent();
        }

        private void btSalir_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Dispose

        //Overrides dispose, used to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            TableLayoutPpal = new TableLayoutPanel();
            PanelTitulo = new Panel();
            lblTitulo = new Label();
            PanelPila = new Panel();
            lblStackTrace = new Label();
            PanelMensaje = new Panel();
            lblMessage = new Label();
            PanelTituloMensaje = new Panel();
            lblMensaje = new Label();
            PanelSource = new Panel();
            lblSourceVal = new Label();
            PanelTituloPila = new Panel();
            lblPila = new Label();
            PanelTituloSource = new Panel();
            lblSource = new Label();
            PanelPie = new Panel();
            PanelSalir = new Panel();
            btSalir = new Button();
            TableLayoutPpal.SuspendLayout();
            PanelTitulo.SuspendLayout();
            PanelPila.SuspendLayout();
            PanelMensaje.SuspendLayout();
            PanelTituloMensaje.SuspendLayout();
            PanelSource.SuspendLayout();
            PanelTituloPila.SuspendLayout();
            PanelTituloSource.SuspendLayout();
            PanelSalir.SuspendLayout();
            SuspendLayout();
            // 
            // TableLayoutPpal
            // 
            TableLayoutPpal.AutoSize = true;
            TableLayoutPpal.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TableLayoutPpal.BackColor = System.Drawing.Color.White;
            TableLayoutPpal.ColumnCount = 3;
            TableLayoutPpal.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPpal.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            TableLayoutPpal.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPpal.Controls.Add(PanelTitulo, 1, 0);
            TableLayoutPpal.Controls.Add(PanelTituloMensaje, 0, 2);
            TableLayoutPpal.Controls.Add(PanelMensaje, 1, 2);
            TableLayoutPpal.Controls.Add(PanelTituloSource, 0, 4);
            TableLayoutPpal.Controls.Add(PanelSource, 1, 4);
            TableLayoutPpal.Controls.Add(PanelTituloPila, 0, 6);
            TableLayoutPpal.Controls.Add(PanelPila, 1, 6);
            TableLayoutPpal.Controls.Add(PanelPie, 1, 8);
            TableLayoutPpal.Controls.Add(PanelSalir, 2, 8);
            TableLayoutPpal.Dock = DockStyle.Fill;
            TableLayoutPpal.Location = new System.Drawing.Point(0, 0);
            TableLayoutPpal.Name = "TableLayoutPpal";
            TableLayoutPpal.Padding = new Padding(10);
            TableLayoutPpal.RowCount = 9;
            TableLayoutPpal.RowStyles.Add(new RowStyle());
            TableLayoutPpal.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            TableLayoutPpal.RowStyles.Add(new RowStyle());
            TableLayoutPpal.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            TableLayoutPpal.RowStyles.Add(new RowStyle());
            TableLayoutPpal.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            TableLayoutPpal.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            TableLayoutPpal.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            TableLayoutPpal.RowStyles.Add(new RowStyle());
           
            TableLayoutPpal.Size = new System.Drawing.Size(584, 311);
            TableLayoutPpal.TabIndex = 1;
            // 
            // PanelTitulo
            // 
            PanelTitulo.AutoSize = true;
            PanelTitulo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            PanelTitulo.Controls.Add(lblTitulo);
            PanelTitulo.Dock = DockStyle.Fill;
            PanelTitulo.Location = new System.Drawing.Point(148, 13);
            PanelTitulo.MinimumSize = new System.Drawing.Size(100, 30);
            PanelTitulo.Name = "PanelTitulo";
            PanelTitulo.Size = new System.Drawing.Size(327, 30);
            PanelTitulo.TabIndex = 5;
            // 
            // lblTitulo
            // 
            lblTitulo.AutoSize = true;
            lblTitulo.Dock = DockStyle.Left;
            lblTitulo.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTitulo.Location = new System.Drawing.Point(0, 0);
            lblTitulo.Name = "lblTitulo";
            lblTitulo.Padding = new Padding(5);
            lblTitulo.Size = new System.Drawing.Size(157, 29);
            lblTitulo.TabIndex = 4;
            lblTitulo.Text = "Excepción detectada";
            // 
            // PanelPila
            // 
            PanelPila.AutoSize = true;
            PanelPila.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TableLayoutPpal.SetColumnSpan(PanelPila, 2);
            PanelPila.Controls.Add(lblStackTrace);
            PanelPila.Dock = DockStyle.Fill;
            PanelPila.Location = new System.Drawing.Point(148, 151);
            PanelPila.Name = "PanelPila";
            PanelPila.Padding = new Padding(5);
            PanelPila.Size = new System.Drawing.Size(423, 90);
            PanelPila.TabIndex = 6;
            // 
            // lblStackTrace
            // 
            lblStackTrace.AutoSize = true;
            lblStackTrace.Dock = DockStyle.Fill;
            lblStackTrace.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblStackTrace.Location = new System.Drawing.Point(5, 5);
            lblStackTrace.Name = "lblStackTrace";
            lblStackTrace.Size = new System.Drawing.Size(98, 19);
            lblStackTrace.TabIndex = 0;
            lblStackTrace.Text = "StackTraceText";
            // 
            // PanelMensaje
            // 
            PanelMensaje.AutoSize = true;
            PanelMensaje.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TableLayoutPpal.SetColumnSpan(PanelMensaje, 2);
            PanelMensaje.Controls.Add(lblMessage);
            PanelMensaje.Dock = DockStyle.Fill;
            PanelMensaje.Location = new System.Drawing.Point(148, 59);
            PanelMensaje.Name = "PanelMensaje";
            PanelMensaje.Padding = new Padding(5);
            PanelMensaje.Size = new System.Drawing.Size(423, 30);
            PanelMensaje.TabIndex = 4;
            // 
            // lblMessage
            // 
            lblMessage.AutoSize = true;
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblMessage.Location = new System.Drawing.Point(5, 5);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new System.Drawing.Size(88, 19);
            lblMessage.TabIndex = 1;
            lblMessage.Text = "MessageText";
            // 
            // PanelTituloMensaje
            // 
            PanelTituloMensaje.AutoSize = true;
            PanelTituloMensaje.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            PanelTituloMensaje.Controls.Add(lblMensaje);
            PanelTituloMensaje.Location = new System.Drawing.Point(13, 59);
            PanelTituloMensaje.MinimumSize = new System.Drawing.Size(100, 30);
            PanelTituloMensaje.Name = "PanelTituloMensaje";
            PanelTituloMensaje.Size = new System.Drawing.Size(100, 30);
            PanelTituloMensaje.TabIndex = 3;
            // 
            // lblMensaje
            // 
            lblMensaje.AutoSize = true;
            lblMensaje.Dock = DockStyle.Top;
            lblMensaje.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblMensaje.Location = new System.Drawing.Point(0, 0);
            lblMensaje.Name = "lblMensaje";
            lblMensaje.Padding = new Padding(5);
            lblMensaje.Size = new System.Drawing.Size(74, 29);
            lblMensaje.TabIndex = 4;
            lblMensaje.Text = "Mensaje";
            // 
            // PanelSource
            // 
            PanelSource.AutoSize = true;
            PanelSource.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TableLayoutPpal.SetColumnSpan(PanelSource, 2);
            PanelSource.Controls.Add(lblSourceVal);
            PanelSource.Dock = DockStyle.Fill;
            PanelSource.Location = new System.Drawing.Point(148, 105);
            PanelSource.Name = "PanelSource";
            PanelSource.Padding = new Padding(5);
            PanelSource.Size = new System.Drawing.Size(423, 30);
            PanelSource.TabIndex = 5;
            // 
            // lblSourceVal
            // 
            lblSourceVal.AutoSize = true;
            lblSourceVal.Dock = DockStyle.Fill;
            lblSourceVal.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblSourceVal.Location = new System.Drawing.Point(5, 5);
            lblSourceVal.Name = "lblSourceVal";
            lblSourceVal.Size = new System.Drawing.Size(75, 19);
            lblSourceVal.TabIndex = 2;
            lblSourceVal.Text = "SourceText";
            // 
            // PanelTituloPila
            // 
            PanelTituloPila.AutoSize = true;
            PanelTituloPila.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            PanelTituloPila.Controls.Add(lblPila);
            PanelTituloPila.Location = new System.Drawing.Point(13, 151);
            PanelTituloPila.MinimumSize = new System.Drawing.Size(100, 30);
            PanelTituloPila.Name = "PanelTituloPila";
            PanelTituloPila.Size = new System.Drawing.Size(129, 30);
            PanelTituloPila.TabIndex = 5;
            // 
            // lblPila
            // 
            lblPila.AutoSize = true;
            lblPila.Dock = DockStyle.Fill;
            lblPila.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblPila.Location = new System.Drawing.Point(0, 0);
            lblPila.Name = "lblPila";
            lblPila.Padding = new Padding(5);
            lblPila.Size = new System.Drawing.Size(129, 29);
            lblPila.TabIndex = 4;
            lblPila.Text = "Pila de llamadas";
            // 
            // PanelTituloSource
            // 
            PanelTituloSource.AutoSize = true;
            PanelTituloSource.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            PanelTituloSource.Controls.Add(lblSource);
            PanelTituloSource.Location = new System.Drawing.Point(13, 105);
            PanelTituloSource.MinimumSize = new System.Drawing.Size(100, 30);
            PanelTituloSource.Name = "PanelTituloSource";
            PanelTituloSource.Size = new System.Drawing.Size(100, 30);
            PanelTituloSource.TabIndex = 5;
            // 
            // lblSource
            // 
            lblSource.AutoSize = true;
            lblSource.Dock = DockStyle.Top;
            lblSource.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblSource.Location = new System.Drawing.Point(0, 0);
            lblSource.Name = "lblSource";
            lblSource.Padding = new Padding(5);
            lblSource.Size = new System.Drawing.Size(71, 29);
            lblSource.TabIndex = 4;
            lblSource.Text = "Librería";
            // 
            // PanelPie
            // 
            PanelPie.Dock = DockStyle.Fill;
            PanelPie.Location = new System.Drawing.Point(148, 257);
            PanelPie.Name = "PanelPie";
            PanelPie.Size = new System.Drawing.Size(327, 41);
            PanelPie.TabIndex = 2;
            // 
            // PanelSalir
            // 
            PanelSalir.AutoSize = true;
            PanelSalir.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            PanelSalir.Controls.Add(btSalir);
            PanelSalir.Dock = DockStyle.Fill;
            PanelSalir.Location = new System.Drawing.Point(481, 257);
            PanelSalir.Name = "PanelSalir";
            PanelSalir.Size = new System.Drawing.Size(90, 41);
            PanelSalir.TabIndex = 7;
            // 
            // btSalir
            // 
            this.btSalir.Dock = DockStyle.Left;            
            btSalir.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btSalir.Location = new System.Drawing.Point(0, 0);
            btSalir.Name = "btSalir";
            btSalir.Size = new System.Drawing.Size(90, 41);
            btSalir.TabIndex = 0;
            btSalir.Text = "Salir";
            btSalir.UseVisualStyleBackColor = true;
            btSalir.Click += new System.EventHandler(this.btSalir_Click);
            //
            // frmExcepciones
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(584, 311);
            Controls.Add(TableLayoutPpal);
            MaximizeBox = false;
            MinimizeBox = false;            
            this.MinimumSize = new System.Drawing.Size(600, 350);
            this.Name = "frmExcepciones";
            ShowIcon = false;
            this.Text = "Sage 50c ";
            TableLayoutPpal.ResumeLayout(false);
            TableLayoutPpal.PerformLayout();
            PanelTitulo.ResumeLayout(false);
            PanelTitulo.PerformLayout();
            PanelPila.ResumeLayout(false);
            PanelPila.PerformLayout();
            PanelMensaje.ResumeLayout(false);
            PanelMensaje.PerformLayout();
            PanelTituloMensaje.ResumeLayout(false);
            PanelTituloMensaje.PerformLayout();
            PanelSource.ResumeLayout(false);
            PanelSource.PerformLayout();
            PanelTituloPila.ResumeLayout(false);
            PanelTituloPila.PerformLayout();
            PanelTituloSource.ResumeLayout(false);
            PanelTituloSource.PerformLayout();
            PanelSalir.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
