/*
 * Hosts a rich text box that shows and edits the description held in the header of whatever
 * document is assigned through _Documento. _Refresh must run after _Documento is set, because it
 * reaches the header dynamically and binds the box to its _DescFac field. It binds either as RTF
 * or as plain text, then unlocks the box only for a writable document that is not in use.
 */
#pragma warning disable CA1416

using System;
using System.Windows.Forms;
using System.Drawing;
using brinoria.functions;
using brinoria.interficies;
using brinoria.db;
using System.Web;
using brinoria.objetos.Clases;



namespace brinoria.txtbox.UserControls
{
    public class txtDescripcionFactura : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        public txtDescripcionFactura()
        {


            InitializeComponent();

            
            // Stays read-only until _Refresh decides from the document state.
            ewRichTextBoxDescrip.ReadOnly = true;
        }

        public object _Documento
        {
            get
            {
                return this._oDocumento;
            }
            set
            {
                this._oDocumento = value;
            }
        }

        public void _Refresh()
        {
            // Old bindings are removed first, because WinForms throws when a second binding
            // targets the same property.
            this.ewRichTextBoxDescrip.DataBindings.Clear();
            dynamic loDocumento = this._oDocumento;
            // A value containing the RTF control word is bound through Rtf so its formatting is
            // parsed; anything else is shown as plain Text.
            if (loDocumento._Cabecera._DescFac.Contains("\\rtf"))
            {
                this.ewRichTextBoxDescrip.DataBindings.Add("Rtf", loDocumento._Cabecera, "_DescFac");
            }
            else
            {
                this.ewRichTextBoxDescrip.DataBindings.Add("Text", loDocumento._Cabecera, "_DescFac");
            }
            // For example, _Solo_Lectura false and _EnUso false gives flag true, so the box is
            // enabled and editable; either being true disables it.
            bool flag = !loDocumento._Solo_Lectura && !loDocumento._EnUso;
            this.ewRichTextBoxDescrip.Enabled = flag;
            this.ewRichTextBoxDescrip.ReadOnly = !flag;
        }

        public Font _Font
        {
            get
            {
                return this._oFont;
            }
            set
            {
                // A null assignment is ignored and keeps the previous font.
                if (value != null)
                {
                    this._oFont = value;
                }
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
            this.components = new System.ComponentModel.Container();
            this.ewRichTextBoxDescrip = new ewRichTextBox(this.components);
            this.SuspendLayout();
            // 
            // ewRichTextBoxDescrip
            // 
            this.ewRichTextBoxDescrip._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewRichTextBoxDescrip.BackColor = System.Drawing.SystemColors.Window;
            this.ewRichTextBoxDescrip.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ewRichTextBoxDescrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewRichTextBoxDescrip.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewRichTextBoxDescrip.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRichTextBoxDescrip.Location = new System.Drawing.Point(0, 0);
            this.ewRichTextBoxDescrip.Name = "ewRichTextBoxDescrip";
            this.ewRichTextBoxDescrip.Size = new System.Drawing.Size(338, 238);
            this.ewRichTextBoxDescrip.TabIndex = 0;
            this.ewRichTextBoxDescrip.Text = "";
            // 
            // txtDescripcionFactura
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ewRichTextBoxDescrip);
            this.Name = "txtDescripcionFactura";
            this.Size = new System.Drawing.Size(338, 238);
            this.ResumeLayout(false);
        }


#region Variables Locales

        private object _oDocumento;
        private Font _oFont = new Font("Segoe UI", 9.5f);
        private System.ComponentModel.IContainer components;
        private ewRichTextBox ewRichTextBoxDescrip;
#endregion
    }
}
