/*
 * Code-and-label box for the operation type of journal entries, checked against a fixed in-memory
 * list instead of a database table. Outside design mode the constructor sets the lookup
 * properties, hooks the code-change check, then fills the list that the check reads. The table
 * holds 41 rows, codes 1 to 37 and 39 to 42, and serves both as the browser's data source and as
 * the set of accepted codes. A typed code outside that set raises a warning and is refused through
 * the event's flag.
 */
namespace brinoria.txtbox.UserControls
{
    using brinoria.empresa;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.objetos;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Custom Control for Operation Type
    /// </summary>
    public class txtTipoOperacionAsientos : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="txtTipoOperacionAsientos"/> class.
        /// </summary>
        public txtTipoOperacionAsientos()
        {
            // Property setup and list loading are skipped when the control reports design mode.
            if (!this.DesignMode)
            {
                this.ConstructorPrivado();
                // The handler reads _Browser_Datatable_Personalizado, which CargarDataTable sets
                // on the next line.
                this._Codigo_Cambiado_Before += this.txtTipoOperacion__Codigo_Cambiado_Before;
                this.CargarDataTable();
            }
        }

        /// <summary>
        /// Runs before a code change is accepted, comparing the raw text box content with the
        /// in-memory list and reporting the result through tlOk.
        /// </summary>
        private void txtTipoOperacion__Codigo_Cambiado_Before(ref bool tlOk)
        {
            string codigo = this.ewtextbox.Text;
            // Blank or whitespace text skips the check, so clearing the box is not refused here.
            if (!string.IsNullOrWhiteSpace(codigo) || this._Browser_Datatable_Personalizado == null)
            {
                // Single quotes are doubled so the text stays one literal in the DataTable.Select
                // filter; typing O'1 builds codigo = 'O''1', which matches no row and is refused.
                DataRow[] rows = this._Browser_Datatable_Personalizado.Select("codigo = '" + codigo.Replace("'", "''") + "'");

                if (rows != null && rows.Count() == 0)
                {
                    FUNCTIONS._MessageBox(this._Mensaje_No_Existe, "Validar tipo de operación", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Setting tlOk to false refuses the change after the warning has been shown.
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
            // Key and description point at the codigo and nombre columns that CargarDataTable
            // creates.
            this._Clave = "codigo";
            this._Concepto = "nombre";
            // Two characters hold every code in the list, the largest being 42.
            this._Len = 2;
            this._Mensaje_No_Existe = "El tipo de operación no existe.";
            this._Browser_Clave = "codigo";
            this._Browser_Campo_Predet = "codigo";
            // One title for each of the two columns, codigo and nombre.
            this._Browser_Titulos_Campos = "Código,Operación";
            this._Browser_Titulo = "Listado de tipos de operación de asientos";
            this._TooltipBrowser = "Consultar tipos de operación de asientos";
        }

        private void CargarDataTable()
        {
            DataTable dtTiposOperaciones = new DataTable();

            dtTiposOperaciones.Columns.Add("codigo", typeof(string));
            dtTiposOperaciones.Columns.Add("nombre", typeof(string));

            // Codes are passed as integers into a string column, so each is stored as text, e.g.
            // 10 is kept as "10", the form the handler's filter compares against.
            dtTiposOperaciones.Rows.Add(new object[] { 1, "Sin tipo de operación" });
            dtTiposOperaciones.Rows.Add(new object[] { 2, "Arrendamiento locales de negocio" });
            dtTiposOperaciones.Rows.Add(new object[] { 3, "Subvenciones Adm. públicas" });
            dtTiposOperaciones.Rows.Add(new object[] { 4, "Cobro por cuenta de terceros" });
            dtTiposOperaciones.Rows.Add(new object[] { 5, "Entidades aseguradoras -Primas de seguros" });
            dtTiposOperaciones.Rows.Add(new object[] { 6, "Factura recibida -REAV" });
            dtTiposOperaciones.Rows.Add(new object[] { 7, "Operaciones IPSI/ IGIC" });
            dtTiposOperaciones.Rows.Add(new object[] { 8, "Compensaciones agrícolas" });
            dtTiposOperaciones.Rows.Add(new object[] { 9, "Registro DUA" });
            dtTiposOperaciones.Rows.Add(new object[] { 10, "IVA pdte. devengo certificaciones obra AAPP" });
            dtTiposOperaciones.Rows.Add(new object[] { 11, "Modificación factura inicial / Certificaciones obra AAPP" });
            dtTiposOperaciones.Rows.Add(new object[] { 12, "Modificación Factura Régimen Viajeros" });
            dtTiposOperaciones.Rows.Add(new object[] { 13, "Fra.Recibida no sujeta - Reglas localización" });
            dtTiposOperaciones.Rows.Add(new object[] { 14, "Entidades aseguradoras -Indemnizaciones" });
            dtTiposOperaciones.Rows.Add(new object[] { 15, "Factura emitida/ recibida - REBU" });
            dtTiposOperaciones.Rows.Add(new object[] { 16, "Aduana liquidación complementaria" });
            dtTiposOperaciones.Rows.Add(new object[] { 17, "Emitida nacional / RDDA" });
            dtTiposOperaciones.Rows.Add(new object[] { 18, "Justificante contable -REBU" });
            dtTiposOperaciones.Rows.Add(new object[] { 19, "Entregas no habituales de oro de inversión" });
            dtTiposOperaciones.Rows.Add(new object[] { 20, "Operaciones exentas en zona especial canaria / ZEC" });
            dtTiposOperaciones.Rows.Add(new object[] { 21, "Operaciones interiores exentas por aplicación del art. 25" });
            dtTiposOperaciones.Rows.Add(new object[] { 22, "Exclusión de RECM" });
            dtTiposOperaciones.Rows.Add(new object[] { 23, "Factura importación sin DUA (Canarias)" });
            dtTiposOperaciones.Rows.Add(new object[] { 24, "Importaciones exentas por el art. 25 ley 19 / 94" });
            dtTiposOperaciones.Rows.Add(new object[] { 25, "Factura de abono régimen de viajeros" });
            dtTiposOperaciones.Rows.Add(new object[] { 26, "Operación tracto sucesivo" });
            dtTiposOperaciones.Rows.Add(new object[] { 27, "Adquisición CEE exenta" });
            dtTiposOperaciones.Rows.Add(new object[] { 28, "Fra.Emitida en sustitución fra. Simplificada sin ident." });
            dtTiposOperaciones.Rows.Add(new object[] { 29, "Documento de ingreso art. 25 Ley 19 / 1994" });
            dtTiposOperaciones.Rows.Add(new object[] { 30, "Factura resumen tickets" });
            dtTiposOperaciones.Rows.Add(new object[] { 31, "Factura simplificada" });
            dtTiposOperaciones.Rows.Add(new object[] { 32, "Operaciones en Régimen de la Unión -OSS" });
            dtTiposOperaciones.Rows.Add(new object[] { 33, "Operaciones en Régimen exterior -OSS" });
            dtTiposOperaciones.Rows.Add(new object[] { 34, "Venta a distancia de bienes importados -IOSS" });
            dtTiposOperaciones.Rows.Add(new object[] { 35, "Operaciones IVA destino" });
            dtTiposOperaciones.Rows.Add(new object[] { 36, "Entregas de operaciones financieras no habituales" });
            dtTiposOperaciones.Rows.Add(new object[] { 37, "Entregas de bienes inmuebles no habituales" });
            dtTiposOperaciones.Rows.Add(new object[] { 39, "Operacion sujeta II.EE gestionado por la CAC" });
            dtTiposOperaciones.Rows.Add(new object[] { 40, "Operaciones sujetas a IVA (Canarias)" });
            dtTiposOperaciones.Rows.Add(new object[] { 41, "Operaciones sujetas a IPSI (Canarias)" });
            dtTiposOperaciones.Rows.Add(new object[] { 42, "Factura importación sin DUA" });

            // The same table is the control's data and the browser's source, so the browser lists
            // exactly the codes the handler accepts.
            this._DataTable = dtTiposOperaciones;
            this._Browser_Datatable_Personalizado = this._DataTable;
            this._PrimeraVez = true;
            this._Refresh();
        }

        /// <summary>
        /// Returns true when the company's _SIITerri is 5, or when _SIIGestionTerritorios is on and
        /// _SIITerriTerritorio2 is 5; every other combination gives false.
        /// </summary>
        private bool EsTerritorioCanarias()
        {
            if (EW_GLOBAL._Empresa._SIITerri == 5)
            {
                return true;
            }
            else if (EW_GLOBAL._Empresa._SIIGestionTerritorios && EW_GLOBAL._Empresa._SIITerriTerritorio2 == 5)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is freed only on an explicit dispose; base cleanup runs in
            // both cases.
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
