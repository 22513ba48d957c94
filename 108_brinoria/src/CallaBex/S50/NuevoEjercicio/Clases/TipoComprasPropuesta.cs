/*
 * Lists purchase proposals still pending transfer to the new year and moves each selected
 * proposal, with its lines and multi-reference rows, into the target year. _ObtenerDatos reads one
 * summary row per company and proposal number and builds the detail entries. _TraspasarDato copies
 * c_precom, d_precom and multica3 in that order using ObtenerCondicion, then flags the origin
 * header so the listing filter drops it. Unlike orders, a proposal is identified by company and
 * number alone; the supplier is shown but takes no part in the key.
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

//           Compras - Propuestas

//.............................................
namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class TipoComprasPropuesta : TipoBaseCompras
    {
        #region Constructor

        public TipoComprasPropuesta()
        {
            _pantalla = Listados.Pantalla.Propuestas;
            _clave = eTipoDato.PropuestaCompra;
            _TablaRegistro = "C_PRECOM";

            // Copy order for _TraspasarDato: header, lines, then multi-reference rows. Each name
            // needs a case in ObtenerCondicion.
            _lstTablas = new List<string> { "c_precom", "d_precom", "multica3" };
        }

        #endregion


        #region Métodos

        /// <summary>
        /// Metodo que retorna la lista de datos, debe de ser publico ya que el formulario llama a este metodo
        /// </summary>
        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            // tdtDatos is replaced by a new table before the query fills it, so any table passed
            // in is discarded.
            tdtDatos = new DataTable();

            string lcSQLAperturaMas = string.Empty;
            string lcSQLinnerAperturaMas = string.Empty;
            string lcSQLWhereAperturaMas = string.Empty;
            // In transfer mode with a target database, proposals whose company and number already
            // exist in the target's C_PRECOM are left out. The supplier is not compared here.
            if (Config._Tipo == Config.eModo.Traspaso && !string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                lcSQLAperturaMas = " , max(dest.numero) as _dest_numero_aper ";

                lcSQLinnerAperturaMas = " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "C_PRECOM") + " dest ON c.empresa = dest.empresa and c.numero = dest.numero ";
                lcSQLWhereAperturaMas = " AND " + _DBIsnull("dest.numero") + " "; // se pasan mirando que no exista el número del documento en el ejercicio de destino
            }

            // The inner join with D_PRECOM drops proposals that have no lines and repeats the
            // header once per line, hence GROUP BY company and number with MAX on the header
            // columns. enuso is 1 when COMUNES.EN_USO holds a PRECOM key made of the origin year
            // code plus company plus number. Transferred, cancelled, traspejer-flagged or
            // incomplete headers are excluded.
            Functions._SQLExec(" SELECT c.empresa, c.numero as documento, max(c.fecha) as fecha " +
                                " , max(c.proveedor) as proveedor, max(pro.nombre) as nombre, max(c.totaldoc) as importe, " +
                                " max(m.abrev) as abdiv, " + SQLBit(SQLIif("uso.CLAVE is null", "0", "1")) + " as enuso " + lcSQLAperturaMas +
                                " From " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_PRECOM") + " c " +
                                " inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_PRECOM") + " d ON c.empresa = d.empresa and c.numero = d.numero " +
                                " left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "PROVEED") + " pro ON c.proveedor = pro.codigo " +
                                " left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "MONEDA") + " m ON c.divisa = m.codigo " +
                                " left join " + SQLDatabase("COMUNES", "EN_USO") + " uso ON uso.TIPO = 'PRECOM' AND '" + Config._oDatos._EjerOrigen + "' + c.EMPRESA + c.NUMERO = uso.CLAVE " +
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
            // Returns the inherited _lstColumnas without building a list of its own.
            lstColumnas = _lstColumnas;
        }

        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            string tcSqlConsulta = string.Empty;
            string lcCondicion = string.Empty;

            _Params tRegistro = new _Params();
            tRegistro._BdOrigen = _oDatos._EjerOrigen;

            foreach (string lcTabla in _lstTablas)
            {
                lcCondicion = ObtenerCondicion(toDetalle, lcTabla);

                tRegistro._Tabla = lcTabla;
                tRegistro._Condicion = lcCondicion;

                // Returns false at the first failed table. Earlier copies stay in the target, and
                // the origin flags are not set.
                if (!Functions._TraspasarDatosEjer(tRegistro))
                    return false;
            }

            // The header condition matches on company and number only, so the UPDATE flags every
            // C_PRECOM row with that pair, whatever its supplier.
            lcCondicion = ObtenerCondicion(toDetalle, _TablaRegistro);
            // Actualizamos los valores de traspejerc
            tcSqlConsulta = "UPDATE " + Config.BaseDatos(Config._oDatos._BdOrigen, _TablaRegistro) +
                            " SET traspasado = " + SQLTrue() + ", traspejer = " + SQLTrue() +
                            " WHERE " + lcCondicion;

            // The result of the UPDATE is ignored; success is reported once all copies have
            // passed.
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

            // Names are compared lower-cased and trimmed, so "C_PRECOM" from _TablaRegistro
            // matches the first case.
            switch (tcTabla.ToLower().Trim())
            {
                case "c_precom":
                // Header and lines are filtered by company and numero equal to _documento. For
                // example, company "01" and document "55" select that proposal.
                case "d_precom":
                    // Propuestas 
                    lcCondicion = " empresa = " + SQLString(toDetalle._empresa) + " AND " +
                                        "numero  = " + SQLString(toDetalle._documento) + " ";
                    break;
                // Adds fichero = 3 to select the proposal rows in multica3; orders use 2 in the
                // same table.
                case "multica3":
                    // Multireferencias (NO Obligatorio)
                    lcCondicion = " empresa = " + SQLString(toDetalle._empresa) + " AND " +
                                        "numero  = " + SQLString(toDetalle._documento) + " and fichero = 3 ";
                    break;
            }

            // Only under a debugger is a table without a case reported and forced to 1 = 0;
            // otherwise the empty condition is returned.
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
