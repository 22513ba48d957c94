/*
 * Lists pending sales quotes from the origin exercise for a selection grid and copies a chosen
 * quote into the new exercise. It follows the same flow as the order transfer: the constructor
 * fixes the table list, _ObtenerDatos fills DocDetalle rows, and _TraspasarDato copies each table
 * with a WHERE clause from ObtenerCondicion before flagging the origin header. Unlike orders, the
 * listing also takes names from PRCLIENT and adds a certification number from matching C_ALBVEN
 * rows. The table list has no CONTADO entry.
 */
using CallaBex.S50.NuevoEjercicio.Interficies;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    /// <summary>
    /// Traspaso de presupuestos de venta
    /// </summary>
    public class TipoVentasPresupuesto : TipoBaseVentas, IDatos
    {
        /// Constructor de la Clase
        public TipoVentasPresupuesto(): base()
        {
            _pantalla = brinoria.listados.Clases.Listados.Pantalla.Presupuestos;
            _clave = Config.eTipoDato.PresupuestoVenta;
            // Upper case here; ObtenerCondicion lower-cases and trims it, so it still matches case
            // "c_presuv".
            _TablaRegistro = "C_PRESUV";
            // Order matters: c_presuv is copied first, and the header flags are only set after all
            // six copies succeed. Each name needs a case in ObtenerCondicion.
            _lstTablas = new List<string> {"c_presuv", "d_presuv", "pres_adi", "entre_pr", "multica2","portes_prv" };
        }

        #region Interficie
     
        /// <summary>
        /// Obtener presupuestos para el grid de selección
        /// </summary>
        /// <param name="tdtDatos">Lista de datos a traspasas</param>
        /// <param name="tLstDetalle">Lista resultado a pintar</param>
        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            // A fresh table replaces the caller's. tLstDetalle is assigned only when tdtDatos is
            // still non-null after the query; otherwise the caller's list is left untouched.
            tdtDatos = new DataTable();

            string lcDestNumero = string.Empty;
            string lcDestJoin = string.Empty;
            string lcDestCondWhere = string.Empty;

            // Same destination filter as for orders, but against the destination C_PRESUV: quotes
            // whose empresa, numero and letra already exist there are left out.
            if (Config._Tipo == Config.eModo.Traspaso && !string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                lcDestNumero = " , max(dest.numero) as _dest_numero_aper ";
                lcDestJoin = " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "C_PRESUV") + " dest ON " +
                                " c.empresa = dest.empresa and c.numero = dest.numero and c.letra = dest.letra ";
                lcDestCondWhere = " AND " + DB._DBIsnull("dest.numero") + " ";
            }

            // The name prefers PRCLIENT, limited to rows where futuro is true and cast so that its
            // codigo compares as text with c.cliente; it falls back to CLIENTES. The C_ALBVEN join
            // matches rows with the same empresa, letra and obra, presup equal to the quote
            // number, and certific above zero. certifica_num is the largest such certific, or 0
            // when none matches. EN_USO is looked up under TIPO 'PRESUVEN' with the same exercise
            // + empresa + numero + letra key as orders.
            Functions._SQLExec(" SELECT c.empresa, c.letra as serie, c.numero as documento, max(c.fecha) as fecha " +
                            ", max(c.cliente) as cliente, max(" + DB.SQLNvl("prcli.nombre", "cli.nombre") + ") AS nombre, " +
                            " max(c.totaldoc) as importe, max(m.abrev) as abdiv, " + DB.SQLBit(DB.SQLIif("uso.CLAVE is null", "0", "1")) + " as enuso , " +
                            " max(" + DB.SQLIif("albven.certific is null", "0", "albven.certific") + ") as certifica_num " + lcDestNumero +
                            @" From " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_PRESUV") + @" c 
                     inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_PRESUV") + @" d ON c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra 
                     left join  " + Config.BaseDatos(Config._oDatos._BdOrigen, "CLIENTES") + @" cli ON c.cliente = cli.codigo 
                     left join  " + Config.BaseDatos(Config._oDatos._BdOrigen, "MONEDA") + @" m ON c.divisa = m.codigo 
                     left join  " + Config.BaseDatos(Config._oDatos._BdOrigen, "PRCLIENT") + " prcli ON c.cliente = cast(prcli.codigo as varchar) AND futuro = " + DB.SQLTrue() + @" 
                     left join  " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_ALBVEN") + @" albven ON c.empresa = albven.empresa and c.numero = albven.presup and c.letra = albven.letra and c.obra = albven.OBRA and albven.certific > 0 
                     left join  " + DB.SQLDatabase("COMUNES", "EN_USO") + " uso ON uso.TIPO = 'PRESUVEN' AND '" + Config._oDatos._EjerOrigen + @"'+ 
                                                    c.EMPRESA + c.NUMERO + c.LETRA = uso.CLAVE  
                     " + lcDestJoin + @" 
                     WHERE c.empresa != '' and c.numero !='' and c.cliente != '' and not " + DB._DBIsnull("c.fecha") + @" and 
                           c.traspasado = " + DB.SQLFalse() + " and  c.cancelado = " + DB.SQLFalse() + " and c.traspejer = " + DB.SQLFalse() + @"
                    " + lcDestCondWhere + @"
                    group by c.empresa, c.numero,  c.letra", ref tdtDatos);

            if (tdtDatos != null)
            {
                // Same mapping as for orders plus _certifica_num. The IIF in the query replaces a
                // missing certific with 0, so Convert.ToInt32 gets a value for every row.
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
                    _enuso = Convert.ToBoolean(row["enuso"]),
                    _certifica_num = Convert.ToInt32(row["certifica_num"])
                })).ToList();

                tLstDetalle = toLstDetalle;
            }
        }

        /// <summary>
        /// Lista de columnas que se pintaran en con el grid
        /// </summary>        
        /// <param name="lstColumnas"> Lista de columnas</param>
        public override void _ColumnasGrid(ref List<ColumnDetalle> lstColumnas)
        {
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
        /// As with orders, if any table copy fails the header is not marked as moved and the
        /// method returns false.
        /// </summary>
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            string lcCondicion = string.Empty;

            /* Obtenemos las tables que se traspasaran */
            Clases._Params loParams = new _Params();
            // One _Params object serves every table: _BdOrigen stays the origin exercise while
            // _Tabla and _Condicion are overwritten on each pass.
            loParams._BdOrigen = Config._oDatos._EjerOrigen;

            foreach (string lcTabla in _lstTablas)
            {
                lcCondicion = this.ObtenerCondicion(toDetalle, lcTabla);

                loParams._Tabla = lcTabla;
                loParams._Condicion = lcCondicion;

                // A false from any table ends the method before the header update, so the quote
                // stays unflagged in the origin.
                if (!CallaBex.S50.NuevoEjercicio.Clases.Functions._TraspasarDatosEjer(loParams))
                    return false;
            }

            //Actualizamos el estado de los de la tabla CABECERA
            lcCondicion = this.ObtenerCondicion(toDetalle, this._TablaRegistro);
            // Setting both flags to true takes the quote out of later listings, which require them
            // to be false; this update's outcome does not affect the returned true.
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
            string lcCondicion = string.Empty;

            // Lower-cased and trimmed so that _TablaRegistro "C_PRESUV" matches case "c_presuv".
            switch (tcTabla.ToLower().Trim())
            {
                case "c_presuv":
                case "d_presuv" :
                case "pres_adi":
                case "entre_pr":
                case "portes_prv":
                   // Quote tables keyed like the header share the empresa, numero and letra
                   // filter. There is no contado case, matching its absence from _lstTablas.
                   lcCondicion = " empresa = " + brinoria.db.DB.SQLString(toDetalle._empresa) + " AND " +
                                       "numero = " + brinoria.db.DB.SQLString(toDetalle._documento) + " AND " +
                                       "letra = " + brinoria.db.DB.SQLString(toDetalle._serie) + " ";
                    break;
                   //Tabla multica2
                case "multica2":
                   // Quote rows in MULTICA2 are selected with fichero 4, keeping them apart from
                   // the order rows, which use fichero 2.
                   lcCondicion = " empresa = " + brinoria.db.DB.SQLString(toDetalle._empresa) + " AND " +
                                      "numero = " + brinoria.db.DB.SQLString(toDetalle._documento) + " AND " +
                                      "letra = " + brinoria.db.DB.SQLString(toDetalle._serie) + " and fichero = 4 ";
                    break;
            }

            //Miss que no se ha informado y esta en debug mostramos el mensaje y generamos una condicion que siempre sera falsa
            if (System.Diagnostics.Debugger.IsAttached && string.IsNullOrWhiteSpace(lcCondicion))
            {
                Functions._MessageBox("No existe condición para la tabla  " + tcTabla, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                lcCondicion = " 1 = 0 ";
            }

            return lcCondicion;
        }

        #endregion
       
    }
}
