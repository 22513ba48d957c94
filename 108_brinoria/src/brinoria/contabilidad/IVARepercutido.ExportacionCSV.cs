using System.Collections.Generic;
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Windows.Forms;
using brinoria.listados;
using brinoria.reports;
using brinoria.listados.Clases;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.@global;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.contabilidad
{
    public partial class IVARepercutido : IVA
    {
        /// <summary>
        /// Método que exporta los datos a formato csv.
        /// </summary>
        /// <param name="tcNombreFichero">Nombre del fichero a exportar los datos en formato csv.</param>
        /// <returns>True si el proceso finaliza sin errores, false en caso contrario.</returns>
        public override bool _ExportarCSV(ref string tcNombreFichero)
        {
            // Only the official listing type uses the fixed tax authority layout. Every other type
            // falls back to the generic CSV export.
            if (this.TipoDeListadoOficial())
            {
                return this.ExportacionEnFormatoOficialCSV(ref tcNombreFichero);
            }

            return base._ExportarCSV(ref tcNombreFichero);
        }

        /// <summary>
        /// Método que crea las definiciones que serán utilizadas en el momento de la exportación.
        /// </summary>
        /// <returns>Una lista con las definiciones creadas.</returns>
        private List<DefinicionCampoExportable> CrearDefinicionesExportacion()
        {
            // The order of additions sets the column order of the official CSV. The width passed
            // to each formatter is the maximum length of that field.
            List<DefinicionCampoExportable> definicionesExportacion = new List<DefinicionCampoExportable>();
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("ejercicio_liq", "Ejercicio (Autoliquidación)", new CustomDecimalCSV(4, 0, ",")));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("periodo_liq", "Periodo (Autoliquidación)", new CustomTextCSV(2)));
            // When the wl_igic variable is true, the three activity columns (code, type and IAE
            // group) are left out. This shifts every later column three places to the left.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
            {
                definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("codigoactividad", "Código", new CustomTextCSV(1)));
                definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("tipoactividad", "Tipo", new CustomTextCSV(2)));
                definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("epigrafe", "Grupo o Epígrafe del IAE", new CustomTextCSV(4)));
            }
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("tipo_factura", "Tipo Factura", new CustomTextCSV(2)));
            // The issue date, operation date and cash-collection date all use the same date
            // formatter, with "/" as the separator.
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("fechafact", "Fecha Expedición", new CustomDateCSV("dd-mm-yyyy", "/")));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("fechaoper", "Fecha Operación", new CustomDateCSV("dd-mm-yyyy", "/")));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("seriefra", "Serie (Identificación Factura del expedidor)", new CustomTextCSV(20)));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("numfra", "Número (Identificación Factura del expedidor)", new CustomTextCSV(20)));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("numfinal", "Número-Final (Identificación Factura del expedidor)", new CustomTextCSV(20)));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("tipocif", "Tipo (NIF Destinatario)", new CustomTextCSV(2)));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("codpais", "Código País (NIF Destinatario)", new CustomTextCSV(2)));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("cif", "Identificación (NIF Destinatario)", new CustomCifCSV(20)));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("nombre", "Nombre Destinatario", new CustomTextCSV(40)));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("claveop", "Clave de Operación", new CustomTextCSV(2)));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("calificacionoperacion", "Calificación de la operación", new CustomTextCSV(2)));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("operacionexenta", "Operación exenta", new CustomTextCSV(2)));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("imptotal", "Total Factura", new CustomDecimalCSV(12, 2, ",")));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("bimpo", "Base Imponible", new CustomDecimalCSV(12, 2, ",")));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("porcen_iva", "Tipo de IVA", new CustomDecimalCSV(4, 2, ",")));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("iva", "Cuota IVA Repercutida", new CustomDecimalCSV(12, 2, ",")));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("porcen_rec", "Tipo de Recargo Eq.", new CustomDecimalCSV(4, 2, ",")));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("recargo", "Cuota Recargo Eq.", new CustomDecimalCSV(12, 2, ",")));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("fecharecc", "Fecha (Cobro operación criterio de caja)", new CustomDateCSV("dd-mm-yyyy", "/")));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("imprecc", "Importe (Cobro operación criterio de caja)", new CustomDecimalCSV(12, 2, ",")));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("medio", "Medio utilizado (Cobro operación criterio de caja)", new CustomTextCSV(2)));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("descripmed", "Identificación Medio Utilizado (Cobro operación criterio de caja)", new CustomTextCSV(34)));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("registroacuerdo", "Registro acuerdo facturación", new CustomTextCSV(15)));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("situacion", "Situación Inmueble", new CustomTextCSV(1)));
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("referenciacatastral", "Referencia catastral", new CustomTextCSV(20)));
            // The width of 40 matches the limit that _EditColumnsCellValidating enforces when this
            // cell is edited.
            definicionesExportacion.Add(new brinoria.listados.Clases.DefinicionCampoExportable("referenciaexterna", "Referencia externa", new CustomTextCSV(40)));
            return definicionesExportacion;
        }

        /// <summary>
        /// Función que exportará al formato indicado por AEA de exportación a CSV.
        /// </summary>
        /// <param name="tcNombreFichero">Nombre del fichero a exportar</param>
        /// <returns>True si se ha realizado correctamente la exportación y false en caso contrario.</returns>
        private bool ExportacionEnFormatoOficialCSV(ref string tcNombreFichero)
        {
            List<brinoria.listados.Clases.DefinicionCampoExportable> camposExportar = this.CrearDefinicionesExportacion();
            DataTable dataTableNoEmitidas = new DataTable();
            // Only rows with a non-blank invoice number are exported. Rows where numfra is null,
            // empty or whitespace are dropped.
            List<DataRow> rows = base._Resultados.AsEnumerable().Cast<DataRow>().Where(r => string.IsNullOrWhiteSpace(r.Field<string>("numfra")) == false).ToList();
            // If no row qualifies, the exporter receives an empty DataTable with no columns
            // instead of a copy of the results.
            if (rows.Any())
            {
                dataTableNoEmitidas = rows.__CopyToDataTable();
            }

            // Only the folder of the path the user chose is kept. The file name itself is always
            // replaced by the official name.
            string directory = Path.GetDirectoryName(tcNombreFichero);
            string nombreFichero = this.GetNombreOficialFicheroCSV();
            // Because the parameter is passed by ref, the caller gets back the path that was
            // actually written.
            tcNombreFichero = Path.Combine(directory, nombreFichero);
            ExportadorCSV exportador = new ExportadorCSV(dataTableNoEmitidas, camposExportar, tcNombreFichero);
            return exportador.Exportar();
        }

        /// <summary>
        /// Método que genera el nombre del fichero al formato oficial CSV
        /// </summary>
        /// <returns>Un string con el nombre formateado según el formato oficial CSV</returns>
        private string GetNombreOficialFicheroCSV()
        {
            return this.GetNombreOficialFicheroComun() + ".csv";
        }

        /// <summary>
        /// Método que genera el nombre del fichero al formato oficial Excel
        /// </summary>
        /// <returns>Un string con el nombre formateado según el formato oficial Excel</returns>
        private string GetNombreOficialFicheroExcel()
        {
            // This shares its base name with the CSV file, so both official exports differ only in
            // their extension.
            return this.GetNombreOficialFicheroComun() + ".xlsx";
        }

        /// <summary>
        /// Método que genera el nombre del fichero en formato común tanto para el CSV como para el Excel
        /// </summary>
        /// <returns>Un string con el nombre formateado según el formato oficial CSV o Excel</returns>
        private string GetNombreOficialFicheroComun()
        {
            string ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            string nif = EW_GLOBAL._Empresa._Cif;

            nif = RemoveSpecialCharacters(nif);
            string nombre = EW_GLOBAL._Empresa._Nombre2;

            // Nombre2 is preferred. _Nombre is used only when Nombre2 is null, empty or
            // whitespace.
            if (string.IsNullOrWhiteSpace(nombre))
            {
                nombre = EW_GLOBAL._Empresa._Nombre;
            }
            nombre = RemoveSpecialCharacters(nombre);
            // The name is built as fiscal year, then tax ID, then the letter "E", then the company
            // name. The tax ID and name go through RemoveSpecialCharacters first.
            return ejercicio + nif + "E" + nombre;
        }

        /// <summary>
        /// Método que nos indica si el tipo de listado es Oficial.
        /// </summary>
        /// <returns>True si el tipo de listado es Oficial, false en caso contrario.</returns>
        private bool TipoDeListadoOficial()
        {
            return this._tipoListadoIva == IVARepercutido.eTipoListadoIva.Oficial;
        }

        /// <summary>
        /// Método que nos indica si el tipo de fecha es Operación.
        /// </summary>
        /// <returns>True si el tipo de fecha es Operación, false en caso contrario.</returns>
        private bool TipoFechaOperacionEnListado()
        {
            return this._tipoFecha == IVARepercutido.eTipoFecha.Operacion;
        }

        /// <summary>
        /// Función que realiza todos los tratamientos y configuraciones que se deben realizar
        /// en el formulario (FormListadoResultados) una vez se ha cargado completamente el mismo.
        /// </summary>
        /// <param name="sender">Objeto que envía el evento.</param>
        /// <param name="e">Información que pertenece al evento.</param>
        protected override void _FormListadoResultados_Shown(
                                                    Object sender,
                                                    EventArgs e)
        {
            if (this.TipoDeListadoOficial())
            {
                // The first entry, two blanks, lets the user leave the field empty while still
                // filling its 2-character CSV width.
                Dictionary<string, string> diccionarioCalificacionOperacion = new Dictionary<string, string>()
                {
                    { "  ", "  " },
                    { "S1", "S1 - Operación Sujeta y No exenta – Sin inversión del sujeto pasivo" },
                    { "S2", "S2 - Operación Sujeta y No exenta – Con inversión del sujeto pasivo" },
                    { "N1", "N1 - Operación No Sujeta artículo 7, 14, otros" },
                    { "N2", "N2 - Operación No Sujeta por Reglas de localización" }
                };
                // The combo columns are added only in the official mode, because only that mode
                // exports these code columns.
                this.AddComboColumn("calificacionoperacion", diccionarioCalificacionOperacion);

                // The exemption codes also start with a two-blank entry, which allows "no
                // exemption" to be chosen.
                Dictionary<string, string> valoresOperacionExenta = new Dictionary<string, string>()
                {
                    { "  ", "  " },
                    { "E1", "E1 - Exenta por el artículo 20" },
                    { "E2", "E2 - Exenta por el artículo 21" },
                    { "E3", "E3 - Exenta por el artículo 22" },
                    { "E4", "E4 - Exenta por los artículos 23 y 24" },
                    { "E5", "E5 - Exenta por el artículo 25" },
                    { "E6", "E6 - Exenta por otros" }
                };
                this.AddComboColumn("operacionexenta", valoresOperacionExenta);
                // The billing agreement choices come from ValoresParaAcuerdoFacturacion. On export
                // they are truncated to the 15-character registroacuerdo width.
                this.AddComboColumn("registroacuerdo", this.ValoresParaAcuerdoFacturacion());
            }
        }

        /// <summary>
        /// Método que valida y verifica si se han introducido datos erróneos en las celdas que son editables del listado IVA.
        /// </summary>
        /// <param name="sender">Evento que produce el evento.</param>
        /// <param name="editColum">Datos relacionados con el evento.</param>
        public override void _EditColumnsCellValidating(
                                                    Object sender,
                                                    ref EditColumnEventArgs editColum)
        {
            // The formatted value is cast directly to string, and only referenciaexterna is
            // checked. Values longer than 40 characters are rejected and the edit is cancelled.
            if (editColum._CampoColumna.ToLower() == "referenciaexterna" && ((string)editColum._FormattedValue).Length > 40)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Se ha entrado un valor superior al máximo permitido\n (40 caracteres).", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                editColum._Cancel = true;
            }
            // The base validation runs even after this check has cancelled the edit.
            base._EditColumnsCellValidating(sender, ref editColum);
        }

        /// <summary>
        /// Notifica de que se ha finalizado el proceso por parte del proceso asíncrono.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void NotificacionProgreso_Finalizar()
        {
            // Every observer first receives a final 100 progress update. Only after that pass do
            // all observers get OnCompleted, so no observer is completed before the others see
            // 100.
            this._lisObservadores.ForEach(loEle =>
            {
                ProgresoProceso loOperacionRealizada = new ProgresoProceso(this, string.Empty, 100, string.Empty);
                loEle.OnNext(loOperacionRealizada);
            });
            this._lisObservadores.ForEach(loEle => loEle.OnCompleted());
        }

        /// <summary>
        /// Notifica de que se ha incrementado el progreso del proceso a través de proceso asíncrono.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void NotificacionProgreso_Incrementar()
        {
            this._iteracionProgreso++;
            // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to the
            // even value. For example, with 200 operations, step 3 gives 1.485, which reports 1.
            int lnProgres = Convert.ToInt32(this._iteracionProgreso * this._progresoTotal);
            // This is capped at 99 so that only NotificacionProgreso_Finalizar reports 100.
            // Rounding or extra iterations beyond the announced count therefore never show
            // completion early.
            lnProgres = Math.Min(lnProgres, 99);
            this._lisObservadores.ForEach(loEle =>
            {
                ProgresoProceso loOperacionRealizada = new ProgresoProceso(this, string.Empty, lnProgres, string.Empty);
                loEle.OnNext(loOperacionRealizada);
            });
        }

        /// <summary>
        /// Notifica de que se ha iniciado el proceso por parte del proceso asíncrono asociado.
        /// </summary>
        /// <param name="numeroDeOperaciones">Número de operaciones a realizar para conformar el 100% en el incremento del proceso.</param>
        [ExcludeFromCodeCoverage]
        private void NotificacionProgreso_Iniciar(int numeroDeOperaciones)
        {
            // The counter is reset here so that a second run of the process starts again from 0.
            this._iteracionProgreso = 0;
            // The numerator decimal is 99.0 (unscaled 990 with scale 1), so each step adds 99/n
            // percent. For example, with 200 operations each step is 0.495. With zero or negative
            // operations the step is zero and progress stays at 0.
            this._progresoTotal = numeroDeOperaciones > 0 ? new Decimal(990, 0, 0, false, 1) / numeroDeOperaciones : Decimal.Zero;
            this._lisObservadores.ForEach(loEle => loEle.OnStart());
        }
    }
}
