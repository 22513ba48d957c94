/*
 * Lists purchase deposits from the origin year that are not transferred, not cancelled and not yet
 * carried to another year, and copies a chosen deposit with its d_depcom, multica3 and depcser
 * rows into the destination year. Deposits are identified by empresa and numero alone, in the
 * listing's grouping and destination check and in every copy condition. _ObtenerDatos fills the
 * grid table and the detail list, and _TraspasarDato copies one entry table by table and then
 * flags the origin header. The grid columns come from the inherited _lstColumnas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using brinoria.db;
using brinoria.listados.Clases;
using CallaBex.S50.NuevoEjercicio.Interficies;
using System.Diagnostics;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class TipoComprasDeposito : TipoBaseCompras, Interficies.IDatos
    {
         // -- Inicializador --
        public TipoComprasDeposito()
        {

            //------ Siempre se deben de rellenar estos valores en 'todos' los tipos ------
            _pantalla = Listados.Pantalla.DepoCom; //  Pantalla: No se solicita por defecto en navegación

            _clave = Config.eTipoDato.DepositoCompra;  //  Se añade como Invariable                  
            _TablaRegistro = "C_DEPCOM";            // Tabla de Cabecera de Documento.

            // Copy order for _TraspasarDato; each name needs a case in ObtenerCondicion.
            _lstTablas = new List<string>() {"c_depcom", "d_depcom", "multica3", "depcser"};
        }


        /// <summary>
        /// Función que devuelve el dataTable para el detalle y la lista para el detalle.
        /// </summary>
        /// <param name="tdtDatos">Datatable de datos que será asignado al datagrid de detalle de documentos.</param>
        /// <param name="tLstDetalle">Lista que será repasada para el tratamiento de procesar los traspasos.</param>
        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<Interficies.IDocDetalle> tLstDetalle)
        {

            tdtDatos = new DataTable();

            string lctmapoaper = string.Empty;
            string lctmapojoin = string.Empty;
            string lctmapofiltro = string.Empty;
			// In transfer mode the destination C_DEPCOM is joined on empresa and numero, and only
			// deposits with no destination row are kept, so a deposit is not offered twice.
			if (Config._Tipo == Config.eModo.Traspaso && !string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                lctmapoaper = " , max(dest.numero) as _dest_numero_aper ";
                lctmapojoin = " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "C_DEPCOM") + " dest ON c.empresa = dest.empresa and c.numero = dest.numero ";
                lctmapofiltro = " AND " + DB._DBIsnull("dest.numero") + " ";
            }

            // The join with D_DEPCOM keeps only deposits with at least one line and yields one row
            // per line; grouping by empresa and numero folds them back, with max() picking header
            // values including proveedor. enuso is 1 when EN_USO holds a DEPOCOM entry keyed by
            // origin year + empresa + numero. traspasado, cancelado and traspejer must all be
            // false.
            Functions._SQLExec(@"SELECT c.empresa, c.numero as documento, max(c.fecha) as fecha , max(c.proveedor) as proveedor, max(pro.nombre) as nombre, max(c.totaldoc) as importe, " +
                               @" max(m.abrev) as abdiv, " + DB.SQLBit(DB.SQLIif("uso.CLAVE is null", "0", "1")) + @" as enuso " + lctmapoaper +
                               @" From " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_DEPCOM") + @" c " +
                               @" inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_DEPCOM") + @" d ON c.empresa = d.empresa and c.numero = d.numero " +
                               @" left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "PROVEED") + @" pro ON c.proveedor = pro.codigo " +
                               @" left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "MONEDA") + @" m ON c.divisa = m.codigo " +
                               @" left join " + DB.SQLDatabase("COMUNES", "EN_USO") + @" uso ON uso.TIPO = 'DEPOCOM' AND '" + Config._oDatos._EjerOrigen + @"' + c.EMPRESA + c.NUMERO = uso.CLAVE " + lctmapojoin +
                               @" WHERE c.empresa != '' and c.numero !='' and c.proveedor != '' and not " + DB._DBIsnull("c.fecha") + @" and " +
                               @"       c.traspasado = " + DB.SQLFalse() + @" AND c.cancelado = " + DB.SQLFalse() + " AND c.traspejer = " + DB.SQLFalse() + lctmapofiltro +
                               @"group by c.empresa, c.numero", ref tdtDatos);

            // With no table the caller's list is left untouched.
            if (tdtDatos != null)
            {
                List<IDocDetalle> _lstDetalle = (from row in tdtDatos.AsEnumerable()
                                                 select new DocDetalle
                                                 {
                                                     // _clavedoc here is 'empresa|documento', without the
                                                     // supplier, matching how deposits are keyed
                                                     // everywhere in this class.
                                                     _clave = _clave,
                                                     _clavedoc = Convert.ToString(row["empresa"]) + "|" + Convert.ToString(row["documento"]),
                                                     _sel = false,
                                                     _empresa = Convert.ToString(row["empresa"]),
                                                     _documento = Convert.ToString(row["documento"]),
                                                     _fecha = Convert.ToDateTime(row["fecha"]),
                                                     _proveedor = Convert.ToString(row["proveedor"]),
                                                     _nombre = Convert.ToString(row["nombre"]),
                                                     _importe = Convert.ToDecimal(row["importe"]),
                                                     _divisa = Convert.ToString(row["abdiv"]),
                                                     _enuso = Convert.ToBoolean(row["enuso"]),
                                                 }).ToList<Interficies.IDocDetalle>();
                tLstDetalle = _lstDetalle;
            }
        }


        /// <summary>
        /// Uses the column set held in the inherited _lstColumnas instead of building its own.
        /// </summary>
        public override void _ColumnasGrid(ref List<ColumnDetalle> lstColumnas)
        {
            lstColumnas = _lstColumnas;
        }


        /// <summary>
        /// Función que traspasa el depósito de compra y sus tablas relacionadas al ejercicio destino.
        /// </summary>
        /// <param name="toDetalle"></param>
        /// <returns></returns>
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            string leCondicion = string.Empty;
            _Params _P = new _Params();
            _P._BdOrigen = Config._oDatos._EjerOrigen;
            // The first failing table copy returns false and leaves the origin header unflagged.
            foreach (string lctabla in _lstTablas)
            {
                leCondicion = ObtenerCondicion(toDetalle, lctabla);
                _P._Tabla = lctabla;
                _P._Condicion = leCondicion;
                if (!Functions._TraspasarDatosEjer(_P)) return false;
            }

            // Because the listing requires traspasado and traspejer to be false, the update below
            // removes the deposit from later listings; its result is not checked and true is
            // returned once all copies have succeeded.
            leCondicion = ObtenerCondicion(toDetalle, _TablaRegistro);
            //  Se marca en origen como "Traspasado ya a otro ejercicio" 
            Functions._SQLExec(@" UPDATE " + Config.BaseDatos(Config._oDatos._BdOrigen, _TablaRegistro) + @" SET traspasado = " + DB.SQLTrue() + ", traspejer = " + DB.SQLTrue() + @" WHERE " + leCondicion);
            
            return true;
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

            // Lower-cased and trimmed, so 'C_DEPCOM' from _TablaRegistro matches the 'c_depcom'
            // case.
            switch (tcTabla.ToLower().Trim())
            {
                // Header and lines key a deposit by empresa and numero only.
                case "c_depcom":
                case "d_depcom":
                    leCondicion = " empresa = " + DB.SQLString(toDetalle._empresa, 0, ' ', false) +  @" AND numero  = " + DB.SQLString(toDetalle._documento, 0, ' ', false) + " ";
                    break;
                // multica3 rows for deposits are those with fichero = 4.
                case "multica3":
                    leCondicion = " empresa = " + DB.SQLString(toDetalle._empresa, 0, ' ', false) + @" AND numero  = " + DB.SQLString(toDetalle._documento, 0, ' ', false) + " and fichero = 4 ";
                    break;
                // depcser stores the deposit number in its albaran column.
                case "depcser":
                    leCondicion = " empresa = " + DB.SQLString(toDetalle._empresa, 0, ' ', false) + " AND albaran  = " + DB.SQLString(toDetalle._documento, 0, ' ', false) + " ";
                    break;
            }

            // An unmatched table is reported and given '1 = 0' only under a debugger; otherwise
            // the empty condition is returned.
            if (Debugger.IsAttached && string.IsNullOrWhiteSpace(leCondicion))
            {
                Functions._MessageBox("No existe condición para la tabla  " + tcTabla);
                leCondicion = " 1 = 0 ";
            }
            return leCondicion;
        }
    }
}
