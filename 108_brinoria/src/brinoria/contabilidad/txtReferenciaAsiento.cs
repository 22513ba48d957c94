/*
 * Reference box for accounting entries. After validation it searches the company's entries whose
 * reference starts with the typed text and lets the user pick one. A single exact match is taken
 * directly, and other results are listed in a Seleccionar dialog. The chosen entry number goes to
 * subscribers of _Load_Asiento_After, which load the entry. The lookup runs only while the
 * attached IAsientos has no number yet and the text has changed since the box was entered; if
 * nothing is chosen, the text is cleared and focus returns to the box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.contabilidad
{
    #region " Controles de txtReferenciaAsiento "

    public class txtReferenciaAsiento : UserControl
    {
        /// <summary>
        /// Must be assigned before the box is validated, since the Validated handler reads its
        /// _Numero.
        /// </summary>
        private IAsientos _oAsiento = null;
        private IContainer components;
        private brinoria.objetos.ewtextbox ewtxtReferencia;

        /// <summary>
        /// Trimmed text captured on Enter and compared on Validated, so no lookup runs when the
        /// user did not change the reference.
        /// </summary>
        private string _cReferenciaAnt = string.Empty;

        public delegate void _Load_Asiento_After_Handler(int tnNumero);
        public event _Load_Asiento_After_Handler _Load_Asiento_After;

        public txtReferenciaAsiento()
        {
            this.InitializeComponent();
            
            if (!this.DesignMode)
            {
                // Limits references typed here to 15 characters.
                this.ewtxtReferencia.MaxLength = 15;
                this.SubscripcionEventos();
            }
        }

        public string _Codigo
        {
            get { return ewtxtReferencia.Text.Trim(); }
            set
            {
                ewtxtReferencia.Text = value;
            }
        }

        public IAsientos _Asiento
        {
            get { return _oAsiento; }
            set { _oAsiento = value; }
        }

        private void SubscripcionEventos()
        {
            this.ewtxtReferencia.Validated += new EventHandler(this.ewtxtReferencia_Validated);
            this.ewtxtReferencia.Enter += new EventHandler(this.ewtxtReferencia_Enter);
        }

        private void ewtxtReferencia_Enter(object sender, EventArgs e)
        {
            _cReferenciaAnt = ewtxtReferencia.Text.Trim();
        }

        private void ewtxtReferencia_Validated(object sender, EventArgs e)
        {
            // Skipped when an entry is already loaded (_Numero above zero), when the box is blank,
            // or when the text equals what it held on entry.
            if (_oAsiento._Numero > 0 || string.IsNullOrWhiteSpace(ewtxtReferencia.Text) || _cReferenciaAnt == ewtxtReferencia.Text.Trim()) return;

            string lcReferencia = string.Empty;
            int tnNumero = 0;
            System.Data.DataTable lDataTable = new System.Data.DataTable();
            System.Data.DataRow lDataRowSelect = null;

            // Upper-cased so the LIKE on upper(referencia) ignores case; for example, "ab" matches
            // stored "AB12" and "ab9".
            string lcReferenciaBuscar = ewtxtReferencia.Text.Trim().ToUpper();

            
            // Grouping by empresa and numero returns one row per entry, taking the maximum
            // reference, date and description among its lines. Single quotes in the search text
            // are doubled before the text goes into the LIKE pattern.
            DB.SQLExec(" Select max(referencia) as referencia, max(numero) as numero, max(fecha) as fecha, max(definicion) as definicion " + 
                        " From " + DB.SQLDatabase("asientos") +
                        " Where empresa= " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) +
                        " and upper(referencia) Like '"+ lcReferenciaBuscar.Replace("'", "''") +"%' group by empresa,numero", ref lDataTable);

            if (lDataTable != null && lDataTable.Rows.Count > 0)
            {
                // Taken without asking only when one entry matches and its trimmed stored
                // reference equals the upper-cased search. "AB" typed against stored "AB" loads at
                // once, while "AB" against "AB12" still opens the dialog.
                if (lDataTable.Rows.Count == 1 && lDataTable.Rows[0].Field<string>("referencia").Trim() == lcReferenciaBuscar)
                {
                    tnNumero = Convert.ToInt32(lDataTable.Rows[0].Field<int>("numero"));
                    lcReferencia = Convert.ToString(lDataTable.Rows[0].Field<string>("referencia"));
                }
                else
                {
                    Seleccionar lSeleccionar = new Seleccionar();
                    lSeleccionar._DataTable = lDataTable;
                    lSeleccionar._Titulo = "Asientos relacionados con la referencia " + lcReferenciaBuscar;
                    lSeleccionar.Height = 500;
                    lSeleccionar.Width = 600;

                    if (lDataTable.Rows.Count == 0)
                    {
                        lSeleccionar._Boto_Aceptar = false;
                    }

                    // All four columns are read-only, so the dialog serves only to pick a row.
                    lSeleccionar._DataTable.Columns["definicion"].Caption = "Definición";
                    lSeleccionar._DataTable.Columns["referencia"].ReadOnly = true;
                    lSeleccionar._DataTable.Columns["numero"].ReadOnly = true;
                    lSeleccionar._DataTable.Columns["fecha"].ReadOnly = true;
                    lSeleccionar._DataTable.Columns["definicion"].ReadOnly = true;

                    lSeleccionar._ShowDialog();

                    // Cancelling leaves lDataRowSelect null and tnNumero zero, which leads to the
                    // box being cleared below.
                    if (lSeleccionar.DialogResult == DialogResult.OK)
                    {
                        lDataRowSelect = lSeleccionar._DataRowSelect;
                    }
                    lSeleccionar = null;

                    if (lDataRowSelect != null)
                    {
                        tnNumero = Convert.ToInt32(lDataRowSelect["numero"]);
                        lcReferencia = Convert.ToString(lDataRowSelect["referencia"]);
                    }
                }

                if (tnNumero > 0)
                {
                    ewtxtReferencia.Text = lcReferencia;

                    if (this._Load_Asiento_After != null)
                    {
                        // Unhooking the handler while subscribers load the entry stops a
                        // validation raised during the load from running this lookup again; the
                        // handler is hooked back afterwards.
                        ewtxtReferencia.Validated -= new EventHandler(ewtxtReferencia_Validated); 
                        this._Load_Asiento_After(tnNumero);
                        ewtxtReferencia.Validated += new EventHandler(ewtxtReferencia_Validated);
                    }
                }
            }
            else
            {
                // No row matched, so after this message tnNumero stays zero and the box is cleared
                // below.
                FUNCTIONS._MessageBox("No existe ningún asiento que contenga la referencia " + lcReferenciaBuscar + ".", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
            }

            // Any path that ends without an entry number clears the text and returns focus, so the
            // user must try again.
            if (tnNumero == 0 && !string.IsNullOrWhiteSpace(ewtxtReferencia.Text))
            {
                ewtxtReferencia.Text = string.Empty;
                ewtxtReferencia.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewtxtReferencia = new brinoria.objetos.ewtextbox();
            this.SuspendLayout();
            // 
            // ewtxtReferencia
            // 
            this.ewtxtReferencia._CanChangeStyle = false;
            this.ewtxtReferencia._NoMostrarTecladoTactil = false;
            this.ewtxtReferencia._PasswordChar = '\0';
            this.ewtxtReferencia._SoloNumeros = false;
            this.ewtxtReferencia._Tactil_Teclat_Numeric = false;
            this.ewtxtReferencia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtReferencia.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtReferencia.Location = new System.Drawing.Point(0, 0);
            this.ewtxtReferencia.Margin = new System.Windows.Forms.Padding(0);
            this.ewtxtReferencia.Name = "ewtxtReferencia";
            this.ewtxtReferencia.Size = new System.Drawing.Size(162, 25);
            this.ewtxtReferencia.TabIndex = 0;
            // 
            // txtReferenciaAsiento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtxtReferencia);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "txtReferenciaAsiento";
            this.Size = new System.Drawing.Size(165, 27);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

    #endregion
}
