/*
 * Imports article rows read from a CSV or Excel source into the management database, supplying the
 * article-specific overrides of ImportacionBase. The constructor builds cached lookup tables for
 * articles, families, subfamilies, brands, sizes, colours, rates and warehouses, then calls the
 * inherited Importar, so every field below is ready before any override runs. While the guide is
 * prepared, several overrides raise flags (lbTyC, lbStock, lbPrecio, lbBarras, lbURLAdic,
 * lbReferPro) that record which related data is mapped. ImportarNegocio later reads those flags to
 * create helper objects and, after each article saves, passes its code to each helper once.
 * Incidents are gathered per file row in dIncidencias, and the source line of a rejected row is
 * written to the output CSV.
 */
using gardenix.idatos.Visual.UserControls;
using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using velnetor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.idatos.Negocio.Clases
{
    public class ImportacionArticulos : ImportacionBase
    {

        /// <summary>
        /// Cached lookup table built by PrepararDtAux from the ARTICULO arguments; ComprobarExiste
        /// and ImportarNegocio read its CODIGO column to tell existing articles from new ones, and
        /// ValoresDtAux hands it out for the "ARTICULO" name.
        /// </summary>
        DataTable dtAuxArticulo;
        DataTable dtAuxFamilia;
        DataTable dtAuxSubFamilia;
        DataTable dtAuxMarca;
        /// <summary>
        /// The size and colour tables are also given to the stock, price and barcode helpers in
        /// ImportarNegocio, so those helpers work from the same cached codes.
        /// </summary>
        DataTable dtAuxTallas;
        DataTable dtAuxColores;
        DataTable dtAuxTarifas;
        DataTable dtAuxAlmacen;
        /// <summary>
        /// Created empty in the constructor and given string columns by PrepararDtColumns;
        /// dtTallaColorID is shared with CrearTallaYColor and searched by its "id" column when size
        /// and colour rows are processed.
        /// </summary>
        DataTable dtURLAdic;
        DataTable dtTallaColorID;
        DataTable dtFamilia;
        DataTable dtStock;
        DataTable dtTallaYColor;

        /// <summary>
        /// Set in PrepararDtImportar when a size, colour or lot field is mapped; it decides whether
        /// a CrearTallaYColor helper is created and whether already-existing articles are reported
        /// in ImportarNegocio.
        /// </summary>
        bool lbTyC;
        /// <summary>
        /// Set when the guide maps a supplier-reference field; ImportarNegocio checks it before
        /// calling loReferenciaspro.RegistrosReferpro.
        /// </summary>
        bool lbReferPro;
        /// <summary>
        /// True when the guide has a column for size or for colour; InicializarVariables recomputes
        /// it, and the duplicate and existence checks branch on it.
        /// </summary>
        bool lbTyC_colum;
        /// <summary>
        /// lbStock and lbPrecio are raised by ValoresReglaD2, lbBarras and lbURLAdic by
        /// RegistroTablaRelacionada; InicializarVariables resets all four to false.
        /// </summary>
        bool lbStock;
        bool lbPrecio;
        bool lbBarras;
        bool lbURLAdic;

        /// <summary>
        /// Maximum code lengths read from the global length dictionary; AsignoTextosLongitud
        /// returns the one matching the table being maintained.
        /// </summary>
        int lnLenFamilia = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_familia));
        int lnLenSubFamilia = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_subfamilia));
        int lnLenMarca = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_marcas));
        int lnLenArticulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
        int lnLenTalla = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla));
        int lnLenColor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color));
        int lnLenAlmacen = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_almacen));
        int lnLenTarifas = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_tarifas));
        /// <summary>
        /// Reads the same wn_articulo key as lnLenArticulo; AsignarCuentaContableEstandar uses it
        /// as the total length of a default account number.
        /// </summary>
        int lnLenDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));

        private ToolStripStatusLabel oStatusLabel;
        /// <summary>
        /// Static, so it is shared by every instance; ImportarNegocio resets it for each row and
        /// the size/colour helper may change it through a ref argument.
        /// </summary>
        public static bool lbArticuloTallaColor;
        /// <summary>
        /// Article codes listed here are skipped by ActivarTallasYColoresCrearTallaOColor;
        /// ImportarNegocio clears it at the start of each run.
        /// </summary>
        private List<string> lIncidencArtRela = new List<string>();

        /// <summary>
        /// Built in the constructor before Importar runs, because RegistroReferpro and
        /// ImportarNegocio call into it.
        /// </summary>
        ReferenciasProveedor loReferenciaspro = null;

        /// <summary>
        /// Codes already passed to RegistrosReferpro, so a code repeated over several rows gets its
        /// supplier references only once.
        /// </summary>
        List<string> Referpro_art = new List<string>();
        /// <summary>
        /// Its numeric value is stored in the article's _PreciosDistintos;
        /// ActivarTallasYColoresCrearTallaOColor stores DistintoPrecio (2) on articles that receive
        /// sizes or colours.
        /// </summary>
        private enum PrecioArticulo
        {
            [Description("Precio principal")]
            PrecioPrincipal = 1,
            [Description("Precio distinto por talla y/o color")]
            DistintoPrecio = 2
        }
        /// <summary>
        /// Builds an instance without preparing any table or starting an import; every DataTable
        /// field stays null.
        /// </summary>
        public ImportacionArticulos()
        { }
        /// <summary>
        /// Performs the whole import during construction: the tables, progress bar, status label
        /// and supplier-reference helper are set first and Importar is called last, since the
        /// overrides it reaches use all of them. The progress bar and status label are used
        /// directly in ImportarNegocio.
        /// </summary>
        public ImportacionArticulos(DataTable dtcsv, string codigoGuia,
            List<CargarDatos.stInfoFields> _infoFields, DataTable dtcsvlines, string tcFichero, int tnModo = 0, ewprogressbar bar = null, ToolStripStatusLabel _oStatusLabel = null)
        {

            // Filter pattern handed to Importar together with the article code and name field ids;
            // the family field id is passed as the one additional name field.
            string infoFilterRow = "CodigoArticulo%";
            int idcampoCodigo = (int)KeyDiccionarioCampos.ARTICULO_CODIGO;
            int idcampoNombre = (int)KeyDiccionarioCampos.ARTICULO_NOMBRE;
            List<int> campoNombreIdAdic = new List<int>()
                { (int)KeyDiccionarioCampos.ARTICULO_CODIGOFAMILIA };
            dtFamilia = new DataTable();
            dtStock = new DataTable();
            dtTallaYColor = new DataTable();
            dtURLAdic = new DataTable();
            dtTallaColorID = new DataTable();
            // Each lookup table must exist before Importar, since ValoresDtAux and ComprobarExiste
            // read them during the import.
            dtAuxArticulo = PrepararDtAux("ARTICULO", "GESTION", "CODIGO", "NOMBRE");
            dtAuxFamilia = PrepararDtAux("FAMILIAS", "GESTION", "CODIGO", "NOMBRE");
            dtAuxSubFamilia = PrepararDtAux("SUBFAM", "GESTION", "CODIGO", "NOMBRE");
            dtAuxMarca = PrepararDtAux("MARCAS", "GESTION", "CODIGO", "NOMBRE");
            dtAuxTallas = PrepararDtAux("TALLAS", "COMUNES", "CODIGO", "NOMBRE");
            dtAuxColores = PrepararDtAux("COLORES", "COMUNES", "CODIGO", "NOMBRE");
            dtAuxTarifas = PrepararDtAux("TARIFAS", "GESTION", "CODIGO", "NOMBRE");
            dtAuxAlmacen = PrepararDtAux("ALMACEN", "GESTION", "CODIGO", "NOMBRE");
            ewprogressbar = bar;
            oStatusLabel = _oStatusLabel;
            // The supplier-reference helper receives the guide code, the CSV table and the code
            // field id so it can check predetermined records row by row.
            loReferenciaspro = new ReferenciasProveedor(codigoGuia, dtcsv, idcampoCodigo, null, null);
            // Adds the columns that the id lookup in ActivarTallasYColoresCrearTallaOColor and the
            // size/colour helper rely on; it has to run before Importar.
            PrepararDtColumns();


            Importar(dtcsv, codigoGuia,
            _infoFields, dtcsvlines, tcFichero, infoFilterRow, idcampoCodigo, idcampoNombre,
            campoNombreIdAdic, tnModo);
        }

        /// <summary>
        /// Defines all columns as strings; dtTallaColorID ties an id to one article, size and
        /// colour combination.
        /// </summary>
        void PrepararDtColumns()
        {
            dtURLAdic.Columns.Add("codigo", typeof(string));
            dtURLAdic.Columns.Add("imagen", typeof(string));

            dtTallaColorID.Columns.Add("codigo", typeof(string));
            dtTallaColorID.Columns.Add("talla", typeof(string));
            dtTallaColorID.Columns.Add("color", typeof(string));
            dtTallaColorID.Columns.Add("id", typeof(string));
        }

        /// <summary>
        /// Counts ARTICULO rows whose CODIGO equals the given code; returns false when the query
        /// yields no row.
        /// </summary>
        private bool ExisteArticulo(string codigo)
        {
            var SQLEnt = DB.SQLDatabase("GESTION", "ARTICULO");
            var codBarras = DB.SQLString(codigo);
            var tcWhere = $"SELECT COUNT(*) AS TOTAL FROM {SQLEnt} WHERE CODIGO = {codBarras}";
            string strExisteArticulo = tcWhere;
            System.Data.DataTable dtExisteArticulo = new System.Data.DataTable();
            DB.SQLExec(strExisteArticulo, ref dtExisteArticulo, 0, false);
            return dtExisteArticulo.Rows.Count > 0 ? Convert.ToInt32(dtExisteArticulo.Rows[0]["total"]) > 0 : false;
        }
        /// <summary>
        /// Same existence check, but when the article exists it also appends every code from its
        /// BARRAS rows to the caller's list; the list is not cleared first and is left unchanged
        /// for a missing article.
        /// </summary>
        private bool ExisteArticulo(string codigo, ref List<string> codigosDeBarras)
        {
            var lbExiste = false;
            var SQLEnt = DB.SQLDatabase("GESTION", "ARTICULO");
            var codBarras = DB.SQLString(codigo);
            var tcWhere = $"SELECT COUNT(*) AS TOTAL FROM {SQLEnt} WHERE CODIGO = {codBarras}";
            string strExisteArticulo = tcWhere;

            System.Data.DataTable dtExisteArticulo = new System.Data.DataTable();
            DB.SQLExec(strExisteArticulo, ref dtExisteArticulo, 0, false);
            if (dtExisteArticulo.Rows.Count > 0 && Convert.ToInt32(dtExisteArticulo.Rows[0]["total"]) > 0)
            {
                lbExiste = true;
                // The table is emptied and reused for the barcode query so the count row is not
                // read as a barcode.
                dtExisteArticulo.Clear();
                SQLEnt = DB.SQLDatabase("GESTION", "BARRAS");
                tcWhere = $"SELECT BARRAS FROM {SQLEnt} WHERE ARTICULO = {codBarras}";
                strExisteArticulo = tcWhere;

                DB.SQLExec(strExisteArticulo, ref dtExisteArticulo, 0, false);

                foreach (var rw in dtExisteArticulo.AsEnumerable().Select(row => new { id = Convert.ToString(row["barras"]) }))
                    codigosDeBarras.Add(rw.id.ToString());

            }
            return lbExiste;
        }

        /// <summary>
        /// Tells whether the article appears in the given GESTION table; for C_PROD only rows with
        /// ACABADO and ACTCOSTPRI true count. ImportarNegocio asks D_ALBCOM first and C_PROD second
        /// to decide whether the last cost may be overwritten.
        /// </summary>
        private bool ExisteMovimientosArticulo(string tcTabla, string codigo)
        {
            var tcStrComplem = tcTabla == "C_PROD" ? $"AND ACABADO = {DB.SQLTrue()} AND ACTCOSTPRI = {DB.SQLTrue()}" : "";
            var SQLEnt = DB.SQLDatabase("GESTION", tcTabla);
            var codBarras = DB.SQLString(codigo);
            var tcWhere = $"SELECT COUNT(*) AS TOTAL FROM {SQLEnt} WHERE ARTICULO = {codBarras}" + tcStrComplem;
            System.Data.DataTable dtAux = new System.Data.DataTable();
            DB.SQLExec(tcWhere, ref dtAux, 0, false);
            return dtAux.Rows.Count > 0 ? Convert.ToInt32(dtAux.Rows[0]["total"]) > 0 : false;
        }

        /// <summary>
        /// Shapes dtImportar for the article table: an additional ADIC_UNISTOCK field becomes
        /// UNISTOCK, and size, colour and lot fields all collapse into LCOLOR and raise lbTyC.
        /// LCOLOR, PRECIO and UNISTOCK never become dtImportar columns; any other name is added
        /// once, the Contains check keeping a repeated field from adding a duplicate column. A
        /// supplier-reference field only raises lbReferPro. The base call receives the possibly
        /// renamed name.
        /// </summary>
        protected override DataTable PrepararDtImportar(int idTablaCampo, bool linfadi, int idCampo, string nombre)
        {
            switch (idTablaCampo)
            {
                case (int)KeysDiccionarioTablas.ARTICULO:
                    if (linfadi && idCampo == (int)KeyDiccionarioCampos.ADIC_UNISTOCK)
                        nombre = "UNISTOCK";
                    if (idCampo == (int)KeyDiccionarioCampos.ARTICULO_TALLA || idCampo == (int)KeyDiccionarioCampos.ARTICULO_COLOR || idCampo == (int)KeyDiccionarioCampos.ADIC_LOTE)
                    {
                        nombre = "LCOLOR";
                        lbTyC = true;
                    }
                    if (!dtImportar.Columns.Contains(nombre) && nombre != "LCOLOR" && nombre != "PRECIO" && nombre != "UNISTOCK")
                        dtImportar.Columns.Add(nombre);
                    break;
                case (int)KeysDiccionarioTablas.ARTICULO_REFPRO:
                    lbReferPro = true;
                    break;
            }
            return base.PrepararDtImportar(idTablaCampo, linfadi, idCampo, nombre);
        }
        /// <summary>
        /// Resets the stock, price, barcode and URL flags and derives lbTyC_colum and lbURLAdic
        /// from the guide detail rows.
        /// </summary>
        protected override void InicializarVariables(DataTable dtPlinter_D)
        {

            lbStock = false;
            lbPrecio = false;
            lbBarras = false;
            lbURLAdic = false;


            string strColum = default(string);
            try
            {
                // First throws when no guide row has the size field id; the empty catch then
                // leaves the string null. A row with COLUMNA " B " gives "B", and lbTyC_colum
                // becomes true.
                strColum = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)KeyDiccionarioCampos.ARTICULO_TALLA).First()["COLUMNA"].ToString().Trim();
            }
            catch { }

            string strColum2 = default(string);
            try
            {
                strColum2 = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)KeyDiccionarioCampos.ARTICULO_COLOR).First()["COLUMNA"].ToString().Trim();
            }
            catch { }

            lbTyC_colum = false;
            if (!string.IsNullOrEmpty(strColum) || !string.IsNullOrEmpty(strColum2))
                lbTyC_colum = true;

            string strColumURLAdic = default(string);
            try
            {
                strColumURLAdic = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)KeyDiccionarioCampos.ARTICULO_ADIC_URL).First()["COLUMNA"].ToString().Trim();
            }
            catch { }

            // lbURLAdic follows only whether an additional-URL column is mapped in the guide.
            lbURLAdic = false;
            if (!string.IsNullOrEmpty(strColumURLAdic))
                lbURLAdic = true;

        }


        /// <summary>
        /// Delegates the supplier-reference check to loReferenciaspro and takes over the incidents
        /// it gathered as this import's dIncidencias.
        /// </summary>
        protected override bool RegistroReferpro(RegistroPlinter_D registroD, string valorColumnaCSV, int fila, DataRow dataRowEnImportacion, List<string> lstArtPredet, List<string> lstArtPro, ref DataRow rowReferpro)
        {
            bool lbExiste = loReferenciaspro.ComprobarRegistrosPredeterminados(fila, dtCSV, dataRowEnImportacion, dtAuxArticulo, lstArtPredet, lstArtPro, idTablaNegocio, ref rowReferpro);
            dIncidencias = loReferenciaspro.dIncidencias;
            return lbExiste;
        }
        protected override void AsignarValoresVariables()
        {
        }


        /// <summary>
        /// Returns true for a field whose rule activates sizes and colours, or for the lot field
        /// when its _Juntar value is not empty.
        /// </summary>
        protected override bool ConsultarCampoRegistroD(RegistroPlinter_D registroD)
        {
            bool tlcontinuar = false;
            if (registroD.datosCampo._Reglas == "ActivarTallasYColoresCrearTallaOColor" || (registroD._Idcampo == (int)KeyDiccionarioCampos.ADIC_LOTE && !string.IsNullOrEmpty(registroD.datosCampo._Juntar)))
                tlcontinuar = true;
            return tlcontinuar;
        }
        /// <summary>
        /// True when the code is among the trimmed stored article codes, which also sets
        /// lbExiste_S50, or, failing that, when it appears among the non-empty trimmed CODIGO
        /// values of dtImportar. The given code is compared as it arrives, case-sensitively. This
        /// method only ever sets lbExiste_S50 to true.
        /// </summary>
        protected override bool ComprobarExiste(string codigo)
        {
            bool tlBool = false;

            if (!dtAuxArticulo.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("CODIGO").Trim()).ToList().Contains(codigo))
            {
                //no lo encuentro en la tabla principal
                if (dtImportar.Rows.OfType<DataRow>().Where(dr => !string.IsNullOrEmpty(dr.Field<string>("CODIGO"))).Select(dr => dr.Field<string>("CODIGO").Trim()).ToList().Contains(codigo))
                {
                    //pero lo encuentro en el CSV--EXCEL completo
                    tlBool = true;
                }
            }
            else
            {
                tlBool = true;
                lbExiste_S50 = true;
            }

            return tlBool;

        }
        /// <summary>
        /// Flags a duplicate only when no size or colour column is mapped or an additional URL is
        /// mapped; rows repeating a code, which the size/colour path handles row by row, are
        /// otherwise not flagged. A code found in three rows counts 3, which is more than 1, so
        /// lbincid becomes true; otherwise lbincid keeps its incoming value.
        /// </summary>
        protected override bool MsjIncidenciaDuplicadoCSV(string codigoTipoImport, ref bool lbincid)
        {
            if (!lbTyC_colum || lbURLAdic)
            {
                if (dtImportar.Rows.OfType<DataRow>().Count(F => Convert.ToString(F["CODIGO"]) == codigoTipoImport) > 1)
                {
                    lbincid = true;
                }
            }

            return lbincid;
        }
        /// <summary>
        /// Without size/colour columns it records either "already exists" (lbExiste_S50) or
        /// "duplicated in the CSV", writes the row out and returns true; with an additional URL
        /// mapped no incident is recorded but true is still returned. With size/colour columns only
        /// an existing article is reported, using filaenproceso, and false is returned otherwise.
        /// Row and column are shown 1-based: fila 4 and pos 0 appear as row 5, column 1.
        /// </summary>
        protected override bool VerPropiedades(string codigoTipoImport, ref bool lbincid, ref int fila, 
           ref List<int> filaexite, ref int registroCSV, ref int pos)
        {
            bool lsContinue = false;
            int col = Convert.ToInt32(pos) + 1;
            if (!lbTyC_colum)
            {
                int filaFormat = Convert.ToInt32(fila) + 1;
                if (lbExiste_S50)
                {
                    if (!lbURLAdic)
                    {
                        incidenc = MensajeIncidencia(filaFormat.ToString(), col.ToString(),
                         codigoTipoImport, "El artículo no ha sido traspasado porque ya existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                        RegistrarIncidencia(filaFormat, incidenc, (int)TipoIncidencia.Info);
                    }
                }
                else if (!lbURLAdic)
                {
                    incidenc = MensajeIncidencia(filaFormat.ToString(), col.ToString(),
                        codigoTipoImport, "El artículo no ha sido traspasado porque está duplicado en el fichero CSV-EXCEL.");
                    RegistrarIncidencia(filaFormat, incidenc, (int)TipoIncidencia.Info);
                }
                if (!lbURLAdic)
                {
                    lbincid = true;
                    IncidWriteCSVOut(ref fila, ref filaexite, ref registroCSV);
                }
                lsContinue = true;
            }
            else
            {
                if (lbExiste_S50)
                {
                    incidenc = MensajeIncidencia(filaenproceso.ToString(), col.ToString(),
                     codigoTipoImport, "El artículo no ha sido traspasado porque ya existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                    lbincid = true;
                    RegistrarIncidencia(filaenproceso, incidenc, (int)TipoIncidencia.Info);
                    IncidWriteCSVOut(ref fila, ref filaexite, ref registroCSV);
                    lsContinue = true;
                }
            }
            return lsContinue;
        }
        /// <summary>
        /// CodigoArticulo creates a new code through CrearCodigo, using this instance's
        /// valorespreexistentes in place of the argument. The two size/colour and price rules run
        /// their methods for their effects and return an empty string; any other rule goes to the
        /// base class.
        /// </summary>
        protected override string ValidarRegla(string regla, int idTabla = 0, List<string> valorespreexistentes = null, string codigo = "", string valor = "", DataTable dtImportar = null
            , string nombreNegocio = "", bool nombreValDef = false, string valor2 = "", string valor3 = "", int fila = 0)
        {
            string valorFinal = string.Empty;

            switch (regla.Trim())
            {
                case "CodigoArticulo":
                    valorespreexistentes = this.valorespreexistentes;
                    valorFinal = CrearCodigo(idTabla, valorespreexistentes, true, "", false, true, nombreNegocio, nombreValDef);
                    break;
                case "CrearTarifaYAnadirPrecios":
                    CrearTarifaYAnadirPrecios();
                    break;
                case "ActivarTallasYColoresCrearTallaOColor":
                    ActivarTallasYColoresCrearTallaOColor();
                    break;
                default:
                    valorFinal = base.ValidarRegla(regla, idTabla, valorespreexistentes, codigo, valor, dtImportar, nombreNegocio, nombreValDef, valor2, valor3, fila);
                    break;
            }
            return valorFinal;
        }

        /// <summary>
        /// Records that barcodes or extra image URLs are mapped; for every related table
        /// ltablaImportar is set to false on return.
        /// </summary>
        protected override void RegistroTablaRelacionada(RegistroPlinter_D registroD, ref int fila, ref string codImportar, ref string valorColumnaCSV, ref bool ltablaImportar, ref int colDt)
        {
            switch (registroD._Idtabla)
            {
                case (int)KeysDiccionarioTablas.BARRAS:
                    lbBarras = true;
                    break;
                case (int)KeysDiccionarioTablas.ARTICULO_URLIMAGEN:
                    lbURLAdic = true;
                    break;
            }
            ltablaImportar = false;
        }

        /// <summary>
        /// Puts the cached table matching the name into dtMomen before the base call; an unlisted
        /// name leaves dtMomen as passed in.
        /// </summary>
        protected override DataTable ValoresDtAux(string nombreTabla, ref DataTable dtMomen)
        {
            switch (nombreTabla)
            {
                case "ARTICULO":
                    dtMomen = this.dtAuxArticulo;
                    break;
                case "FAMILIAS":
                    dtMomen = this.dtAuxFamilia;
                    break;
                case "SUBFAM":
                    dtMomen = this.dtAuxSubFamilia;
                    break;
                case "MARCAS":
                    dtMomen = this.dtAuxMarca;
                    break;
                case "TALLAS":
                    dtMomen = this.dtAuxTallas;
                    break;
                case "COLORES":
                    dtMomen = this.dtAuxColores;
                    break;
                case "ALMACEN":
                    dtMomen = this.dtAuxAlmacen;
                    break;
                case "TARIFAS":
                    dtMomen = this.dtAuxTarifas;
                    break;
            }
            return base.ValoresDtAux(nombreTabla, ref dtMomen);
        }

        /// <summary>
        /// Adds the display text of each table to textos and returns the code length of the table
        /// being maintained, or 0 for a table with no case. Dictionary.Add throws ArgumentException
        /// on an existing key, so textos has to arrive without these keys.
        /// </summary>
        protected override int AsignoTextosLongitud(Dictionary<int, string> textos, int idMante)
        {
            int tnLen = 0;

            textos.Add((int)KeysDiccionarioTablas.FAMILIA, "Familias");
            textos.Add((int)KeysDiccionarioTablas.MARCA, "Marcas");
            textos.Add((int)KeysDiccionarioTablas.ARTICULO, "Artículos");
            textos.Add((int)KeysDiccionarioTablas.SUBFAMILIA, "Subfamilias");
            textos.Add((int)KeysDiccionarioTablas.TALLAS, "Tallas");
            textos.Add((int)KeysDiccionarioTablas.COLORES, "Colores");
            textos.Add((int)KeysDiccionarioTablas.ALMACEN, "Almacén");
            textos.Add((int)KeysDiccionarioTablas.CODCOM, "Tarifas");

            switch (idMante)
            {
                case (int)KeysDiccionarioTablas.FAMILIA:
                    tnLen = lnLenFamilia;
                    break;
                case (int)KeysDiccionarioTablas.MARCA:
                    tnLen = lnLenMarca;
                    break;
                case (int)KeysDiccionarioTablas.ARTICULO:
                    tnLen = lnLenArticulo;
                    break;
                case (int)KeysDiccionarioTablas.SUBFAMILIA:
                    tnLen = lnLenSubFamilia;
                    break;
                case (int)KeysDiccionarioTablas.TALLA:
                    tnLen = lnLenTalla;
                    break;
                case (int)KeysDiccionarioTablas.COLOR:
                    tnLen = lnLenColor;
                    break;
                case (int)KeysDiccionarioTablas.ALMACEN:
                    tnLen = lnLenAlmacen;
                    break;
                case (int)KeysDiccionarioTablas.CODCOM:
                    tnLen = lnLenTarifas;
                    break;
            }
            return tnLen;
        }

        /// <summary>
        /// Reads the stored article and returns its trimmed family, brand or subfamily, or TIPO_IVA
        /// for any other id; returns an empty string when the article is not found.
        /// </summary>
        protected override string AsignarValorExistenteNegocio(int idMante, string codigoTipoImport)
        {
            string strvalor = string.Empty;

            DataTable dtTemp = new System.Data.DataTable();
            string tcWhere = $"SELECT * FROM {DB.SQLDatabase("GESTION", "ARTICULO")} WHERE CODIGO = {DB.SQLString(codigoTipoImport)}";
            DB.SQLExec(tcWhere, ref dtTemp, 0, false);
            if (dtTemp.Rows.Count > 0)
                switch (idMante)
                {
                    case (int)KeysDiccionarioTablas.FAMILIA:
                        strvalor = Convert.ToString(dtTemp.Rows[0]["FAMILIA"].ToString().Trim());
                        break;
                    case (int)KeysDiccionarioTablas.MARCA:
                        strvalor = Convert.ToString(dtTemp.Rows[0]["MARCA"].ToString().Trim());
                        break;
                    case (int)KeysDiccionarioTablas.SUBFAMILIA:
                        strvalor = Convert.ToString(dtTemp.Rows[0]["SUBFAMILIA"].ToString().Trim());
                        break;
                    default:
                        strvalor = Convert.ToString(dtTemp.Rows[0]["TIPO_IVA"].ToString().Trim());
                        break;
                }


            return strvalor;
        }
        /// <summary>
        /// Reads the guide detail rows for the article table and returns false when there are none.
        /// Otherwise, for each CSV row of an article not in lIncidencArtRela, it resolves or
        /// creates the size and colour masters, adds them to the article, marks the article as
        /// having sizes, colours and distinct prices, and sets company option 9004 and wl_color.
        /// When the guide maps neither size nor colour, each article has its colour flag cleared
        /// instead. Returns true once the loop ends.
        /// </summary>
        protected override bool ActivarTallasYColoresCrearTallaOColor()
        {
            DataTable dtPlinter_D = new DataTable();
            DB.SQLExec(("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") +
                        " WHERE CODIGO = " + DB.SQLString(codigoGuia) + " And idTabla = " + (int)KeysDiccionarioTablas.ARTICULO), ref dtPlinter_D, 0, false);

            if (dtPlinter_D == null || dtPlinter_D.Rows.Count == 0)
            {
                return false;
            }
            string columnaCodigo = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)KeyDiccionarioCampos.ARTICULO_CODIGO).First()["COLUMNA"].ToString().Trim();
            string columnaTalla = ObtenerColumnaCodigoPropiedad(dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)KeyDiccionarioCampos.ARTICULO_TALLA).ToList());
            string columnaTallaNombre = ObtenerColumnaNombrePropiedad(dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)KeyDiccionarioCampos.ARTICULO_TALLA).ToList());
            string columnaColor = ObtenerColumnaCodigoPropiedad(dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)KeyDiccionarioCampos.ARTICULO_COLOR).ToList());
            string columnaColorNombre = ObtenerColumnaNombrePropiedad(dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)KeyDiccionarioCampos.ARTICULO_COLOR).ToList());
            string columnaTallaYColor = null;
            try
            {
                // The lot field column holds the combination id; it stays null when the field is
                // not mapped, because First throws and the catch is empty.
                columnaTallaYColor = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)KeyDiccionarioCampos.ADIC_LOTE).First()["COLUMNA"].ToString().Trim(); //Variante diferenciada

            }
            catch { }
            List<string> listaTallasCSV = new List<string>();
            List<string> listaColorCSV = new List<string>();


            // Collects every CSV value of the size and colour columns; these lists later go to
            // ValidarRegla as pre-existing values so generated codes can avoid them. A missing or
            // out-of-range column just leaves a list short, since each read swallows its failure.
            if (!string.IsNullOrWhiteSpace(columnaTalla) || !string.IsNullOrWhiteSpace(columnaColor))
            {
                foreach (DataRow item in dtCSV.Rows)
                {
                    try
                    {
                        var posCol = posicionColumna(columnaTalla);
                        var v = item.ItemArray[posCol].ToString();
                        listaTallasCSV.Add(item.ItemArray[posCol].ToString());
                    }
                    catch { }
                    try
                    {
                        var posCol = posicionColumna(columnaColor);
                        var v = item.ItemArray[posCol].ToString();
                        listaColorCSV.Add(item.ItemArray[posCol].ToString());
                    }
                    catch { }
                }
            }

            // One pass per CSV row, so an article with several rows gets one size and colour per
            // row.
            foreach (DataRow item in dtCSV.Rows)
            {
                int posCol = posicionColumna(columnaCodigo);
                var articulo = item.ItemArray[posCol].ToString();
                if (lIncidencArtRela.Contains(articulo))
                    continue;

                // Whether a size or colour field is mapped does not change between rows; it picks
                // the branch for each row.
                if (dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)KeyDiccionarioCampos.ARTICULO_TALLA
                                                || Convert.ToInt32(F["IDCAMPO"]) == (int)KeyDiccionarioCampos.ARTICULO_COLOR).Count() > 0)
                {
                    // The first pair flags a name that equals the guide default while the code is
                    // empty; the second pair flags that the name could not be read and the default
                    // was used.
                    bool lbnombretallavacio = false;
                    bool lbnombrecolorvacio= false;
                    bool lbnombretallavacio2 = false;
                    bool lbnombrecolorvacio2 = false;
                    //Talla
                    string codigotalla = "";
                    // The throw on a blank value only jumps to the catch; codigotalla keeps what
                    // was read, or "" if the column could not be read.
                    try
                    {
                        int posCol2 = posicionColumna(columnaTalla);
                        codigotalla = item.ItemArray[posCol2].ToString();
                        if (string.IsNullOrWhiteSpace(codigotalla))
                            throw new System.Exception();
                    }
                    catch { }

                    //Color
                    string codigocolor = "";
                    try
                    {
                        int posCol2 = posicionColumna(columnaColor);
                        codigocolor = item.ItemArray[posCol2].ToString();
                        if (string.IsNullOrWhiteSpace(codigocolor))
                            throw new System.Exception();
                    }
                    catch { }

                    string nombretalla = "";
                    string val_def_talla = "";
                    // With a readable, non-blank name, the guide's size default is fetched; an
                    // empty code plus a name matching the default ignoring case sets
                    // lbnombretallavacio. Any failure uses the default as the name and sets
                    // lbnombretallavacio2. Example: code "", name "unica", default "UNICA" gives
                    // lbnombretallavacio true.
                    try
                    {
                        int posCol2 = posicionColumna(columnaTallaNombre);
                        nombretalla = item.ItemArray[posCol2].ToString();
                        if (string.IsNullOrWhiteSpace(nombretalla))
                            throw new System.Exception();
                        val_def_talla = BuscarValorTablaPlinter1((int)KeysDiccionarioTablas.TALLA,
                        codigoGuia, "VAL_DEF").ToString().Trim();
                        if (string.IsNullOrEmpty(codigotalla))
                            if (nombretalla.Trim().ToUpper() == val_def_talla.ToUpper())
                                lbnombretallavacio = true;
                    }
                    catch
                    {
                        nombretalla = BuscarValorTablaPlinter1((int)KeysDiccionarioTablas.TALLA,
                            codigoGuia, "VAL_DEF").ToString().Trim();
                        lbnombretallavacio2 = true;
                    }



                    string nombrecolor = "";
                    string val_def_color = "";
                    // Same rules as for the size name, using the colour default from the guide.
                    try
                    {
                        int posCol2 = posicionColumna(columnaColorNombre);
                        nombrecolor = item.ItemArray[posCol2].ToString();
                        if (string.IsNullOrWhiteSpace(nombrecolor))
                            throw new System.Exception();
                        val_def_color = BuscarValorTablaPlinter1((int)KeysDiccionarioTablas.COLOR,
                       codigoGuia, "VAL_DEF").ToString().Trim();
                        if (string.IsNullOrEmpty(codigocolor))
                            if (nombrecolor.Trim().ToUpper() == val_def_color.ToUpper())
                                lbnombrecolorvacio = true;
                    }
                    catch
                    {
                        nombrecolor = BuscarValorTablaPlinter1((int)KeysDiccionarioTablas.COLOR,
                            codigoGuia, "VAL_DEF").ToString().Trim();
                        lbnombrecolorvacio2 = true;
                    }

                    string idCombinacionTallaColor = "";

                    // Looks up earlier rows of dtTallaColorID with this id. CopyToDataTable throws
                    // on an empty match, so an id not yet registered, or an unmapped column, ends
                    // in the catch, which replaces the id with a new upper-case GUID.
                    try
                    {
                        int posCol3 = posicionColumna(columnaTallaYColor);
                        idCombinacionTallaColor = item.ItemArray[posCol3].ToString();

                        //Se ha añadido esta condición porque había clientes con una columna constante (un Id para todo) y se les duplicaban 
                        System.Data.DataTable dt = dtTallaColorID.AsEnumerable().Where(g => g.Field<string>("id") == idCombinacionTallaColor.Trim()).CopyToDataTable();
                        if(dt.Rows.Count>0){
                        var codigoDT = dt.Rows[0]["codigo"].ToString();
                        var tallaDT = dt.Rows[0]["talla"].ToString();
                        var colorDT = dt.Rows[0]["color"].ToString();

                        // An id already bound to a different article, size or colour produces a
                        // warning, and the row is skipped. Example: id "X" registered for article
                        // A, size M, colour R; a row for article A, size L reuses "X" and is
                        // skipped.
                        if (codigoDT != articulo || tallaDT != codigotalla || colorDT != codigocolor)
                        {
                            var incidenciaIdTallaColor = MensajeIncidencia(filaenproceso.ToString(), "", articulo.Trim(),
                            $"No se pasará la propiedad de talla y color para el artículo {articulo.Trim()} con talla {codigotalla} y color {codigocolor} ya que el Id combinatorio {idCombinacionTallaColor.Trim()} ya está asignado a otra talla y color. ");
                            RegistrarIncidencia(filaenproceso, incidenciaIdTallaColor, (int)TipoIncidencia.Warning);
                            GestionIncidencias();
                              continue;
                        }
                        }
                    }
                    catch
                    {
                        idCombinacionTallaColor = Guid.NewGuid().ToString().ToUpper();
                    }

                    // ComprobarExisteNegocio may rewrite the code and name through its ref
                    // arguments. When it returns true and the CSV code is empty, a code is
                    // produced from the rule and table stored for field 936, with the collected
                    // CSV sizes as pre-existing values.
                    Int32 id = (int)TablaNegocio.Talla;
                    string codigoTalla = string.Empty;
                    string tallaNom_SinActualizar = string.Empty;
                    valorPropuesto = string.Empty;

                    codigoTalla = codigotalla;
                    tallaNom_SinActualizar = nombretalla;

                    if (ComprobarExisteNegocio(ref id, ref codigoTalla, ref tallaNom_SinActualizar, lbnombretallavacio))
                        if (string.IsNullOrEmpty(codigotalla))
                        {
                            valorPropuesto = string.Empty;
                            codigoTalla = ValidarRegla(BuscarValorTablaCampos(936, "REGLAS").ToString().Trim(),
                            Convert.ToInt32(BuscarValorTablaCampos(936, "IDTABLA")),
                            listaTallasCSV, "", "", null, "", false, "", "", 0);
                        }

                    // An empty result keeps the code read from the CSV; the name follows whatever
                    // ComprobarExisteNegocio returned.
                    if (!string.IsNullOrEmpty(codigoTalla))
                        codigotalla = codigoTalla;
                    nombretalla = tallaNom_SinActualizar;

                    Talla talla = new Talla
                    {
                        _Codigo = codigotalla
                    };

                    talla._Load();

                    if (talla._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                    {
                        talla._Codigo = "";
                    }
                    talla._Codigo = codigotalla;
                    // The name is assigned when the loaded size is in EditandoRegistro, and _Save
                    // then stores code and name together.
                    if (talla._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                    {
                        talla._Nombre = nombretalla;
                    }
                    else if (talla._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro && !lbnombretallavacio)
                    {
                        talla._Nombre = nombretalla;
                    }
                    talla._Save();
                    // A size that came from an empty value gets a warning incident for the current
                    // row.
                    if (lbnombretallavacio)
                    {
                        var incidenciaIdTallaColor = MensajeIncidencia(filaenproceso.ToString(), "", talla._Codigo,
                            $"Se ha creado la talla {codigotalla.ToString()} que tenía un valor vacío.");
                        RegistrarIncidencia(filaenproceso, incidenciaIdTallaColor, (int)TipoIncidencia.Warning);
                        GestionIncidencias();
                    }

                    //Color
                    id = (int)TablaNegocio.Color;
                    // The colour follows the same steps as the size, with field 945 supplying the
                    // code rule and the CSV colours as pre-existing values.
                    string codigoColor = string.Empty;
                    string colorNom_SinActualizar = string.Empty;
                    valorPropuesto = string.Empty;

                    codigoColor = codigocolor;
                    colorNom_SinActualizar = nombrecolor;

                    if (ComprobarExisteNegocio(ref id, ref codigoColor, ref colorNom_SinActualizar, lbnombrecolorvacio))
                        if (string.IsNullOrEmpty(codigocolor))
                        {
                            valorPropuesto = string.Empty;
                            codigoColor = ValidarRegla(BuscarValorTablaCampos(945, "REGLAS").ToString().Trim(),
                            Convert.ToInt32(BuscarValorTablaCampos(945, "IDTABLA")),
                            listaColorCSV, "", "", null, "", false, "", "", 0);
                        }

                    if (!string.IsNullOrEmpty(codigoColor))
                        codigocolor = codigoColor;
                    nombrecolor = colorNom_SinActualizar;


                    Colores color = new Colores
                    {
                        _Codigo = codigocolor
                    };

                    color._Load();

                    if (color._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                    {
                        color._Codigo = "";
                    }
                    color._Codigo = codigocolor;
                    if (color._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                    {
                        color._Nombre = nombrecolor;
                    }
                    else if (color._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro && !lbnombrecolorvacio)
                    {
                        color._Nombre = nombrecolor;
                    }
                    color._Save();
                    // A colour created from an empty value gets a warning incident for the current
                    // row.
                    if (lbnombrecolorvacio)
                    {
                        var incidenciaIdTallaColor = MensajeIncidencia(filaenproceso.ToString(), "", color._Codigo,
                            $"Se ha creado la talla {codigocolor.ToString()} que tenía un valor vacío.");
                        RegistrarIncidencia(filaenproceso, incidenciaIdTallaColor, (int)TipoIncidencia.Warning);
                        GestionIncidencias();
                    }

                    // Añadir las tallas y colores al artículo
                    var artTallas = new Articulo.ArticuloTallas(articulo);
                    // Loads the article's existing sizes, appends the size of this row and saves
                    // the list; the colour list below is handled the same way.
                    artTallas._Load();

                    Articulo.ArticuloTallas.ArticuloTalla artTalla = new Articulo.ArticuloTallas.ArticuloTalla();

                    artTalla._Articulo = articulo;
                    artTalla._Talla = codigotalla;

                    artTallas._Items.Add(artTalla);
                    artTallas._Save();


                    var artColores = new Articulo.ArticuloColores(articulo);
                    artColores._Load();

                    Articulo.ArticuloColores.ArticuloColor artColor = new Articulo.ArticuloColores.ArticuloColor();
                    artColor._Articulo = articulo;
                    artColor._Color = codigocolor;

                    artColores._Items.Add(artColor);
                    artColores._Save();


                    // The article is loaded, then given the CSV code and forced into
                    // EditandoRegistro so that _Save writes to that code. Con_TallasyColores is
                    // true when either code is non-blank: size "" and colour "R" gives true.
                    var artic = new Articulo();
                    artic._Load();
                    artic._Codigo = articulo;
                    artic._Con_TallasyColores = (!string.IsNullOrWhiteSpace(codigotalla) || !string.IsNullOrWhiteSpace(codigocolor))? true : false;
                    artic._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro;
                    artic._PreciosDistintos = (int)PrecioArticulo.DistintoPrecio;
                    artic._Save();

                    // Company option 9004 and the wl_color global are switched on after each row
                    // that has a size or colour mapping.
                    EW_GLOBAL._Empresa._SetOpcEmp("9004", true);
                    EW_GLOBAL._SetVariable("wl_color", true);

                }
                else //Si en PLINTER NO trae Talla ni color y en bbdd si está marcado color, hay que desmarcarlo
                {
                    // Loads the article by code and saves it with _lColor cleared.
                    Articulo artic = new Articulo
                    {
                        _Codigo = articulo
                    };
                    artic._Load();
                    artic._lColor = false;
                    artic._Save();
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the COMPRA or VENTA account from the first CODCOM row. When there is no row or
        /// the value is blank, it builds a default of total length lnLenDigitos: "6" for purchases,
        /// "7" otherwise, zeros, then "1". With lnLenDigitos 10, padding "" to 8 gives eight zeros,
        /// so the purchase default is "6000000001". A length below 2 makes PadLeft throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected override string AsignarCuentaContableEstandar(int idCampo)
        {
            var digitosTotales = lnLenDigitos;
            DataTable dt = new DataTable();
            string tcWhere;
            switch (idCampo)
            {
                case (int)KeyDiccionarioCampos.CODCOM_COMPRA:
                    tcWhere = $"SELECT COMPRA FROM {DB.SQLDatabase("COMUNES", "CODCOM")}";
                    break;
                default:
                    tcWhere = $"SELECT VENTA FROM {DB.SQLDatabase("COMUNES", "CODCOM")}";
                    break;
            }

            DB.SQLExec(tcWhere, ref dt, 0, false);
            string loValor = string.Empty;
            bool lbError = false;
            if (dt == null || dt.Rows.Count == 0)
            {
                lbError = true;
            }
            else if (string.IsNullOrEmpty(dt.Rows[0][0].ToString().Trim()))
            {
                lbError = true;
            }
            else
            {
                loValor = dt.Rows[0][0].ToString();
            }

            if (lbError)
            {
                string agrupador600 = string.Empty;
                switch (idCampo)
                {
                    case (int)KeyDiccionarioCampos.CODCOM_COMPRA:
                        agrupador600 = agrupador600.PadLeft(digitosTotales - 2, '0');
                        loValor = $"6{agrupador600}1";
                        break;
                    case (int)KeyDiccionarioCampos.CODCOM_VENTA:
                    default:
                        agrupador600 = agrupador600.PadLeft(digitosTotales - 2, '0');
                        loValor = $"7{agrupador600}1";
                        break;
                }
            }

            return loValor;
        }
        /// <summary>
        /// Turns the guide's second-level rules into flags: CrearStock raises lbStock,
        /// CrearTarifaYAnadirPrecios raises lbPrecio, and InformarCheck registers the field through
        /// RegistrosdtAdicionales.
        /// </summary>
        protected override void ValoresReglaD2(RegistroPlinter_D registroD)
        {
            switch (registroD.datosCampo._Reglas.Trim())
            {
                case "CrearStock":
                    lbStock = true;
                    break;
                case "CrearTarifaYAnadirPrecios":
                    lbPrecio = true;
                    break;
                case "InformarCheck":
                    RegistrosdtAdicionales(registroD);
                    break;
            }

        }
        /// <summary>
        /// Runs after the base import, saving each dtImportar row as an article. Rows are skipped
        /// or reported depending on the not-imported list, lbActualizar and lbInsertar; the rest
        /// are loaded, filled column by column, checked for a duplicate GUID_ID and saved. After a
        /// successful save the size/colour, barcode, stock, price and supplier-reference helpers
        /// each run once per article code, in that order, since the later ones take the
        /// lbArticuloTallaColor value the first may set. The stock document is saved and stocks
        /// recalculated once, after the loop.
        /// </summary>
        protected override void ImportarNegocio()
        {
            base.ImportarNegocio();
            List<string> lstURL = new List<string>();
            lIncidencArtRela.Clear();
            int Z = -1;
            oStatusLabel.Text = "Importando fichero CSV-EXCEL ...";
            ewprogressbar.Visible = true;
            ewprogressbar.Minimum = 0;
            ewprogressbar.Step = 1;
            ewprogressbar.Value = 0;
            // One step per row; each enabled helper adds one more. With 100 rows plus stock and
            // prices the maximum is 102.
            ewprogressbar.Maximum = dtImportar.Rows.Count;


            List<string> lstEANBarras = new List<string>() { };

            List<string> lstArtTyCdebarras = new List<string>();
            List<string> lstArtTyC = new List<string>();
            List<string> lstStockTyC = new List<string>();

            //URL Adicional variables
            CrearUrlAdicional tUrlAdicional = null;
            //codigos de Barras variables
            CrearCodigosBarras tCodigosBarras = null;
            CrearStocks tStocks = null;
            CrearTarifaYAnadirPrecios tPrecios = null;
            CrearTallaYColor tTallaColor = null;
            lbArticuloTallaColor = false;
            if (lbTyC)
            {
                ewprogressbar.Maximum += 1;
                tTallaColor = new CrearTallaYColor(dtTallaColorID);
            }
            if (lbStock)
            {
                ewprogressbar.Maximum += 1;
                tStocks = new CrearStocks(dtAuxTallas, dtAuxColores);
            }
            if (lbPrecio)
            {
                ewprogressbar.Maximum += 1;
                tPrecios = new CrearTarifaYAnadirPrecios(dtAuxTallas, dtAuxColores);
            }
            if (lbBarras)
            {
                ewprogressbar.Maximum += 1;
                tCodigosBarras = new CrearCodigosBarras(dtAuxTallas, dtAuxColores);
            }
            if (lbURLAdic)
            {
                ewprogressbar.Maximum += 1;
                tUrlAdicional = new CrearUrlAdicional();
            }

            bool hayquerecalcular = false;
            bool lbinserts = false;


            // Trimmed stored codes, compared ignoring case, so "a1" in the file matches a stored
            // "A1 ".
            var codigos = new HashSet<string>(dtAuxArticulo.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("CODIGO").Trim()), StringComparer.OrdinalIgnoreCase);

            foreach (DataRow row in dtImportar.Rows)
            {
                lbArticuloTallaColor = false;
                Z++;
                string lcCodigo = row["CODIGO"].ToString().Trim();
                string lcNombre = row["NOMBRE"].ToString().Trim();

                bool lbVenlote = false;
                // The file row number kept by the base import; incidents are keyed by it.
                int fila = Convert.ToInt32(row["filafichero"]);

                int inColCSV = PosColumna((int)KeysDiccionarioTablas.ARTICULO, (int)KeyDiccionarioCampos.ARTICULO_CODIGO, false) + 1;

                //Barra de progreso
                ewprogressbar.PerformStep();

                // Rows already ruled out are not saved, but in update mode their image URL is
                // still added to the article's image list.
                if (lstNoImportados.Contains(lcCodigo))
                {
                    if (lbActualizar && dtImportar.Columns.Contains("IMAGEN"))
                        SaveURLAdicional(row["IMAGEN"].ToString(), row["CODIGO"].ToString());
                    continue;
                }
                else if (!lbActualizar && codigos.Contains(lcCodigo) && !noCheck.Contains(lcCodigo))
                {
                    if (!lbTyC)
                    {
                        incidenc = MensajeIncidencia(fila.ToString(), (inColCSV + 1).ToString(),
                        lcCodigo, "El artículo no ha sido traspasado porque ya existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                        RegistrarIncidencia(fila, incidenc, 3);
                        GestionIncidencias();
                        WriteCSVOut(dtCSVLines.Rows[Z]["LINE"].ToString());
                    }
                }

                else if (!lbInsertar && !codigos.Contains(lcCodigo))
                {
                    incidenc = MensajeIncidencia(fila.ToString(), (inColCSV + 1).ToString(),
                    lcCodigo, "El artículo no ha sido actualizado porque no existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                    RegistrarIncidencia(fila, incidenc, 3);
                    GestionIncidencias();
                    WriteCSVOut(dtCSVLines.Rows[Z]["LINE"].ToString());
                }

                else
                {

                    //control ultcoste mediante llamada a ExisteMovimientosArticulo
                    bool condultcoste = false;
                    if (lbActualizar && dtImportar.Columns.Contains("COST_ULT1")) {
                        if (codigos.Contains(lcCodigo))
                        {
                            condultcoste = ExisteMovimientosArticulo("D_ALBCOM", lcCodigo);
                            if (!condultcoste)
                            {
                                condultcoste = ExisteMovimientosArticulo("C_PROD", lcCodigo);
                            }
                        }
                    }

                    // The using block disposes the article after each row, including on the GUID
                    // continue below.
                    using (Articulo loArticulo = new Articulo())
                    {
                        loArticulo._Codigo = lcCodigo;
                        loArticulo._Load();
                        brinoria.ewbase.ewMante._EstadosMantenimiento lsEstado = loArticulo._Estado;
                        // When _Load leaves the article in EditandoRegistro, the code is cleared,
                        // the state becomes EntrandoNuevo and an import is counted; otherwise the
                        // code is restored, the state set to EditandoRegistro and an update
                        // counted. The CODIGO column later refills a cleared code.
                        if (lsEstado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                        {
                            loArticulo._Codigo = "";
                            //insert (Estado A de altas)
                            loArticulo._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo;
                            ++historicoGuia._Importados;
                        }
                        else
                        {
                            loArticulo._Codigo = lcCodigo;
                            //update (Estado M de altas)
                            loArticulo._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro;
                            ++historicoGuia._Actualizados;
                        }

                        // This state is passed to ImportarCampo for the name, family and VAT
                        // columns.
                        brinoria.ewbase.ewMante._EstadosMantenimiento loEstadoArtTyC = loArticulo._Estado;

                        hayquerecalcular = false;

                        // Clearing the helpers' incidents for each row means only this article's
                        // incidents are merged into dIncidencias.
                        if (tTallaColor != null)
                            tTallaColor.dIncidencias.Clear();
                        if (tPrecios != null)
                            tPrecios.dIncidencias.Clear();
                        if (tCodigosBarras != null)
                            tCodigosBarras.dIncidencias.Clear();



                        // Copies each dtImportar column onto the article by name; columns with no
                        // case here are ignored.
                        foreach (DataColumn item in dtImportar.Columns)
                        {
                            string lcTabCampo = item.ColumnName.Trim();
                            switch (lcTabCampo)
                            {
                                case "CODIGO":
                                    if (!string.IsNullOrEmpty(loArticulo._Codigo))
                                        continue;
                                    loArticulo._Codigo = lcCodigo;
                                    continue;
                                case "NOMBRE":
                                    // ImportarCampo decides whether the value may be written for
                                    // this state; when it returns false the existing name is kept.
                                    if (!ImportarCampo(row["NOMBRE"].ToString(), "NOMBRE", loEstadoArtTyC))
                                        continue;
                                    loArticulo._Nombre = row["NOMBRE"].ToString();
                                    continue;
                                case "IMAGEN":
                                    loArticulo._Imagen = row["IMAGEN"].ToString();
                                    if (!lbActualizar)
                                    {
                                        //Añadir la imagen a la coleccion de imagenes del articulo 

                                        Imagenes.Imagen imagen = loArticulo._Imagenes._NewItem(-1);

                                        imagen._Linia = 1;
                                        imagen._Orden = true;
                                        imagen._Imagen = row["IMAGEN"].ToString();
                                    }
                                    else
                                        SaveURLAdicional(row["IMAGEN"].ToString(), loArticulo._Codigo);
                                    continue;
                                case "MINIMO":
                                    // A blank minimum becomes 0.
                                    string lcminimo = row["MINIMO"].ToString();
                                    if (string.IsNullOrEmpty(lcminimo))
                                        lcminimo = "0.0";
                                    loArticulo._Minimo = Convert.ToDecimal(lcminimo);
                                    if (dtAdicionales != null)
                                    {
                                        // Reads the default of the minimum-warning additional
                                        // field; ".F." gives false, any other non-empty value
                                        // true, and empty leaves _Aviso unchanged.
                                        string aviso = Convert.ToString((from DataRow g in dtAdicionales.AsEnumerable()
                                                                         where g.Field<string>("idcampoD") == ((int)KeyDiccionarioCampos.ARTICULO_ADIC_AVISOMINIMO).ToString()
                                                                         select g.Field<string>("val_def")).ToList().FirstOrDefault());

                                        if (!string.IsNullOrEmpty(aviso))
                                        {
                                            bool avisob = aviso != ".F." ? true : false;
                                            loArticulo._Aviso = avisob;
                                        }
                                    }
                                    continue;
                                case "MAXIMO":
                                    string lcmaximo = row["MAXIMO"].ToString();
                                    if (string.IsNullOrEmpty(lcmaximo))
                                        lcmaximo = "0.0";
                                    loArticulo._Maximo = Convert.ToDecimal(lcmaximo);

                                    // Both MINIMO and MAXIMO write the same _Aviso flag, so when
                                    // both columns carry a value, the column processed later wins.
                                    string aviso2 = Convert.ToString((from DataRow g in dtAdicionales.AsEnumerable()
                                                                      where g.Field<string>("idcampoD") == ((int)KeyDiccionarioCampos.ARTICULO_ADIC_AVISOMAXIMO).ToString()
                                                                      select g.Field<string>("val_def")).ToList().FirstOrDefault());

                                    if (!string.IsNullOrEmpty(aviso2))
                                    {
                                        bool avisob = aviso2 != ".F." ? true : false;
                                        loArticulo._Aviso = avisob;
                                    }
                                    continue;
                                case "FAMILIA":
                                    if (!ImportarCampo(row["FAMILIA"].ToString(), "FAMILIA", loEstadoArtTyC))
                                        continue;
                                    loArticulo._Familia = row["FAMILIA"].ToString();
                                    continue;
                                case "NOMBRE2":
                                    loArticulo._NombreAmpliado = row["NOMBRE2"].ToString();
                                    continue;
                                case "GUID_ID":
                                    loArticulo._Guid_Id = row["GUID_ID"].ToString();
                                    continue;
                                case "UNICAJA":
                                    // A blank UNICAJA becomes 0.
                                    if (!string.IsNullOrEmpty(row["UNICAJA"].ToString().Trim()))
                                        loArticulo._Unicaja = Convert.ToDecimal(row["UNICAJA"].ToString());
                                    else
                                        loArticulo._Unicaja = 0.0M;
                                    if (dtAdicionales != null)
                                    {
                                        // Matches on idcampoD2; with no match FirstOrDefault gives
                                        // null, and Convert.ToInt32 of a null string returns 0.
                                        int g = Convert.ToInt32(((from DataRow g1 in dtAdicionales.AsEnumerable()
                                                                  where g1.Field<string>("idcampoD2") == ((int)KeyDiccionarioCampos.ARTICULO_ADIC_PRECIOVENTABASE).ToString()
                                                                  select g1.Field<string>("val_def")).ToList().FirstOrDefault()));
                                        loArticulo._Tipo_PVP = g;
                                    }
                                    continue;
                                case "VENLOTE":
                                    loArticulo._ArtLot._Codigo = lcCodigo;
                                    // ".T." or the company's true text, compared ignoring case,
                                    // marks the article as sold by lot; lbVenlote carries this to
                                    // the lot save after _Save.
                                    if (row["VENLOTE"].ToString().Trim() == ".T." || row["VENLOTE"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                                    {
                                        loArticulo._ArtLot._Lote = true;
                                        lbVenlote = true;
                                    }
                                    loArticulo._ArtLot._Fecha = DateTime.Today;
                                    if (dtAdicionales != null)
                                    {
                                        // The warranty comes from the additional field's default;
                                        // no matching row gives 0.
                                        int g = Convert.ToInt32(((from DataRow g1 in dtAdicionales.AsEnumerable()
                                                                  where g1.Field<string>("idcampoD2") == ((int)KeyDiccionarioCampos.VENTA_GARANTIAMANTIENEN).ToString()
                                                                  select g1.Field<string>("val_def")).ToList().FirstOrDefault()));
                                        loArticulo._Garantia = g;
                                    }
                                    continue;
                                case "MARCA":
                                    loArticulo._Marca = row["MARCA"].ToString();
                                    continue;
                                case "ABREV":
                                    loArticulo._Abreviatura= row["ABREV"].ToString();
                                    continue;
                                case "STOCK":
                                    // Same ".T." or company true-text test as VENLOTE; any other
                                    // value sets the flag false.
                                    if (row["STOCK"].ToString().Trim() == ".T." || row["STOCK"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                                        loArticulo._NoTenerEnCuentaStock = true;
                                    else
                                        loArticulo._NoTenerEnCuentaStock = false;
                                    continue;
                                case "IVAMANTE":
                                    // IVAMANTE and TIPO_IVA both write _Tipo_Iva; when both
                                    // columns exist, the later one wins.
                                    loArticulo._Tipo_Iva = row["IVAMANTE"].ToString();
                                    continue;
                                case "TIPO_IVA":
                                    if (!ImportarCampo(row["TIPO_IVA"].ToString(), "TIPO_IVA", loEstadoArtTyC))
                                        continue;
                                    loArticulo._Tipo_Iva = row["TIPO_IVA"].ToString();
                                    continue;
                                case "VENSERIE":
                                    // Starts false, so only a true value in the file marks serial
                                    // sales.
                                    loArticulo._Venserie = false;
                                    if (row["VENSERIE"].ToString().Trim() == ".T." || row["VENSERIE"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                                        loArticulo._Venserie = true;
                                    if (dtAdicionales != null)
                                    {
                                        int g = Convert.ToInt32(((from DataRow g1 in dtAdicionales.AsEnumerable()
                                                                  where g1.Field<string>("idcampoD2") == ((int)KeyDiccionarioCampos.VENTA_GARANTIAMANTIENEN).ToString()
                                                                  select g1.Field<string>("val_def")).ToList().FirstOrDefault()));
                                        loArticulo._Garantia = g;
                                    }
                                    continue;
                                case "FECHA_ULT":
                                    string ldFecVenta = row["FECHA_ULT"].ToString().Trim();
                                    // Empty or "DATE()" means today, formatted with the company
                                    // date format description after turning "a" into "y" and "m"
                                    // into "M". If the description were "dd/mm/aaaa" this yields
                                    // "dd/MM/yyyy". Convert.ToDateTime then parses the text with
                                    // the current culture.
                                    if (string.IsNullOrEmpty(ldFecVenta) || ldFecVenta == "DATE()")
                                    {
                                        string lcFormato = ((FormatosFecha)cs._FormatoFechas)._GetEnumDescription().ToString().Replace("a", "y").Replace("m", "M");
                                        ldFecVenta = DateTime.Now.ToString(lcFormato);
                                    }
                                    loArticulo._FechaUltimaVenta = Convert.ToDateTime(ldFecVenta);
                                    continue;
                                case "FECHAALTA":
                                    string ldFecAlta = row["FECHAALTA"].ToString().Trim();
                                    if (string.IsNullOrEmpty(ldFecAlta) || ldFecAlta == "DATE()")
                                    {
                                        string lcFormato = ((FormatosFecha)cs._FormatoFechas)._GetEnumDescription().ToString().Replace("a", "y").Replace("m", "M");
                                        ldFecAlta = DateTime.Now.ToString(lcFormato);
                                    }
                                    loArticulo._Fechaalta = Convert.ToDateTime(ldFecAlta);
                                    continue;
                                case "ULT_FECHA":
                                    string ldFecCompra = row["ULT_FECHA"].ToString().Trim();
                                    if (string.IsNullOrEmpty(ldFecCompra) || ldFecCompra == "DATE()")
                                    {
                                        string lcFormato = ((FormatosFecha)cs._FormatoFechas)._GetEnumDescription().ToString().Replace("a", "y").Replace("m", "M");
                                        ldFecCompra = DateTime.Now.ToString(lcFormato);
                                    }
                                    loArticulo._FechaUltimaCompra = Convert.ToDateTime(ldFecCompra);
                                    continue;
                                case "UBICACION":
                                    loArticulo._Ubicacion = row["UBICACION"].ToString();
                                    continue;
                                case "COST_ULT1":
                                    // A blank cost leaves the stored cost untouched; insert mode
                                    // writes it, and update mode writes it only when condultcoste
                                    // is false.
                                    if (string.IsNullOrEmpty(row["COST_ULT1"].ToString()))
                                        continue;
                                    if (!lbActualizar)
                                        loArticulo._UltimoCoste = Convert.ToDecimal(row["COST_ULT1"].ToString());
                                    else if (!condultcoste)
                                        loArticulo._UltimoCoste = Convert.ToDecimal(row["COST_ULT1"].ToString());//Si no existe Movimiento en D_ALBCOM o C_PROD puedes actualizar el Último coste

                                    continue;
                                case "ARANCELES":
                                    // A blank tariff becomes 0.
                                    string lcaranceles = row["ARANCELES"].ToString();
                                    if (string.IsNullOrEmpty(lcaranceles))
                                        lcaranceles = "0.0";
                                    loArticulo._Aranceles = Convert.ToDecimal(lcaranceles);
                                    continue;
                                case "OBSERVACIO":
                                    loArticulo._Observacion = row["OBSERVACIO"].ToString();
                                    continue;
                                case "CN8":
                                    loArticulo._CN8 = row["CN8"].ToString();
                                    continue;
                                case "SUBFAMILIA":
                                    loArticulo._Subfamilia = row["SUBFAMILIA"].ToString();
                                    continue;
                                case "PESO":
                                    string lcpeso = row["PESO"].ToString();
                                    // A blank weight becomes 0; the weight is rounded to the
                                    // decimals of the wc_total mask, halves away from zero, so
                                    // 1.005 with 2 decimals becomes 1.01.
                                    if (string.IsNullOrEmpty(lcpeso))
                                        lcpeso = "0.0";
                                    loArticulo._Peso = Convert.ToDecimal(Math.Round(Convert.ToDecimal(lcpeso), new brinoria.ewbase.ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total)))._Num_Decimales, MidpointRounding.AwayFromZero));
                                    continue;
                            }
                        }

                        // On inserts, a GUID_ID already stored on any article rejects the row,
                        // which is written out and skipped before saving.
                        if (!lbActualizar)
                        {
                            if (!noCheck.Contains(loArticulo._Codigo) && !string.IsNullOrEmpty(loArticulo._Guid_Id))
                            {
                                var existeGuidId = DB.SQLValor("ARTICULO", "GUID_ID", loArticulo._Guid_Id.ToString().Trim(),
                                        "GUID_ID", "GESTION").ToString().Trim();
                                if (!string.IsNullOrEmpty(existeGuidId))
                                {
                                    //no puede haber 2 registros con el mismo Guid_Id
                                    incidenc = MensajeIncidencia(fila.ToString(), (inColCSV + 1).ToString(),
                                    loArticulo._Codigo, "El artículo no ha sido traspasado porque su GUID_ID: "+ loArticulo._Guid_Id +", ya existe.");
                                    RegistrarIncidencia(fila, incidenc, 3);
                                    GestionIncidencias();
                                    WriteCSVOut(dtCSVLines.Rows[Z]["LINE"].ToString());
                                    continue;
                                }
                            }
                        }

                        // The EditandoRegistro state recorded right after the load marks a
                        // recalculation; lbinserts is never reset inside the loop, so once set it
                        // stays true for the rest of the run.
                        if (lsEstado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                        {
                            hayquerecalcular = true;
                            lbinserts = true;
                        }
                            if (loArticulo._Save())
                        {
                            bImportar = true;

                            // Even after a successful save, a protected last cost is reported with
                            // incident type 2 and the row is written out.
                            if (lbActualizar & condultcoste)
                            {
                                incidenc = MensajeIncidencia(fila.ToString(), (inColCSV + 1).ToString(),
                                    loArticulo._Codigo, "El último coste del artículo no se puede modificar. Existe un albarán de compra / producción para el artículo en este ejercicio.");
                                RegistrarIncidencia(fila, incidenc, 2);
                                GestionIncidencias();
                                WriteCSVOut(dtCSVLines.Rows[Z]["LINE"].ToString());
                            }

                            // Reloads the saved article and saves its lot data with today's date;
                            // in update mode this runs only when a VENLOTE column exists,
                            // otherwise lbVenlote stays false.
                            if (!lbActualizar || dtImportar.Columns.Contains("VENLOTE"))//Existir sólo indica si habría que actualizar o no
                            {
                                Articulo Articulo = new Articulo();
                                Articulo._Codigo = lcCodigo;
                                Articulo._Load();
                                Articulo._ArtLot._Lote = lbVenlote;
                                Articulo._ArtLot._Fecha = DateTime.Today;
                                Articulo._ArtLot._Save();
                            }

                            //Coste, código de barras y stocks se agregan
                            if (dtImportar.Columns.Contains("COST_ULT1"))
                            {
                                Articulo loArticuCoste = new Articulo();
                                loArticuCoste._Codigo = lcCodigo;
                                loArticuCoste._Load();
                                loArticuCoste.recalculoTarifas();
                            }

                            //URLAdic
                            if (lbURLAdic && tUrlAdicional != null)
                                if (!lstURL.Contains(loArticulo._Codigo))
                                {
                                    string url = tUrlAdicional.UrlAdicional(loArticulo._Codigo);
                                    lstURL.Add(loArticulo._Codigo);
                                    if (string.IsNullOrEmpty(loArticulo._Imagen))
                                    {
                                        loArticulo._Imagen = url.ToString();
                                    }
                                }

                            //Talla y Color
                            if (lbTyC && tTallaColor != null)
                            {
                                // lbArticuloTallaColor is set true before the call and may be
                                // changed through ref; the barcode, stock and price helpers below
                                // receive the result.
                                if (!lstArtTyC.Contains(loArticulo._Codigo))
                                {
                                    lbArticuloTallaColor = true;
                                    tTallaColor.TallaYColor(loArticulo._Codigo, ref lbArticuloTallaColor, ref hayquerecalcular);
                                    lstArtTyC.Add(loArticulo._Codigo);
                                    if (tTallaColor.dIncidencias.Count > 0)
                                        IncluirIncidenciaArt(tTallaColor.dIncidencias);
                                }
                            }

                            //Codigos de Barras
                            if (lbBarras && tCodigosBarras != null)
                            {
                                // Each helper keeps its own list of processed codes, so rows
                                // repeating a code do not repeat the work.
                                if (!lstEANBarras.Contains(loArticulo._Codigo))
                                {
                                    tCodigosBarras.CodigosBarras(loArticulo._Codigo, lbArticuloTallaColor);
                                    lstEANBarras.Add(loArticulo._Codigo);
                                    if (tCodigosBarras.dIncidencias.Count > 0)
                                        IncluirIncidenciaArt(tCodigosBarras.dIncidencias);
                                }
                            }

                            //Stocks
                            if (lbStock && tStocks != null)
                            {
                                if (!lstArtTyCdebarras.Contains(loArticulo._Codigo))
                                {
                                    tStocks.Stocks(loArticulo._Codigo, lbArticuloTallaColor);
                                    lstArtTyCdebarras.Add(loArticulo._Codigo);
                                }
                            }

                            //Precios (Tarifas)
                            if (lbPrecio && tPrecios != null)
                            {
                                if (!lstStockTyC.Contains(loArticulo._Codigo))
                                {
                                    tPrecios.TarifaYAnadirPrecios(loArticulo._Codigo, lbArticuloTallaColor, ref hayquerecalcular, lbinserts);
                                    lstStockTyC.Add(loArticulo._Codigo);
                                    if (tPrecios.dIncidencias.Count > 0)
                                        IncluirIncidenciaArt(tPrecios.dIncidencias);
                                }
                            }

                            // Runs only when supplier references are mapped and dtReferPro has
                            // rows, once per code.
                            if (lbReferPro && loReferenciaspro != null && dtReferPro.Rows.Count > 0)
                            {
                                if (!Referpro_art.Contains(loArticulo._Codigo))
                                {
                                    loReferenciaspro.RegistrosReferpro(loArticulo._Codigo, lbArticuloTallaColor);
                                    Referpro_art.Add(loArticulo._Codigo);
                                }
                            }
                        }
                        else
                        {
                            // A failed save is reported as type 3 and the source line is written
                            // to the output CSV.
                            incidenc = MensajeIncidencia(fila.ToString(), (inColCSV + 1).ToString(),
                                loArticulo._Codigo, "El artículo no ha sido traspasado. Error al salvar.");
                            RegistrarIncidencia(fila, incidenc, 3);
                            GestionIncidencias();
                            WriteCSVOut(dtCSVLines.Rows[Z]["LINE"].ToString());
                        }
                    }

                }
            }
            // The stock document holds the entries built over the whole loop and is saved once,
            // followed by a full stock recalculation.
            if (lbStock && tStocks != null)
            {
                //Guardar Stock
                tStocks.loInventarioDocumento.Save();
                Recalculo_Stocks tStockrecal = new Recalculo_Stocks();
                tStockrecal._Recalcular_Stocks();
            }

            // The final step accounts for the post-loop work.
            ewprogressbar.PerformStep();
        }

        /// <summary>
        /// Merges helper incidents into dIncidencias by row key. For an existing row the messages
        /// are joined with a newline; the incoming type replaces the stored one only when they
        /// differ and the incoming type is 3. Existing ("A",2) plus incoming ("B",3) gives
        /// ("A\nB",3); existing ("A",3) plus ("B",2) keeps type 3.
        /// </summary>
        private void IncluirIncidenciaArt(Dictionary<int, Tuple<string, int>> dIncluir)
        {
            foreach (KeyValuePair<int, Tuple<string, int>> loItem in dIncluir)
            {
                if (this.dIncidencias.ContainsKey(loItem.Key))
                {
                    Tuple<string, int> item = this.dIncidencias.Where(p => p.Key == loItem.Key).FirstOrDefault().Value;
                    string incidenc = item.Item1 + Environment.NewLine + loItem.Value.Item1;

                    if (item.Item2.ToString() != loItem.Value.Item2.ToString() && loItem.Value.Item2 == 3)
                    {
                        this.dIncidencias[loItem.Key] = new Tuple<string, int>(incidenc, loItem.Value.Item2);
                    }
                    else
                    {
                        this.dIncidencias[loItem.Key] = new Tuple<string, int>(incidenc, item.Item2);
                    }
                }
                else
                {
                    this.dIncidencias.Add(loItem.Key, new Tuple<string, int>(loItem.Value.Item1, loItem.Value.Item2));
                }
            }
        }

        private void SaveURLAdicional(string lcURL, string lcCodigo)
        {
            int lnUltLinea = 0;
            Imagenes colImagenes = new Imagenes(lcCodigo);
            colImagenes._Load();
            if (colImagenes._Items.Count > 0)
                lnUltLinea = colImagenes._Items[colImagenes._Items.Count - 1]._Linia;
            lnUltLinea++;
            bool nUrl = false;
            foreach (var item in colImagenes._Items) {
                var impNombre = colImagenes._Items.Where(c => c._Imagen.Trim() == (lcURL)).FirstOrDefault();
                if (impNombre != null)
                {
                    nUrl = true;
                    break;
                }
            }
            if (!nUrl) {
                Imagenes.Imagen imagen = new Imagenes.Imagen
                {
                    _Articulo = lcCodigo,
                    _Imagen = lcURL.ToString(),
                    _Linia = lnUltLinea,
                    _Orden = lnUltLinea == 1 ? true : false
                };

                colImagenes._Items.Add(imagen);
                colImagenes._Save();
            }
        }

        /// <summary>
        /// Records one info incident on row 0 saying the articles already exist, and marks the
        /// run's result as Incidencia.
        /// </summary>
        protected override void NoImportarNegocio()
        {
            incidenc = MensajeIncidencia("", "", "", "Los artículos ya existen en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
            RegistrarIncidencia(0,incidenc, (int)TipoIncidencia.Info);
            this.GestionIncidencias();
            this.historicoGuia._Resultado = (int)ResultadoImportacion.Incidencia;
        }

        /// <summary>
        /// Builds the next prefixed article code when the arguments are "GESTION" and "ARTICULO"
        /// and the company has a prefix. The counter plus one is left-padded with zeros to size;
        /// while the code exists it moves on, and if the number no longer fits it gives up and
        /// returns "". Prefix "AR", counter 41, size 6 give "AR0042", or "AR0043" if "AR0042" is
        /// taken. On success the counter is updated in memory and in CONTADOR.
        /// </summary>
        protected override string NewCodigoEspecial(string nombreTabla, string nombreBBDD, int size)
        {
            string NewCodigo = string.Empty;
            if (nombreBBDD == "ARTICULO" && nombreTabla == "GESTION")
            {
                var empresa = EW_GLOBAL._Empresa;
                string prefijo = empresa._PrefijoArticulo.Trim();
                if (!string.IsNullOrWhiteSpace(prefijo))
                {
                    int ultarticulo = (int)EW_GLOBAL._Empresa._ContadorArticulo + 1;
                    if ((prefijo + ultarticulo).Length <= size)
                    {

                        ultarticulo = (int)EW_GLOBAL._Empresa._ContadorArticulo + 1;
                        string strCodigoArt = prefijo + Convert.ToString(ultarticulo).PadLeft(size - prefijo.Length, '0');
                        bool encontrado = false;
                        while (!encontrado && strCodigoArt == Convert.ToString(DB.SQLValor("ARTICULO", "CODIGO", strCodigoArt, "CODIGO", "GESTION")))
                        {
                            ultarticulo++;
                            if (prefijo.Length + Convert.ToString(ultarticulo).Length <= size)
                            {
                                strCodigoArt = prefijo + Convert.ToString(ultarticulo).PadLeft(size - prefijo.Length, '0');
                            }
                            else
                            {
                                encontrado = true;
                            }
                        }

                        if (!encontrado)
                        {
                            EW_GLOBAL._Empresa._ContadorArticulo = ultarticulo;
                            DB.SQLExec(("UPDATE " + DB.SQLDatabase("GESTION", "CONTADOR") + " SET CONT_ARTI = " + DB.SQLString((object)ultarticulo) + " WHERE EMPRESA = " + DB.SQLString((object)_cEmpresa)));
                            NewCodigo = strCodigoArt;
                        }
                    }
                }
            }
            return NewCodigo;
        }
        /// <summary>
        /// Passes straight through to the base rule for whether a field value is written.
        /// </summary>
        protected override bool ImportarCampo(string valor, string nombre, brinoria.ewbase.ewMante._EstadosMantenimiento loEstado)
        {
            return base.ImportarCampo(valor, nombre, loEstado);
        }
    }
}
