/*
 * Builds the official CSV export of the input VAT ledger for this part of the IVASoportado class.
 * CrearDefinicionesExportacion fixes the columns, their order, headers and formats.
 * ExportacionEnFormatoOficialCSV drops result rows without an invoice number, renames the target
 * file to the official name, and passes both to ExportadorCSV. The official name is built from the
 * year variable and the company's identifier and name, and it takes a .csv or .xlsx extension.
 * When the listing type is Oficial, showing the results form adds combo columns for the yes/no
 * flags, the deduction period and the billing agreement.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.empresa;
using brinoria.listados;
using brinoria.listados.Clases;
using static brinoria.contabilidad.IVARepercutido;

namespace brinoria.contabilidad 
{
  public partial class IVASoportado: IVA
	{
        #region Funciones privadas Oficial

        /// <summary>
        /// Obtener definiciones de campos para la exportación del CSV oficial de IVA Soportado.
        /// </summary>
        /// <returns>Lista con las definiciones de los campos</returns>
        private List<DefinicionCampoExportable> CrearDefinicionesExportacion()
        {
            // The order of the entries here is the order of the exported columns. The list always
            // starts with the self-assessment year and period, whatever the tax regime.
            var definiciones = new List<DefinicionCampoExportable>
            {
                new DefinicionCampoExportable("ejercicio_liq",      "Ejercicio (Autoliquidación)",                             new CustomDecimalCSV(4, 0, ",")),
                new DefinicionCampoExportable("periodo_liq",        "Periodo (Autoliquidación)",                               new CustomTextCSV(2))
            };

            // Convert.ToBoolean returns false for a null variable, so the three activity columns
            // are included unless wl_igic is set true. A string value other than "True" or "False"
            // throws FormatException.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
            {
                // These three columns sit between the period and the invoice type only in this
                // branch, so every later column shifts by three positions when wl_igic is true.
                definiciones.Add(new DefinicionCampoExportable("codigoactividad",   "Código",                       new CustomTextCSV(1)));
                definiciones.Add(new DefinicionCampoExportable("tipoactividad",     "Tipo",                         new CustomTextCSV(2)));
                definiciones.Add(new DefinicionCampoExportable("epigrafe",          "Grupo o Epígrafe del IAE",     new CustomTextCSV(4)));
            }

            // The 33 definitions from here down are appended in both cases. An export therefore
            // has 38 columns when wl_igic is false and 35 when it is true.
            definiciones.Add(new DefinicionCampoExportable("tipo_factura",          "Tipo de Factura",                    new CustomTextCSV(2)));
            // The issue, operation, reception and cash-basis payment dates all use the same
            // pattern and "/" arguments, so a change to one date format should be checked against
            // the others.
            definiciones.Add(new DefinicionCampoExportable("fechafact",             "Fecha Expedición",                   new CustomDateCSV("dd-mm-yyyy", "/")));
            definiciones.Add(new DefinicionCampoExportable("fechaoper",             "Fecha Operación",                    new CustomDateCSV("dd-mm-yyyy", "/")));
            definiciones.Add(new DefinicionCampoExportable("numfra",                "Serie-Número (Identificación Factura del expedidor)", new CustomTextCSV(40)));
            definiciones.Add(new DefinicionCampoExportable("numfinal",              "Número-Final (Identificación Factura del expedidor)", new CustomTextCSV(20)));
            definiciones.Add(new DefinicionCampoExportable("siifregis",             "Fecha Recepción",                    new CustomDateCSV("dd-mm-yyyy", "/")));
            definiciones.Add(new DefinicionCampoExportable("numrec",                "Número Recepción",                   new CustomTextCSV(40)));
            definiciones.Add(new DefinicionCampoExportable("numrecfinal",           "Número Recepción Final",             new CustomTextCSV(20)));
            definiciones.Add(new DefinicionCampoExportable("tipocif",               "Tipo (NIF Expedidor)",               new CustomTextCSV(2)));
            definiciones.Add(new DefinicionCampoExportable("codpais",               "Código País (NIF Expedidor)",        new CustomTextCSV(2)));
            definiciones.Add(new DefinicionCampoExportable("cif",                   "Identificación",                     new CustomCifCSV(20)));
            definiciones.Add(new DefinicionCampoExportable("nombre",                "Nombre Expedidor",                   new CustomTextCSV(40)));
            definiciones.Add(new DefinicionCampoExportable("claveop",               "Clave de Operación",                 new CustomTextCSV(2)));
            definiciones.Add(new DefinicionCampoExportable("bieninversion",         "Bien de inversión",                  new CustomTextCSV(1)));
            definiciones.Add(new DefinicionCampoExportable("invsujpas",             "Inversión del Sujeto Pasivo",        new CustomTextCSV(1)));
            definiciones.Add(new DefinicionCampoExportable("deducperpos",           "Deducible en Periodo Posterior",     new CustomTextCSV(1)));
            definiciones.Add(new DefinicionCampoExportable("ejerperded",            "Ejercicio (Periodo Deducción)",      new CustomTextCSV(4)));
            definiciones.Add(new DefinicionCampoExportable("periodoperded",         "Periodo (Periodo Deducción)",        new CustomTextCSV(2)));
            // Amounts use the (12, 2, ",") decimal format and rates use (4, 2, ","), so totals,
            // bases and quotas share one format.
            definiciones.Add(new DefinicionCampoExportable("imptotal",              "Total Factura",                      new CustomDecimalCSV(12, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("bimpo",                 "Base Imponible",                     new CustomDecimalCSV(12, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("porcen_iva",            "Tipo de IVA",                        new CustomDecimalCSV(4, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("iva",                   "Cuota IVA Soportado",                new CustomDecimalCSV(12, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("cuotadeducible",        "Cuota Deducible",                    new CustomDecimalCSV(12, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("porcen_rec",            "Tipo Recargo Eq.",                   new CustomDecimalCSV(4, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("recargo",               "Cuota Recargo Eq.",                  new CustomDecimalCSV(12, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("fecharecc",             "Fecha (Pago operación criterio de caja)", new CustomDateCSV("dd-mm-yyyy", "/")));
            definiciones.Add(new DefinicionCampoExportable("imprecc",               "Importe (Pago operación criterio de caja)", new CustomDecimalCSV(12, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("medio",                 "Medio Utilizado (Pago operación criterio de caja)", new CustomTextCSV(2)));
            definiciones.Add(new DefinicionCampoExportable("descripmed",            "Identificación Medio Utilizado (Pago operación criterio de caja)", new CustomTextCSV(34)));
            definiciones.Add(new DefinicionCampoExportable("registroacuerdo",       "Registro acuerdo facturación",       new CustomTextCSV(15)));
            definiciones.Add(new DefinicionCampoExportable("situacion",             "Situación Inmueble",                 new CustomTextCSV(1)));
            definiciones.Add(new DefinicionCampoExportable("referenciacatastral",   "Referencia catastral",               new CustomTextCSV(20)));
            definiciones.Add(new DefinicionCampoExportable("referenciaexterna",     "Referencia externa",                 new CustomTextCSV(40)));

            return definiciones;
        }

        /// <summary>
        /// Exportar IVA soportado en formato oficial.
        /// </summary>
        /// <param name="tcNombreFichero">Nombre del fichero para la exportación</param>
        /// <returns>Existen datos para exportar</returns>
        private bool ExportacionEnFormatoOficialCSV(ref string tcNombreFichero)
        {
            // The definitions are rebuilt on each call, so they reflect the value wl_igic has at
            // the moment of export.
            var definicionCampos = CrearDefinicionesExportacion();

            // Starting with an empty table means the exporter still receives a DataTable, one with
            // no rows, when every row is filtered out.
            DataTable datosAExportar = new DataTable();
            // Rows whose numfra is null, empty or whitespace are left out. Field<string> requires
            // that column to exist and hold strings.
            var filasFiltradas = _Resultados.AsEnumerable()
                                            .Cast<DataRow>()
                                            .Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("numfra")))
                                            .ToList();
            if (filasFiltradas.Any())
            {
                // __CopyToDataTable is only reached when at least one row passed the filter.
                datosAExportar = filasFiltradas.__CopyToDataTable();
            }

            // Componer ruta de salida
            string carpeta = Path.GetDirectoryName(tcNombreFichero);
            // Only the folder of the name the caller passed is kept; its file name is discarded.
            // For example, "C:\out\any.csv" becomes "C:\out" combined with the official name.
            // Because the parameter is ref, the caller sees the final path afterwards.
            string nombre = GetNombreOficialFicheroCSV();
            // If the given name has no folder part, GetDirectoryName yields an empty string and
            // the result is the bare official name. A null name makes Path.Combine throw.
            tcNombreFichero = Path.Combine(carpeta, nombre);

            var exportador = new ExportadorCSV(datosAExportar, definicionCampos, tcNombreFichero); 
            // The exporter's boolean result is returned unchanged to the caller.
            return exportador.Exportar();
        }

        /// <summary>
        /// Obtener el nombre oficial para el fichero a exportar
        /// </summary>
        /// <remarks>
        /// Tipo1_CSV_(IVASoportado).csv: NombreOficialFicheroCSV
        /// Tipo2_XLSX_(IVASoportado).xlsx: NombreOficialFicheroExcel
        /// </remarks>
        /// <returns>Nombre base del fichero</returns>
        private string GetNombreOficialFicheroCSV()
        {
            // The .csv and .xlsx names differ only in extension, so both follow any change to
            // GetNombreOficialFicheroComun.
            return GetNombreOficialFicheroComun() + ".csv";

        }
        private string GetNombreOficialFicheroExcel()
        {
            return GetNombreOficialFicheroComun() + ".xlsx";
        }
        /// <summary>
        /// The result is the year text, then the cleaned identifier, then the letter R, then the
        /// cleaned name, with no separators between them. Convert.ToString turns a null year
        /// variable into an empty string, so the name would then begin with the identifier.
        /// </summary>
        private string GetNombreOficialFicheroComun()
        {
            // “Año presentación” + “Ident*” + “LibroX” + “NombreDec*”
            string ano = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            string cif = RemoveSpecialCharacters(EW_GLOBAL._Empresa._Cif);
            string nombre = EW_GLOBAL._Empresa._Nombre2;
            // _Nombre2 is preferred, and _Nombre is used only when _Nombre2 is null, empty or
            // whitespace.
            if (string.IsNullOrWhiteSpace(nombre))
                nombre = EW_GLOBAL._Empresa._Nombre;
            nombre = RemoveSpecialCharacters(nombre);

            return $"{ano}{cif}R{nombre}";
        }

        private bool TipoDeListadoOficial()
        {
            // True only for the Oficial listing type. The combo columns added when the form is
            // shown depend on this check.
            return _tipoListadoIva == eTipoListadoIva.Oficial;
        }

        /// <summary>
        /// For any listing type other than Oficial, this override adds nothing when the form is
        /// shown.
        /// </summary>
        protected override void _FormListadoResultados_Shown(object sender, EventArgs e)
        {
            if (TipoDeListadoOficial())
            {
                var periodos = ComboPeriodos();
                // Each call builds a new dictionary, so the two flag columns do not share one
                // instance.
                AddComboColumn("bieninversion", SiONo());
                AddComboColumn("deducperpos", SiONo());
                AddComboColumn("periodoperded", periodos);
                AddComboColumn("registroacuerdo", ValoresParaAcuerdoFacturacion());
            }
        }

        private Dictionary<string, string> SiONo()
        {
            // Keys and values are the same letters, S and N, and there is no empty choice.
            return new Dictionary<string, string>
           {
               { "S", "S" },
               { "N", "N" }
           };
        }

        private Dictionary<string, string> ComboPeriodos()
        {
            // Unlike the yes/no list, this one starts with an empty entry, alongside the four
            // quarters 1T to 4T.
            return new Dictionary<string, string>
           {
               { "" , "" },
               { "1T", "1T" },
               { "2T", "2T" },
               { "3T", "3T" },
               { "4T", "4T" },
           };
        }
        #endregion
    }
}
