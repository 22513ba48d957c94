/*
 * Shows three checkboxes side by side in a user control and exposes each box's checked state as a
 * read-write bool property. The properties read and write the checkboxes directly, so there is no
 * separate stored copy that could drift from what the user sees. All three boxes start checked.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;
using System.Drawing;

namespace brinoria.txtbox.UserControls
{
    public class chTicketAlbaranFactura : UserControl
    {
        private IContainer components;
        private brinoria.objetos.ewcheckbox ewchkTickets;
        private brinoria.objetos.ewcheckbox ewchkAlbaranes;
        private brinoria.objetos.ewcheckbox ewchkFacturas;

        public chTicketAlbaranFactura()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true until changed, because InitializeComponent creates every box checked; the
        /// same holds for _Albaranes and _Facturas.
        /// </summary>
        public bool _Tickets
        {
            get
            {
                return ewchkTickets.Checked;
            }
            set
            {
                ewchkTickets.Checked = value;
            }
        }
        public bool _Albaranes
        {
            get
            {
                return ewchkAlbaranes.Checked;
            }
            set
            {
                ewchkAlbaranes.Checked = value;
            }
        }
        public bool _Facturas
        {
            get
            {
                return ewchkFacturas.Checked;
            }
            set
            {
                ewchkFacturas.Checked = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewchkFacturas = new brinoria.objetos.ewcheckbox();
            this.ewchkAlbaranes = new brinoria.objetos.ewcheckbox();
            this.ewchkTickets = new brinoria.objetos.ewcheckbox();
            this.SuspendLayout();
            // 
            // ewchkFacturas
            // 
            this.ewchkFacturas._GuardarEnSettings = false;
            this.ewchkFacturas._OpcionConfiguracion = "";
            this.ewchkFacturas.AutoSize = true;
            this.ewchkFacturas.Checked = true;
            this.ewchkFacturas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewchkFacturas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkFacturas.Location = new System.Drawing.Point(150, 2);
            this.ewchkFacturas.Name = "ewchkFacturas";
            this.ewchkFacturas.Size = new System.Drawing.Size(78, 20);
            this.ewchkFacturas.TabIndex = 2;
            this.ewchkFacturas.Text = "Facturas";
            this.ewchkFacturas.UseVisualStyleBackColor = true;
            // 
            // ewchkAlbaranes
            // 
            this.ewchkAlbaranes._GuardarEnSettings = false;
            this.ewchkAlbaranes._OpcionConfiguracion = "";
            this.ewchkAlbaranes.AutoSize = true;
            this.ewchkAlbaranes.Checked = true;
            this.ewchkAlbaranes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewchkAlbaranes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkAlbaranes.Location = new System.Drawing.Point(68, 2);
            this.ewchkAlbaranes.Name = "ewchkAlbaranes";
            this.ewchkAlbaranes.Size = new System.Drawing.Size(85, 20);
            this.ewchkAlbaranes.TabIndex = 1;
            this.ewchkAlbaranes.Text = "Albaranes";
            this.ewchkAlbaranes.UseVisualStyleBackColor = true;
            // 
            // ewchkTickets
            // 
            this.ewchkTickets._GuardarEnSettings = false;
            this.ewchkTickets._OpcionConfiguracion = "";
            this.ewchkTickets.AutoSize = true;
            this.ewchkTickets.Checked = true;
            this.ewchkTickets.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewchkTickets.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkTickets.Location = new System.Drawing.Point(0, 2);
            this.ewchkTickets.Name = "ewchkTickets";
            this.ewchkTickets.Size = new System.Drawing.Size(69, 20);
            this.ewchkTickets.TabIndex = 0;
            this.ewchkTickets.Text = "Tickets";
            this.ewchkTickets.UseVisualStyleBackColor = true;
            // 
            // chTicketAlbaranFactura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.ewchkFacturas);
            this.Controls.Add(this.ewchkAlbaranes);
            this.Controls.Add(this.ewchkTickets);
            this.Name = "chTicketAlbaranFactura";
            this.Size = new System.Drawing.Size(299, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
