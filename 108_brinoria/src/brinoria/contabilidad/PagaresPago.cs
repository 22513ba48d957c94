/*
 * Builds the payable promissory-note listing. _DataTable queries Pagare_P with the provider, bank
 * and date ranges and an option on ASIENTO, then groups the rows with __Agrupar on due date or
 * bank and relabels the bold total rows. In breakdown mode it also inserts each note's instalments
 * from Desglosado under that note. _Navigate opens a note only from rows that stand for whole
 * notes in the current mode. _SetDefaultValues adjusts the provider range control after the base
 * defaults are set.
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
    public class PagaresPago : brinoria.listados.Clases.Listados
    {
        #region Propiedades

        public override string _ReportFile
        {
            get
            {
                return "pagarespago.report";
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
        /// Método que valida los campos de la fila pasada por parametro, para determinar si existe uno de los valores de trRow y cargar los listados de navegación
        /// </summary>
        /// <param name="tcKeyNavigate">Tecla pulsada que va asociada a un boton de navegación</param>
        /// <param name="trRow">src to validate the values of the columns</param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            string tcPagare = Convert.ToString(trRow[Campo.Pagare]);
            string tcEmpresa = Convert.ToString(trRow[Campo.Empresa]);
            string tcBanco = Convert.ToString(trRow[Campo.Banco]);

            // Both a note number and a bank are required, because the note screen is opened by
            // company, bank and note.
            if (!string.IsNullOrWhiteSpace(tcPagare) && !string.IsNullOrWhiteSpace(Convert.ToString(trRow[Campo.Banco])))
            {
                // && binds tighter than ||, so the test reads (bold and breakdown) or (not bold
                // and no breakdown). In breakdown mode _DataTable marks note rows bold and
                // instalment rows not bold, so only note rows navigate. Without breakdown, the
                // bold rows are group totals and are left out.
                if (Convert.ToBoolean(trRow["bold"]) && _Opcion_Logico("lDesglosado", false) ||
                    !Convert.ToBoolean(trRow["bold"]) && !_Opcion_Logico("lDesglosado", false))
                {
                    _Navegar(Pantalla.PagarePago, new List<string> { tcEmpresa, tcBanco, tcPagare });
                }
            }
        }

        public override DataTable _DataTable()
        {
            DataTable ldtResultados = new DataTable();
            DataTable ldtDesglosado = new DataTable();
            string SQLsent = string.Empty;

            string filtro = "";

            // A non-zero nFechaBancocombo orders and groups by bank. nEmisionVencimient 0 filters
            // and orders on FECHA_EXPE, and any other value uses F_VTO.
            bool lDesglosado = this._Opcion_Logico("lDesglosado", false);
            int nFecha = this._Opcion_Entero("nFechaBancocombo", 0);
            int nEmisinVenci = this._Opcion_Entero("nEmisionVencimient", 0);
            int nTodosPagadosPendi = this._Opcion_Entero("nTodosPagadosPendi", 0);

            filtro += this._Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "A", nEmisinVenci == 0 ? "FECHA_EXPE" : "F_VTO");
            filtro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "A", Campo.Proveedor);
            filtro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Banco, "A", Campo.Banco);

            // The provider name is combined through SQLNvl with the name of the account that has
            // the same code. impagado is the text 'TRUE' when ASIENTO is empty and 'FALSE'
            // otherwise.
            SQLsent = " SELECT A.EMPRESA as empresa , A.PAGARE    as pagare , A.PROVEEDOR  as proveedor, " +
                        DB.SQLNvl("B.NOMBRE", "CUENTASPR.nombre") + "  as nombre_proveedor    , A.F_VTO      as f_vto , " +
                        "A.IMPORTE    as importe , A.BANCO      as banco , " +
                        " IIF(A.ASIENTO = '','TRUE','FALSE')  as impagado , " +
                        " C.NOMBRE     as nombre_banco , A.FECHA_EXPE as fecha_expe " +
                        " FROM " + DB.SQLDatabase(DB.cDataBaseGes, Tabla.Pagare_P) + " as A" +
                        " left join " + DB.SQLDatabase(DB.cDataBaseGes, Tabla.Proveedores) + " B on B.CODIGO = A.PROVEEDOR " +
                        " LEFT JOIN " + DB.SQLDatabase(DB.cDataBaseGes, Tabla.Cuentas) + " CUENTASPR ON A.proveedor = CUENTASPR.codigo " +
                        " left join " + DB.SQLDatabase(DB.cDataBaseGes, Tabla.Cuentas) + " C on C.CODIGO = A.BANCO " +
                                                "WHERE " + EW_GLOBAL._Consolida("a.Empresa");

            // A value of 0 or less lists every note. 1 keeps notes with a non-empty ASIENTO, and
            // any other positive value keeps those with ASIENTO empty.
            if (nTodosPagadosPendi > 0)
            {
                if(nTodosPagadosPendi == 1)
                    filtro += " AND A.ASIENTO <> '' ";
                else
                    filtro += " AND A.ASIENTO = '' ";
            }

            if (filtro.Length > 0)
            {
                SQLsent += filtro;
            }

            SQLsent += " ORDER BY " + (nFecha != 0 ? "A.BANCO" : (nEmisinVenci == 0 ? "A.FECHA_EXPE" : "A.F_VTO")) + " ";
            // Holds the length of the first non-empty bank code met in the loop, which sizes the
            // caption cut when grouping by bank.
            int nDesplazameintos = 0;

            if (DB.SQLExec(SQLsent, ref ldtResultados) && ldtResultados.Rows.Count > 0)
            {
                suprimirEspaciosCampo("nombre_proveedor", ref ldtResultados);
                suprimirEspaciosCampo("nombre_banco", ref ldtResultados);

                if (lDesglosado)
                    ldtDesglosado = Desglosado();

                // Grouping uses the bank when nFecha is non-zero and otherwise always the due
                // date, whichever date column was used for filtering and ordering.
                string tcCampoGrupo = (nFecha != 0 ? Campo.Banco : Campo.F_Vto);
                string tcCampoTotal = Campo.Importe;
                List<string> tlColumnasTotales = new List<string> { tcCampoTotal };
                List<string> tlColumnasAgrupacion = new List<string>();
                tlColumnasAgrupacion.Add(nFecha == 0 ? "f_vto" : "banco");
                List<string> tlColumnasAgrupacionAlvesa = new List<string>();
                tlColumnasAgrupacionAlvesa.Add(tcCampoTotal);

                ldtResultados = ldtResultados.__Agrupar(tcCampoGrupo, tcCampoTotal, tlColumnasTotales, true, true, true, "TOTAL VENCIMIENTO");

                for (int i = 0; i < ldtResultados.Rows.Count; i += 1)
                {
                    DataRow lrFila = ldtResultados.Rows[i];
                    bool lAgrupadorBold = Convert.ToBoolean(lrFila[Campo.Bold]);
                    string tcValorAgrupador = lrFila[Campo.Titulo].ToString();
                    string tcPagare = lrFila[Campo.Pagare].ToString().Trim();
                    string tcBanco = lrFila[Campo.Banco].ToString().Trim();
                    // Only the first non-empty code sets the length, so later codes of other
                    // lengths don't change the cut.
                    if (!string.IsNullOrEmpty(tcBanco) && nDesplazameintos == 0)
                    {
                        nDesplazameintos = tcBanco.Length;
                    }
                    string tcProveedor = lrFila[Campo.Proveedor].ToString().Trim();

                    if (lAgrupadorBold)
                    {
                        if (!tcValorAgrupador.Contains("TOTAL FINAL"))
                        {
                            // When grouping by date the caption keeps 17 characters. When grouping
                            // by bank it keeps 6 plus the bank-code length, for example 15
                            // characters for a 9-character code. TOTAL then becomes "TOTAL
                            // VENCIMIENTO:" or "TOTAL BANCO:".
                            tcValorAgrupador = tcValorAgrupador.Substring(0, (nFecha == 0 ? 17 : nDesplazameintos + 6));
                            tcValorAgrupador = tcValorAgrupador.Replace("TOTAL", "TOTAL " + (nFecha == 0 ? "VENCIMIENTO" : ("BANCO")) + ":");
                        }

                        // A bold row with no TOTAL left after the cut is removed. Stepping i back
                        // keeps the next row from being skipped.
                        if (!tcValorAgrupador.Contains("TOTAL"))
                        {
                            ldtResultados.Rows.RemoveAt(i);
                            i--;
                            continue;
                        }

                        // The caption is shown in the provider-name column.
                        lrFila[Campo.NombreProveedor] = tcValorAgrupador;
                    }
                    else if (lDesglosado)
                    {
                        // Instalments belong to a note when provider, bank and note number
                        // (Num_pag) all match.
                        string lcFiltro = " Proveedor= " + DB.SQLString(tcProveedor) + " AND Banco= " + DB.SQLString(tcBanco)
                                                + " AND Num_pag= " + DB.SQLString(tcPagare);

                        // The note row is marked bold to head its instalments. This is also what
                        // lets _Navigate open it in breakdown mode.
                        lrFila["bold"] = true;

                        DataRow[] drColecction = ldtDesglosado.Select(lcFiltro);
                        if (drColecction.Count() > 0)
                        {
                            foreach (DataRow ldrDesglose in drColecction)
                            {
                                DataRow dr = ldtResultados.NewRow();
                                // The copy carries the note's provider and names. pagare then
                                // becomes invoice/numereb, so invoice "B7" with numereb 3 shows as
                                // "B7/3".
                                dr.ItemArray = (lrFila.ItemArray.Clone() as object[]);

                                dr["pagare"] = ldrDesglose["factura"].ToString().Trim() + "/" + Convert.ToString(ldrDesglose["numereb"]).Trim();
                                dr["f_vto"] = ldrDesglose["vencim"];
                                dr["importe"] = ldrDesglose["importe"];
                                dr["banco"] = ldrDesglose["banco"];
                                dr["nombre_banco"] = ldrDesglose["nombre_banco"];
                                dr["bold"] = false;
                                // Advancing i past each inserted row keeps the instalments in
                                // order and stops the loop from expanding them again.
                                ldtResultados.Rows.InsertAt(dr, i + 1);
                                i++;
                            }
                        }
                    }
                }
            }

            return ldtResultados;
        }

        /// <summary>
        /// Runs the base defaults first. The provider range control, found under the
        /// txtProveedDesdeHasta key, then gets _MostrarCuentasNivel3Proveedor set to true, and
        /// every other control keeps what the base set.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            foreach (KeyValuePair<string, object> lfiltro in toControlsFiltros)
            {
                switch (lfiltro.Key)
                {
                    case "txtProveedDesdeHasta":
                        (lfiltro.Value as txtProveedDesdeHasta)._MostrarCuentasNivel3Proveedor = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the instalments with a non-empty NUM_PAG from Previs in cDataBaseCom, together
        /// with their bank name. Only the listing's provider and bank ranges are applied.
        /// </summary>
        public DataTable Desglosado()
        {
            DataTable ldtResultados = new DataTable();

            string SQLsent = string.Empty;
            string filtro = string.Empty;

            SQLsent = " SELECT EMPRESA,FACTURA,PROVEEDOR,VENCIM,IMPORTE,BANCO,NUMEREB,NUM_PAG" +
                        ", C.NOMBRE as nombre_banco" +
                        " FROM " + DB.SQLDatabase(DB.cDataBaseCom, Tabla.Previs) + " as P" +
                        " left join " + DB.SQLDatabase(DB.cDataBaseGes, Tabla.Cuentas) + " C on C.CODIGO = P.BANCO " +
                        " WHERE " + EW_GLOBAL._Consolida("P.Empresa") + " AND P.NUM_PAG <> '' ";

            filtro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "P", Campo.Proveedor);
            filtro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Banco, "P", Campo.Banco);

            DB.SQLExec(SQLsent + filtro, ref ldtResultados);

            return ldtResultados;
        }

        /// <summary>
        /// Trims trailing spaces from one column in place. A missing column is ignored, and DBNull
        /// becomes an empty string.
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

                // Rebuilt on each read. The proveedor entry chains two definitions: first the
                // provider field of Pagare_P, related through the pagare entry, then the code in
                // Proveedores. banco maps to Cuentas.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    {"pagare", new DefEntidad { _DB = DB.cDataBaseGes, _Tabla = Tabla.Pagare_P, _Campo = Campo.Pagare, _Relacion = "", _Empresa = true } },
                    {"proveedor", new DefEntidad {
                        _lisEntidades = new List<IDefEntidad>
                        {
                            new DefEntidad { _DB = DB.cDataBaseGes, _Tabla = Tabla.Pagare_P, _Campo = Campo.Proveedor, _Relacion = "pagare", _Empresa = true },
                            new DefEntidad { _DB = DB.cDataBaseGes, _Tabla = Tabla.Proveedores, _Campo = Campo.Codigo, _Relacion = "", _Empresa = false }
                        }
                    }}
                };

                _dicDefEntidades.Add("banco", new DefEntidad { _DB = DB.cDataBaseGes, _Tabla = Tabla.Cuentas, _Campo = Campo.Codigo, _Relacion = "", _Empresa = false });

                autoColumnas.Add("pagare");
                autoColumnas.Add("proveedor");
                autoColumnas.Add("nombre_proveedor");
                autoColumnas.Add("f_vto");
                autoColumnas.Add("importe");
                autoColumnas.Add("banco");
                autoColumnas.Add("nombre_banco");

                return autoColumnas;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The dictionary passed in is ignored; these captions always go to the base.
            Dictionary<string, string> translateDictionary = new Dictionary<string, string>();

            translateDictionary.Add("pagare", "Pagaré");
            translateDictionary.Add("proveedor", "Proveedor");
            translateDictionary.Add("nombre_proveedor", "@Nombre Proveedor");
            translateDictionary.Add("f_vto", "Vencim.");
            translateDictionary.Add("importe", "Importe");
            translateDictionary.Add("banco", "Banco");
            translateDictionary.Add("nombre_banco", "@Nombre Banco");

            base._SetColumnCaptions(translateDictionary);
        }

        #endregion
    }
}
