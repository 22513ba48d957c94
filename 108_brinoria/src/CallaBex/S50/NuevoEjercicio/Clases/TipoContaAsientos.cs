/*
 * Moves accounting entries from the source year's database to the destination one. _ObtenerDatos
 * lists the entries dated from the destination start date, with their debit and credit totals and
 * an in-use flag. _TraspasarDato picks a free entry number in the destination and reads the
 * entry's source rows. For each row it copies the entry tables and the VAT, withholding and
 * remittance tables keyed on that row's asi. The fields _oDetalle, _asi and _guid carry the
 * current entry between these private steps, so ObtenerCondicion and the numbering helpers depend
 * on _TraspasarDato having set them first.
 */
using CallaBex.S50.NuevoEjercicio.Interficies;
using brinoria.db;
using brinoria.functions;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class TipoContaAsientos : TipoBaseConta, IDatos
    {
        /// <summary>
        /// Entry being transferred; set by _TraspasarDato and read by ObtenerCondicion,
        /// ObtenerNumeroAsiento, ObtenerAsi and GuardarAsientoEmpresa.
        /// </summary>
        IDocDetalle _oDetalle;
        /// <summary>
        /// Tables handled after the entry tables; unlike those, each is deleted from the source
        /// right after its own copy succeeds.
        /// </summary>
        private List<string> _lstTablasIva = new List<string>();
        /// <summary>
        /// asi and guid of the source ASIENTOS row now being copied; reset at the start of every
        /// transfer and overwritten for each row.
        /// </summary>
        private string _asi = string.Empty;
        private string _guid = string.Empty;

        public TipoContaAsientos()
        {
            _pantalla = Listados.Pantalla.Asientos;
            _clave = Config.eTipoDato.Asiento;
            _TablaRegistro = "ASIENTOS";
            // Entry tables copied in this order for each asi; every name needs a case in
            // ObtenerCondicion, or under a debugger the copy matches no rows.
            _lstTablas = new List<string> { "asientos", "otrasien", "obserasi", "asi_fact", "asimem", "facturae", "asienviado", "asi_rel", "eos" };
            // The mixed case in "Retsopor" is harmless because ObtenerCondicion lowercases and
            // trims the name before matching.
            _lstTablasIva = new List<string> { "ivareper", "ivasopor", "retreper", "Retsopor", "remesa", "remesapa" };
            _NavegarPantalla = true;
            _NavegarPantallaEjerAnt = true;
        }

        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            tdtDatos = new DataTable();
            string lcSql = string.Empty;
            string lcEstado = string.Empty;
            string lcEstado2 = string.Empty;
            string lcJoin = string.Empty;

            // Outside a transfer to a named destination, numero_origen is always empty, so
            // ObtenerNumeroAsiento first tries to keep the source number.
            lcEstado = " , '' as numero_origen ";
            lcEstado2 = " ";

            DateTime dt = Config._oDatos._FechaIniDestino;

            // The left join brings the destination entry with the same company and number, so
            // numero_origen is filled only when that number is already taken there; dest.numero
            // joins the GROUP BY because it is selected.
            if (Config._Tipo == Config.eModo.Traspaso && (!string.IsNullOrWhiteSpace(Config._oDatos._BdDestino)))
            {
                lcEstado = " , dest.numero as numero_origen ";
                lcEstado2 = " , dest.numero";
                lcJoin = " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "ASIENTOS") + " dest " +
                    "ON c.empresa = dest.empresa and c.numero = dest.numero ";
            }

            // Totals debediv and haberdiv per entry. enuso is 1 when COMUNES.EN_USO has a row of
            // type ASIENTOS whose CLAVE is the company followed by the number left-padded to 10.
            // For example, company "01" and number "57" give "01", then eight spaces, then "57".
            DB.SQLExec(@" SELECT c.empresa, c.fecha, c.numero, c.referencia, sum(c.debediv) as debe, sum(c.haberdiv) as haber, " + DB.SQLBit(DB.SQLIif("uso.CLAVE is null", "0", "1")) + " as enuso " + lcEstado + @" From " + Config.BaseDatos(Config._oDatos._BdOrigen, "ASIENTOS") + " c " +
                                @" Left join " + DB.SQLDatabase("COMUNES", "EN_USO") + " uso ON uso.TIPO = 'ASIENTOS' AND c.EMPRESA + " + DB.SQLPadl(DB.SQLAlltrim("c.NUMERO"), 10, ' ') + "  = uso.CLAVE  " + lcJoin +
                                @" WHERE c.fecha >= " + DB.SQLString(dt) +
                                @"  group by c.empresa, c.fecha, c.numero, c.referencia " + lcEstado2 + " order by c.empresa, c.numero", ref tdtDatos);

            // When the query returns no table, tLstDetalle keeps whatever the caller passed in.
            if (tdtDatos != null)
            {
                // _clavedoc uses the same company|number form that _ObtenerClaveRegistro builds.
                List<IDocDetalle> lstDetalle = new List<IDocDetalle>(tdtDatos.AsEnumerable().Select(row => new DocDetalle
                {
                    _clave = _clave,
                    _clavedoc = Convert.ToString(row["empresa"]) + "|" + Convert.ToString(row["numero"]),
                    _sel = false,
                    _empresa = Convert.ToString(row["empresa"]),
                    _documento = Convert.ToString(row["numero"]),
                    _documento_ant = Convert.ToString(row["numero_origen"]),
                    _fecha = Convert.ToDateTime(row["fecha"]),
                    _referencia = Convert.ToString(row["referencia"]),
                    _debe = Convert.ToDecimal(row["debe"]),
                    _haber = Convert.ToDecimal(row["haber"]),
                    _enuso = Convert.ToBoolean(row["enuso"]),
                }));
                tLstDetalle = lstDetalle;
            }
        }
        public override void _ColumnasGrid(ref List<ColumnDetalle> lstColumnas)
        {
            lstColumnas = new List<ColumnDetalle>();
            lstColumnas.Add(new ColumnDetalle("empresa"));
            lstColumnas.Add(new ColumnDetalle("documento"));
            lstColumnas.Add(new ColumnDetalle("fecha"));
            lstColumnas.Add(new ColumnDetalle("debe"));
            lstColumnas.Add(new ColumnDetalle("haber"));
            lstColumnas.Add(new ColumnDetalle("referencia"));
            lstColumnas.Add(new ColumnDetalle("enuso"));
        }
        public override void _NavegarDocumento(IDocDetalle toDetalle)
        {
            string lcEmpresa = toDetalle._empresa;
            string lcAsiento = toDetalle._documento;

            // Navigation is skipped when either part of the key is blank.
            if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcAsiento))
                Config._NavegarDocumentoEjer(_pantalla, new List<string> { lcEmpresa, lcAsiento });
        }
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            Dictionary<string, string> loDicValores = new Dictionary<string, string>();
            _Params loParams = new _Params();
            int lnNumero = 0;

            string lcCondicion = string.Empty;
            string lcTabla = string.Empty;
            // Cleared so that a failure before the row loop cannot leave values from the previous
            // entry.
            _asi = string.Empty;
            _guid = string.Empty;

            // The copy source comes from _EjerOrigen, while this class's own queries and deletes
            // use _BdOrigen.
            loParams._BdOrigen = Config._oDatos._EjerOrigen;

            _oDetalle = toDetalle;

            bool tlNumeroPorContadorEmpresa = false;

            // A negative result means no free number was found, and nothing is copied.
            lnNumero = ObtenerNumeroAsiento(out tlNumeroPorContadorEmpresa);

            if (lnNumero < 0)
                return false;

            // New destination number, stored under the key NUMERO.
            loDicValores.Add("NUMERO", Convert.ToString(lnNumero));

            DataTable loTablaAsientos = new DataTable();

            // If the source has no rows for this company and number, the transfer ends before
            // anything is copied.
            if (!ObtenerAsi(ref loTablaAsientos))
            {                
                return false;
            }

            // Each source row has its own asi and guid, and the whole set of tables is copied once
            // per row; a failure on any row returns false before the delete below.
            foreach (DataRow item in loTablaAsientos.Rows)
            {
                _asi = Convert.ToString(item["asi"]);
                _guid = Convert.ToString(item["guid"]);

                if (!TraspasarTablas(loDicValores, loParams))
                    return false;
            }

            // Runs only after every row was copied; it removes all source ASIENTOS rows for this
            // company and number, whatever their asi.
            Functions._SQLExec("DELETE " + Config.BaseDatos(Config._oDatos._BdOrigen, _TablaRegistro) + " WHERE " +
                "empresa = " + DB.SQLString(toDetalle._empresa) + " AND " +
                "numero = " + DB.SQLString(toDetalle._documento));

            // The company counter is advanced only when the number came from it, not when the
            // source number was kept.
            if (tlNumeroPorContadorEmpresa)
                GuardarAsientoEmpresa(lnNumero);

            return true;
        }
        public override string _ObtenerClaveRegistro(IDocDetalle toDetalle)
        {
            // Same company|number key as _clavedoc in _ObtenerDatos; a null detail gives an empty
            // string.
            if (toDetalle != null)
                return toDetalle._empresa + "|" + toDetalle._documento;
            return "";
        }
        private string ObtenerCondicion(string tcTabla)
        {
            string lcCondicion = string.Empty;

            // Builds the WHERE clause for one table from _oDetalle, _asi and _guid, so it must run
            // after _TraspasarDato sets them. Most tables match on company and asi, obserasi on
            // asi alone, and asi_rel on asi1. asienviado matches on guid, and the remittance
            // tables on codreg equal to asi.
            switch (tcTabla.ToLower().Trim())
            {
                case "asientos":
                case "asi_fact":
                case "facturae":
                case "otrasien":
                case "ivareper":
                case "ivasopor":
                case "retreper":
                case "retsopor":
                case "asimem":
                case "eos":
                    lcCondicion = " empresa = " + DB.SQLString(_oDetalle._empresa) + " AND asi  = " + DB.SQLString(_asi) + " ";
                    break;
                case "obserasi":
                    lcCondicion = " asi  = " + DB.SQLString(_asi) + " ";
                    break;
                case "asienviado":
                    lcCondicion = " guid  = " + DB.SQLString(_guid) + " ";
                    break;
                case "asi_rel":
                    lcCondicion = " asi1  = " + DB.SQLString(_asi) + " ";
                    break;
                case "remesapa":
                case "remesa":
                    lcCondicion = " codreg  = " + DB.SQLString(_asi) + " ";
                    break;
                default:
                    break;
            }

            // Under a debugger, an unknown table shows a message and gets " 1 = 0 ", which matches
            // no rows; without a debugger the empty condition is returned unchanged.
            if (Debugger.IsAttached && string.IsNullOrWhiteSpace(lcCondicion))
            {
                Functions._MessageBox("No existe condición para la tabla  " + tcTabla);
                lcCondicion = " 1 = 0 ";
            }
            return lcCondicion;
        }
        private int ObtenerNumeroAsiento(out bool tlNumeroPorContadorEmpresa)
        {
            tlNumeroPorContadorEmpresa = false;
            int lnNumAsiento = 0;

            // Keeps the source number when the entry has no match in the destination (empty
            // _documento_ant), the number parses as an integer, and it is still free there.
            if (string.IsNullOrWhiteSpace(_oDetalle._documento_ant))
            {
                if (int.TryParse(_oDetalle._documento, out lnNumAsiento) && !ExisteAsientoNumero(_oDetalle._empresa, lnNumAsiento))
                    return lnNumAsiento;
            }

            bool lbEncontrado = false;
            int lnCont = 0;

            // Otherwise counts up from the destination company's stored counter to the first free
            // number. For example, a counter of 120 with 121 taken returns 122 and sets the flag.
            lnNumAsiento = ObtenerAsientoEmpresa(_oDetalle._empresa);
            do
            {
                lnNumAsiento++;
                if (!ExisteAsientoNumero(_oDetalle._empresa, lnNumAsiento))
                    lbEncontrado = true;
            } while (!lbEncontrado && lnCont <= 50);

            if (!lbEncontrado)
                return -1;

            tlNumeroPorContadorEmpresa = true;
            return lnNumAsiento;
        }
        private void GuardarAsientoEmpresa(int tnNumAsiento)
        {
            // A zero number is never written back.
            if (tnNumAsiento == 0)
                return;

            string lcSql = string.Empty;

            // Stores the number actually used as the destination company's ASIENTO counter, so the
            // next counter search starts after it.
            DB.SQLExec(" UPDATE " + Config.BaseDatos(Config._oDatos._BdDestino, "EMPRESA") + " SET " +
                "ASIENTO" + " = " + DB.SQLString(tnNumAsiento) + "  WHERE codigo = " + DB.SQLString(_oDetalle._empresa));

        }
        /// <summary>
        /// Copies the entry tables first, then copies and deletes the VAT, withholding and
        /// remittance tables one at a time. This returns false as soon as any copy fails.
        /// </summary>
        private bool TraspasarTablas(Dictionary<string, string> loDicValores, _Params toParams)
        {
            string lcCondicion = "";
            foreach (var item in _lstTablas)
            {
                lcCondicion = ObtenerCondicion(item);

                toParams._Tabla = item;
                toParams._Condicion = lcCondicion;
                toParams._DicValores = new Dictionary<string, string>();
                // Only the asientos copy receives the dictionary with the new NUMERO; every other
                // table gets a fresh empty one.
                if (item.ToLower() == "asientos")
                    toParams._DicValores = loDicValores;

                if (!Functions._TraspasarDatosEjer(toParams))
                    return false;
            }

            foreach (var item in _lstTablasIva)
            {
                lcCondicion = ObtenerCondicion(item);

                toParams._Tabla = item;
                toParams._Condicion = lcCondicion;
                toParams._DicValores = new Dictionary<string, string>();
                if (!Functions._TraspasarDatosEjer(toParams))
                    return false;

                // The source delete uses the same condition as the copy just made, and its result
                // is not checked.
                Functions._SQLExec("DELETE " + Config.BaseDatos(Config._oDatos._BdOrigen, item) + " WHERE " + lcCondicion);
            }
            return true;
        }
        private int ObtenerAsientoEmpresa(string lcEmpresa)
        {
            string lcSql = string.Empty;
            DataTable loTable = new DataTable();

            DB.SQLExec(" SELECT asiento From " + Config.BaseDatos(Config._oDatos._BdDestino, "EMPRESA") +
                "  WHERE codigo = " + DB.SQLString(lcEmpresa), ref loTable);

            // A company missing from the destination EMPRESA table yields 0, so the counter search
            // starts at 1.
            if (loTable != null && loTable.Rows.Count > 0)
                return Convert.ToInt32(loTable.Rows[0]["asiento"]);

            return 0;
        }
        private bool ExisteAsientoNumero(string tcEmpresa, int tnNumero)
        {
            bool lbExiste = false;
            DataTable loTablaAsi = new DataTable();
            // A failed query counts as the number not existing, the same as an empty result.
            if (DB.SQLExec("SELECT numero FROM " + Config.BaseDatos(Config._oDatos._BdDestino, "ASIENTOS") +
                " WHERE empresa= " + DB.SQLString(tcEmpresa) + " AND numero= " + DB.SQLString(tnNumero) + " ", ref loTablaAsi) && loTablaAsi.Rows.Count > 0)
            {
                lbExiste = true;
            }
            return lbExiste;
        }
        private bool ObtenerAsi(ref DataTable dtAsientos)
        {
            // One row per source line of the entry; each carries the asi and guid that
            // ObtenerCondicion uses.
            DB.SQLExec(" SELECT asi, guid From " + Config.BaseDatos(Config._oDatos._BdOrigen, "ASIENTOS") +
                "  WHERE empresa = " + DB.SQLString(_oDetalle._empresa) +
                " AND numero = " + DB.SQLString(_oDetalle._documento), ref dtAsientos);

            if (dtAsientos == null || dtAsientos.Rows.Count == 0)
            {
                return false;
            }

            return true;
        }
    }
}
