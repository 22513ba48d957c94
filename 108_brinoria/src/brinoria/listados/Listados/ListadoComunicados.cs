/*
 * Lists communications (header table c_comuni left-joined to its recipient lines in d_comuni),
 * filtered by creation, send and closing dates, recipient keys per origin, code, template, send
 * type and closed state. _DataTable reads the report options into the nTipoenvioOrigende and
 * lDesglosardestinata fields, builds and runs one grouped SQL query, and passes the result to
 * __Agrupar for subtotals. It then drops some total rows and blanks repeated group values.
 * _ReportFile, _ReportColumns and _SetColumnCaptions read those same fields, so they describe the
 * right layout only after _DataTable has run. _Valid rejects a recipient breakdown unless grouping
 * is by origin, and _Navigate opens the communication behind a row.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.@global;
using static brinoria.functions.FUNCTIONS;

namespace brinoria.listados.Listados
{
    public class ListadoComunicados : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Grouping mode from the options: 0 groups by send type and then recipient origin; any
        /// other value groups by origin first.
        /// </summary>
        private int nTipoenvioOrigende;
        /// <summary>
        /// True only when the mode is exactly 1 and the breakdown option is ticked; it adds the
        /// d.clave recipient level between origin and send type.
        /// </summary>
        private bool lDesglosardestinata;
        public override DataTable _DataTable()
        {
            DataTable  resultado = new DataTable();
            string cSqlComando = string.Empty;
            string cWhere = string.Empty;
            this.nTipoenvioOrigende = _Opcion_Entero("nTipoenvioOrigende");
            // A mode other than 0 or 1 still groups by origin, but this expression keeps the
            // breakdown off for it.
            this.lDesglosardestinata = this.nTipoenvioOrigende == 1 && _Opcion_Logico("lDesglosardestinata");

            cWhere += _Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "f_creac", _Operador_Condicional.And);
            // The second date filter, keyed "Fecha1", applies to the detail send date d.f_envio
            // rather than the header creation date.
            cWhere += _Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha.ToString() + "1", "d", "f_envio", _Operador_Condicional.And);
            if(_Opcion_Entero("nTodosCerradosNoce") != 2)//Todos = 0, Cerrados = 1, Noce = 2
            {
                cWhere += _Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha.ToString() + "2", "c", "f_cierre", _Operador_Condicional.And);
            }

            // Each recipient-kind filter gives a d.clave fragment that is appended right after
            // c.desttarios<>N, so the key condition restricts only communications whose origin is
            // N and lets every other origin through. Client keys go with origin 2, suppliers 3,
            // prospects 4, imported file 5, salespeople 6, accounts 7 and users 8, matching the
            // labels below.
            string cSqlFiltroEnum = _Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "", "d.clave", _Operador_Condicional.Or, false);
            cWhere += string.IsNullOrWhiteSpace(cSqlFiltroEnum) ? "" : $"And (c.desttarios<>2 {cSqlFiltroEnum})";
            cSqlFiltroEnum = _Filtro_String(this._Filtros, _Tipo_Filtro_String.Proveedor, "", "d.clave", _Operador_Condicional.Or, false);
            cWhere += string.IsNullOrWhiteSpace(cSqlFiltroEnum) ? "" : $"And (c.desttarios<>3 {cSqlFiltroEnum})";
            cSqlFiltroEnum = _Filtro_String(this._Filtros, _Tipo_Filtro_String.FuturoCliente, "", "d.clave", _Operador_Condicional.Or, false);
            cWhere += string.IsNullOrWhiteSpace(cSqlFiltroEnum) ? "" : $"And (c.desttarios<>4 {cSqlFiltroEnum})";
            cSqlFiltroEnum = _Filtro_String(this._Filtros, "ficheroimportadocomunicados", "", "d.clave", _Operador_Condicional.Or, false);
            cWhere += string.IsNullOrWhiteSpace(cSqlFiltroEnum) ? "" : $"And (c.desttarios<>5 {cSqlFiltroEnum})";
            cSqlFiltroEnum = _Filtro_String(this._Filtros, _Tipo_Filtro_String.Vendedor, "", "d.clave", _Operador_Condicional.Or, false);
            cWhere += string.IsNullOrWhiteSpace(cSqlFiltroEnum) ? "" : $"And (c.desttarios<>6 {cSqlFiltroEnum})";
            cSqlFiltroEnum = _Filtro_String(this._Filtros, _Tipo_Filtro_String.Cuenta, "", "d.clave", _Operador_Condicional.Or, false);
            cWhere += string.IsNullOrWhiteSpace(cSqlFiltroEnum) ? "" : $"And (c.desttarios<>7 {cSqlFiltroEnum})";
            cSqlFiltroEnum = _Filtro_String(this._Filtros, _Tipo_Filtro_String.Usuario, "", "d.clave", _Operador_Condicional.Or, false);
            cWhere += string.IsNullOrWhiteSpace(cSqlFiltroEnum) ? "" : $"And (c.desttarios<>8 {cSqlFiltroEnum})";
            cWhere += _Filtro_String(this._Filtros, "comunicados", "c", "codigo", _Operador_Condicional.And, false);
            cWhere += _Filtro_String(this._Filtros, "plantillascomunicados", "c", "plantilla", _Operador_Condicional.And, false);

            // Option 1 keeps tipo_envio 2 (labelled Email below), option 2 keeps tipo_envio 3
            // (Impreso), and any other value leaves send type unrestricted.
            cWhere += _Opcion_Entero("nTodosEmailImpreso") == 1 ? " And c.tipo_envio=2 " : _Opcion_Entero("nTodosEmailImpreso") == 2 ? " And c.tipo_envio=3 " : "";
            cWhere += _Opcion_Entero("nTodosCerradosNoce") == 1 ? " And c.cerrado = 1 " : _Opcion_Entero("nTodosCerradosNoce") == 2 ? " And c.cerrado = 0 " : " ";

            //Textos de las columnas
            Dictionary<string, string> dtlTipoEnvio = new Dictionary<string, string>();
            // Keys and labels are both SQL literals because DB.SQLCase turns this map into a CASE
            // on c.desttarios. Codes outside 2 to 8 fall to the empty-literal default.
            dtlTipoEnvio.Add(DB.SQLString("2"), DB.SQLString("Clientes"));
            dtlTipoEnvio.Add(DB.SQLString("3"), DB.SQLString("Proveedores"));
            dtlTipoEnvio.Add(DB.SQLString("4"), DB.SQLString("Clientes potenciales"));
            dtlTipoEnvio.Add(DB.SQLString("5"), DB.SQLString("Fichero importado"));
            dtlTipoEnvio.Add(DB.SQLString("6"), DB.SQLString("Vendedores"));
            dtlTipoEnvio.Add(DB.SQLString("7"), DB.SQLString("Cuentas contables"));
            dtlTipoEnvio.Add(DB.SQLString("8"), DB.SQLString("Usuarios"));
            string cDefaultTipoEnvioCase = DB.SQLString("");

            Dictionary<string, string> dtlOrigenDestinos = new Dictionary<string, string>();
            dtlOrigenDestinos.Add("2", DB.SQLString("Email"));
            dtlOrigenDestinos.Add("3", DB.SQLString("Impreso"));
            string cDefaultOrigenDestinosCase = DB.SQLString("");

            //Montamos un case switch para los datos de la columna clave del d_comuni en las que no tenemos descripción
            string cSQLCaseDescripClave ="";
            // The per-recipient description is built only for the breakdown. For each origin code
            // it gives the trimmed key, a dash and the name from that origin's table. Origin 5
            // takes campo2 from c_comuim matched through the d_comuni line, and users come from
            // the COMUNES database.
            if (lDesglosardestinata)
            {
                Dictionary<string, string> dtlDescripClaves = new Dictionary<string, string>();
                dtlDescripClaves.Add(DB.SQLString("2"), $" rtrim(ltrim(d.clave)) + '-' + (Select nombre From {DB.SQLDatabase("GESTION", "clientes")} cl where cl.codigo = d.clave ) ");
                dtlDescripClaves.Add(DB.SQLString("3"), $" rtrim(ltrim(d.clave)) + '-' + (Select nombre From {DB.SQLDatabase("GESTION", "proveed")} p where p.codigo = d.clave ) ");
                dtlDescripClaves.Add(DB.SQLString("4"), $" rtrim(ltrim(d.clave)) + '-' + (Select nombre From {DB.SQLDatabase("GESTION", "prclient")} pc where pc.codigo = d.clave ) ");
                dtlDescripClaves.Add(DB.SQLString("5"), $" rtrim(ltrim(d.clave)) + '-' + (Select campo2 From {DB.SQLDatabase("GESTION", "c_comuim")} cim left join{DB.SQLDatabase("GESTION", "d_comuni")} d1 on d1.codigo + d1.clave = cim.codigo + cim.clave and d1.linia = cim.linia  where d1.codigo + d1.clave = c.codigo + d.clave ) ");
                dtlDescripClaves.Add(DB.SQLString("6"), $" rtrim(ltrim(d.clave)) + '-' + (Select nombre From {DB.SQLDatabase("GESTION", "vendedor")} v where v.codigo = d.clave ) ");
                dtlDescripClaves.Add(DB.SQLString("7"), $" rtrim(ltrim(d.clave)) + '-' + (Select nombre From {DB.SQLDatabase("GESTION", "cuentas")} v where v.codigo = d.clave ) ");
                dtlDescripClaves.Add(DB.SQLString("8"), $" rtrim(ltrim(d.clave)) + '-' + (Select nombre From {DB.SQLDatabase("COMUNES", "usuarios")} u where u.codigo = d.clave ) ");
                String cDefaultDescripClave = DB.SQLString("");
                cSQLCaseDescripClave = DB.SQLCase("c.desttarios", dtlDescripClaves, cDefaultDescripClave);
            }

            // The query is grouped per communication and its grouping columns, so max() only picks
            // the single header value per group. The CASE expressions on c.tipo_envio,
            // c.desttarios and d.clave rely on those columns being in the GROUP BY below. n_dest
            // counts joined recipient lines, giving 0 when the left join finds none. n_dest_ok
            // counts lines with envio_ok = 1. For example, 3 lines with 2 sent give n_dest 3 and
            // n_dest_ok 2. para_sumar_comunicados is 1 per row so that summing it counts
            // communications.
            cSqlComando = "Select c.codigo as comunicado, c.codigo as comunicado_lit, "
                        + (this.lDesglosardestinata ? "d.clave as clave, " : "")
                        + (this.lDesglosardestinata ? $"{cSQLCaseDescripClave} as clave_lit, " : "")
                        + "max(c.f_creac) as fcreacio,max(c.tipo_envio) as tipo_envio, max(d.f_envio) as fenvio,"
                        + DB.SQLCase("c.tipo_envio", dtlOrigenDestinos, cDefaultOrigenDestinosCase)+ "as tipo_envio_lit, "
                        + "Max(c.asunto) as asunto, max(c.desttarios) as desttarios, "
                        + DB.SQLCase("c.desttarios", dtlTipoEnvio, cDefaultTipoEnvioCase) + "as desttarios_lit, "
                        + "max(c.nombre) as nombre,"
                        + "sum(iif(d.clave is null, 0, 1)) as n_dest,"
                        + " sum(iif(d.envio_ok = 1, 1, 0)) as n_dest_ok,"
                        + " 1 as para_sumar_comunicados, '' as columna_vacia"
                         + $" From {DB.SQLDatabase("GESTION", "c_comuni")} c Left Join {DB.SQLDatabase("GESTION", "d_comuni")} d On c.empresa=d.empresa And c.codigo=d.codigo "
                        + $"Where {EW_GLOBAL._Consolida("c.empresa")} ";

            // Every filter fragment starts with And, so it chains onto the consolidation
            // condition.
            cSqlComando += cWhere;

            string cCampoAgrupacion1 = "";
            string cCampoAgrupacion2 = "";
            string cCampoAgrupacion3 = "";

            // Mode 0 gives levels tipo_envio then desttarios. Otherwise the order is desttarios
            // then tipo_envio, with clave placed between them when the breakdown is on.
            if (this.nTipoenvioOrigende == 0)
            {
                cCampoAgrupacion1 = "tipo_envio";
                cCampoAgrupacion2 = "desttarios";
            }
            else
            {
                if (!this.lDesglosardestinata)
                {
                    cCampoAgrupacion1 = "desttarios";
                    cCampoAgrupacion2 = "tipo_envio";
                }
                else//Agrupar por origen y desglosar destinatario
                {
                    cCampoAgrupacion1 = "desttarios";
                    cCampoAgrupacion3 = "clave";
                    cCampoAgrupacion2 = "tipo_envio";
                }
            }

            // With the breakdown this yields "GROUP by c.desttarios,d.clave,c.tipo_envio,c.codigo"
            // and the same ORDER BY. clave takes the d. prefix because it is a detail column.
            cSqlComando += $"GROUP by c.{cCampoAgrupacion1}{(this.lDesglosardestinata ? $",d.{cCampoAgrupacion3}" : "")},c.{cCampoAgrupacion2},c.codigo "
                        + $"ORDER BY c.{cCampoAgrupacion1}{(this.lDesglosardestinata ? $",d.{cCampoAgrupacion3}" : "")},c.{cCampoAgrupacion2},c.codigo ";

            DB.SQLExec(cSqlComando, ref resultado);

            // These four lists are parallel by group level: raw code columns, their _lit display
            // columns, one columna_vacia placeholder per level, and then the counters that are
            // actually summed in totals.
            List<string> lColumnasCodigo = new List<string>();
            lColumnasCodigo.Add(cCampoAgrupacion1);
            if (this.lDesglosardestinata)
            {
                lColumnasCodigo.Add(cCampoAgrupacion3);
            }
            lColumnasCodigo.Add(cCampoAgrupacion2);

            List<string> lColumnasAgrupar = new List<string>();
            lColumnasAgrupar.Add(cCampoAgrupacion1 + "_lit");
            if (this.lDesglosardestinata)
            {
                lColumnasAgrupar.Add(cCampoAgrupacion3 + "_lit");
            }
            lColumnasAgrupar.Add(cCampoAgrupacion2 + "_lit");

            List<string> lColumnasSumables = new List<string>();
            lColumnasSumables.Add("columna_vacia");
            if (this.lDesglosardestinata)
            {
                lColumnasSumables.Add("columna_vacia");
            }
            lColumnasSumables.Add("columna_vacia");

            List<string> lEstaTambienSumar = new List<string>();
            lEstaTambienSumar.Add("para_sumar_comunicados");
            lEstaTambienSumar.Add("n_dest");
            lEstaTambienSumar.Add("n_dest_ok");

            // Both branches end up as "desttarios_lit", since origin is the second level in mode 0
            // and the first level otherwise. The filter below reads total labels from this column.
            if (this.nTipoenvioOrigende == 0)
            {
                cColumnaTitulo = cCampoAgrupacion2 + "_lit";
            }
            else
            {
                cColumnaTitulo = cCampoAgrupacion1 + "_lit";
            }

            // Emptiness is taken from the query result before __Agrupar replaces resultado, so the
            // post-processing below runs only when the query returned rows.
            bool esVacio = resultado.Rows.Count == 0;
            resultado = resultado.__Agrupar(lColumnasAgrupar, lColumnasSumables, lEstaTambienSumar, false, cColumnaTitulo);

            if(! esVacio)
            {
                // Total rows get their communication count first. The filter then keeps every row
                // whose bold flag is null or false. Of the bold rows, mode 0 drops those titled
                // "TOTAL Email" or "TOTAL Impreso", and every mode drops those whose title starts
                // with "TOTAL FINAL". Padding to 11 keeps Substring from throwing on shorter
                // titles, for example "TOTAL" becomes "TOTAL" plus six spaces.
                copiarSumaComunicados(resultado);
                //quitamos los totales no necesarios
                resultado = resultado.AsEnumerable().Where(r =>
                     //las filas que no están en negrita se mantienen
                     r["bold"] == DBNull.Value || !r.Field<bool>("bold")
                    //de los totales se quitan los de Email e Impreso de la primera agrupación
                    || (((this.nTipoenvioOrigende != 0) || ((r.Field<string>(cColumnaTitulo) != "TOTAL Email") && r.Field<string>(cColumnaTitulo) != "TOTAL Impreso"))
                    //y los totales finales
                    && (r.Field<string>(cColumnaTitulo)
                        .ToString()
                        //PadRignt para asegurar que la longitud es de 11
                        .PadRight(11, ' ')
                        //Subtring para hacer la consulta
                        .Substring(0, 11) != "TOTAL FINAL"))
                ).__CopyToDataTable();
                // Repeated group values are blanked on consecutive rows, with a one-line header
                // built from the _lit columns.
                _VaciarCamposAgrupaciones(resultado, lColumnasCodigo, lColumnasAgrupar, _TipoCabecera.UnaLinea, lColumnasAgrupar);
            }
            
            return resultado;
        }

        /// <summary>
        /// Rows with a blank comunicado_lit are the grouped rows carrying sums, and the summed
        /// para_sumar_comunicados count is written there. The padded width is 20 minus the text
        /// length, so "12" is padded to 18 characters, that is 16 spaces then 12.
        /// </summary>
        private void copiarSumaComunicados(DataTable resultado)
        {
            foreach (DataRow r in resultado.Rows)
            {
                if (string.IsNullOrWhiteSpace(r["comunicado_lit"].ToString()))
                {
                    r["comunicado_lit"] = r["para_sumar_comunicados"].ToString().PadLeft(20 - r["para_sumar_comunicados"].ToString().Length);
                }
            }
        }

        /// <summary>
        /// Forwards unchanged to the base implementation.
        /// </summary>
        public override void _VaciarCamposAgrupaciones(DataTable resultado, List<string> columnasCodigo, List<string> columnasAVaciar, _TipoCabecera tipoCabecera = _TipoCabecera.UnaLinea, List<string> _lColumnasCabeceraUnaLinea = null)
        {
            base._VaciarCamposAgrupaciones(resultado, columnasCodigo, columnasAVaciar, tipoCabecera, _lColumnasCabeceraUnaLinea);
        }

        /// <summary>
        /// Picks one of three layouts from the same fields _DataTable set, so the mode and
        /// breakdown choices must stay in step with the grouping there.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                string reporteCargar = "";
                if (this.nTipoenvioOrigende == 0)
                {
                    reporteCargar = "listadocomunicados.tipoenvio.report";
                }
                else//->Origen destinatarios
                {
                    if (!this.lDesglosardestinata)
                    {
                        reporteCargar = "listadocomunicados.origendestinatario.nodesglosar.report";
                    }
                    else
                    {
                        reporteCargar = "listadocomunicados.origendestinatario.desglosar.report";
                    }
                }
                    return reporteCargar;
            }
        }

        /// <summary>
        /// The column order follows the grouping levels. The breakdown layout adds clave_lit and
        /// fenvio and leaves out the two counters.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> listaColumnas;
                if (this.nTipoenvioOrigende == 0)
                {
                    listaColumnas = new List<string>() { 
                    "tipo_envio_lit",
                    "desttarios_lit",
                    "comunicado_lit",
                    "nombre",
                    "fcreacio",
                    "asunto",
                    "n_dest",
                    "n_dest_ok"};
                }
                else//Origen destinatarios
                {
                    if (!this.lDesglosardestinata)
                    {
                        listaColumnas = new List<string>() {
                    "desttarios_lit",
                    "tipo_envio_lit",
                    "comunicado_lit",
                    "nombre",
                    "fcreacio",
                    "asunto",
                    "n_dest",
                    "n_dest_ok"};
                    }
                    else
                    {
                        listaColumnas = new List<string>() {
                    "desttarios_lit",
                    "clave_lit",
                    "tipo_envio_lit",
                    "comunicado_lit",
                    "nombre",
                    "fcreacio",
                    "fenvio",
                    "asunto"};
                    }
                }
                    return listaColumnas;
            }
        }

        /// <summary>
        /// Any dictionary passed in is replaced by this fixed caption set. The Destinatario caption
        /// is added only when clave_lit exists in the data.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            tldTranslate = new Dictionary<string, string> {
                { "tipo_envio_lit", "Tipo envío"},
                { "desttarios_lit", "Origen destinatarios"},
                { "comunicado", "Comunicado"},
                { "comunicado_lit", "Comunicado"},
                { "nombre", "Nombre"},
                { "fcreacio", "Fecha"},
                { "fenvio", "F.Envío"},
                { "asunto", "Asunto"},
                { "n_dest", "NºDest."},
                { "n_dest_ok", "NºDest.Env."},
                { "para_sumar_comunicados", ""},
            };
            if(lDesglosardestinata)
                tldTranslate.Add("clave_lit", "Destinatario");
            base._SetColumnCaptions(tldTranslate);

        }
        /// <summary>
        /// The argument is ignored and this fixed width map is passed to the base instead.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> dColumnsWidthTranslate = new Dictionary<string, int> {
                { "tipo_envio_lit", 75},
                { "desttarios", 150 },
                { "comunicado", 75},
                { "nombre", 100 },
                { "fcreacio", 75 },
                { "fenvio", 75 },
                { "asunto", 75 },
                { "n_dest", 50 },
                { "n_dest_ok", 50 }
            };
            base._SetColumnWidth(dColumnsWidthTranslate);
        }
        /// <summary>
        /// Column where __Agrupar writes total labels; it is set in _DataTable and read by the row
        /// filter there.
        /// </summary>
        private string cColumnaTitulo = "";

        /// <summary>
        /// The base checks run first. Only if they pass is the option combination checked.
        /// </summary>
        public override bool _Valid()
        {
            int index = this._Opcion_Entero("nTipoenvioOrigende");
            bool lDesglosar = this._Opcion_Logico("lDesglosardestinata");
            //Solo se podrá marcar la opción de desglosar destinata si está agrupado por origen destinatarios
            if (base._Valid())
            {
                // The non-short-circuit & gives the same result as && here, since both operands
                // are plain bools already read.
                if ((index != 1) & lDesglosar)
                {
                    _MessageBox("Solo se podrá desglosar por destinatarios si está ordenado por origen destinatarios, cambie esta ordenación.", "Atención", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The getter builds a fresh single-button map on each call, so a value assigned through
        /// the setter goes to the base and is not what this getter returns.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string> { { "comunicado", "Ver Comunicado" } };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow != null)
            {
                switch (tcKeyNavigate)
                {
                    case "comunicado":
                        // Convert.ToString turns DBNull into an empty string, so rows without a
                        // code, such as total rows, open nothing.
                        if (!String.IsNullOrEmpty(Convert.ToString(trRow["comunicado"]).Trim()))
                        {
                            // Only trailing spaces are trimmed from the code before the
                            // communication is loaded and shown.
                            CallaBex.S50.Comunicados.Negocio.Clases.Comunicados comunicado = new CallaBex.S50.Comunicados.Negocio.Clases.Comunicados { _Codigo = Convert.ToString(trRow["comunicado"]).TrimEnd() };
                            comunicado._Show();
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
