/*
 * Lists supplier deliveries from the origin year's ENTRE_CL table whose delivered amount is not
 * fully settled, and copies the selected ones to the destination year. _ObtenerDatos fills both
 * the grid DataTable and a matching IDocDetalle list. _TraspasarDato then takes one of those
 * entries, copies its ENTRE_CL row through Functions._TraspasarDatosEjer with the origin guid_id
 * written as guid_ori, and finally sets liquidado equal to entrega in the origin row. The
 * traspaso-mode listing joins the destination table on that same guid_ori to hide deliveries
 * already copied, so both methods depend on that column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using brinoria.listados.Clases;
using brinoria.db;
using CallaBex.S50.NuevoEjercicio.Interficies;
using System.Diagnostics;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class TipoComprasEntregaProveedor : TipoBaseVentas, Interficies.IDatos
    {

        // -- Inicializador --
        public TipoComprasEntregaProveedor()
        {

            //------ Siempre se deben de rellenar estos valores en 'todos' los tipos ------
            _pantalla = Listados.Pantalla.Proveedores; //  Pantalla de Proveedores: No se solicita por defecto en navegación

            // _clave is copied into every DocDetalle built by _ObtenerDatos, tagging each entry
            // with this document type.
            _clave = Config.eTipoDato.EntregasProveedor;  //  Se añade como Invariable                  
            _TablaRegistro = "ENTRE_CL";            // Tabla de Cabecera de Documento.

            // Only the header table is listed, so the copy loop in _TraspasarDato runs once and
            // the condition left over from it is the ENTRE_CL one.
            _lstTablas = new List<string>() { _TablaRegistro };
        }


        /// <summary>
        /// Función que devuelve el dataTable para el detalle y la lista para el detalle.
        /// </summary>
        /// <param name="tdtDatos">Datatable de datos que será asignado al datagrid de detalle de documentos.</param>
        /// <param name="tLstDetalle">Lista que será repasada para el tratamiento de procesar los traspasos.</param>
        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<Interficies.IDocDetalle> tLstDetalle)
        {

            tdtDatos = new DataTable();
            string tcAper = string.Empty;
            string tcJoin = string.Empty;
            string tcFiltro = string.Empty;

            // The destination join is added only when transferring into a named destination
            // database; in other modes every pending delivery is listed, including ones already
            // copied.
            if (Config._Tipo == Config.eModo.Traspaso && !string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                tcAper = " , dest.linia as _dest_numero_aper ";
                // Matches a destination row for the same company and supplier whose guid_ori
                // equals this row's guid_id, which is the value _TraspasarDato writes when it
                // copies a delivery.
                tcJoin = " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "ENTRE_CL") + " dest ON c.empresa = dest.empresa and c.cliente = dest.cliente " +
                         "and c.guid_id = dest.guid_ori ";
                // Keeps only origin rows with no such destination match (dest.linia null), so a
                // delivery is not offered for transfer twice.
                tcFiltro = " AND " + DB._DBIsnull("dest.linia") + " ";
            }

            // importe is the amount still pending, entrega minus liquidado with nulls taken as 0:
            // entrega 500 and liquidado 200 give 300. Rows where that difference is 0 are
            // excluded, which is why setting liquidado = entrega after a transfer removes the row
            // from later listings. enuso is 1 when EN_USO holds a MANTES entry keyed 'PROVEED|'
            // plus the supplier code. The inner join on PROVEED drops deliveries whose supplier
            // code has no supplier row.
            Functions._SQLExec(@" 
                    SELECT c.empresa, c.cliente, c.linia as documento, c.fecha as fecha , " + DB.SQLNvl("pro.nombre","''") + @" AS nombre, 
                    (" + DB.SQLNvl("c.entrega", "0") + " - " + DB.SQLNvl("c.liquidado", "0") + @" ) as importe, c.concepto as descripcion, m.abrev as abdiv, c.guid_id as guid_id, 
                       CAST(case when (uso.CLAVE is null) then (0) else (1) end AS BIT) as enuso " + tcAper + @"
                    From " + Config.BaseDatos(Config._oDatos._BdOrigen, "ENTRE_CL") + @" c 
                    inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "PROVEED") + @" pro ON c.cliente = pro.codigo   
                    left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "MONEDA") + @" m ON c.moneda = m.codigo 
                    left join " + DB.SQLDatabase("COMUNES", "EN_USO") + @" uso ON uso.TIPO = 'MANTES' AND uso.CLAVE = 'PROVEED|'+pro.codigo   
                    " + tcJoin + @"
                    WHERE c.empresa != '' and c.cliente != '' and not " + DB._DBIsnull("c.fecha") + @" and
                          (" + DB.SQLNvl("c.entrega", "0") + " - " + DB.SQLNvl("c.liquidado", "0") + @" ) != 0     
                    " + tcFiltro, ref tdtDatos);

            // When the query yields no table, tLstDetalle keeps whatever the caller passed in.
            if (tdtDatos != null)
            {
                // Each row becomes one detail entry; fecha is converted without a null check,
                // which relies on the WHERE clause excluding rows with a null date.
                List<IDocDetalle> _listDetalle = (from row in tdtDatos.AsEnumerable()
                                                  select new DocDetalle
                                                  {
                                                      // _clavedoc joins company, supplier and delivery
                                                      // line with '|', the same shape
                                                      // _ObtenerClaveRegistro returns.
                                                      _clave = _clave,
                                                      _clavedoc = Convert.ToString(row["empresa"]) + "|" + Convert.ToString(row["cliente"]) + "|" + Convert.ToString(row["documento"]),
                                                      _sel = false,
                                                      _empresa = Convert.ToString(row["empresa"]),
                                                      _fecha = Convert.ToDateTime(row["fecha"]),
                                                      _proveedor = Convert.ToString(row["cliente"]),
                                                      _nombre = Convert.ToString(row["nombre"]),
                                                      _documento = Convert.ToString(row["documento"]),
                                                      _importe = Convert.ToDecimal(row["importe"]),
                                                      _divisa = Convert.ToString(row["abdiv"]),
                                                      _enuso = Convert.ToBoolean(row["enuso"]),
                                                      _descripcion = Convert.ToString(row["descripcion"]),
                                                      _guid_id = Convert.ToString(row["guid_id"])
                                                  }).ToList<Interficies.IDocDetalle>();
                tLstDetalle = _listDetalle;
            }
        }

        /// <summary>
        /// Columns are given as field name, header text and display position; only descripcion gets
        /// its own header, 'Concepto', and enuso is placed at position 9, after importe at 7.
        /// </summary>
        public override void _ColumnasGrid(ref List<ColumnDetalle> lstColumnas)
        {
            lstColumnas = new List<ColumnDetalle>();
            lstColumnas.Add(new ColumnDetalle("sel", "", 0));
            lstColumnas.Add(new ColumnDetalle("empresa", "", 1));
            lstColumnas.Add(new ColumnDetalle("fecha", "", 2));
            lstColumnas.Add(new ColumnDetalle("proveedor", "", 3));
            lstColumnas.Add(new ColumnDetalle("nombre", "", 4));
            lstColumnas.Add(new ColumnDetalle("descripcion", "Concepto", 5));

            lstColumnas.Add(new ColumnDetalle("divisa", "", 6));

            lstColumnas.Add(new ColumnDetalle("importe", "", 7));
            lstColumnas.Add(new ColumnDetalle("enuso", "", 9));
        }


        /// <summary>
        /// Opens the suppliers screen for the entry's supplier code rather than for the delivery
        /// itself; nothing happens when that code is blank.
        /// </summary>
        public override void _NavegarDocumento(IDocDetalle toDetalle)
        {
            var lcDocumento = toDetalle._proveedor;
            if (!string.IsNullOrWhiteSpace(lcDocumento))
            {
                Config._NavegarDocumentoEjer(_pantalla, new List<string> { lcDocumento });
            }
        }

        /// <summary>
        /// Función que traspasa las entregas de proveedores de un ejercicio a otro.
        /// </summary>
        /// <param name="toDetalle"></param>
        /// <returns></returns>
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            string leCondicion = string.Empty;
            int linea = 0;
            Dictionary<string, string> _dicCampos = null;

            // One parameter object is reused for every table; only the table, condition and extra
            // values are set per iteration.
            _Params _P = new _Params();
            // The copy is parameterised with the origin year value _EjerOrigen, whereas the
            // listing and the final UPDATE build table names from _BdOrigen.
            _P._BdOrigen = Config._oDatos._EjerOrigen;

            foreach (string lctabla in _lstTablas)
            {

                leCondicion = ObtenerCondicion(toDetalle, lctabla);
                // The line number from _ObtenerMaxLineaEntrega is passed to the copy as the linia
                // value for the destination row.
                linea = _ObtenerMaxLineaEntrega(toDetalle);

                _dicCampos=new Dictionary<string,string>();
                // guid_ori links the destination row back to its source; the listing's destination
                // join relies on it.
                _dicCampos.Add("guid_ori", toDetalle._guid_id);
                _dicCampos.Add("linia", Convert.ToString(linea));
                _P._Tabla = lctabla;
                _P._Condicion = leCondicion;
                _P._DicValores = _dicCampos;
                // A failed copy returns false at once, and the origin row is then not marked as
                // settled.
                if (!Functions._TraspasarDatosEjer(_P)) return false;
            }
            // Runs only after every copy succeeded; setting liquidado to entrega brings the
            // pending amount to zero, so the delivery no longer qualifies for the listing. The
            // result of this UPDATE is not checked and the method returns true.
            Functions._SQLExec(@"
                     UPDATE " + Config.BaseDatos(Config._oDatos._BdOrigen, _TablaRegistro) + @"
                         SET liquidado = entrega
                         WHERE " + leCondicion);
            return true;
        }
        /// <summary>
        /// Función que devuelve la clave a insertar en la lista en uso.
        /// </summary>
        /// <param name="toDetalle"></param>
        /// <returns></returns>
        public override string _ObtenerClaveRegistro(IDocDetalle toDetalle)
        {
            // Gives 'empresa|proveedor|documento', matching the _clavedoc built in _ObtenerDatos;
            // a null entry yields an empty key.
            if (toDetalle != null)
                return toDetalle._empresa + "|" + toDetalle._proveedor + "|" + toDetalle._documento;
            else
                return "";
        }



        /// <summary>
        /// Se obtiene la condición. Lo normal sería devolver la condición. Aunque en ocasiones como en el caso de
        /// la tabla de numeración se hace un procedimiento de obtención de fecha.
        /// </summary>
        /// <param name="toDetalle"></param>
        /// <param name="tcTabla"></param>
        /// <returns></returns>
        private string ObtenerCondicion(IDocDetalle toDetalle, string tcTabla)
        {
            string leCondicion = string.Empty;

            // The table name is compared lower-cased and trimmed, so 'ENTRE_CL' from _lstTablas
            // matches the case below.
            switch (tcTabla.ToLower().Trim())
            {
                case "entre_cl":
                    // Selects the single origin delivery by company, supplier (column cliente) and
                    // line number.
                    leCondicion = " empresa = " + DB.SQLString(toDetalle._empresa, 0, ' ', false) + " AND cliente = " + DB.SQLString(toDetalle._proveedor, 0, ' ', false) +
                                                                                                        " AND linia = " + DB.SQLString(toDetalle._documento, 0, ' ', false) + " ";
                    break;
            }

            // For any other table the condition stays empty; under a debugger this is reported and
            // replaced by '1 = 0', which matches no rows, while outside a debugger the empty
            // string is returned.
            if (Debugger.IsAttached && string.IsNullOrWhiteSpace(leCondicion))
            {
                Functions._MessageBox("No existe condición para la tabla  " + tcTabla);
                leCondicion = " 1 = 0 ";
            }
            return leCondicion;
        }


        /// <summary>
        /// Reads the delivery line number from _documento: '12' gives true with tnLinea 12, while a
        /// blank or non-integer value such as 'A1' gives false with tnLinea 0.
        /// </summary>
        private bool ObtenerLineaEntrega(IDocDetalle toDetalle, ref int tnLinea)
        {
            bool result = false;
            tnLinea = 0;
            if (!string.IsNullOrWhiteSpace(toDetalle._documento))
            {
                result = int.TryParse(toDetalle._documento, out tnLinea);
            }
            return result;
        }
    }
}
