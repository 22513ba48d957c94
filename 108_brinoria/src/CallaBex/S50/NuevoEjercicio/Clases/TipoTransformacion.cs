/*
 * Lists pending transformation documents from the origin database and copies each selected one
 * into the destination exercise, together with its detail, serial and production-part rows, then
 * flags it as transferred. _ObtenerDatos queries the origin headers into a DataTable and maps each
 * row to a DocDetalle for the grid, whose columns _ColumnasGrid defines. _TraspasarDato stores the
 * chosen row in _oDocDetalle. For every name in _lstTablas it asks ObtenerCondicion for a WHERE
 * clause keyed on that row's company and number, then calls Functions._TraspasarDatosEjer.
 * ObtenerCondicion reads _oDocDetalle, so it must only run after _TraspasarDato has set it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CallaBex.S50.NuevoEjercicio.Interficies;
using System.Data;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    /// <summary>
    /// Tipo Transformacion
    /// </summary>
    public class TipoTransformacion : TipoBaseCompras, IDatos
    {
        /// <summary>
        /// Row currently being transferred; set at the start of _TraspasarDato and read by
        /// ObtenerCondicion to build every WHERE clause.
        /// </summary>
        IDocDetalle _oDocDetalle;

        /// <summary>
        ///     Initializes new instance of the <see cref="TipoTransformacion"/> class.
        /// </summary>
        public TipoTransformacion()
        {
            _pantalla = brinoria.listados.Clases.Listados.Pantalla.Transformacion;
            _clave = Config.eTipoDato.Transform;
            _TablaRegistro = "C_TRANS";
            // Copy order used by _TraspasarDato: header and detail first, then serial tables, then
            // production parts; ObtenerCondicion has a case for each of these six names.
            _lstTablas = new List<string> { "c_trans", "d_trans", "transer", "transser", "d_partes", "c_partes" };
        }

        /// <summary>
        /// Saca los datos comunes en cada tipo, tabla para dar salida  y
        /// lista de detalle que se mostrara en el grid
        /// </summary>
        /// <param name="tdtDatos"></param>
        /// <param name="tLstDetalle"></param>
        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<CallaBex.S50.NuevoEjercicio.Interficies.IDocDetalle> tLstDetalle)
        {
            tdtDatos = new System.Data.DataTable();
            String lcocplumnaApertura = string.Empty;
            String lcfromApertura = string.Empty;
            string lcNoPartesProduccion = string.Empty;

            // Destination joins are added only when transferring and a destination database is
            // set; otherwise lcocplumnaApertura and lcfromApertura stay empty and no destination
            // lookup is made.
            if (Config._Tipo == Config.eModo.Traspaso && !string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                lcocplumnaApertura = ", max(dest.numero) as _dest_numero_aper ";
                // p picks production parts linked to the detail line as albaran with TIPO_ALB 2;
                // dest and pdest then look up the same header number and the same part number in
                // the destination database.
                lcfromApertura = " left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "d_partes") + " p ON d.empresa = p.empresa and d.NUMERO = p.albaran and p.TIPO_ALB = 2 ";
                lcfromApertura += " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "C_TRANS") + " dest ON c.empresa = dest.empresa and c.numero = dest.numero ";
                lcfromApertura += " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "c_partes") + " pdest on p.EMPRESA = pdest.EMPRESA and p.NUMERO = pdest.NUMERO ";
                // Adds filters built by DB._DBIsnull on dest.numero and pdest.NUMERO, so whether a
                // row is listed depends on those destination lookups.
                lcNoPartesProduccion = " AND " + brinoria.db.DB._DBIsnull("dest.numero") + " AND " + brinoria.db.DB._DBIsnull("pdest.NUMERO");
            }

            // When the global wl_ProTran is false, 1 = 2 makes the WHERE always false, so the grid
            // comes back empty and nothing is offered for transfer.
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_ProTran"))) //Sin control de producción con partes de producción no se traspasan los documentos
                lcNoPartesProduccion += " AND 1 = 2 ";

            // Joining D_TRANS and d_partes yields one row per detail line, so the query groups by
            // company and number and takes max of each header column; a header with three detail
            // lines comes back as one row. Only headers with acabado and traspasado both false are
            // listed.
            Functions._SQLExec(" SELECT c.empresa, c.numero as documento, max(c.fecha) as fecha, max(c.articulo) as articulo, max(art.nombre) as nombre, max(c.salida) as unidades " + lcocplumnaApertura +
                                " From " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_TRANS") + " c " +
                                 " left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_TRANS") + " d ON c.empresa = d.empresa and c.numero = d.numero " +
                                 " " + lcfromApertura +
                                " left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "ARTICULO") + " art ON c.articulo = art.codigo " +
                             " WHERE c.empresa != '' and c.numero !=''" +
                             " and c.acabado = " + brinoria.db.DB.SQLFalse() +
                             " and c.traspasado = " + brinoria.db.DB.SQLFalse() +
                             "  " + lcNoPartesProduccion +
                             " group by c.empresa, c.numero", ref tdtDatos);



            // If the query leaves tdtDatos null, tLstDetalle keeps whatever list the caller passed
            // in.
            if (tdtDatos != null)
            {
                // Each row gets _clavedoc as company and number joined by a pipe, e.g. empresa 01
                // and documento 000123 give "01|000123", the same format _ObtenerClaveRegistro
                // returns; rows start unselected.
                List<IDocDetalle> llstDetalle = tdtDatos.AsEnumerable().Select(row => new DocDetalle
                {
                    _clave = this._clave,
                    _clavedoc = Convert.ToString(row["empresa"]) + "|" + Convert.ToString(row["documento"]),
                    _sel = false,
                    _empresa = Convert.ToString(row["empresa"]),
                    _documento = Convert.ToString(row["documento"]),
                    _fecha = Convert.ToDateTime(row["fecha"]),
                    _articulo = Convert.ToString(row["articulo"]),
                    _descripcion = Convert.ToString(row["nombre"]),
                    _unidades = Convert.ToDecimal(row["unidades"]),
                }).ToList<IDocDetalle>();

                tLstDetalle = llstDetalle;
            }

        }

        /// <summary>
        /// Abre el documento con F11 dependiendo del tipo a navegar
        /// </summary>
        /// <param name="toDetalle"></param>
        public override void _NavegarDocumento(IDocDetalle toDetalle)
        {
            String lcEmpresa = toDetalle._empresa;
            String lcDocumento = toDetalle._documento;

            // Navigation is skipped when company or number is blank; only the document number is
            // handed to _Navegar, along with the screen set in the constructor.
            if (!String.IsNullOrWhiteSpace(lcEmpresa) && !String.IsNullOrWhiteSpace(lcDocumento))
            {
                brinoria.listados.Clases.Listados oListados = new brinoria.listados.Clases.Listados();
                oListados._Navegar(this._pantalla, new List<string>() { lcDocumento }, null);
            }

        }

        /// <summary>
        /// Trapasa el dato
        /// </summary>
        /// <param name="toDetalle"></param>
        public override Boolean _TraspasarDato(IDocDetalle toDetalle)
        {
            String lcSql = String.Empty;
            // Must be assigned before any ObtenerCondicion call, since every condition is built
            // from this row's company and number.
            this._oDocDetalle = toDetalle;
            _Params oParams = new _Params();
            // The copy source is the origin exercise; oParams is reused across the loop, with only
            // _Tabla and _Condicion changing per table.
            oParams._BdOrigen = Config._oDatos._EjerOrigen;

            //************************************************************************************
            //  Datos detalle
            foreach (String item in _lstTablas)
            {
                lcSql = this.ObtenerCondicion(item);

                oParams._Tabla = item;
                oParams._Condicion = lcSql;
                // The first failing table stops the transfer with false; tables already copied
                // stay copied and the header is not flagged as transferred.
                if (!Functions._TraspasarDatosEjer(oParams))
                    return false;
            }
            //************************************************************************************
            //  Datos cabecera

            lcSql = this.ObtenerCondicion(_TablaRegistro);
            // Marks the origin header as transferred so the _ObtenerDatos query no longer lists
            // it.
            Functions._SQLExec("UPDATE " + Config.BaseDatos(Config._oDatos._BdOrigen, _TablaRegistro) +
                                " SET traspasado = " + brinoria.db.DB.SQLTrue() +
                                " WHERE " + lcSql);

            // Flags unflagged origin part headers linked to this document through d_partes in the
            // GESTION database with tipo_alb 2. Parts that also appear on d_partes rows of any
            // other tipo_alb are left out.
            Functions._SQLExec(" UPDATE " + Config.BaseDatos(Config._oDatos._BdOrigen, "c_partes") + " SET traspasado = " + brinoria.db.DB.SQLTrue() +
                                          " WHERE empresa = " + brinoria.db.DB.SQLString(_oDocDetalle._empresa) + " AND traspasado = 0 " +
                                          " AND numero in (SELECT NUMERO FROM " + brinoria.db.DB.SQLDatabase("GESTION", "d_partes") +
                                                       " WHERE empresa = " + brinoria.db.DB.SQLString(_oDocDetalle._empresa) +
                                                       " AND albaran  = " + brinoria.db.DB.SQLString(_oDocDetalle._documento) +
                                                       " AND tipo_alb = 2 ) " +
                                           " AND numero not in (SELECT NUMERO FROM " + Config.BaseDatos(Config._oDatos._BdOrigen, "d_partes") +
                                                       " WHERE empresa = " + brinoria.db.DB.SQLString(_oDocDetalle._empresa) +
                                                       " AND tipo_alb != 2 ) ");


            // Reached only when every table copy in the loop succeeded.
            return true;
        }

        /// <summary>
        /// Crea an¡ la lista de columnas a retorna
        /// Luego se retornaran los datos de la lista que retorne aquí
        /// </summary>
        /// <param name="lstColumnas"></param>
        public override void _ColumnasGrid(ref List<CallaBex.S50.NuevoEjercicio.Interficies.ColumnDetalle> lstColumnas)
        {
            // Replaces the caller's list with a new one holding six grid columns, named after the
            // fields _ObtenerDatos fills for each row.
            lstColumnas = new List<ColumnDetalle>();

            lstColumnas.Add(new ColumnDetalle("empresa"));
            lstColumnas.Add(new ColumnDetalle("documento"));
            lstColumnas.Add(new ColumnDetalle("fecha"));
            lstColumnas.Add(new ColumnDetalle("articulo"));
            lstColumnas.Add(new ColumnDetalle("descripcion"));
            lstColumnas.Add(new ColumnDetalle("unidades"));
        }

        /// <summary>
        /// Retorna clave
        /// </summary>
        /// <param name="toDetalle"></param>
        /// <returns></returns>
        public override String _ObtenerClaveRegistro(IDocDetalle toDetalle)
        {
            // Null gives an empty key; otherwise the key matches the _clavedoc built in
            // _ObtenerDatos, e.g. "01|000123".
            if (toDetalle != null)
                return toDetalle._empresa + "|" + toDetalle._documento;
            return "";
        }


        #region Metodos privados
        /// <summary>
        /// Retorna la cadena del WHERE con la clave teniendo en cuenta la fecha de
        /// inicio de ejercicio y los usuarios que no usan permisos
        /// </summary>
        /// <returns></returns>
        String ObtenerCondicion(String tcTabla, String tcPeriodo = "")
        {
            String lcSql = String.Empty;

            // Table names are compared lowercased and trimmed, so "C_TRANS" from _TablaRegistro
            // matches the c_trans case.
            switch (tcTabla.ToLower().Trim())
            {
                case "c_trans":
                case "d_trans":
                    lcSql = " empresa = " + brinoria.db.DB.SQLString(_oDocDetalle._empresa) +
                    " AND numero  = " + brinoria.db.DB.SQLString(_oDocDetalle._documento) + " ";
                    break;

                // Serial tables link to the transformation by albaran rather than numero.
                case "transer":
                case "transser":
                    lcSql = " empresa = " + brinoria.db.DB.SQLString(_oDocDetalle._empresa) +
                    " AND albaran  = " + brinoria.db.DB.SQLString(_oDocDetalle._documento) + " ";
                    break;
                // Only parts of tipo_alb 2 belong to transformations, matching the join used in
                // _ObtenerDatos.
                case "d_partes":
                    lcSql = " empresa = " + brinoria.db.DB.SQLString(_oDocDetalle._empresa) +
                     " AND albaran  = " + brinoria.db.DB.SQLString(_oDocDetalle._documento) +
                     " AND tipo_alb = 2 ";
                    break;
                // Selects unflagged part headers referenced by this document's tipo_alb 2 part
                // lines in GESTION. Numbers already in the destination C_PARTES for the company
                // are excluded, so part headers already present there are not copied again.
                case "c_partes":
                    lcSql = " empresa = " + brinoria.db.DB.SQLString(_oDocDetalle._empresa) +
                    " AND traspasado = 0 " +
                    " AND numero in (SELECT NUMERO FROM " + brinoria.db.DB.SQLDatabase("GESTION", "d_partes") +
                                                " WHERE empresa = " + brinoria.db.DB.SQLString(_oDocDetalle._empresa) +
                                                " AND albaran  = " + brinoria.db.DB.SQLString(_oDocDetalle._documento) +
                                                " AND tipo_alb = 2 ) " +
                    " AND numero not in (SELECT numero FROM " + Config.BaseDatos(Config._oDatos._BdDestino, "C_PARTES") +
                                " WHERE empresa = " + brinoria.db.DB.SQLString(_oDocDetalle._empresa) + " ) ";
                    break;
                // An unknown table name leaves lcSql empty.
                default:
                    break;
            }

            // Only with a debugger attached is an empty condition reported and replaced; otherwise
            // the empty string is returned as is.
            if (System.Diagnostics.Debugger.IsAttached)
                if (String.IsNullOrWhiteSpace(lcSql))
                {
                    Functions._MessageBox("No existe condición para la tabla  " + tcTabla, "",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    // 1 = 0 matches no rows, so the caller's statement affects nothing for that
                    // table.
                    lcSql = " 1 = 0 ";
                }

            return lcSql;
        }

        /// <summary>
        /// Traspasa los datos de la tabla de lotes si aún no existen en el ejercicio destino
        /// </summary>
        /// <returns></returns>
        Boolean TraspasarMultiProdTabla(String tcTabla)
        {
            Boolean lbOk = true;
            String lcWhere = String.Empty;
            DataTable ldtDatos = new DataTable();


            _Params oParams = new _Params();
            Dictionary<String, String> ldicValores = new Dictionary<string, string>();
            // Both sides of the copy point at the LOTES database rather than the configured origin
            // and destination.
            oParams._BdOrigen = "LOTES";
            oParams._BdDestino = "LOTES";
            // PERIODO is sent to the copy through _DicValores with the destination exercise as its
            // value.
            ldicValores.Add("PERIODO", Config._oDatos._EjerDestino);
            // Built from the current _oDocDetalle, so tcTabla must be one of the names
            // ObtenerCondicion handles and _TraspasarDato must have set the row first.
            lcWhere = this.ObtenerCondicion(tcTabla, Config._oDatos._EjerDestino);
            Functions._SQLExec(" SELECT empresa From " + brinoria.db.DB.SQLDatabase("LOTES", tcTabla) +
                                 " WHERE " + lcWhere, ref ldtDatos);

            // Copies only when the existence check returned a table with no rows; a null table
            // leaves lbOk true without copying.
            if (ldtDatos != null && ldtDatos.Rows.Count == 0)
            {
                oParams._Tabla = tcTabla;
                oParams._Condicion = this.ObtenerCondicion(tcTabla, Config._oDatos._EjerOrigen);
                oParams._DicValores = ldicValores;
                // The copy's result becomes the return value; when the rows already exist, true is
                // returned without copying.
                lbOk = Functions._TraspasarDatosEjer(oParams);
            }
            return lbOk;
        }
        #endregion
    }
}
