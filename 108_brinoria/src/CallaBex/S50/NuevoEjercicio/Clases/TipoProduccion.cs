/*
 * Lists unfinished, untransferred production orders (C_PROD) in the origin database and copies a
 * chosen one, with its linked cost parts, into the destination exercise. A part is linked when one
 * of its d_partes lines has albaran equal to the production number and tipo_alb 1. _ObtenerDatos
 * builds DocDetalle rows keyed "empresa|numero". _TraspasarDato stores the item in _oDocDetalle
 * and copies each table in _lstTablas using conditions from ObtenerCondicion. For companies
 * flagged in LOTES CONFIGURA, TraspasarMultiProd then copies c_fabric and d_prod2 rows, and
 * finally the production header and its linked part headers are marked as transferred.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.listados;
using brinoria.listados.Clases;
using CallaBex.S50.NuevoEjercicio.Interficies;
using System.Diagnostics;
using System.Windows.Forms;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class TipoProduccion : TipoBaseCompras, IDatos
    {
        /// <summary>
        /// Item being transferred. _TraspasarDato sets it before any call to ObtenerCondicion or
        /// EmpresaMultiProd, and both of those read it.
        /// </summary>
        IDocDetalle _oDocDetalle;
        public TipoProduccion()
        {
            _pantalla = Listados.Pantalla.Produccion;
            _clave = Config.eTipoDato.Produc;
            _TablaRegistro = "C_PROD";
            // Copy order: production header and lines, then produser and produserc rows, then the
            // linked part lines, and last their headers.
            _lstTablas = new List<string>() { "c_prod", "d_prod", "produser", "produserc", "d_partes", "c_partes" };
        }
        #region IDatos

        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            string lcSQL = string.Empty;
            tdtDatos = new DataTable();
            string lcInner = string.Empty;
            string lcSel = string.Empty;
            string lcWhere = string.Empty;
            // In transfer mode, a production is kept only if two things hold. The DB._DBIsnull
            // filter must pass for dest.numero from the left join to the destination C_PROD. No
            // linked origin part line (albaran = production number, TIPO_ALB = 1) may have its
            // header already in the destination c_partes.
            if (Config._Tipo == Config.eModo.Traspaso && !string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                lcSel = ", max(dest.numero) as _dest_numero_aper ";
                lcInner = " left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "d_partes") + " p ON d.empresa = p.empresa and d.NUMERO = p.albaran and p.TIPO_ALB = 1 ";
                lcInner += " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "C_PROD") + " dest ON c.empresa = dest.empresa and c.numero = dest.numero ";
                lcInner += " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "c_partes") + " pdest on p.EMPRESA = pdest.EMPRESA and p.NUMERO = pdest.NUMERO ";
                lcWhere = " AND " + DB._DBIsnull("dest.numero")
                        + " AND NOT EXISTS (SELECT 1 FROM " + Config.BaseDatos(Config._oDatos._BdOrigen, "d_partes") + " p2 "
                        + " inner join " + Config.BaseDatos(Config._oDatos._BdDestino, "c_partes") + " pd2 on p2.EMPRESA = pd2.EMPRESA and p2.NUMERO = pd2.NUMERO "
                        + " WHERE p2.empresa = c.empresa and p2.albaran = c.numero and p2.TIPO_ALB = 1) ";
            }
            // Only the wl_ProTran flag is checked here; if it does not convert to true, "1 = 2"
            // empties the result.
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_ProTran")))
                lcWhere += " AND 1 = 2 ";
            // Returns one row per production header, listing only orders with both acabado and
            // traspasado false. Left joins keep headers that have no lines or no ARTICULO match;
            // nombre then arrives as DBNull, which Convert.ToString turns into an empty string.
            Functions._SQLExec(" SELECT c.empresa, c.numero as documento, max(c.fecha) as fecha, max(c.articulo) as articulo, max(art.nombre) as nombre, max(c.entrada) as unidades "
                       + lcSel + " From " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_PROD") + " c "
                       + " left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_PROD") + " d ON c.empresa = d.empresa and c.numero = d.numero "
                       + lcInner
                       + " left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "ARTICULO") + " art ON c.articulo = art.codigo "
                       + " WHERE c.empresa != '' and c.numero !='' and c.acabado = " + DB.SQLFalse() + " and c.traspasado = " + DB.SQLFalse() + lcWhere
                       + " group by c.empresa, c.numero"
                       , ref tdtDatos);
            // When no table comes back, tLstDetalle stays as the caller passed it.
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
                                              _fecha = Convert.ToDateTime(row["fecha"]),
                                              _articulo = Convert.ToString(row["articulo"]),
                                              _descripcion = Convert.ToString(row["nombre"]),
                                              _unidades = Convert.ToDecimal(row["unidades"])
                                          }).ToList<IDocDetalle>();
                tLstDetalle = loLst;
            }
        }
        public override void _NavegarDocumento(IDocDetalle toDetalle)
        {
            string lcEmp = toDetalle._empresa;
            string lcNumero = toDetalle._documento;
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
                // Builds each table's WHERE from _oDocDetalle. A failed copy ends the transfer at
                // once and leaves the origin rows unmarked, so the production stays listed.
                lcCondicion = ObtenerCondicion(lcTabla);
                loParams._Tabla = lcTabla;
                loParams._Condicion = lcCondicion;
                if (!Functions._TraspasarDatosEjer(loParams))
                    return false;
            }
            // The lots data is copied only after every regular table succeeded. A false result
            // here also skips both updates below.
            if (!TraspasarMultiProd())
                return false;

            //Actualizacion campo traspasado
            lcCondicion = ObtenerCondicion(_TablaRegistro);
            Functions._SQLExec("UPDATE " + Config.BaseDatos(Config._oDatos._BdOrigen, _TablaRegistro) + " SET "
                              + "traspasado = " + DB.SQLTrue()
                              + " WHERE " + lcCondicion);
            // Marks the linked part headers as transferred. A header is skipped when its number
            // also has an origin d_partes line of the company with a tipo_alb other than 1.
            // Neither UPDATE result is checked before returning true.
            Functions._SQLExec(" UPDATE " + Config.BaseDatos(Config._oDatos._BdOrigen, "c_partes") + " SET "
                 + "traspasado = " + DB.SQLTrue()
                 + " WHERE empresa = " + DB.SQLString(_oDocDetalle._empresa) + " AND traspasado = 0 "
                 + " AND numero in (SELECT NUMERO FROM " + DB.SQLDatabase("GESTION", "d_partes") + " WHERE empresa = " + DB.SQLString(_oDocDetalle._empresa)
                 + " AND albaran  = " + DB.SQLString(_oDocDetalle._documento) + " AND tipo_alb = 1 ) "
                        + " AND numero not in (SELECT NUMERO FROM " + Config.BaseDatos(Config._oDatos._BdOrigen, "d_partes") + " WHERE empresa = " + DB.SQLString(_oDocDetalle._empresa) 
                        + " AND tipo_alb != 1 ) "
                 );
            return true;
        }
        public override void _ColumnasGrid(ref List<ColumnDetalle> lstColumnas)
        {
            // Replaces the caller's list. The names are the DocDetalle fields set in _ObtenerDatos
            // without the underscore.
            lstColumnas = new List<ColumnDetalle>();
            lstColumnas.Add(new ColumnDetalle("empresa"));
            lstColumnas.Add(new ColumnDetalle("documento"));
            lstColumnas.Add(new ColumnDetalle("fecha"));
            lstColumnas.Add(new ColumnDetalle("articulo"));
            lstColumnas.Add(new ColumnDetalle("descripcion"));
            lstColumnas.Add(new ColumnDetalle("unidades"));
        }
        public override string _ObtenerClaveRegistro(IDocDetalle toDetalle)
        {
            // Same "empresa|documento" format as _clavedoc; a null item gives "".
            if (toDetalle != null)
                return toDetalle._empresa + "|" + toDetalle._documento;
            return "";
        }
        #endregion
        #region Utilidades
        private string ObtenerCondicion(string tcTabla, string tcPeriodo = "")
        {
            string lcWhere = string.Empty;
            switch (tcTabla.ToLower().Trim())
            {
                // tcPeriodo is used only by the c_fabric and d_prod2 cases.
                case "c_prod":
                case "d_prod":
                    lcWhere = " empresa = " + DB.SQLString(_oDocDetalle._empresa) + " AND numero  = " + DB.SQLString(_oDocDetalle._documento) + " ";                    
                    break;
                case "produser":
                case "produserc":
                    // produser and produserc rows are found through their albaran column, which
                    // holds the production number.
                    lcWhere = " empresa = " + DB.SQLString(_oDocDetalle._empresa) + " AND albaran  = " + DB.SQLString(_oDocDetalle._documento) + " ";
                    break;
                case "d_partes":
                    lcWhere = " empresa = " + DB.SQLString(_oDocDetalle._empresa) + " AND albaran  = " + DB.SQLString(_oDocDetalle._documento) + " AND tipo_alb = 1 ";
                    break;
                case "c_partes":
                    // Selects untransferred part headers of the company that a linked GESTION
                    // d_partes line references and that are not yet in the destination C_PARTES,
                    // so existing destination headers are not copied again.
                    lcWhere = " empresa = " + DB.SQLString(_oDocDetalle._empresa) + " AND traspasado = 0 "
                        + " AND numero in (SELECT NUMERO FROM " + DB.SQLDatabase("GESTION", "d_partes") + " WHERE empresa = " + DB.SQLString(_oDocDetalle._empresa)
                            + " AND albaran  = " + DB.SQLString(_oDocDetalle._documento) + " AND tipo_alb = 1 ) "
                                   + " AND numero not in (SELECT numero FROM " + Config.BaseDatos(Config._oDatos._BdDestino, "C_PARTES") + " WHERE empresa = " + DB.SQLString(_oDocDetalle._empresa) + " ) ";
                    break;
                case "c_fabric":
                    // Uses the last 8 characters of the document number, so "PR00001234" becomes
                    // "00001234", and matches periodo against tcPeriodo.
                    lcWhere = " empresa = " + DB.SQLString(_oDocDetalle._empresa) + " AND numero  = " + DB.SQLString(_oDocDetalle._documento.Substring(_oDocDetalle._documento.Length - 8)) + " and periodo = "+ DB.SQLString(tcPeriodo) + " ";
                    break;
                case "d_prod2":
                    lcWhere = " empresa = " + DB.SQLString(_oDocDetalle._empresa) + " AND numero  = " + DB.SQLString(_oDocDetalle._documento) + " and periodo = " + DB.SQLString(tcPeriodo) + " ";
                    break;
            }
            // Only when a debugger is attached does an unmatched table name raise a warning and
            // get " 1 = 0 ", which matches nothing.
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
        private bool TraspasarMultiProd()
        {
            // Companies not flagged for multi-production need no lots data, so the transfer
            // continues as successful.
            if(!EmpresaMultiProd())
                return true;
            // && short-circuits, so d_prod2 is not copied when c_fabric fails.
            return TraspasarMultiProdTabla("c_fabric") && TraspasarMultiProdTabla("d_prod2");
        }
        private bool TraspasarMultiProdTabla(string tcTabla)
        {
            // Works in LOTES on both sides. It first checks whether rows already exist for the
            // destination exercise, and copies the origin exercise's rows only when that check
            // returns an empty table.
            bool lbRet = true;
            string lcCondicion = string.Empty;
            string lcSQL = string.Empty;
            DataTable dt = new DataTable();
            _Params loParams = new _Params();
            loParams._BdOrigen = "LOTES";
            loParams._BdDestino = "LOTES";
            Dictionary<string, string> dicVal = new Dictionary<string, string>();
            // PERIODO, mapped to the destination exercise, is handed to the copy through
            // _DicValores.
            dicVal.Add("PERIODO", Config._oDatos._EjerDestino);
            lcCondicion = ObtenerCondicion(tcTabla, Config._oDatos._EjerDestino);
            Functions._SQLExec(" SELECT empresa From " + DB.SQLDatabase("LOTES", tcTabla) + " WHERE " + lcCondicion, ref dt);
            // A null table or existing rows skip the copy and keep lbRet true, so a repeated
            // transfer makes no second copy.
            if (dt != null && dt.Rows.Count == 0)
            {
                loParams._Tabla = tcTabla;
                loParams._Condicion = ObtenerCondicion(tcTabla, Config._oDatos._EjerOrigen);
                loParams._DicValores = dicVal;
                lbRet = Functions._TraspasarDatosEjer(loParams);
            }
            return lbRet;
        }
        private bool EmpresaMultiProd()
        {
            ObtenerEmpresasMultiProd();
            // Exact, case-sensitive match of the item's company against the cached list.
            return empList.Exists(x => x == _oDocDetalle._empresa);
        }
        /// <summary>
        /// Companies with mult_pro true in LOTES CONFIGURA. It stays null until the first
        /// EmpresaMultiProd call and is then kept for the instance's lifetime.
        /// </summary>
        List<string> empList;
        private void ObtenerEmpresasMultiProd()
        {
            // Loaded only once per instance, so later changes to CONFIGURA are not seen.
            if (empList != null)
                return;
            string lcSql = string.Empty;
            DataTable dt = new DataTable();
            Functions._SQLExec(" SELECT empresa From " + DB.SQLDatabase("LOTES", "CONFIGURA") + " WHERE mult_pro = " + DB.SQLTrue(), ref dt);
            if (dt != null)
            {
                empList = (from row in dt.AsEnumerable()
                           select Convert.ToString(row["empresa"])).ToList<string>();
            }
            else
            {
                // With no result table the list holds only an empty string, so any non-empty
                // company counts as not multi-production.
                empList = new List<string>() { "" };
            }
        }
        #endregion
    }
}
