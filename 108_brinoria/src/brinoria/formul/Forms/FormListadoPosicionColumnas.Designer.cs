using brinoria.objetos;

namespace brinoria.formul.Forms
{
    partial class FormListadoPosicionColumnas
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Visible Desinger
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
            this.ewListView = new brinoria.objetos.ewListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btBajarOp = new brinoria.objetos.ewbutton();
            this.btSubirOp = new brinoria.objetos.ewbutton();
            this.ewpanel1 = new ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocCancelar1.Location = new System.Drawing.Point(200, 362);
            this.btDocCancelar1.Size = new System.Drawing.Size(140, 58);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(229, 241);
            this.btSalir1.Size = new System.Drawing.Size(115, 58);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocAceptar1.Location = new System.Drawing.Point(52, 362);
            this.btDocAceptar1.Size = new System.Drawing.Size(140, 58);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewListView
            // 
            this.ewListView.BackColor = System.Drawing.SystemColors.Window;
            this.ewListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.ewListView.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewListView.Location = new System.Drawing.Point(10, 9);
            this.ewListView.MultiSelect = false;
            this.ewListView.Name = "ewListView";
            this.ewListView.Size = new System.Drawing.Size(300, 334);
            this.ewListView.TabIndex = 4;
            this.ewListView.TileSize = new System.Drawing.Size(228, 20);
            this.ewListView.UseCompatibleStateImageBehavior = false;
            this.ewListView.View = System.Windows.Forms.View.Tile;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 300;
            // 
            // btBajarOp
            // 
            this.btBajarOp._Tooltip = "";
            this.btBajarOp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btBajarOp.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btBajarOp.Location = new System.Drawing.Point(317, 44);
            this.btBajarOp.Name = "btBajarOp";
            this.btBajarOp.Size = new System.Drawing.Size(23, 26);
            this.btBajarOp.TabIndex = 5;
            this.btBajarOp.UseVisualStyleBackColor = true;
            this.btBajarOp.Click += new System.EventHandler(this.btBajarOp_Click);
            // 
            // btSubirOp
            // 
            this.btSubirOp._Tooltip = "";
            this.btSubirOp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btSubirOp.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btSubirOp.Location = new System.Drawing.Point(317, 12);
            this.btSubirOp.Name = "btSubirOp";
            this.btSubirOp.Size = new System.Drawing.Size(23, 26);
            this.btSubirOp.TabIndex = 6;
            this.btSubirOp.UseVisualStyleBackColor = true;
            this.btSubirOp.Click += new System.EventHandler(this.btSubirOp_Click);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewListView);
            this.ewpanel1.Controls.Add(this.btSubirOp);
            this.ewpanel1.Controls.Add(this.btBajarOp);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(348, 352);
            this.ewpanel1.TabIndex = 0;
            // 
            // FormListadoPosicionColumnas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 432);
            this.Controls.Add(this.ewpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimumSize = new System.Drawing.Size(350, 460);
            this.Name = "FormListadoPosicionColumnas";
            this.Text = "Posición de las columnas";
            this.Load += new System.EventHandler(this.FormListadoPosicionColumnas_Load);
            this.Shown += new System.EventHandler(this.FormListadoPosicionColumnas_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public override _TiposAccesosPantalla _NivelAcceso
        {
            get { return (base._NivelAcceso != _TiposAccesosPantalla.BajaSuscripcion ? base._NivelAcceso : _TiposAccesosPantalla.Completo); }
            set { base._NivelAcceso = value; }
        }

        #region Parámetros recibidos
        /// <summary>
        /// Lista con las columnas ya generadas por el usuario, las existentes en el listado y las inmobilizables
        /// </summary>
        public System.Collections.Generic.Dictionary<string, brinoria.formul.Clases.ColumnDefinition> _ColumnsList
        {
            get { return _oColumnsList; }
            set { _oColumnsList = value; }
        }
        #endregion

        /// <summary>
        /// Lista con las columnas ya generadas por el usuario, las existentes en el listado y las inmobilizables
        /// </summary>
        private System.Collections.Generic.Dictionary<string, brinoria.formul.Clases.ColumnDefinition> _oColumnsList;

        /// <summary>
        /// Columnas generadas por el usuario
        /// </summary>
        private brinoria.formul.Clases.ColumnDefinition[] _oColumns;

        #region Controles visuales
        private ewListView ewListView;
        private ewbutton btBajarOp;
        private ewbutton btSubirOp;
        private ewpanel ewpanel1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        #endregion
    }
}
