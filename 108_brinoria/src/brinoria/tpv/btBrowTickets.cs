/*
 * Lists earlier tickets of the current document's customer so that one can be picked from a browse
 * button. Before each click the button fills its own result table. It takes the active year minus
 * a number of years back, fetches the matching years from the years table (kept after the first
 * call), runs one query across those years filtered by company, customer and currency, and groups
 * the rows per year, series and number. _ObtenerResultados runs the same fill without messages and
 * returns the table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;

namespace brinoria.tpv
{
    public class btBrowTickets : brinoria.botones.btBrowser
    {
        /// <summary>
        /// The document being edited: Consulta reads its customer and currency, and AgruparTickets
        /// uses its letter and number to leave it out of the list.
        /// </summary>
        private obveVanTPV _oDocumento         = null;
        /// <summary>
        /// Filled once by _GetEjercicios; after that, changing the number of years back no longer
        /// changes it.
        /// </summary>
        private List<string>  _oEjercicios        = null;
        /// <summary>
        /// Company, currency and active year are read from the global variables once, when the
        /// control is built.
        /// </summary>
        private string        _cEmpresa           = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        private string        _cDivisa            = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda")).Trim();
        private string        _cEjercicioActivo   = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
        private int           _nNumeroEjerciciosAtras = 5;

        /// <summary>
        /// Key and shown columns are year, series, number and date. Table and database stay empty
        /// because the rows come from _DatatablePersonalizado, which the Click_Before handler
        /// fills.
        /// </summary>
        public btBrowTickets() : base()
        {

            if (!this.DesignMode)
            {
                _Campo_Predet          = "numero";
                _Campos                = "ejercicio,serie,numero,fecha";
                _Clave                 = "ejercicio,serie,numero,fecha";
                _Condicion             = "";
                _DataBase              = "";
                _Tabla                 = "";
                _Titulo                = "Listado de tickets";
                _Titulos_Campos        = "Ejercicio,Serie,Número,Fecha";
                _Codigo                = "";
                _DatatablePersonalizado = new DataTable();
                
                _Click_Before += new brinoria.botones.btBrowser._Click_Before_Handler(btBrowTickets__Click_Before);
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public obveVanTPV _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _NumeroEjerciciosAtras
        {
            get { return _nNumeroEjerciciosAtras; }
            set { _nNumeroEjerciciosAtras = value; }
        }

        /// <summary>
        /// Fills the table only when earlier handlers left tlOk true, and passes back false when no
        /// tickets are found.
        /// </summary>
        private void btBrowTickets__Click_Before(ref bool tlOk)
        {
            if (tlOk)
                tlOk = DatatablePersonalizado();
        }

        /// <summary>
        /// Returns an empty string when no document is set. Otherwise it joins the multi-year
        /// c_albven rows to the TPV C_ALBVEN rows on company, number and letter. It keeps tipo_doc
        /// 1, the global company, and the document's customer and currency, and builds the ticket
        /// column as letter followed by number.
        /// </summary>
        private string Consulta()
        {
            if (_Documento == null)
                return "";
                
            string lcEmpresa, lcDivisa, lcCliente;
            lcEmpresa = _oDocumento._Empresa;
            lcDivisa = _oDocumento._Divisa;
            lcCliente = _oDocumento._Cabecera._Cliente;
            return "SELECT g.letra as serie, g.numero AS numero, g.fecha, g.cliente as cliente, t.ejercicio as ejertpv, g.letra+g.numero as ticket, Day(g.fecha) As ___DAY_fecha, Month(g.fecha) As ___MONTH_fecha, Year(g.fecha) As ___YEAR_fecha"
                + " FROM [multiples_ejercicios].dbo.c_albven g INNER JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + " t "
                + "ON g.empresa = t.empresa and g.numero = t.numero and g.letra = t.letra WHERE t.tipo_doc = 1 and g.empresa = " + DB.SQLString(_cEmpresa) + " AND g.cliente = " + DB.SQLString(lcCliente) + " AND g.divisa = " + DB.SQLString(lcDivisa);
        }

        /// <summary>
        /// Example: active year "2024" with 5 years back gives "2019", so the query runs over every
        /// year from 2019 that _GetEjercicios returns. A non-numeric active year makes
        /// Convert.ToInt32 throw. Returns false only when the query gives no rows; when dt comes
        /// back null, the previous table stays and the result is true.
        /// </summary>
        protected bool DatatablePersonalizado(bool tlMensajes = true)
        {
            string lcEmpresa = String.Empty, lcEjercicio = String.Empty;
            DataTable dt = new DataTable();
            string lcAnyAnt = Convert.ToString(Convert.ToInt32(_cEjercicioActivo) - _nNumeroEjerciciosAtras);

            DB.SQLExecEjer(Consulta(), ref dt, _GetEjercicios(lcAnyAnt).ToArray());

            if (dt != null)
            {
                if (dt.Rows.Count == 0)
                {
                    if (tlMensajes)
                        FUNCTIONS._MessageBox("No se han encontrado tickets disponibles.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.No);

                    return false;
                }

                _DatatablePersonalizado = AgruparTickets(dt, lcAnyAnt);
            }

            return true;
        }

        /// <summary>
        /// lcAnyAnt goes unquoted into the WHERE clause, so it must be a plain year number. Years
        /// come newest first. If the query fails, an empty list is stored and the query is not run
        /// again on later calls.
        /// </summary>
        private List<string> _GetEjercicios(string lcAnyAnt)
        {
            DataTable dtEjercicios = new DataTable();

            if (_oEjercicios == null)
            {
                if (DB.SQLExec("SELECT * " +
                                " FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") +
                                " WHERE [any] >= " + lcAnyAnt +
                                " ORDER BY [any] DESC", ref dtEjercicios))
                {
                    _oEjercicios = dtEjercicios.AsEnumerable().Select(loRow => Convert.ToString(loRow["any"]).Trim()).ToList();
                }
                else
                {
                    _oEjercicios = new List<string>();
                }
            }
            return _oEjercicios;
        }

        private DataTable AgruparTickets(DataTable tdTickets, string tcAnyAnt)
        {
            // With no document both parts are empty, so in the active year only rows whose trimmed
            // ticket is also empty are dropped.
            var ldLugar = _oDocumento != null ? _oDocumento._Numero : "";
            var ldLetra = _oDocumento != null ? _oDocumento._Letra : "";
            var lcTicket = ldLetra + ldLugar;

            // Drops the ticket being edited only from the active year, then
            // collapses duplicate rows per year, series and number, keeping the latest date and
            // the highest value of each other column.
            var incomproedores = tdTickets.AsEnumerable()
                                        .Where(tickets => tickets.Field<string>("TICKET").Trim() != lcTicket || tickets.Field<string>("EJERCICIO").Trim() != _cEjercicioActivo.Trim())
                                        .GroupBy(tickets => new { ejercicio = tickets.Field<string>("EJERCICIO"), numero = tickets.Field<string>("NUMERO"), serie = tickets.Field<string>("SERIE") })
                                        .Select(atickets => new
                                        {
                                            ejercicio  = atickets.Key.ejercicio,
                                            serie      = atickets.Key.serie,
                                            numero     = atickets.Key.numero,
                                            fecha      = atickets.Max(max => max.Field<DateTime>("FECHA")),
                                            cliente    = atickets.Max(max => max.Field<string>("CLIENTE")),
                                            _DAY_fecha = atickets.Max(max => max.Field<Int32>("___DAY_fecha")),
                                            _MONTH_fecha = atickets.Max(max => max.Field<Int32>("___MONTH_fecha")),
                                            _YEAR_fecha = atickets.Max(max => max.Field<Int32>("___YEAR_fecha"))
                                        });

            return incomproedores.__CopyToDataTable();
        }

        /// <summary>
        /// The fill's return value is ignored, so with no rows this returns the table from the last
        /// successful fill, or the empty one set in the constructor.
        /// </summary>
        public DataTable _ObtenerResultados()
        {
            DatatablePersonalizado(false);
            return _DatatablePersonalizado;
        }
    }
}
