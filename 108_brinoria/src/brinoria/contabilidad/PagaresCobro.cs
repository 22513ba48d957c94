/*
 * Builds the receivable promissory-note listing. _DataTable turns the filter ranges and options
 * held by the Listados base into a SQL query over Pagare_C, joined to customers and accounts.
 * Unless the listing was opened from the note search, it then groups the rows with __Agrupar and
 * relabels the bold total rows, and in breakdown mode it inserts each note's instalments from
 * Desglosado under that note. The search constructor seeds _Filtros and _Opciones and sets a flag
 * that narrows the query and skips the grouping. _ReportColumns, _SetColumnCaptions and
 * _NavigateButtons describe the columns and the single navigation button, and _Navigate opens the
 * note screen for a selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public class PagaresCobro : brinoria.listados.Clases.Listados
    {
        #region Varibales grales

        /// <summary>
        /// Ranges handed in by the search constructor. They are copied into _Filtros, which is what
        /// _DataTable actually reads, so changing these fields afterwards does not change the
        /// query.
        /// </summary>
        private string cBancoIni = "";
        private string cBancoFin = "";
        private string cCliProIni = "";
        private string cCliProFin = "";
        private DateTime? dVencimIni = null;
        private DateTime? dVencimFin = null;
        private decimal nImporteIni = 0.00M;
        private decimal nImporteFin = 0.00M;

        /// <summary>
        /// Set only by the parameterised constructor. When true, _DataTable keeps only notes with
        /// remesa 0 and an empty asiento and returns the rows ungrouped, without relabelled totals
        /// or inserted instalments.
        /// </summary>
        private bool lVengoDeBusquedaPagares= false;

        #endregion

        #region Constructors

        public PagaresCobro ()
		{
		}

        /// <summary>
        /// Constructor llamado desde la busqueda de pagares
        /// </summary>
        public PagaresCobro(string tcCliProIni = "", string tcCliProFin = "",
                            string tcBancoIni = "", string tcBancoFin = "",
                            DateTime? tdVencimIni = null, DateTime? tdVencimFin = null,
                            decimal tnImporteIni = 0.00M, decimal tnImporteFin = 9999999.99M)
        {
            cCliProIni = tcCliProIni;
            cCliProFin = tcCliProFin;
            cBancoIni = tcBancoIni;
            cBancoFin = tcBancoFin;
            dVencimIni = tdVencimIni;
            dVencimFin = tdVencimFin;
            nImporteIni = tnImporteIni;
            nImporteFin = tnImporteFin;

            lVengoDeBusquedaPagares = true;

            // Filters are seeded only while the collection is still empty, so any filters already
            // present are kept. Each key is the filter kind's name followed by Desde or Hasta,
            // which is the pair that _Filtro_String, _Filtro_Fecha and _Filtro_Decimal read in
            // _DataTable. With the default arguments the amount range runs from 0.00 to
            // 9999999.99.
            if (_Filtros.Count <= 0)
            {
                _Filtros.Add(_Tipo_Filtro_String.Cliente.ToString() + "Desde", cCliProIni);
                _Filtros.Add(_Tipo_Filtro_String.Cliente.ToString() + "Hasta", cCliProFin);

                _Filtros.Add(_Tipo_Filtro_String.Banco.ToString() + "Desde", cBancoIni);
                _Filtros.Add(_Tipo_Filtro_String.Banco.ToString() + "Hasta", cBancoFin);

                _Filtros.Add(_Tipo_Filtro_Fecha.Fecha.ToString() + "Desde", dVencimIni);
                _Filtros.Add(_Tipo_Filtro_Fecha.Fecha.ToString() + "Hasta", dVencimFin);

                _Filtros.Add(_Tipo_Filtro_Decimal.Importe.ToString() + "Desde", nImporteIni);
                _Filtros.Add(_Tipo_Filtro_Decimal.Importe.ToString() + "Hasta", nImporteFin);
            }

            if (_Opciones.Count <= 0)
            {
                // Value 1 makes _DataTable filter, sort and group on the due date (F_VTO) rather
                // than on the reception date.
                _Opciones.Add("nRecepcionVencimie", 1);
            }
        }

        #endregion

        #region Propiedades

        public override string _ReportFile
        {
            get
            {
                return "pagarescobro.report";
            }
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>
                    {
                        {"Pagaré", "Ver &pagaré"}
                    };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        #endregion

        #region Métodos protegidos

        /// <summary>
        /// Método que valida los campos de la fila pasada por parametro, para determinar si existe uno de los valores de trRow y cargar las listados de navegación
        /// </summary>
        /// <param name="tcKeyNavigate">Tecla pulsada que va asociada a un boton de navegación</param>
        /// <param name="trRow">src to validate the values of the columns</param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            string tcPagare = Convert.ToString(trRow[Campo.Pagare]);
            string tcEmpresa = Convert.ToString(trRow[Campo.Empresa]);
            string tcCodCli = Convert.ToString(trRow[Campo.Cliente]);

            // Rows with a blank note number open nothing. Otherwise the note screen receives
            // company, customer and note number, in that order.
            if (!string.IsNullOrWhiteSpace(tcPagare))
            {
                _Navegar(Pantalla.PagareCobro, new List<string> { tcEmpresa, tcCodCli, tcPagare });
            }
        }

        public override DataTable _DataTable()
        {
            DataTable ldtResultados = new DataTable();
            DataTable ldtDesglosado = new DataTable();
            string SQLsent = string.Empty;

            string filtro = "";

            // lDesglosado turns on the instalment breakdown, a non-zero nFechaBancocombo switches
            // sorting and grouping to the bank, and nRecepcionVencimie picks the date column: 0 is
            // reception, 1 is due date, and any other value is the income date.
            bool lDesglosado = this._Opcion_Logico("lDesglosado", false);
            int nFecha = this._Opcion_Entero("nFechaBancocombo", 0);
            int nRecepVenci = this._Opcion_Entero("nRecepcionVencimie", 0);

            // The date range applies to the same column that is used for ordering below. For
            // example, nRecepVenci 2 filters on F_INGRESO and, with nFecha 0, also orders and
            // groups by it.
            filtro += this._Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "A", nRecepVenci == 1 ? "F_VTO" : nRecepVenci == 0 ? "F_RECEP" : "F_INGRESO");
            filtro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "A", Campo.Cliente);
            filtro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Banco, "A", Campo.Banco);
            filtro += this._Filtro_Decimal(_Filtros, _Tipo_Filtro_Decimal.Importe, "A", Campo.Importe);

            // Notes opened from the search keep only those with remesa 0 and an empty asiento.
            filtro += lVengoDeBusquedaPagares ? " AND A.remesa = 0 AND A.asiento = '' " : "";

            // Left joins keep notes whose customer or bank code has no match, leaving that name
            // empty. dades joins the trimmed IBAN and account fields with one space. The WHERE
            // clause opens with the company condition from _Consolida so that AND fragments like
            // the one above can be appended directly.
            SQLsent = " SELECT  A.EMPRESA as empresa, " +
                        " A.PAGARE     as pagare, " +
                        " A.CLIENTE    as cliente, " +
                        " B.NOMBRE     as nombre_cliente, " +
                        " A.F_RECEP    as f_recep, " +
                        " A.F_VTO      as f_vto, " +
                        " A.F_INGRESO  as f_ingreso, " +
                        " A.IMPORTE    as importe, " +
                        " A.BANCO      as banco, " +
                        " C.NOMBRE     as nombre_banco, " +
                        " RTRIM(LTRIM(A.IBAN))+' '+RTRIM(LTRIM(A.CUENTAIBAN)) as dades " +
                        " FROM " + DB.SQLDatabase(DB.cDataBaseGes, Tabla.Pagare_C) + " as A" +
                        " left join " + DB.SQLDatabase(DB.cDataBaseGes, Tabla.Clientes) + " B on B.CODIGO = A.CLIENTE " +
                        " left join " + DB.SQLDatabase(DB.cDataBaseGes, Tabla.Cuentas) + " C on C.CODIGO = A.BANCO " +
                                                "WHERE " + EW_GLOBAL._Consolida("a.Empresa");

            if (filtro.Length > 0)
            {
                SQLsent += filtro;
            }

            // Rows are ordered on the column that matches the grouping choice made below, so rows
            // with equal values reach __Agrupar next to each other.
            SQLsent += " ORDER BY " + (nFecha != 0 ? "A.BANCO" : (nRecepVenci == 1 ? "A.F_VTO" : nRecepVenci == 0 ? "A.F_RECEP" : "A.F_INGRESO")) + " ";

            // A failed query or an empty result skips all post-processing, and the table is
            // returned as it is.
            if (DB.SQLExec(SQLsent, ref ldtResultados) && ldtResultados.Rows.Count > 0)
            {
                suprimirEspaciosCampo("nombre_cliente", ref ldtResultados);
                suprimirEspaciosCampo("nombre_banco", ref ldtResultados);

                // The instalments are loaded once here and then searched in memory for each note
                // row.
                if (lDesglosado)
                    ldtDesglosado = Desglosado();

                if (!lVengoDeBusquedaPagares)
                {
                    string tcCampoGrupo = (nFecha != 0 ? Campo.Banco : (nRecepVenci == 1 ? Campo.F_Vto : nRecepVenci == 0 ? Campo.F_Recep : Campo.F_Ingreso));
                    string tcCampoTotal = Campo.Importe;
                    List<string> tlColumnasTotales = new List<string> { tcCampoTotal };
                    List<string> tlColumnasAgrupacion = new List<string>();
                    tlColumnasAgrupacion.Add(tcCampoGrupo);
                    List<string> tlColumnasAgrupacionAlvesa = new List<string>();
                    tlColumnasAgrupacionAlvesa.Add(tcCampoTotal);

                    // The loop below treats rows whose Bold value is true as group rows and reads
                    // their caption from Titulo. It relabels or drops those rows and, in breakdown
                    // mode, expands the other rows.
                    ldtResultados = ldtResultados.__Agrupar(tcCampoGrupo, tcCampoTotal, tlColumnasTotales, true, true, true, "TOTAL VENCIMIENTO");

                    for (int i = 0; i < ldtResultados.Rows.Count; i += 1)
                    {
                        DataRow lrFila = ldtResultados.Rows[i];
                        bool lAgrupadorBold = Convert.ToBoolean(lrFila[Campo.Bold]);
                        string tcValorAgrupador = lrFila[Campo.Titulo].ToString();
                        string tcPagare = lrFila[Campo.Pagare].ToString().Trim();
                        string tcBanco = lrFila[Campo.Banco].ToString().Trim();
                        string tcCliente = lrFila[Campo.Cliente].ToString().Trim();

                        if (lAgrupadorBold)
                        {
                            if (!tcValorAgrupador.Contains("TOTAL FINAL"))
                            {
                                // Non-final captions are cut to 17 characters when grouping by
                                // date and to 15 when grouping by bank. The word TOTAL is then
                                // expanded to name the grouping, for example "TOTAL RECEPCIÓN:"
                                // when grouping on reception date.
                                tcValorAgrupador = tcValorAgrupador.Substring(0, (nFecha == 0 ? 17 : 15));
                                tcValorAgrupador = tcValorAgrupador.Replace("TOTAL", "TOTAL " + (nFecha != 0 ? "BANCO" : (nRecepVenci == 1 ? "VENCIMIENTO" : nRecepVenci == 0 ? "RECEPCIÓN" : "INGRESO")) + ":");
                            }

                            // A bold row whose caption holds no TOTAL after the cut is removed.
                            // The index steps back so that the row sliding into position i is not
                            // skipped.
                            if (!tcValorAgrupador.Contains("TOTAL"))
                            {
                                ldtResultados.Rows.RemoveAt(i);
                                i--;
                                continue;
                            }

                            // The caption is written into the customer-name column, where the
                            // report shows it.
                            lrFila[Campo.NombreCliente] = tcValorAgrupador;
                        }
                        else if (lDesglosado)
                        {
                            // A note's instalments are matched by company, customer and note number.
                            string lcFiltro = " empresa= " + DB.SQLString(lrFila[Campo.Empresa].ToString().Trim()) + " AND cliente= " + DB.SQLString(tcCliente) + " AND pagare= " + DB.SQLString(tcPagare);

                            // The note row is marked bold so it heads its instalments, even when
                            // no instalment is found.
                            lrFila["bold"] = true;

                            DataRow[] drColecction = ldtDesglosado.Select(lcFiltro);
                            if (drColecction.Count() > 0)
                            {
                                foreach (DataRow ldrDesglose in drColecction)
                                {
                                    DataRow dr = ldtResultados.NewRow();
                                    // Each instalment row starts as a copy of the note row, so
                                    // customer, dates and names carry over. The instalment's own
                                    // values then replace the note's. pagare becomes
                                    // invoice/order, so invoice "A100" with order 2 shows as
                                    // "A100/2", and the bank details are blanked.
                                    dr.ItemArray = (lrFila.ItemArray.Clone() as object[]);

                                    dr["pagare"] = ldrDesglose["factura"].ToString().Trim() + "/" + Convert.ToString(ldrDesglose["orden"]).Trim();
                                    dr["f_vto"] = ldrDesglose["vencim"];
                                    dr["importe"] = ldrDesglose["importe"];
                                    dr["banco"] = ldrDesglose["banco"];
                                    dr["nombre_banco"] = ldrDesglose["nombre_banco"];
                                    dr["dades"] = string.Empty;
                                    dr["bold"] = false;
                                    // Inserting right after the current row and advancing i keeps
                                    // the instalments in the order Select returned them. It also
                                    // makes the loop pass over them, so they are neither
                                    // relabelled nor expanded again.
                                    ldtResultados.Rows.InsertAt(dr, i + 1);
                                    i++;
                                }
                            }
                        }
                    }
                }
            }

            return ldtResultados;
        }

        /// <summary>
        /// Reads the instalments that carry a note number from Previ_Cl in the cDataBaseCom
        /// database, together with their bank name. Only the listing's customer and bank ranges are
        /// applied, and the bank range is matched against banco_prev. _DataTable uses only the
        /// instalments that match a listed note.
        /// </summary>
        public DataTable Desglosado()
        {
            DataTable ldtResultados = new DataTable();

            string SQLsent = string.Empty;
            string filtro = string.Empty;

            SQLsent = " SELECT P.EMPRESA,P.FACTURA,P.CLIENTE,P.VENCIM,P.IMPORTE,P.BANCO_PREV as banco,P.ORDEN,P.PAGARE,COALESCE(C.NOMBRE,'') as nombre_banco" +
                        " FROM " + DB.SQLDatabase(DB.cDataBaseCom, Tabla.Previ_Cl) + " as P" +
                        " left join " + DB.SQLDatabase(DB.cDataBaseGes, Tabla.Cuentas) + " C on C.CODIGO = P.BANCO_PREV " +
                        " WHERE " + EW_GLOBAL._Consolida("P.Empresa") + " AND P.pagare <> '' ";

            filtro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "P", Campo.Cliente);
            filtro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Banco, "P", "banco_prev");

            DB.SQLExec(SQLsent + filtro, ref ldtResultados);

            return ldtResultados;
        }

        /// <summary>
        /// Strips trailing spaces from one column in place. A missing column is ignored, and DBNull
        /// values become empty strings through Convert.ToString.
        /// </summary>
        private void suprimirEspaciosCampo(string tcNombreCampo, ref DataTable ldtResultados)
        {
            if (ldtResultados.Columns.Contains(tcNombreCampo))
            {
                foreach (DataRow dr in ldtResultados.Rows)
                {
                    dr[tcNombreCampo] = Convert.ToString(dr[tcNombreCampo]).TrimEnd();
                }
            }
        }

        public override List<string> _ReportColumns
        {
            get
            {
                List<string> autoColumnas = new List<string>();

                // The entity map is rebuilt on every read, so repeated reads never collide on Add.
                // It ties the pagare column to Pagare_C per company and the banco column to
                // Cuentas.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("pagare", new DefEntidad { _DB = DB.cDataBaseGes, _Tabla = Tabla.Pagare_C, _Campo = Campo.Pagare, _Relacion = "", _Empresa = true });

                _dicDefEntidades.Add("banco", new DefEntidad { _DB = DB.cDataBaseGes, _Tabla = Tabla.Cuentas, _Campo = Campo.Codigo, _Relacion = "", _Empresa = false });

                autoColumnas.Add("pagare");
                autoColumnas.Add("cliente");
                autoColumnas.Add("nombre_cliente");
                autoColumnas.Add("f_recep");
                autoColumnas.Add("f_vto");
                autoColumnas.Add("f_ingreso");
                autoColumnas.Add("importe");
                autoColumnas.Add("banco");
                autoColumnas.Add("nombre_banco");
                autoColumnas.Add("dades");

                return autoColumnas;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The dictionary passed in is ignored; these captions are always the ones handed to
            // the base.
            Dictionary<string, string> translateDictionary = new Dictionary<string, string>();

            translateDictionary.Add("pagare", "Pagaré");
            translateDictionary.Add("cliente", "Cliente");
            translateDictionary.Add("nombre_cliente", "@Nombre Cliente");
            translateDictionary.Add("f_recep", "Recep.");
            translateDictionary.Add("f_vto", "Vencim.");
            translateDictionary.Add("f_ingreso", "Ingreso");
            translateDictionary.Add("importe", "Importe");
            translateDictionary.Add("banco", "Banco");
            translateDictionary.Add("nombre_banco", "@Nombre Banco");
            translateDictionary.Add("dades", "@Datos bancarios");

            base._SetColumnCaptions(translateDictionary);
        }

        #endregion
    }
}
