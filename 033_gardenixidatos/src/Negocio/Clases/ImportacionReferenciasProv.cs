/*
 * Imports supplier references for articles from a CSV/Excel file. It uses the shared import
 * pipeline of ImportacionBase, and the stored references are written through each article's
 * Articulo references object. The constructor fills the REFERPRO and ARTICULO lookup tables,
 * creates a ReferenciasProveedor helper, and then calls Importar, so the whole import runs during
 * construction. ImportarNegocio sorts the prepared rows by article and loads each article's stored
 * references once per group. For each row it then updates the matching reference (only in update
 * mode) or adds a new one, recording incidences and echoing rejected lines to the output CSV.
 * CalcularCoste and _AplicaDescuento derive the cost stored on each updated reference.
 */
using brinoria.articulo;
using brinoria.listados.Clases;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.db;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.idatos.Negocio.Clases
{
    public class ImportacionReferenciasProv : ImportacionBase
    {
        #region Campos Privados

        /// <summary>
        /// Existing supplier-reference codes, built in the constructor and handed to the base
        /// through ValoresDtAux.
        /// </summary>
        private DataTable dtAuxReferPro;
        /// <summary>
        /// Existing article codes. ComprobarExiste searches this table, RegistroReferpro passes it
        /// to the ReferenciasProveedor helper, and ValoresDtAux exposes it to the base.
        /// </summary>
        private DataTable dtAuxArticulo;
        /// <summary>
        /// ImportarNegocio writes its progress text here without a null check, so an import that
        /// reaches ImportarNegocio needs a label passed to the constructor.
        /// </summary>
        private ToolStripStatusLabel oStatusLabel;

        /// <summary>
        /// Helper that checks default-supplier rules per row; its incidences are copied back into
        /// dIncidencias by RegistroReferpro.
        /// </summary>
        private ReferenciasProveedor loReferenciaspro;
        /// <summary>
        /// Field lengths are read from the global length dictionary each time an instance is
        /// created. Of these, only lnLenReferpro is returned, by AsignoTextosLongitud.
        /// </summary>
        private int lnLenArticulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
        private int lnLenTalla = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla));
        private int lnLenColor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color));
        private int lnLenReferpro = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.Referpro));
        private int lnLenDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.Referpro));
        /// <summary>
        /// Global settings read once per instance. In CalcularCoste, TrabajaConCajas and
        /// TrabajaConPeso decide whether the purchase price is reduced to a per-unit figure before
        /// discounts.
        /// </summary>
        private int lnNumDtos = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_cAlbDtos"));
        private bool TrabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
        private bool TrabajaConPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
        private List<string> Referpro_art = new List<string>();

        #endregion Campos Privados

        #region Constructores

        /// <summary>
        /// Creates an instance without building the lookup tables or running any import.
        /// </summary>
        public ImportacionReferenciasProv()
        {
        }

        /// <summary>
        /// Runs the entire import. The helper, lookup tables, progress bar and status label are all
        /// set before Importar, because the overrides it reaches read them.
        /// </summary>
        public ImportacionReferenciasProv(DataTable dtCSV,
            string codigoGuia, List<CargarDatos.stInfoFields> _infoFields, DataTable dtcsvlines,
            string tcFichero, int tnModo = 0, ewprogressbar bar = null, ToolStripStatusLabel _oStatusLabel = null)
        {
            // Table identifiers passed unchanged to ReferenciasProveedor and Importar.
            int idTablaPrincipal = 1265;
            int idTablaNegocio = 1229;

            // The code pattern and field-table ids are passed to Importar together with the table
            // ids above.
            string Codigo =  "CodigoReferPro%"; List<int> idTablaCampos = new List<int>(){1378};

            // Replaces the inherited dtReferPro with an empty table before the import starts.
            dtReferPro =  new DataTable();
            // Both lookup tables are filled with the CODIGO and NOMBRE columns of the named
            // GESTION tables before Importar, so the existence checks see the current database
            // contents.
            this.dtAuxReferPro = PrepararDtAux("REFERPRO", "GESTION", "CODIGO", "NOMBRE");
            this.dtAuxArticulo = PrepararDtAux("ARTICULO", "GESTION", "CODIGO", "NOMBRE");
            this.ewprogressbar = bar;
            this.oStatusLabel = _oStatusLabel;
            this.loReferenciaspro = new ReferenciasProveedor(codigoGuia, dtCSV, idTablaPrincipal);
            PrepararDtColumns();
            // Must stay the last step: the import runs here, and every field used by the overrides
            // must already be assigned.
            Importar(dtCSV, codigoGuia, _infoFields, dtcsvlines, tcFichero, Codigo, idTablaPrincipal, idTablaNegocio, idTablaCampos, tnModo);
        }

        #endregion Constructores
        #region Métodos Privados

        /// <summary>
        /// Adds no columns; the column layout comes entirely from PrepararDtImportar.
        /// </summary>
        private void PrepararDtColumns()
        {
        }

        /// <summary>
        /// Looks up a currency by name, ignoring case on both sides, and returns its trimmed
        /// CODIGO. With no match, or with a null result, it returns the global wc_moneda value. For
        /// example, "euro" is compared as "EURO" against UPPER(nombre).
        /// </summary>
        private string ObtenerNombreMoneda(string valor)
        {
            string codmon = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            DataTable dttablaMoneda = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "MONEDA") + " WHERE UPPER(nombre) = " + DB.SQLString(valor.ToUpper()), ref dttablaMoneda);
            if (dttablaMoneda != null && dttablaMoneda.Rows.Count > 0)
            {
                codmon = dttablaMoneda.Rows[0]["CODIGO"].ToString().Trim();
            }
            return codmon;
        }

        /// <summary>
        /// For field table 20 it adds a column named after the field to dtImportar, then always
        /// defers to the base. Key 20 is also the one AsignoTextosLongitud labels "Referpro".
        /// </summary>
        protected override DataTable PrepararDtImportar(int idTablaCampo, bool linfadi, int idCampo, string nombre)
        {
            if (idTablaCampo == 20)
            {
                dtImportar.Columns.Add(nombre);
            }
            return base.PrepararDtImportar(idTablaCampo, linfadi, idCampo, nombre);
        }

        /// <summary>
        /// Needs no per-import variables, so the hook is left empty.
        /// </summary>
        protected override void InicializarVariables(DataTable dtPlinter_D)
        {
        }

        /// <summary>
        /// No variables to assign for this import type.
        /// </summary>
        protected override void AsignarValoresVariables()
        {
        }

        /// <summary>
        /// Always reports no incidence, so no row is rejected by this field check.
        /// </summary>
        protected override bool ConsultarCampoRegistroD(RegistroPlinter_D registroD)
        {
            bool lbincid = false;
            return lbincid;
        }

        /// <summary>
        /// Returns the incoming flag unchanged and adds no message for CSV duplicates here.
        /// </summary>
        protected override bool MsjIncidenciaDuplicadoCSV(string codigoTipoImport, ref bool lbincid)
        {
            return lbincid;
        }

        /// <summary>
        /// If the base flags the current row as duplicated in the file (lbExiste_S50), the row is
        /// logged as a level 3 incidence and echoed to the output CSV. Then fila is advanced, and
        /// true tells the caller to skip the row. The increment comes after IncidWriteCSVOut, so
        /// the echo still refers to the current row. When the flag is not set, nothing changes and
        /// the method returns false.
        /// </summary>
        protected override bool VerPropiedades(string codigoTipoImport, ref bool lbincid, ref int fila, ref List<int> filaexite, ref int registroCSV, ref int pos)
        {
            bool lBsalto = false;
            if (lbExiste_S50)
            {
                incidenc = MensajeIncidencia(fila.ToString(), pos.ToString(), codigoTipoImport, "La referencia de proveedor " + codigoTipoImport + " no ha sido traspasado porque está duplicado en el fichero CSV-EXCEL.");
                RegistrarIncidencia(fila, incidenc, 3);
                lbincid = true;
                IncidWriteCSVOut(ref fila, ref filaexite, ref registroCSV);
                fila++;
                lBsalto = true;
            }

            return lBsalto;
        }

        /// <summary>
        /// Only the "CrearReferpro" rule is handled here. It builds a new code with CrearCodigo
        /// from the instance's own valorespreexistentes list, replacing whatever list was passed
        /// in. Every other rule goes to the base implementation.
        /// </summary>
        protected override string ValidarRegla(string regla, int idTabla = 0, List<string> valorespreexistentes = null, string codigo = "", string valor = "", DataTable dtImportar = null, string nombreNegocio = "", bool nombreValDef = false, string valor2 = "", string valor3 = "", int fila = 0)
        {
            string codigoReferpro = string.Empty;
            switch (regla.Trim())
            {
                case "CrearReferpro":
                    valorespreexistentes = this.valorespreexistentes;
                    codigoReferpro = CrearCodigo(idTabla, valorespreexistentes, true, "", false, true, nombreNegocio, nombreValDef, false);
                    break;

                default:
                    codigoReferpro = base.ValidarRegla(regla, idTabla, valorespreexistentes, codigo, valor, dtImportar, nombreNegocio, nombreValDef, valor2, valor3, fila);
                    break;
            }

            return codigoReferpro;
        }

        /// <summary>
        /// Supplier references have no related table to fill from a CSV column, so nothing is done.
        /// </summary>
        protected override void RegistroTablaRelacionada(RegistroPlinter_D registroD, ref int fila, ref string codImportar, ref string valorColumnaCSV, ref bool ltablaImportar, ref int colDt)
        {
        }

        /// <summary>
        /// Points dtMomen at the matching lookup table before calling the base, so the base works
        /// on the tables built in the constructor. For any other table name, dtMomen is passed on
        /// as received.
        /// </summary>
        protected override DataTable ValoresDtAux(string nombreTabla, ref DataTable dtMomen)
        {
            switch (nombreTabla)
            {
                case "REFERPRO":
                    dtMomen = dtAuxReferPro;
                    break;

                case "ARTICULO":
                    dtMomen = dtAuxArticulo;
                    break;

                default:
                    break;
            }
            return base.ValoresDtAux(nombreTabla, ref dtMomen);
        }

        /// <summary>
        /// Registers the label "Referpro" under key 20. It returns the supplier-reference length
        /// only when idMante is 1, and 0 otherwise. Dictionary.Add throws if key 20 is already
        /// present, so each dictionary must reach this method only once.
        /// </summary>
        protected override int AsignoTextosLongitud(Dictionary<int, string> textos, int idMante)
        {
            int lenCampo = 0;
            textos.Add(20, "Referpro");


            if (idMante == 1)
            {
                lenCampo = lnLenReferpro;
            }

            return lenCampo;
        }

        /// <summary>
        /// Only article codes are checked. Stored codes are trimmed but the argument is not, and
        /// the comparison is case-sensitive. For example, a stored "A1 " matches "A1", but "a1"
        /// does not match.
        /// </summary>
        protected override bool ComprobarExiste(string codigo)
        {
            bool lbexiste = false;

            #region Artículos
            if (dtAuxArticulo.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("CODIGO").Trim()).ToList().Contains(codigo))
            {
                lbexiste = true;
            }
            #endregion

            return lbexiste;
        }

        /// <summary>
        /// Delegates the default-supplier checks to the helper. Its incidences dictionary is then
        /// copied into this instance, so the incidences are reported through the base pipeline.
        /// </summary>
        protected override bool RegistroReferpro(RegistroPlinter_D registroD, string valorColumnaCSV, int fila, System.Data.DataRow dataRowEnImportacion, List<string> lstArtPredet, List<string> lstArtPro, ref DataRow rowReferpro)
        {
            bool lbcuenta = loReferenciaspro.ComprobarRegistrosPredeterminados(fila, dtCSV, dataRowEnImportacion, dtAuxArticulo, lstArtPredet, lstArtPro, idTablaNegocio, ref rowReferpro);
            dIncidencias = loReferenciaspro.dIncidencias;

            return lbcuenta;
        }

        /// <summary>
        /// No second-pass rule values are needed.
        /// </summary>
        protected override void ValoresReglaD2(RegistroPlinter_D registroD)
        {
        }

        /// <summary>
        /// Runs after the base has built dtImportar. Each article group is processed once: stored
        /// references are loaded, then each file row is matched against them and either updated,
        /// added or rejected.
        /// </summary>
        protected override void ImportarNegocio()
        {
            base.ImportarNegocio();

            // Starts at -1 so the first increment gives 0, the index of the current row in the
            // sorted dtImportar. The update incidence uses it to pick the output line.
            int fila = -1;

            // Column position of the field-table 20 code. It is reported as idCod + 1 in every
            // incidence message.
            int idCod = PosColumna(20, 1266, false);

            oStatusLabel.Text = "Importando fichero CSV-EXCEL ...";

            // The bar advances once per dtImportar row, plus one extra step after the loop.
            ewprogressbar.Visible = true;
            ewprogressbar.Minimum = 0;
            ewprogressbar.Step = 1;
            ewprogressbar.Value = 0;
            ewprogressbar.Maximum = dtImportar.Rows.Count;

            if (dtImportar != null && dtImportar.Rows.Count > 0)
            {
                #region Ordenar artículos

                // Sorting puts rows of the same article next to each other. ToTable returns a
                // sorted copy, which replaces dtImportar, so the "procesado" column is added to
                // that copy.
                System.Data.DataView aDv = dtImportar.DefaultView;
                aDv.Sort = "ARTICULO ASC";
                dtImportar = aDv.ToTable();

                //Columna para control de articulos ya procesados.
                dtImportar.Columns.Add("procesado", typeof(bool));

                // Every row starts as unprocessed. When an article group is finished, all its rows
                // are flagged, so later rows of the same article are skipped.
                dtImportar.AsEnumerable().ToList().ForEach(r => r["procesado"] = false);
                #endregion
            }

            #region Procesar Importación
            // art and referencias survive from one group to the next. They are reloaded at the
            // first row of each group and reused by the final reload step.
            Articulo art = new Articulo();
            Articulo.Referencias referencias = null;

            foreach (DataRow row in dtImportar.Rows)
            {
                ewprogressbar.PerformStep();
                fila++;

                bool _lHayREferencia = false;
                bool preDet = false; ;

                List<string> monedasArticulos = new List<string>();

                // Only the first remaining row of an article enters; its group is then handled as
                // a whole.
                if (!Convert.ToBoolean(row["procesado"]))
                {
                    string lcArticulo = row["ARTICULO"].ToString().Trim();

                    DataTable _dt = new DataTable();
                    // Collects every row of the article, comparing trimmed codes without regard to
                    // case, so the inner loop walks the whole group.
                    _dt = dtImportar.Rows.OfType<DataRow>().Where(dr => dr.Field<string>("ARTICULO").Trim().ToUpper() == lcArticulo.ToUpper()).Select(dr => dr).__CopyToDataTable();

                    bool _lCargadas = false;

                    foreach (DataRow Dr in _dt.Rows)
                    {
                        // Distinct currencies in the group. More than one currency triggers the
                        // reload and save after the group.
                        monedasArticulos = _dt.AsEnumerable().Select(p => p.Field<string>("MONEDA")).Distinct().ToList();
                        // The stored references are loaded once per group. Rows added later in the
                        // same group become visible only through the _Refresh calls.
                        if (!_lCargadas)
                        {
                            art = new Articulo(lcArticulo);
                            referencias = art._Referencias;
                            referencias._Load();
                            _lCargadas = true;
                        }


                        string lcCod_Prov = Dr["PROVEEDOR"].ToString().Trim();
                        string _moneda = Dr["MONEDA"].ToString().Trim();

                        //Inicializar con valores por defecto
                        string _Referencia = "";
                        string _Talla = "";
                        string _Color = "";
                        DateTime _Fecha_Ult = DateTime.Now;
                        bool _Predet = false;
                        decimal _Pcompra = 0.0M;
                        decimal _Gastos = 0.0M;
                        decimal _Cambio = 1M;
                        decimal[] lnDtos = new decimal[] { 0.0M, 0.0M, 0.0M, 0.0M, 0.0M, 0.0M };
                        // Taken from the group's first row (row), not from Dr, so the incidences
                        // below for any row of the group carry this file line.
                        int nFilaExcel = Convert.ToInt32(row["filafichero"]);

                        //Si no llevan valor estas columnas se quedarán con los valores por defecto.
                        //Referencia
                        if (dtImportar.Columns.Contains("REFERENCIA"))
                        {
                            _Referencia = Dr["REFERENCIA"].ToString().Trim();
                        }
                        //Talla
                        if (dtImportar.Columns.Contains("TALLA"))
                        {
                            _Talla = Dr["TALLA"].ToString().Trim();
                        }
                        //Color
                        if (dtImportar.Columns.Contains("COLOR"))
                        {
                            _Color = Dr["COLOR"].ToString().Trim();
                        }
                        //Fecha_Ult
                        if (dtImportar.Columns.Contains("FECHA_ULT") && !string.IsNullOrEmpty(Dr["FECHA_ULT"].ToString().Trim()) && Dr["FECHA_ULT"].ToString().Trim() != "DATE()")
                        {
                            // An empty value or the literal "DATE()" keeps the current date. Other
                            // values are parsed with the current culture, and text that cannot be
                            // parsed throws.
                            _Fecha_Ult = Convert.ToDateTime(Dr["FECHA_ULT"].ToString().Trim());
                        }
                        //PreDet
                        if (dtImportar.Columns.Contains("PREDET"))
                        {
                            // The default flag is true only for ".T." or the text of
                            // cs._BooleanoTrue, ignoring case; any other value leaves it false.
                            if (Dr["PREDET"].ToString().Trim().ToUpper() == ".T." || Dr["PREDET"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                            {
                                _Predet = true;
                            }
                        }
                        //PCompra
                        if (dtImportar.Columns.Contains("PCOMPRA") && !string.IsNullOrEmpty(Dr["PCOMPRA"].ToString().Trim()))
                        {
                            // Parsed with the current culture, so the file's decimal separator
                            // must match it. A non-numeric value throws.
                            _Pcompra = Convert.ToDecimal(Dr["PCOMPRA"].ToString().Trim());
                        }
                        //Gasto
                        if (dtImportar.Columns.Contains("GASTO") && !string.IsNullOrEmpty(Dr["GASTO"].ToString().Trim()))
                        {
                            _Gastos = Convert.ToDecimal(Dr["GASTO"].ToString().Trim());
                        }
                        //Cambio
                        if (dtImportar.Columns.Contains("CAMBIO") && !string.IsNullOrEmpty(Dr["CAMBIO"].ToString().Trim()))
                        {
                            _Cambio = Convert.ToDecimal(Dr["CAMBIO"].ToString().Trim());
                        }
                        //Descuentos
                        for (int i = 1; i <= lnDtos.Count(); i++)
                        {
                            string lcDto = "DTO" + i.ToString().Trim();
                            if (dtImportar.Columns.Contains(lcDto) && !string.IsNullOrEmpty(Dr[lcDto].ToString().Trim()))
                            {
                                lnDtos[i - 1] = Convert.ToDecimal(Dr[lcDto].ToString().Trim());
                            }
                        }

                        bool lAdd = true;
                        // In update mode, for an article with stored references, the default
                        // supplier is reconciled first. The first file row of the group marked as
                        // default becomes the stored default, and the previous default loses the
                        // flag, each change saved separately. This runs again for every row of the
                        // group.
                        if (lbActualizar && referencias._Items.Count > 0)
                        {
                            //Miro si actualiza el proveedor Predeterminado.
                            var proveedor = "";
                            var proveedordt = "";
                            if (dtImportar.Columns.Contains("PREDET"))
                            {
                                // Takes the first row of the group marked as default. If no row is
                                // marked, proveedor is null and the stored default is kept.
                                proveedor = _dt.Rows.OfType<DataRow>().Where(p => Convert.ToString(p["PREDET"]).Trim().ToUpper() == ".T." || Convert.ToString(p["PREDET"]).Trim().ToUpper() == cs._BooleanoTrue.ToUpper()).Select(p => p.Field<string>("PROVEEDOR")).FirstOrDefault();
                                // The stored default supplier is taken from the initial query of
                                // the references, not from the in-memory items.
                                proveedordt = referencias._ConsultaInicial.Rows.OfType<DataRow>().Where(p => p.Field<bool>("PREDET")).Select(p => p.Field<string>("PROVEEDOR")).FirstOrDefault();
                                // A differing supplier also includes the case where no stored
                                // default exists (proveedordt is null). In that case the second
                                // loop finds no match and clears nothing.
                                if (proveedor != null && proveedor != proveedordt)
                                {
                                    foreach (Articulo.Referencias.Referencia referencia in referencias._Items)
                                    {
                                        referencia._LinkImport = true;
                                        referencias._bIsLoading = true;
                                        if (referencia._Proveedor.ToString().Trim() == proveedor)
                                        {
                                            referencia._Predet = true;
                                            referencias._Save();
                                            break;
                                        }
                                    }
                                    foreach (Articulo.Referencias.Referencia referencia in referencias._Items)
                                    {
                                        referencia._LinkImport = true;
                                        referencias._bIsLoading = true;
                                        if (referencia._Proveedor.ToString().Trim() == proveedordt)
                                        {
                                            referencia._Predet = false;
                                            referencias._Save();
                                            break;
                                        }
                                    }
                                }
                                // Reloads the references whenever the file has a PREDET column, so
                                // the matching below sees the saved default flags.
                                referencias._Refresh("");
                            }
                        }

                        // Looks for a stored reference with the same article, supplier and
                        // currency, plus size and colour when either is given. For example, a row
                        // with no size or colour matches any stored reference of that article,
                        // supplier and currency, whatever its size and colour.
                        foreach (Articulo.Referencias.Referencia referencia in referencias._Items)
                        {
                            if (!string.IsNullOrEmpty(_Talla) || !string.IsNullOrEmpty(_Color))
                            {
                                if (referencia._Articulo.ToString().Trim() == lcArticulo && referencia._Proveedor.ToString().Trim() == lcCod_Prov && referencia._Moneda.ToString().Trim() == _moneda && referencia._Talla.ToString().Trim() == _Talla && referencia._Color.ToString().Trim() == _Color)
                                {
                                    lAdd = false;
                                }
                            }
                            else
                            {
                                if (referencia._Articulo.ToString().Trim() == lcArticulo && referencia._Proveedor.ToString().Trim() == lcCod_Prov && referencia._Moneda.ToString().Trim() == _moneda)
                                {
                                    lAdd = false;
                                }
                            }
                            // Changes are applied only in update mode. Without it, a match just
                            // blocks the row.
                            if (!lAdd && lbActualizar)
                            {
                                referencia._LinkImport = true;
                                referencias._bIsLoading = true;

                                // Unlike the other fields, this one is assigned without checking
                                // the column, so a file without REFERENCIA sets it to an empty
                                // string.
                                referencia._Referencia = _Referencia;

                                //Preguntar por las columnas por defecto
                                referencia._Pcompra = dtImportar.Columns.Contains("PCOMPRA") ? _Pcompra : referencia._Pcompra;
                                referencia._Gastos = dtImportar.Columns.Contains("GASTO") ? _Gastos : referencia._Gastos;
                                ewMante._EstadosMantenimiento _estado = ewMante._EstadosMantenimiento.EditandoRegistro;
                                // The currency changes only if ImportarCampo accepts the first
                                // group row's MONEDA value in editing state.
                                if (ImportarCampo(row["MONEDA"].ToString(), "MONEDA", _estado))
                                {
                                    referencia._Moneda = _moneda;
                                }
                                referencia._Fecha_Ult = dtImportar.Columns.Contains("FECHA_ULT") ? _Fecha_Ult : referencia._Fecha_Ult;
                                // Always assigned, so a file without CAMBIO resets the rate to 1.
                                referencia._Cambio = _Cambio;

                                referencia._Talla = dtImportar.Columns.Contains("TALLA") ? _Talla : referencia._Talla;
                                referencia._Color = dtImportar.Columns.Contains("COLOR") ? _Color : referencia._Color;

                                referencia._Dto1 = dtImportar.Columns.Contains("DTO1") ? lnDtos[0] : referencia._Dto1;

                                referencia._Dto2 = dtImportar.Columns.Contains("DTO2") ? lnDtos[1] : referencia._Dto2;

                                referencia._Dto3 = dtImportar.Columns.Contains("DTO3") ? lnDtos[2] : referencia._Dto3;

                                referencia._Dto4 = dtImportar.Columns.Contains("DTO4") ? lnDtos[3] : referencia._Dto4;

                                referencia._Dto5 = dtImportar.Columns.Contains("DTO5") ? lnDtos[4] : referencia._Dto5;

                                referencia._Dto6 = dtImportar.Columns.Contains("DTO6") ? lnDtos[5] : referencia._Dto6;
                                referencia._Empresa = _cEmpresa;

                                //Calcular Coste
                                referencia._SubTotalCoste = CalcularCoste(lcArticulo, referencia._Pcompra, referencia._Gastos, new decimal[] { referencia._Dto1, referencia._Dto2, referencia._Dto3, referencia._Dto4, referencia._Dto5, referencia._Dto6 });


                                // The euro cost is set to the subtotal directly; no exchange rate
                                // is applied here.
                                referencia._CosteEuro = referencia._SubTotalCoste;

                                // A change of the default flag is still saved but logged as a
                                // level 2 incidence. The echoed line is chosen by fila, the
                                // position in the sorted table.
                                if (dtImportar.Columns.Contains("PREDET") && referencia._Predet != _Predet)
                                {
                                    string s1 = nFilaExcel.ToString(), s2 = (idCod + 1).ToString();
                                    incidenc = MensajeIncidencia(s1, s2, art._Codigo, "La referencia del artículo " + art._Codigo + " y proveedor " + lcCod_Prov.ToString() + " se ha actualizado y cambiado el proveedor predeterminado.");
                                    RegistrarIncidencia(nFilaExcel, incidenc, 2);
                                    GestionIncidencias();
                                    WriteCSVOut(dtCSVLines.Rows[fila]["LINE"].ToString());
                                    referencia._Predet = _Predet;
                                }

                                // The update is counted only when the save succeeds. Any success
                                // in the group prevents the "not imported" incidence after the
                                // loop.
                                if (referencias._Save() == true)
                                {
                                    _lHayREferencia = true;
                                    bImportar = true;
                                    historicoGuia._Actualizados++;
                                }

                            }
                            // Stops at the first match, so at most one stored reference is updated
                            // per row.
                            if (!lAdd)
                            {
                                break;
                            }
                        }

                        // No stored reference matched, so a new one is created from the row
                        // values, using the defaults for any missing columns.
                        if (lAdd)
                        {
                            Articulo.Referencias.Referencia referencia = null;
                            referencia = referencias._NewItem();

                            referencia._LinkImport = true;
                            referencias._bIsLoading = true;

                            referencia._Articulo = lcArticulo;
                            referencia._Proveedor = lcCod_Prov;
                            referencia._Referencia = _Referencia;
                            referencia._Talla = _Talla;
                            referencia._Color = _Color;
                            referencia._Moneda = _moneda;
                            referencia._Fecha_Ult = _Fecha_Ult;
                            referencia._Cambio = _Cambio;
                            referencia._Pcompra = _Pcompra;
                            referencia._Gastos = _Gastos;
                            referencia._Dto1 = lnDtos[0];
                            referencia._Dto2 = lnDtos[1];
                            referencia._Dto3 = lnDtos[2];
                            referencia._Dto4 = lnDtos[3];
                            referencia._Dto5 = lnDtos[4];
                            referencia._Dto6 = lnDtos[5];
                            referencia._Empresa = _cEmpresa;
                            referencia._Predet = _Predet;
                            if (_Predet)
                            {
                                preDet = true;
                            }

                            // Counted as imported only if the save succeeds. The refresh lets
                            // later rows of the same group find this reference, so a repeat in the
                            // file becomes an update or a rejection.
                            if (referencias._SaveItem(referencia) == true)
                            {
                                _lHayREferencia = true;
                                bImportar = true;
                                historicoGuia._Importados++;
                            }
                            referencias._Refresh("");

                            // If the new reference is the default, the first other-supplier
                            // reference still flagged as default is cleared and updated. Only that
                            // first one is changed.
                            if (_Predet)
                            {
                                foreach (Articulo.Referencias.Referencia referencia2 in referencias._Items)
                                {
                                    referencia2._LinkImport = true;
                                    if (referencia2._Predet)
                                    {
                                        if (referencia2._Proveedor.ToString().Trim() != lcCod_Prov)
                                        {
                                            referencia2._Predet = false;
                                            referencias._bIsLoading = true;
                                            referencias._UpdateItem(referencia2);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else if (!lbActualizar)
                        {
                            // Without update mode, an existing match is a level 3 incidence. The
                            // echoed line is found with filafichero - 1, because filafichero
                            // counts file lines from 1 while dtCSVLines rows start at 0.
                            string s1 = nFilaExcel.ToString(), s2 = (idCod + 1).ToString();
                            incidenc = MensajeIncidencia(s1, s2, art._Codigo, "La referencia del artículo " + art._Codigo + " y proveedor " + lcCod_Prov.ToString() + " no ha sido traspasado por ya existir en la aplicación. Error al salvar.");
                            RegistrarIncidencia(nFilaExcel, incidenc, 3);
                            GestionIncidencias();
                            WriteCSVOut(dtCSVLines.Rows[Convert.ToInt32(Dr["filafichero"]) - 1]["LINE"].ToString());
                        }

                    }
                    // If no row of the group was saved, one extra incidence is logged for the
                    // article, using the base's filaenproceso as the row number.
                    if (!_lHayREferencia)
                    {
                        string s1 = filaenproceso.ToString(), s2 = (idCod + 1).ToString();
                        incidenc = MensajeIncidencia(s1, s2, art._Codigo, "La referencia del artículo " + art._Codigo + " no ha sido traspasado por ya existir en la aplicación. Error al salvar.");
                        RegistrarIncidencia(filaenproceso, incidenc, 3);
                        GestionIncidencias();
                        WriteCSVOut(dtCSVLines.Rows[Convert.ToInt32(row["filafichero"]) - 1]["LINE"].ToString());
                    }
                    //Poner el registro como procesado ya que han salido todas las referencias de este artículo.
                    foreach (DataRow Dr in dtImportar.Select("ARTICULO = '" + lcArticulo.ToString().Replace("'", "''") + "'"))
                    {
                        Dr["procesado"] = true;
                    }

                    // This step runs when the group added no default reference or held more than
                    // one currency.
                    if (preDet==false || monedasArticulos.Count()>1)
                    {
                        //Volver a generar el pcosto y ponerle los datos del predeterminado
                        foreach (Articulo.Referencias.Referencia referencia in referencias._Items)
                        {
                            art = new Articulo(lcArticulo);
                            referencias = art._Referencias;
                            referencias._Load();
                            referencias._Save();
                            break;
                            
                        }
                    }

                }
            }

            // One more step after the loop, in addition to the one per row.
            ewprogressbar.PerformStep();

            #endregion Procesar Importación
        }

        /// <summary>
        /// Loads the article to get its sale type, box units and weight. A per-box price is reduced
        /// to a unit price when the company works with boxes, the article is not sold by weight
        /// (weight mode off or weight 0), its type is not 1, and it has box units. Discounts are
        /// applied after that, and expenses are added last. Example: price 24, box units 12, type 2
        /// gives 2; a 10% DTO1 gives 1.8; expenses 0.5 give 2.3.
        /// </summary>
        private decimal CalcularCoste(string tnArticulo, decimal tnPCompra, decimal tnGastos, decimal[] lnDto)
        {
            Articulo loArticulo = new Articulo(tnArticulo);
            loArticulo._Load();

            bool lbNoPeso = !TrabajaConPeso || loArticulo._Peso == 0;

            if (TrabajaConCajas && lbNoPeso && loArticulo._Tipo_PVP != 1 && loArticulo._Unicaja != 0)
            {
                if (loArticulo._Tipo_PVP == 2 || loArticulo._Tipo_PVP == 3)
                {
                    // Types 2 and 3 divide by the box units. Units of zero never reach this line
                    // because of the check above.
                    tnPCompra = tnPCompra / loArticulo._Unicaja;
                }
                else if (loArticulo._Tipo_PVP == 4)
                {
                    // Type 4 divides by 1000 whatever the box units are.
                    tnPCompra = tnPCompra / 1000;
                }
            }

            return _AplicaDescuento(tnPCompra, lnDto) + tnGastos;
        }

        /// <summary>
        /// Applies the discounts in cascade, each on the already reduced price, skipping values of
        /// 0 or less. Example: 100 with 10 and 5 gives 90 and then 85.5, not 85. An array shorter
        /// than six elements throws IndexOutOfRangeException.
        /// </summary>
        private decimal _AplicaDescuento(decimal lnPrecio, decimal[] lnDto)
        {
            /* lnDto debe tener SIEMPRE 6 posiciones (6 descuentos) |
             * 0, 0, 0, 0, 0, 0                                     | */

            if (lnDto[0] > 0)
            {
                lnPrecio = lnPrecio - (lnPrecio * lnDto[0] / 100);
            }

            if (lnDto[1] > 0)
            {
                lnPrecio = lnPrecio - (lnPrecio * lnDto[1] / 100);
            }

            if (lnDto[2] > 0)
            {
                lnPrecio = lnPrecio - (lnPrecio * lnDto[2] / 100);
            }

            if (lnDto[3] > 0)
            {
                lnPrecio = lnPrecio - (lnPrecio * lnDto[3] / 100);
            }

            if (lnDto[4] > 0)
            {
                lnPrecio = lnPrecio - (lnPrecio * lnDto[4] / 100);
            }

            if (lnDto[5] > 0)
            {
                lnPrecio = lnPrecio - (lnPrecio * lnDto[5] / 100);
            }

            return lnPrecio;
        }

        /// <summary>
        /// Nothing extra is done when the business import does not take place.
        /// </summary>
        protected override void NoImportarNegocio()
        {
        }

        /// <summary>
        /// Generates a new code only for the GESTION ARTICULO table when the company has a
        /// non-blank article prefix; every other case returns an empty string. The code is the
        /// prefix plus counter + 1, left-padded with zeros to size. Example: prefix "AR", size 8,
        /// counter 41 gives "AR000042", or "AR000043" if that code is taken. On success the counter
        /// is stored both in memory and in CONTADOR for the current company.
        /// </summary>
        protected override string NewCodigoEspecial(string nombreTabla, string nombreBBDD, int size)
        {
            string nuevoCodigo = string.Empty;
            if (nombreBBDD == "ARTICULO" && nombreTabla == "GESTION")
            {
                string prefijo = EW_GLOBAL._Empresa._PrefijoArticulo.Trim();
                if (!string.IsNullOrWhiteSpace(prefijo))
                {
                    int tamPrefijo = prefijo.Length;

                    if (tamPrefijo + Convert.ToString(EW_GLOBAL._Empresa._ContadorArticulo + 1).Length <= size)
                    {
                        int incremento = EW_GLOBAL._Empresa._ContadorArticulo + 1;
                        string newCodigo = string.Format("{0}{1}", prefijo, Convert.ToString(incremento).PadLeft((size - tamPrefijo), '0'));

                        bool lbExisteCodigoNuevo = false;
                        // Keeps going while the lookup returns the candidate itself, meaning the
                        // code is already taken. It stops early once the digits no longer fit in
                        // size, and then no code is returned and the counter is left as it was.
                        while (lbExisteCodigoNuevo == false && newCodigo == Convert.ToString(DB.SQLValor("ARTICULO", "CODIGO", newCodigo, "CODIGO", "GESTION")))
                        {
                            incremento = incremento + 1;
                            if ((tamPrefijo + Convert.ToString(incremento).Length) <= size)
                            {
                                newCodigo = string.Format("{0}{1}", prefijo, Convert.ToString(incremento).PadLeft((size - tamPrefijo), '0'));
                            }
                            else
                            {
                                lbExisteCodigoNuevo = true;
                            }
                        }

                        if (lbExisteCodigoNuevo == false)
                        {
                            EW_GLOBAL._Empresa._ContadorArticulo = incremento;
                            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "CONTADOR") + " SET CONT_ARTI = " + DB.SQLString(incremento) + " WHERE EMPRESA = " + DB.SQLString(_cEmpresa));
                            nuevoCodigo = newCodigo;
                        }
                    }
                }
            }
            return nuevoCodigo;
        }

        /// <summary>
        /// Defers entirely to the base. ImportarNegocio calls it to decide whether an updated
        /// reference's currency is replaced.
        /// </summary>
        protected override bool ImportarCampo(string valor, string nombre, ewMante._EstadosMantenimiento loEstado)
        {
            return base.ImportarCampo(valor, nombre, loEstado);
        }

        #endregion Métodos Privados
    }
}
