/*
 * Dialog that asks the user for one date, optionally shown beneath an informational text, and
 * exposes the choice through _Fecha. The accept handler parses the date picker's text into _Fecha
 * and the cancel handler clears it, so callers read _Fecha after the dialog closes, with null
 * meaning cancelled.
 */
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.formul.Forms
{
    public class frmFecha : FormDialog
    {
        private brinoria.objetos.ewlabel ewlblfecha;
        private brinoria.objetos.ewdate ewdate;
        private brinoria.objetos.ewlabel ewlbltexto;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private brinoria.objetos.ewRecuadro ewRecuadro;

        #region Métodos y funciones
        /// <summary>
        /// Hides the informational label; a plain new frmFecha() binds to this constructor rather
        /// than to the overload with an optional argument.
        /// </summary>
        public frmFecha()
        {
            InitializeComponent();
            ewlbltexto.Visible = false;

            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarGestionAccesos = false;
        }
        public frmFecha(string tcLabelInformativo = "")
        {
            InitializeComponent();
            ewlbltexto.Text = tcLabelInformativo;
            ewlbltexto.Visible = !string.IsNullOrWhiteSpace(tcLabelInformativo);

            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarGestionAccesos = false;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _Fecha = Convert.ToDateTime(ewdate.Text);
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            _Fecha = null;
        }
        /// <summary>
        /// Each label resize adds the label's new height minus 15 to the current dialog height. For
        /// example, a 32-pixel label grows the dialog by 17.
        /// </summary>
        private void ewlbltexto_Resize(object sender, EventArgs e)
        {
            this.Height = this.Height + ewlbltexto.Height - 15; //Cambio tamaño dialog
        }
        #endregion
        #region Propiedades

        [System.ComponentModel.DefaultValue(null)]
        public DateTime? _Fecha { get; set; }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.ewRecuadro = new brinoria.objetos.ewRecuadro();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ewlblfecha = new brinoria.objetos.ewlabel();
            this.ewdate = new brinoria.objetos.ewdate();
            this.ewlbltexto = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(260, 95);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(182, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(135, 95);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewRecuadro
            // 
            this.ewRecuadro.AutoSize = true;
            this.ewRecuadro.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewRecuadro.BackColor = System.Drawing.Color.Transparent;
            this.ewRecuadro.Controls.Add(this.tableLayoutPanel1);
            this.ewRecuadro.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ewRecuadro.Location = new System.Drawing.Point(8, 6);
            this.ewRecuadro.MinimumSize = new System.Drawing.Size(372, 50);
            this.ewRecuadro.Name = "ewRecuadro";
            this.ewRecuadro.Padding = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.ewRecuadro.Size = new System.Drawing.Size(372, 80);
            this.ewRecuadro.TabIndex = 19;
            this.ewRecuadro.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ewlbltexto, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(366, 56);
            this.tableLayoutPanel1.TabIndex = 22;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ewlblfecha);
            this.panel1.Controls.Add(this.ewdate);
            this.panel1.Location = new System.Drawing.Point(3, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(184, 34);
            this.panel1.TabIndex = 23;
            // 
            // ewlblfecha
            // 
            this.ewlblfecha.AutoSize = true;
            this.ewlblfecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblfecha.ForeColor = System.Drawing.Color.Black;
            this.ewlblfecha.Location = new System.Drawing.Point(1, 13);
            this.ewlblfecha.Name = "ewlblfecha";
            this.ewlblfecha.Size = new System.Drawing.Size(48, 16);
            this.ewlblfecha.TabIndex = 20;
            this.ewlblfecha.Text = "Fecha:";
            // 
            // ewdate
            // 
            this.ewdate._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdate._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdate._Intervalo_Ejercicio = false;
            this.ewdate.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.ewdate.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewdate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ewdate.Location = new System.Drawing.Point(53, 11);
            this.ewdate.Name = "ewdate";
            this.ewdate.Size = new System.Drawing.Size(122, 22);
            this.ewdate.TabIndex = 19;
            // 
            // ewlbltexto
            // 
            this.ewlbltexto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlbltexto.AutoSize = true;
            this.ewlbltexto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlbltexto.ForeColor = System.Drawing.Color.Black;
            this.ewlbltexto.Location = new System.Drawing.Point(3, 0);
            this.ewlbltexto.MaximumSize = new System.Drawing.Size(355, 0);
            this.ewlbltexto.Name = "ewlbltexto";
            this.ewlbltexto.Size = new System.Drawing.Size(124, 16);
            this.ewlbltexto.TabIndex = 21;
            this.ewlbltexto.Text = "Texto informativo ....";
            this.ewlbltexto.Resize += new System.EventHandler(this.ewlbltexto_Resize);
            // 
            // frmFecha
            // 
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(387, 145);
            this.Controls.Add(this.ewRecuadro);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmFecha";
            this.Text = "Entrada de fecha";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro.ResumeLayout(false);
            this.ewRecuadro.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
