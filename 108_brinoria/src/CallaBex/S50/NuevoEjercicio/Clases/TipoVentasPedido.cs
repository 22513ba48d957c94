/*
 * Lists pending sales orders from the origin exercise for a selection grid and copies a chosen
 * order, table by table, into the new exercise. The constructor fixes the table list and the
 * header table. _ObtenerDatos builds DocDetalle rows whose empresa, documento and serie later feed
 * ObtenerCondicion, which _TraspasarDato calls once per table to build the WHERE clause for each
 * copy. After every copy succeeds, the origin header gets traspasado and traspejer set to true.
 * _ObtenerDatos filters on those same flags, so a moved order drops out of the next listing.
 */
using Microsoft.Win32;
using CallaBex.S50.NuevoEjercicio.Interficies;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    /// <summary>
    /// Traspaso de pedidos de venta
    /// </summary>
    public class TipoVentasPedido : TipoBaseVentas, IDatos
    {
        /// Constructor de la Clase
        public TipoVentasPedido(): base()
        {
            _pantalla = brinoria.listados.Clases.Listados.Pantalla.Pediven;
            // _clave is also stamped on every DocDetalle row that _ObtenerDatos builds.
            _clave = Config.eTipoDato.PedidoVenta;
            // _TablaRegistro is upper case while ObtenerCondicion's cases are lower case; the
            // switch lower-cases and trims its input, so "C_PEDIVE" still finds the header
            // condition.
            _TablaRegistro = "C_PEDIVE";
            // _TraspasarDato copies these tables in this order, header first. Every name here
            // needs a case in ObtenerCondicion; otherwise the copy gets " 1 = 0 " under a debugger
            // and an empty condition without one.
            _lstTablas = new List<string> {"c_pedive", "d_pedive", "pedv_adi", "entre_pv", "multica2", "contado", "portes_pdv"};
        }

        #region Interficie
     
        /// <summary>
        /// Obtener pedidos para el grid de selección
        /// </summary>
        /// <param name="tdtDatos">Lista de datos a traspasas</param>
        /// <param name="tLstDetalle">Lista resultado a pintar</param>
        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            // A fresh table replaces whatever the caller passed in. tLstDetalle is only assigned
            // when tdtDatos is still non-null after the query; otherwise the caller's list stays
            // as it was.
            tdtDatos = new DataTable();
            string lcDestNumero = string.Empty;
            string lcDestJoin = string.Empty;
            string lcDestCondWhere = string.Empty;

            // The destination check is added only in Traspaso mode with a destination database
            // set. Otherwise the three fragments stay empty and every pending order is listed
            // without looking at the destination.
            if (Config._Tipo == Config.eModo.Traspaso && !string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                lcDestNumero = " , max(dest.numero) as _dest_numero_aper ";
                // Left-joining the destination header on empresa, numero and letra, then keeping
                // only rows where dest.numero is null, hides orders whose key already exists in
                // the destination, so the same order is not offered twice.
                lcDestJoin = " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "C_PEDIVE") + " dest ON " +
                                " c.empresa = dest.empresa and c.numero = dest.numero and c.letra = dest.letra ";
                lcDestCondWhere = " AND " + DB._DBIsnull("dest.numero") + " ";
            }

            // The inner join to D_PEDIVE drops headers without lines and repeats each header once
            // per line, hence the group by on the key and max() over the header columns. The name
            // comes from the CONTADO row with Tipo 2 when there is one, else from CLIENTES. enuso
            // is 1 when EN_USO holds a PEDIVEN entry whose CLAVE equals origin exercise + empresa
            // + numero + letra. Rows need non-empty empresa, numero and cliente, a non-null fecha,
            // and all three flags false.
            Functions._SQLExec(" SELECT c.empresa, c.letra as serie, c.numero as documento, max(c.fecha) as fecha " +
                            ", max(c.cliente) as cliente, max(" + DB.SQLNvl("con.nombre", "cli.nombre") + ") AS nombre, " +
                            " max(c.totaldoc) as importe, max(m.abrev) as abdiv, " + DB.SQLBit(DB.SQLIif("uso.CLAVE is null", "0", "1")) + " as enuso " + lcDestNumero +
                            " From " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_PEDIVE") + " c " +
                            " inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_PEDIVE") + " d ON " +
                            " c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra " +
                            " left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "CLIENTES") + " cli ON " +
                            " c.cliente = cli.codigo " +
                            " left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "MONEDA") + " m ON " +
                            " c.divisa = m.codigo " +
                            " left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "CONTADO") + " con ON " +
                            " c.EMPRESA = con.empresa AND c.NUMERO = con.Numero AND c.LETRA = con.Letra AND con.Tipo = 2 " +
                            " left join " + DB.SQLDatabase("COMUNES", "EN_USO") + " uso ON uso.TIPO = 'PEDIVEN' AND '" + Config._oDatos._EjerOrigen + "'+ " +
                                                    "c.EMPRESA + c.NUMERO + c.LETRA = uso.CLAVE " + lcDestJoin +
                            " WHERE c.empresa != '' and c.numero !='' and c.cliente != '' and not " + DB._DBIsnull("c.fecha") + " and " +
                                  "       c.traspasado = " + DB.SQLFalse() + " and  c.cancelado = " + DB.SQLFalse() + " and c.traspejer = " + DB.SQLFalse() + " " + lcDestCondWhere +
                                  "   group by c.empresa, c.numero,  c.letra", ref tdtDatos);

            if (tdtDatos != null) 
            {
                // _clavedoc joins empresa, documento and serie with '|'; empresa "01", documento
                // "123", serie "A" gives "01|123|A". _sel starts false, so no row is preselected.
                // fecha can be converted directly because the WHERE clause excludes null dates.
                List<IDocDetalle> toLstDetalle = new List<IDocDetalle>(tdtDatos.AsEnumerable().Select(row =>
                    new DocDetalle
                    {
                        _clave = _clave,
                        _clavedoc = Convert.ToString(row["empresa"]) + '|' + Convert.ToString(row["documento"]) + '|' + Convert.ToString(row["serie"]), 
                        _sel = false,
                        _empresa = Convert.ToString(row["empresa"]),
                        _serie = Convert.ToString(row["serie"]),
                        _documento = Convert.ToString(row["documento"]),
                        _fecha = Convert.ToDateTime(row["fecha"]),
                        _cliente = Convert.ToString(row["cliente"]),
                        _nombre = Convert.ToString(row["nombre"]),
                        _importe = Convert.ToDecimal(row["importe"]),
                        _divisa = Convert.ToString(row["abdiv"]),
                        _enuso = Convert.ToBoolean(row["enuso"])
                    })).ToList();

                tLstDetalle = toLstDetalle;
            }
        }

        /// <summary>
        /// Lista de columnas que se pintaran en con el grid
        /// </summary>
        /// <param name="lstColumnas">Lista de columnas</param>
        public override void _ColumnasGrid(ref List<ColumnDetalle> lstColumnas)
        {
            // This hands back the inherited _lstColumnas list object itself, so changes the caller
            // makes to it also change this instance's columns.
            lstColumnas = _lstColumnas;
        }

        /// <summary>
        /// Navegas al documento
        /// </summary>
        /// <param name="toDetalle">Detalle de la fila que ha clicado</param>
        public override void _NavegarDocumento(IDocDetalle toDetalle)
        {
            base._NavegarDocumento(toDetalle);
        }

        /// <summary>
        /// Copies one selected order across every table in _lstTablas, then flags its origin
        /// header. It returns false at the first table whose copy fails; in that case the header
        /// flags stay unchanged, and tables earlier in the list are not revisited here.
        /// </summary>
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            string lcCondicion = string.Empty;

            /* Obtenemos las tables que se traspasaran */
            Clases._Params loParams = new _Params();
            // The same _Params instance serves every table. Only _Tabla and _Condicion change per
            // pass, while _BdOrigen holds the origin exercise throughout.
            loParams._BdOrigen = Config._oDatos._EjerOrigen;

            foreach (string lcTabla in _lstTablas)
            {
                lcCondicion = this.ObtenerCondicion(toDetalle, lcTabla);

                loParams._Tabla = lcTabla;
                loParams._Condicion = lcCondicion;

                if (!CallaBex.S50.NuevoEjercicio.Clases.Functions._TraspasarDatosEjer(loParams))
                {
                    return false;
                }
            }

            //Actualizamos el estado de los de la tabla CABECERA
            lcCondicion = this.ObtenerCondicion(toDetalle, this._TablaRegistro);
            // Setting traspasado and traspejer to true removes the order from later _ObtenerDatos
            // results, which require both to be false. This runs only after every table copy
            // returned true, and its outcome does not change the true returned below.
            Functions._SQLExec("UPDATE " + Config.BaseDatos(Config._oDatos._BdOrigen, this._TablaRegistro) +
                         " SET traspasado = " + brinoria.db.DB.SQLTrue() + ", traspejer = " + brinoria.db.DB.SQLTrue() +
                         " WHERE " + lcCondicion);

            return true;
        }

        /// <summary>
        /// Devuelve la condicion de filtrado para una tabla en concreto
        /// </summary>
        /// <param name="toDetalle">Detalle con la fila seleccionada</param>
        /// <param name="tcTabla">Tabla sobre la que obtener la condicion</param>
        private string ObtenerCondicion(IDocDetalle toDetalle, string tcTabla)
        {
            // Starts empty, so a table name with no matching case leaves the switch with no
            // condition.
            string lcCondicion = string.Empty;

            // Lower-casing and trimming lets names such as "C_PEDIVE" from _TablaRegistro match
            // these lower-case labels.
            switch (tcTabla.ToLower().Trim())
            {
                case "c_pedive":
                case "d_pedive" :
                case "pedv_adi":
                case "entre_pv":
                case "portes_pdv":
                   // Tables keyed like the header are filtered on empresa, numero and letra from
                   // the selected row, with each value passed through DB.SQLString.
                   lcCondicion = " empresa = " + brinoria.db.DB.SQLString(toDetalle._empresa) + " AND " +
                                       "numero = " + brinoria.db.DB.SQLString(toDetalle._documento) + " AND " +
                                       "letra = " + brinoria.db.DB.SQLString(toDetalle._serie) + " ";
                    break;
                    //Tabla contado
                case "contado":
                   // CONTADO rows are also narrowed to tipo 2, the same value the selection query
                   // joins on when it takes the customer name.
                   lcCondicion = " empresa = " + brinoria.db.DB.SQLString(toDetalle._empresa) + " AND " +
                                       "numero = " + brinoria.db.DB.SQLString(toDetalle._documento) + " AND " +
                                       "letra = " + brinoria.db.DB.SQLString(toDetalle._serie) + " and tipo = 2 ";
                    break;


                   //Tabla multica2
                case "multica2":
                   // MULTICA2 rows are also narrowed to fichero 2; the quote transfer uses fichero
                   // 4 on the same table.
                   lcCondicion = " empresa = " + brinoria.db.DB.SQLString(toDetalle._empresa) + " AND " +
                                      "numero = " + brinoria.db.DB.SQLString(toDetalle._documento) + " AND " +
                                      "letra = " + brinoria.db.DB.SQLString(toDetalle._serie) + " and fichero = 2 ";
                    break;
            }

            //Miss que no se ha informado y esta en debug mostramos el mensaje y generamos una condicion que siempre sera falsa
            if (System.Diagnostics.Debugger.IsAttached && string.IsNullOrWhiteSpace(lcCondicion))
            {
                Functions._MessageBox("No existe condición para la tabla  " + tcTabla, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                lcCondicion = " 1 = 0 ";
            }

            return lcCondicion;
        }

        #endregion
       
    }
}
