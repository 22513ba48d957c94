/*
 * Lets the user pick a printer code from a two-column grid and leaves it in _Seleccionado for the
 * caller. The controls are not laid out by the designer: OnLoad builds a TableLayoutPanel holding
 * the title, the printer picker and a panel with the accept and cancel buttons. It then sizes the
 * form to fit that table. Once the form is shown, choosing a code in the picker records it and
 * closes the form with OK. The accept button records the current code too. _Descripcion must be
 * set before the form loads to replace the default title text.
 */
using System;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.txtbox;

namespace brinoria.tpv.Forms
{
    public class frmElegirImpresora : brinoria.formul.Forms.FormSatelite
    {
        /// <summary>
        /// Read in ConstruirControles during OnLoad; blank or whitespace keeps the default prompt.
        /// </summary>
        public string _Descripcion = string.Empty;
        /// <summary>
        /// Stays null until SelRow runs.
        /// </summary>
        public string _Seleccionado;

        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel loTableLayout = new TableLayoutPanel();
        private brinoria.objetos.ewlabel ewlabelTitulo = new brinoria.objetos.ewlabel();
        private brinoria.txtbox.UserControls.txtImpresora loTxtImpresora = new brinoria.txtbox.UserControls.txtImpresora();
        private brinoria.objetos.ewpanel loPanelBotons = new brinoria.objetos.ewpanel();
        public frmElegirImpresora()
        {
            this.InitializeComponent();
            
            // Cambiar estilo del form para que no tenga Maximizar ni Minimizar
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // The fixed border matters because OnLoad uses FixedFrameBorderSize to size the form.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            this.Resize += new EventHandler(this.frmElegirImpresora_Resize);
        }

        private void frmElegirImpresora_Resize(object sender, EventArgs e)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.ConstruirControles();
            // Height adds the caption and two frame borders to the table height. For example, a
            // table 70 high with a 23 caption and a 3 border gives 70 + 23 + 3*2 = 99.
            this.Size = new System.Drawing.Size(loTableLayout.Width, loTableLayout.Height + SystemInformation.CaptionHeight + SystemInformation.FixedFrameBorderSize.Height * 2);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (!this.DesignMode)
            {
                // Attached only here, so code changes raised during construction or loading do not
                // close the form. The handler is skipped in the designer.
                this.loTxtImpresora._Codigo_Cambiado += this.txtImpresora__Codigo_Cambiado;
            }

        }

        #region Funciones creacion de controles dinamicamente

        private void ConstruirControles()
        {
            //Variables para giuardar el ancho mas el alto real del TableLayoutPanel
            int liAlto = 0;
            int liAncho = 0;

            Padding loMargen = new Padding(10, 5, 10, 0);

            // The buttons are added to the table here, but adding them to the button panel below
            // reparents them, so they end up in that panel.
            this.Controls.Add(this.loTableLayout);
            this.loTableLayout.Controls.Add(this.ewlabelTitulo);
            this.loTableLayout.Controls.Add(this.loTxtImpresora);
            this.loTableLayout.Controls.Add(this.btDocAceptar1);
            this.loTableLayout.Controls.Add(this.btDocCancelar1);

            this.ewlabelTitulo.Margin = new Padding(10, 10, 10, 5);
            this.ewlabelTitulo.AutoSize = true;
            this.ewlabelTitulo.Location = new System.Drawing.Point(5, 5);
            if (string.IsNullOrWhiteSpace(this._Descripcion))
            {
                this.ewlabelTitulo.Text = "Seleccione la impresora que se utilizará por defecto en la impresión de tickets en esta sesión.";
            }
            else
            {
                this.ewlabelTitulo.Text = this._Descripcion;
            }

            // liAncho keeps the widest control plus both side margins. The picker gives 5 + 572 +
            // 10 + 10 = 597.
            if (liAncho < this.ewlabelTitulo.Location.X + this.ewlabelTitulo.Width + loMargen.Left + loMargen.Right)
            {
                liAncho = this.ewlabelTitulo.Location.X + this.ewlabelTitulo.Width + loMargen.Left + loMargen.Right;
            }

            loTxtImpresora.Margin = loMargen;
            this.loTxtImpresora.Size = new System.Drawing.Size(572, 200);
            this.loTxtImpresora._Grid_Columnas = 2;
            this.loTxtImpresora._Alto_Filas = 80;
            this.loTxtImpresora._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Grid;
            this.loTxtImpresora.Location = new System.Drawing.Point(5, 5);
            if (liAncho < this.loTxtImpresora.Location.X + this.loTxtImpresora.Width + loMargen.Left + loMargen.Right)
            {
                liAncho = this.loTxtImpresora.Location.X + this.loTxtImpresora.Width + loMargen.Left + loMargen.Right;
            }




            this.loPanelBotons.Name = "PanelBotones";
            this.loPanelBotons.BringToFront();
            // With the designer's 120x44 buttons, the panel is 10 + 44 + 10 = 64 high and 10 + 120
            // + 10 + 120 + 10 = 290 wide.
            this.loPanelBotons.Height = 10 + this.btDocCancelar1.Height + 10;
            this.loPanelBotons.Width = 10 + this.btDocCancelar1.Width + 10 + this.btDocAceptar1.Width + 10;
            this.loPanelBotons.Controls.Add(this.btDocAceptar1);
            this.btDocAceptar1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.btDocAceptar1.Location = new System.Drawing.Point(10, 10);
            this.loPanelBotons.Controls.Add(this.btDocCancelar1);
            this.btDocCancelar1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            // Cancel sits 10 pixels right of accept: X = 10 + 120 + 10 = 140, on the same row.
            this.btDocCancelar1.Location = new System.Drawing.Point(this.btDocAceptar1.Location.X + this.btDocAceptar1.Width + 10, this.btDocAceptar1.Location.Y);
            this.loPanelBotons.Margin = new Padding(10, 0, 10, 10);
            this.loTableLayout.Controls.Add(this.loPanelBotons);
            this.loPanelBotons.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;


            //calculo para saber el alto del tablelayout
            liAlto += this.loPanelBotons.Location.Y + this.loPanelBotons.Height;

            if (liAncho < this.loPanelBotons.Location.X + this.loPanelBotons.Width)
            {
                liAncho = this.loPanelBotons.Location.X + this.loPanelBotons.Width + this.loPanelBotons.Location.X;
            }
            // The computed size becomes the table size, which OnLoad then uses to size the form.
            this.loTableLayout.Width = liAncho;
            this.loTableLayout.Height = liAlto;

        }
        #endregion

        /// <summary>
        /// Fires when the picker's code changes after the form is shown, so one pick records the
        /// code and closes with OK.
        /// </summary>
        private void txtImpresora__Codigo_Cambiado()
        {
            SelRow();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Only records the selection here; it does not set DialogResult or close the form itself.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            SelRow();
        }

        private void SelRow()
        {
            // Copies whatever code the picker currently holds, which may be empty if nothing was
            // chosen.
            this._Seleccionado = this.loTxtImpresora._Codigo;
            return;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(450, 124);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 2;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(167, 375);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(311, 124);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // frmElegirImpresora
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 187);
            this.Name = "frmElegirImpresora";
            this.Text = "Elegir impresora";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
