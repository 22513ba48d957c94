/*
 * Lists cost parts (C_PARTES headers with their D_PARTES lines) in the origin database that are
 * not yet marked as transferred, and copies a chosen one into the destination exercise.
 * _ObtenerDatos turns the query result into DocDetalle grid rows keyed "empresa|numero".
 * _TraspasarDato stores the chosen item in _oDocDetalle, copies d_partes and then c_partes using
 * the conditions from ObtenerCondicion, and finally flags the origin header as transferred. Both
 * the list and the copy count only detail lines whose albaran is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.listados;
using brinoria.listados.Clases;
using CallaBex.S50.NuevoEjercicio.Interficies;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class TipoPartesCoste : TipoBaseCompras, IDatos
    {
        /// <summary>
        /// Item being transferred. _TraspasarDato sets it first, and ObtenerCondicion reads it, so
        /// conditions can only be built after that assignment.
        /// </summary>
        IDocDetalle _oDocDetalle;
        public TipoPartesCoste()
        {
            _pantalla = Listados.Pantalla.PartesCoste;
            _clave = Config.eTipoDato.PartesCoste;
            _TablaRegistro = "C_PARTES";
            // Copy order used by _TraspasarDato: detail lines first, then headers.
            _lstTablas = new List<string>() { "d_partes", "c_partes" };
        }
        #region IDatos

        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            string lcSQL = string.Empty;
            tdtDatos = new DataTable();
            string lcInner = string.Empty;
            string lcSel = string.Empty;
            string lcWhere = string.Empty;
            // In transfer mode, a left join to the destination C_PARTES fills dest.numero only
            // when the same empresa/numero exists there, and the DB._DBIsnull filter on that
            // column limits the list to headers the join did not match.
            if (Config._Tipo == Config.eModo.Traspaso && !string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                lcSel = " , max(dest.numero) as _dest_numero_aper ";
                lcInner = " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "C_PARTES") + " dest ON c.empresa = dest.empresa and c.numero = dest.numero ";
                lcWhere = " AND " + DB._DBIsnull("dest.numero") + " ";
            }
            // Appending "1 = 2" makes the query return no rows unless both global flags convert to
            // true.
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_ProTran")) || !Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_PCostes")))
                lcWhere += " AND 1 = 2 ";
            // Grouping gives one row per header. Totals and units are summed only over lines with
            // an empty albaran, because that filter sits in the inner join. Headers without such a
            // line, or whose tipo_coste has no TIPO_COST code, drop out.
            Functions._SQLExec(" SELECT c.empresa, c.numero as documento, max(c.tipo_coste) as tipo_coste, sum(d.total) as totaldoc, sum(d.unidades) as totaluni, max(e.nombre) as nombre "
                       + lcSel + " From " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_PARTES") + " c "
                       + " inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_PARTES") + " d ON c.empresa = d.empresa and c.numero = d.numero and d.albaran = '' "
                       + lcInner
                       + " inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "TIPO_COST") + " e ON c.tipo_coste = e.codigo "
                       + "WHERE c.empresa != '' and c.numero !='' and c.traspasado = " + DB.SQLFalse() + lcWhere
                       + "group by c.empresa, c.numero"
                       , ref tdtDatos);
            // When no table comes back, tLstDetalle keeps whatever the caller passed in.
            if (tdtDatos != null)
            {
                List<IDocDetalle> loLst = (from row in tdtDatos.AsEnumerable()
                                           select new DocDetalle
                                           {
                                               _clave = this._clave,
                                               _clavedoc = Convert.ToString(row["empresa"]) + "|" + Convert.ToString(row["documento"]),
                                               _sel = false,
                                               _empresa = Convert.ToString(row["empresa"]),
                                               _documento = Convert.ToString(row["documento"]),
                                               _tipocoste = Convert.ToString(row["tipo_coste"]),
                                               _nombre = Convert.ToString(row["nombre"]),
                                               _unidades = Convert.ToDecimal(row["totaluni"]),
                                               _importe = Convert.ToDecimal(row["totaldoc"])
                                           }).ToList<IDocDetalle>();
                tLstDetalle = loLst;
            }
        }
        public override void _NavegarDocumento(IDocDetalle toDetalle)
        {
            string lcEmp = toDetalle._empresa;
            string lcNumero = toDetalle._documento;
            // Both values must be non-blank, but only the document number is passed to the listing
            // screen.
            if (!string.IsNullOrWhiteSpace(lcEmp) && !string.IsNullOrWhiteSpace(lcNumero))
            {
                Listados loLis = new Listados();
                loLis._Navegar(_pantalla, new List<string> { lcNumero });
            }
        }
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            string lcSQL = string.Empty;
            string lcCondicion = string.Empty;
            string lcPeriodo = Config._oDatos._FechaIniDestino.ToString();
            _oDocDetalle = toDetalle;
            _Params loParams = new _Params();
            loParams._BdOrigen = Config._oDatos._EjerOrigen;
            foreach (string lcTabla in _lstTablas)
            {
                lcCondicion = ObtenerCondicion(lcTabla);
                loParams._Tabla = lcTabla;
                loParams._Condicion = lcCondicion;
                // The first failed copy returns false, so later tables and the traspasado update
                // are skipped. The header then stays unmarked and is listed again by
                // _ObtenerDatos.
                if (!Functions._TraspasarDatosEjer(loParams))
                    return false;
            }

            //Actualizacion campo traspasado
            Functions._SQLExec("UPDATE " + Config.BaseDatos(Config._oDatos._BdOrigen, _TablaRegistro) + " SET "
                             + "traspasado = " + DB.SQLTrue()
                             + " WHERE empresa = " + DB.SQLString(_oDocDetalle._empresa) + " AND traspasado = 0 "
                             + " AND numero in (SELECT numero FROM " + DB.SQLDatabase("GESTION", "d_partes") + " WHERE empresa = " + DB.SQLString(_oDocDetalle._empresa)
                             + " AND numero  = " + DB.SQLString(_oDocDetalle._documento) + " AND albaran = '' ) "
                      );
            return true;
        }
        public override void _ColumnasGrid(ref List<ColumnDetalle> lstColumnas)
        {
            // Replaces the caller's list. The names are the DocDetalle fields filled in
            // _ObtenerDatos without their leading underscore; _unidades is not shown.
            lstColumnas = new List<ColumnDetalle>();
            lstColumnas.Add(new ColumnDetalle("empresa"));
            lstColumnas.Add(new ColumnDetalle("documento"));
            lstColumnas.Add(new ColumnDetalle("tipocoste"));
            lstColumnas.Add(new ColumnDetalle("nombre"));
            lstColumnas.Add(new ColumnDetalle("importe"));
        }
        public override string _ObtenerClaveRegistro(IDocDetalle toDetalle)
        {
            // A null item gives an empty key.
            if (toDetalle != null)
                return toDetalle._empresa + "|" + toDetalle._documento;
            return "";
        }
        #endregion
        #region Utilidades
        private string ObtenerCondicion(string tcTabla, string tcPeriodo = "")
        {
            string lcWhere = string.Empty;
            // Lowercasing and trimming let table names such as "C_PARTES" match the cases below.
            switch (tcTabla.ToLower().Trim())
            {
                case "d_partes":
                    lcWhere = " empresa = " + DB.SQLString(_oDocDetalle._empresa) + " AND numero  = " + DB.SQLString(_oDocDetalle._documento) + " AND albaran = '' ";
                    break;
                case "c_partes":
                    // Selects an untransferred header of the company that has a GESTION d_partes
                    // line with an empty albaran for this document and is absent from the
                    // destination C_PARTES, so an existing destination header is not copied again.
                    lcWhere = " empresa = " + DB.SQLString(_oDocDetalle._empresa) + " AND traspasado = 0 " 
                        + " AND numero in (SELECT numero FROM " + DB.SQLDatabase("GESTION","d_partes") + " WHERE empresa = " + DB.SQLString(_oDocDetalle._empresa)
                            + " AND numero  = " + DB.SQLString(_oDocDetalle._documento) + " AND albaran = '' ) "
                                   + " AND numero not in (SELECT numero FROM " + Config.BaseDatos(Config._oDatos._BdDestino, "C_PARTES") + " WHERE empresa = " + DB.SQLString(_oDocDetalle._empresa) + " ) ";
                    break;
            }
            // Only when a debugger is attached does an unknown table raise a warning and get " 1 =
            // 0 ", which matches no rows. Otherwise an empty string is returned.
            if (Debugger.IsAttached)
            {
                if (string.IsNullOrWhiteSpace(lcWhere))
                {
                    Functions._MessageBox("No existe condición para la tabla  " + tcTabla, "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    lcWhere = " 1 = 0 ";
                }
            }

            return lcWhere;
        }
        #endregion
    }
}
