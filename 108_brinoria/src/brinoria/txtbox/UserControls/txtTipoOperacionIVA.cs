/*
 * Code-and-label box for the VAT operation scope, checked against a three-row in-memory list whose
 * names carry the configured tax title. Outside design mode the constructor sets the lookup, hooks
 * the code-change check and builds the list. The check refuses any typed code that is not 1, 2 or
 * 3.
 */
namespace brinoria.txtbox.UserControls
{
    using System;
    using brinoria.@global;
    using brinoria.functions;
    using brinoria.objetos;

    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Custom Control for OperationType
    /// </summary>
    public class txtTipoOperacionIVA : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Crea el Txt Tipo Operacion
        /// </summary>
        public txtTipoOperacionIVA()
        {
            if (!this.DesignMode)
            {
                this.ConstructorPrivado();
                this._Codigo_Cambiado_Before += this.txtTipoOperacion__Codigo_Cambiado_Before;
                this.CargarDataTable();
            }
        }

        private void txtTipoOperacion__Codigo_Cambiado_Before(ref bool tlOk)
        {
            var codigo = this.ewtextbox.Text;
            // Blank or whitespace text skips the check, so an empty code is not refused here.
            if (!string.IsNullOrWhiteSpace(codigo) || this._Browser_Datatable_Personalizado == null)
            {
                // Quotes are doubled for the Select filter; only the exact strings "1", "2" or "3"
                // match a row.
                DataRow[] rows = this._Browser_Datatable_Personalizado.Select("codigo = '" + codigo.Replace("'", "''") + "'");

                if (rows != null && rows.Count() == 0)
                {
                    FUNCTIONS._MessageBox(this._Mensaje_No_Existe, "Validar tipo de operación", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tlOk = false;
                }
            }
        }

        /// <summary>
        /// Carga las propiedades
        /// </summary>
        private void ConstructorPrivado()
        {
            this._Mostrar_Browser = true;
            this._Mostrar_Mante = false;
            this._Mostrar_Mensaje = true;
            this._Clave = "codigo";
            this._Concepto = "nombre";
            // One character holds the single-digit codes 1 to 3.
            this._Len = 1;
            this._Mensaje_No_Existe = "El tipo de operación no existe.";
            this._Browser_Clave = "codigo";
            this._Browser_Campo_Predet = "codigo";
            this._Browser_Titulos_Campos = "Código,Operación";
            this._Browser_Titulo = "Listado de tipos de operación";
            this._TooltipBrowser = "Consultar tipos de operación";
        }

        private void CargarDataTable()
        {
            DataTable dtTiposOperaciones = new DataTable();

            dtTiposOperaciones.Columns.Add("codigo", typeof(string));
            dtTiposOperaciones.Columns.Add("nombre", typeof(string));

            // Read and trimmed once when the list is built, e.g. a title of "IVA " gives "IVA
            // nacional"; later changes to the global do not rename the rows.
            string cTituloIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();

            // Codes are strings here, matching the string column and the filter in the handler.
            dtTiposOperaciones.Rows.Add(new object[] { "1", $"{cTituloIva} nacional" });
            dtTiposOperaciones.Rows.Add(new object[] { "2", $"{cTituloIva} comunitario" });
            dtTiposOperaciones.Rows.Add(new object[] { "3", $"{cTituloIva} extracomunitario" });

            // The same table is the control's data and the browser's source, so the browser offers
            // exactly the three codes the handler accepts.
            this._DataTable = dtTiposOperaciones;
            this._Browser_Datatable_Personalizado = this._DataTable;
            this._PrimeraVez = true;
            this._Refresh();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
