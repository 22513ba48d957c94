/*
 * Lists purchase orders still pending transfer to the new year and moves each selected order, with
 * its lines and multi-reference rows, into the target year. _ObtenerDatos reads one summary row
 * per company and order number from the origin database and turns each row into a detail entry.
 * _TraspasarDato copies the tables in _lstTablas in order, with ObtenerCondicion giving each WHERE
 * clause. It then flags the origin header as transferred. Those flag columns are the ones the
 * listing query filters on, so a flagged order no longer appears on the next load.
 */
using brinoria.db;
using brinoria.listados.Clases;
using CallaBex.S50.NuevoEjercicio.Interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DB = brinoria.db.DB;
using Config = CallaBex.S50.NuevoEjercicio.Config;
using DE2A = CallaBex.S50.NuevoEjercicio.Clases;
using static brinoria.db.DB;
using static CallaBex.S50.NuevoEjercicio.Config;



//.............................................

//           Compras - Pedidos

//.............................................
namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class TipoComprasPedido : TipoBaseCompras, IDatos
    {
        #region Constructor

        public TipoComprasPedido()
        {
            _pantalla = Listados.Pantalla.Pedicom;
            _clave = eTipoDato.PedidoCompra;
            _TablaRegistro = "C_PEDICO";

            // Copy order used by _TraspasarDato: header, then lines, then multi-reference rows.
            // Each name needs a case in ObtenerCondicion.
            _lstTablas = new List<string> { "c_pedico", "d_pedico", "multica3" };
        }

        #endregion


        #region Métodos

        /// <summary>
        /// Metodo que retorna la lista de datos, debe de ser publico ya que el formulario llama a este metodo
        /// </summary>
        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            tdtDatos = new DataTable();

            // These fragments stay empty outside transfer mode, so the query then lists pending
            // orders whether or not they already exist in the target.
            string lcSQLAperturaMas = string.Empty;
            string lcSQLinnerAperturaMas = string.Empty;
            string lcSQLWhereAperturaMas = string.Empty;
            // In transfer mode with a target database set, the query left-joins the target's
            // C_PEDICO on company, supplier and number. It keeps only orders whose number is
            // missing there, so an order already present in the target year is not offered again.
            if (Config._Tipo == CallaBex.S50.NuevoEjercicio.Config.eModo.Traspaso && !string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                lcSQLAperturaMas = " , max(dest.numero) as _dest_numero_aper ";

                lcSQLinnerAperturaMas = " left join " + CallaBex.S50.NuevoEjercicio.Config.BaseDatos(Config._oDatos._BdDestino, "C_PEDICO") + " dest ON c.empresa = dest.empresa and c.proveedor = dest.proveedor and c.numero = dest.numero ";
                lcSQLWhereAperturaMas = " AND " + _DBIsnull("dest.numero") + " "; // Ser pasan mirando que no exista el número del documento en el ejercicio de destino
            }

            // The inner join with D_PEDICO leaves out orders that have no lines and repeats the
            // header once per line; hence the grouping by company and number, with MAX over the
            // header columns. enuso is 1 when COMUNES.EN_USO holds a PEDICOM key made of the
            // origin year code followed by company and number; for example, year code "E1",
            // company "01" and number "55" give "E10155". Only orders with company, number,
            // supplier and date filled, and not yet transferred, cancelled or flagged traspejer,
            // are listed.
            Functions._SQLExec(" SELECT c.empresa, c.numero as documento, max(c.fecha) as fecha " +
                                " , max(c.proveedor) as proveedor, max(pro.nombre) as nombre, max(c.totaldoc) as importe, " +
                                " max(m.abrev) as abdiv, " + SQLBit(SQLIif("uso.CLAVE is null", "0", "1")) + " as enuso " + lcSQLAperturaMas +
                                " From " + CallaBex.S50.NuevoEjercicio.Config.BaseDatos(Config._oDatos._BdOrigen, "C_PEDICO") + " c " +
                                " inner join " + CallaBex.S50.NuevoEjercicio.Config.BaseDatos(Config._oDatos._BdOrigen, "D_PEDICO") + " d ON c.empresa = d.empresa and c.numero = d.numero " +
                                " left join " + CallaBex.S50.NuevoEjercicio.Config.BaseDatos(Config._oDatos._BdOrigen, "PROVEED") + " pro ON c.proveedor = pro.codigo " +
                                " left join " + CallaBex.S50.NuevoEjercicio.Config.BaseDatos(Config._oDatos._BdOrigen, "MONEDA") + " m ON c.divisa = m.codigo " +
                                " left join " + SQLDatabase("COMUNES", "EN_USO") + " uso ON uso.TIPO = 'PEDICOM' AND '" + Config._oDatos._EjerOrigen + "' + c.EMPRESA + c.NUMERO = uso.CLAVE " +
                                " " + lcSQLinnerAperturaMas +
                                " WHERE  c.empresa != '' and c.numero !=''" +
                                " and c.proveedor != '' and not " + _DBIsnull("c.fecha") + " and " +
                                "       c.traspasado = " + SQLFalse() + " AND c.cancelado = " + SQLFalse() + " AND c.traspejer = " + SQLFalse() + lcSQLWhereAperturaMas +
                                "group by c.empresa, c.numero", ref tdtDatos);

            if (tdtDatos != null)
            {
                // Pasamos la tabla a lista para poder obtener los datos
                tLstDetalle = new List<IDocDetalle>(from row in tdtDatos.AsEnumerable()
                                                    select new DocDetalle()
                                                    {
                                                        _clave = _clave,
                                                        _clavedoc = Convert.ToString(row["empresa"]) + "|" + Convert.ToString(row["documento"]),

                                                        _sel = false, _empresa = Convert.ToString(row["empresa"]), _documento = Convert.ToString(row["documento"]),
                                                        _fecha = Convert.ToDateTime(row["fecha"]), _proveedor = Convert.ToString(row["proveedor"]),
                                                        _nombre = Convert.ToString(row["nombre"]), _importe = Convert.ToDecimal(row["importe"]),
                                                        _divisa = Convert.ToString(row["abdiv"]), _enuso = Convert.ToBoolean(row["enuso"])
                                                    });
            }
        }

        public override void _ColumnasGrid(ref List<ColumnDetalle> lstColumnas)
        {
            // Hands back the inherited _lstColumnas unchanged; this type builds no columns of its
            // own.
            lstColumnas = _lstColumnas;
        }

        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            string tcSqlConsulta = string.Empty;
            string lcCondicion = string.Empty;

            // One parameter object is reused; only the table and the condition change on each
            // pass.
            _Params tRegistro = new _Params();
            tRegistro._BdOrigen = _oDatos._EjerOrigen;

            foreach (string lcTabla in _lstTablas)
            {
                lcCondicion = ObtenerCondicion(toDetalle, lcTabla);

                tRegistro._Tabla = lcTabla;
                tRegistro._Condicion = lcCondicion;

                // Returns false at the first failed table. Tables copied before it stay in the
                // target, and the origin flags are not set.
                if (!Functions._TraspasarDatosEjer(tRegistro))
                    return false;
            }

            // _TablaRegistro lower-cases to c_pedico, so the UPDATE uses the same company,
            // supplier and number filter as the copy.
            lcCondicion = ObtenerCondicion(toDetalle, _TablaRegistro);
            // Actualizamos los valores de traspejerc
            tcSqlConsulta = "UPDATE " + CallaBex.S50.NuevoEjercicio.Config.BaseDatos(Config._oDatos._BdOrigen, _TablaRegistro) +
                            " SET traspasado = " + SQLTrue() + ", traspejer = " + SQLTrue() +
                            " WHERE " + lcCondicion;

            // The outcome of the UPDATE is not checked; the method reports success once every copy
            // has succeeded.
            Functions._SQLExec(tcSqlConsulta);

            return true;
        }
        #endregion


        #region métodos privados


        /// <summary>
        /// Condición del registro a traspasar , lo cual significa que condicicón se aplica en el select 
        /// y cual se aplica en el update de la tabla origen
        /// </summary>
        /// <param name="toDetalle"></param>
        /// <returns></returns>
        private string ObtenerCondicion(IDocDetalle toDetalle, string tcTabla)
        {
            string lcCondicion = string.Empty;

            // Names are compared lower-cased and trimmed, so "C_PEDICO " from _TablaRegistro
            // matches.
            switch (tcTabla.ToLower().Trim())
            {
                case "c_pedico":
                // Header and lines share one filter on company, supplier and numero equal to
                // _documento. For example, company "01", supplier "P7" and document "55" select
                // only that order.
                case "d_pedico":
                    // Pedidos 
                    lcCondicion = " empresa = " + SQLString(toDetalle._empresa) + " AND " +
                                        "proveedor =" + SQLString(toDetalle._proveedor) + " AND numero  = " + SQLString(toDetalle._documento) + " ";
                    break;
                // Same filter plus fichero = 2, which picks this document type's multica3 rows;
                // proposals use 3.
                case "multica3":
                    // Multireferencias (NO Obligatorio)
                    lcCondicion = " empresa = " + SQLString(toDetalle._empresa) + " AND " +
                                        "proveedor =" + SQLString(toDetalle._proveedor) + " AND numero  = " + SQLString(toDetalle._documento) + " and fichero = 2 ";
                    break;
            }

            // With a debugger attached, a table without a case is reported and filtered by 1 = 0,
            // so it matches nothing. Otherwise the empty string is returned.
            if (System.Diagnostics.Debugger.IsAttached && (string.IsNullOrWhiteSpace(lcCondicion))) // Volver a comprobar el filtro
            {
                Functions._MessageBox("No existe condición para la tabla  " + tcTabla);
                lcCondicion = " 1 = 0 ";
            }

            return lcCondicion;
        }

        #endregion

    }



} // namespace CallaBex.S50.NuevoEjercicio.Clases
