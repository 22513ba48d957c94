/*
 * Lists the communication send history from h_comuni, joined to its header in c_comuni and its
 * recipient line in d_comuni, with a sent flag and a not-sent flag on each row. _DataTable builds
 * the date and communication filters and runs one query ordered by communication, send and line.
 * It groups the rows with __Agrupar, summing the two flags, and can drop some bold total rows. It
 * then blanks repeated grouping values. The other members name the report file, columns, captions
 * and widths.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public class ListadoHistorialComunicados : Clases.Listados
    {
        /// <summary>
        /// When this is 0, _DataTable removes bold rows whose title starts with TOTAL unless they
        /// are one of the total kinds it keeps.
        /// </summary>
        int nTipoenvioOrigende;
        bool lDesglosardestinata;
        private string cColumnaTitulo = "";

        public override DataTable _DataTable()
        {
            DataTable dilista = new DataTable();
            /* Diferentes campos de agrupación de los datos de resultado del listado.
               Indicar aquí los campos codigo de listado por los que se desean agrupar los datos del resultado del listado.
            */
            List<string> lColumnasCodigoAgrupar = new List<string>();

            string cSql = string.Empty;
            // Filtro de fecha
            cSql = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha.ToString() + "1", "d", "f_envio");
            // Filtro de texto
            cSql += _Filtro_String(_Filtros, "comunicados", "c", "codigo", _Operador_Condicional.And, false);

            // Pairs each c.tipo_envio value with the quoted label the query shows. Any other value
            // shows as an empty string.
            Dictionary<string, string> dcTipoEnvio = new Dictionary<string, string>();
            dcTipoEnvio.Add("2", DB.SQLString("Email"));
            dcTipoEnvio.Add("3", DB.SQLString("Impreso"));

            string cDEfault = DB.SQLString("");

            string cColumnaDestino = "";
            Dictionary<string, string> dcTipoDestino = new Dictionary<string, string>();
            // The keys go through DB.SQLString, so c.desttarios is matched against quoted text.
            // Each recipient type appends a name to d.clave from its own table: 2 clientes, 3
            // proveed, 4 prclient, 6 vendedor and 8 usuarios. Type 5 takes campo2 from the first
            // c_comuim row whose codigo plus clave equals the communication code plus d.clave.
            // Other types give an empty string.
            dcTipoDestino.Add(DB.SQLString("2"), " d.clave + (Select nombre From " + DB.SQLDatabase("GESTION","clientes") + " cl where cl.codigo = d.clave ) ");
            dcTipoDestino.Add(DB.SQLString("3"), " d.clave + (Select nombre From " + DB.SQLDatabase("GESTION","proveed")+ " p where p.codigo = d.clave ) ");
            dcTipoDestino.Add(DB.SQLString("4"), " d.clave + (Select nombre From " + DB.SQLDatabase("GESTION","prclient")+ " pc where pc.codigo = d.clave ) ");
            dcTipoDestino.Add(DB.SQLString("5"), " d.clave + (Select top 1 campo2 From "+ DB.SQLDatabase("GESTION", "c_comuim") + @" cim where cim.codigo + cim.clave = c.codigo + d.clave ) ");
            dcTipoDestino.Add(DB.SQLString("6"), " d.clave + (Select nombre From " + DB.SQLDatabase("GESTION", "vendedor") + " v where v.codigo = d.clave ) ");
            dcTipoDestino.Add(DB.SQLString("8"), " d.clave + (Select nombre From " + DB.SQLDatabase("COMUNES", "usuarios") + " u where u.codigo = d.clave ) ");
            string cCaseDefaultDestino = DB.SQLString("");
            cColumnaDestino = DB.SQLCase("c.desttarios", dcTipoDestino, cCaseDefaultDestino);


            // enviados is 1 when estado is 1, and noenviados is 1 when estado is -1, so any other
            // estado counts in neither. envio_lit formats the send number with STR(h.envio, 4), so
            // send 7 reads ' envio num.    7'. The left joins keep history rows that have no
            // matching header or line. The Order by keeps the sends of each communication
            // together.
            DB.SQLExec(@"Select RTRIM(h.usuario) as usuario, RTRIM(h.codigo + '-' + c.nombre) as comunicado, ' comunicado: ' + RTRIM(h.codigo + '-' + c.nombre) as comunicado_lit, h.envio, ' envio num. ' + STR(h.envio, 4) as envio_lit, h.fecha, " + DB.SQLIif("h.estado = 1", "1", "0") + "as enviados, " +
                     DB.SQLIif("h.estado = -1", "1", "0") + @"as noenviados, c.desttarios, RTRIM( " + cColumnaDestino + @") as clave_lit, RTRIM(h.destino) as destino, c.tipo_envio, RTRIM( " +
                     DB.SQLCase("c.tipo_envio", dcTipoEnvio, cDEfault) + @") as tipo_envio_lit, RTRIM(c.asunto) as asunto, RTRIM(h.incidencia) as incidencia, '' as columna_vacia
                     From " + DB.SQLDatabase("GESTION", "h_comuni") + @" h 
                     Left Join " + DB.SQLDatabase("GESTION", "c_comuni") + @" c On h.empresa=c.empresa And h.codigo=c.codigo
                     Left Join " + DB.SQLDatabase("GESTION", "d_comuni") + @" d On h.empresa=d.empresa And h.codigo=d.codigo And h.clave=d.clave
                     Where " + EW_GLOBAL._Consolida("c.empresa", false, false, "") + cSql + "ORDER by h.codigo, h.envio, h.linia",
                     ref dilista, 0, false);

            // Eight grouping columns, each matched by one columna_vacia entry in the list below.
            lColumnasCodigoAgrupar.Add("comunicado_lit");
            lColumnasCodigoAgrupar.Add("comunicado");
            lColumnasCodigoAgrupar.Add("usuario");
            lColumnasCodigoAgrupar.Add("asunto");
            lColumnasCodigoAgrupar.Add("envio");
            lColumnasCodigoAgrupar.Add("fecha");
            lColumnasCodigoAgrupar.Add("tipo_envio_lit");
            lColumnasCodigoAgrupar.Add("envio_lit");

        

            List<string> lColumnasAVaciarAgrupar = new List<string>();
            lColumnasAVaciarAgrupar.Add("columna_vacia");
            lColumnasAVaciarAgrupar.Add("columna_vacia");
            lColumnasAVaciarAgrupar.Add("columna_vacia");
            lColumnasAVaciarAgrupar.Add("columna_vacia");
            lColumnasAVaciarAgrupar.Add("columna_vacia");
            lColumnasAVaciarAgrupar.Add("columna_vacia");
            lColumnasAVaciarAgrupar.Add("columna_vacia");
            lColumnasAVaciarAgrupar.Add("columna_vacia");

            // Only the two flag columns are summed, which gives counts of sent and unsent rows for
            // each group.
            List<string> lColumnasCustomSumar = new List<string>();
            lColumnasCustomSumar.Add("enviados");
            lColumnasCustomSumar.Add("noenviados");
            // Title column whose text the filter below uses to recognise total rows.
            cColumnaTitulo = "comunicado";
            bool vacio = false;
            // Emptiness is checked on the query result before grouping. When there are no rows,
            // the filtering and blanking steps are skipped.
            if (dilista.Rows.Count == 0)
            {
                vacio = true;
            }
            dilista = dilista.__Agrupar(lColumnasCodigoAgrupar, lColumnasAVaciarAgrupar, lColumnasCustomSumar, false, cColumnaTitulo);
            List<string> lColumnasAVaciar2 = new List<string>();
            lColumnasAVaciar2.Add("usuario");
            lColumnasAVaciar2.Add("comunicado");
            lColumnasAVaciar2.Add("asunto");
            lColumnasAVaciar2.Add("envio");
            lColumnasAVaciar2.Add("fecha");
            lColumnasAVaciar2.Add("tipo_envio_lit");
            if (!vacio)
            {
                if (nTipoenvioOrigende == 0)
                {
                    // Keeps rows whose title does not start with TOTAL, plus rows starting with
                    // TOTAL envio num. or TOTAL FINAL. TOTAL comunicado: rows are kept unless the
                    // comunicadosUnico filter is set, and any row whose bold is false is kept.
                    // PadRight before Substring keeps short titles from throwing: "ABC" becomes
                    // "ABC  " before its first five characters are compared.
                    dilista = dilista.AsEnumerable().Where(r => r.Field<string>(cColumnaTitulo).ToString().PadRight(5, ' ').Substring(0, 5) != "TOTAL"
                    || (r.Field<string>(cColumnaTitulo).ToString().PadRight(17, ' ').Substring(0, 17) == "TOTAL comunicado:" && _Filtros.ContainsKey("comunicadosUnico") == false)
                    || r.Field<string>(cColumnaTitulo).ToString().PadRight(16, ' ').Substring(0, 16) == "TOTAL envio num."
                    || r.Field<string>(cColumnaTitulo).ToString().PadRight(11, ' ').Substring(0, 11) == "TOTAL FINAL"
                    || !r.Field<bool>("bold")).__CopyToDataTable();
                }
                // Blanks usuario, comunicado, asunto, envio, fecha and tipo_envio_lit according to
                // the grouping columns, using one-line headers.
                _VaciarCamposAgrupaciones(dilista, lColumnasCodigoAgrupar, lColumnasAVaciar2, _TipoCabecera.UnaLinea, lColumnasCodigoAgrupar);
            }


            return dilista;

        }

        /// <summary>
        /// Delegates unchanged to the base implementation.
        /// </summary>
        public override void _VaciarCamposAgrupaciones(DataTable resultado, List<string> columnasCodigo, List<string> columnasAVaciar, _TipoCabecera tipoCabecera, List<string> _lColumnasCabeceraUnaLinea)
        {
            base._VaciarCamposAgrupaciones(resultado, columnasCodigo, columnasAVaciar, tipoCabecera, _lColumnasCabeceraUnaLinea);
        }

        /// <summary>
        /// Obtenemos el nombre de fichero del report del fichero.
        /// </summary>
        public override string _ReportFile
        {
            get { return "listadohistorialcomunicados.report"; }
        }

        /// <summary>
        /// Se obtiene las columnas a mostrar en report.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                return new List<string> { "usuario", "comunicado",
                                           "asunto", "tipo_envio_lit",
                                           "envio", "fecha",
                                           "enviados", "noenviados",
                                           "clave_lit", "destino",
                                           "incidencia" };
            }
        }

        /// <summary>
        /// Modificar en este método los nombres de las columnas a mostrar en el report.
        /// </summary>
        /// <param name="tldTranslate">Columnas a traducir</param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The incoming tldTranslate is replaced by this map before the captions reach the
            // base.
            tldTranslate = new Dictionary<string, string>
            {
                { "usuario", "Usuario" },
                { "comunicado", "Comunicado" },
                { "envio", "NºEnvio" },
                { "fecha", "Fecha envío" },
                { "enviados", "Enviados" },
                { "noenviados", "No enviados" },
                { "clave_lit", "Destinatario" },
                { "destino", "Destino envio" },
                { "tipo_envio_lit", "Tipo envío" },
                { "asunto", "Asunto" },
                { "incidencia", "Incidencia" }
            };
            if (lDesglosardestinata)
            {
                tldTranslate.Add("clave_lit", "Destinatario");
            }


            base._SetColumnCaptions(tldTranslate);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Fixed widths for each column name, passed to the base instead of the argument.
            Dictionary<string, int> era = new Dictionary<string, int>
            {
                { "usuario", 60 },
                { "comunicado", 70 },
                { "envio", 40 },
                { "fecha", 75 },
                { "enviados", 40 },
                { "noenviados", 40 },
                { "clave_lit", 70 },
                { "destino", 50 },
                { "tipo_envio_lit", 50 },
                { "asunto", 50 },
                { "incidencia", 75 },
            };
            base._SetColumnWidth(era);
        }
    }
}
