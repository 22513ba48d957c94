using System.Linq;
using System.Collections.Generic;
using System.Data;
using CallaBex.S50.NuevoEjercicio.Interficies;
using brinoria.db;
using brinoria.functions;
using brinoria.listados.Clases;
using System.Windows.Forms;
using System;
using static brinoria.listados.Clases.Listados;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    /// <summary>
    /// Esta clase gestiona el traspaso de Depositos de ventas de un ejercicio a otro
    /// Su comportamiento está definido en la clase TipoBaseVentas
    /// </summary>
    /// 
    public class TipoVentasDeposito : TipoBaseVentas, IDatos
    {
        public TipoVentasDeposito()
        {
            _pantalla = Pantalla.Depositos;
            _clave = Config.eTipoDato.DepositoVenta;
            _TablaRegistro = "C_ALBDEP";
            _lstTablas = new List<string>() { "c_albdep", "d_albdep", "depv_adi" , "depser", "multica2", "contado" , "portes_dpv" };
        }

        /// <summary>
        /// Obtiene los datos que se van a mostrar en la pantalla y guarda en la variable que le pasa por parámetro
        ///  la date table que relaciona con el gridview
        /// </summary>
        /// <param name="tdtDatos"></param>
        /// <param name="tLstDetalle"></param>
        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            tdtDatos = new DataTable();
            string lcJoinRetorno = string.Empty;
            string lcJoinRetorno2 = string.Empty;
            string lcWHERERetorno = string.Empty;
            // Only in transfer mode with a destination database does the query also join the
            // destination year, so documents already present there drop out of the list.
            if (Config._Tipo == Config.eModo.Traspaso && !String.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                lcJoinRetorno = " , max(dest.numero) as _dest_numero_aper ";
                // Joins on empresa, numero and letra, the same key used for every copied table, so
                // a deposit note counts as already moved when that key exists in the destination
                // C_ALBDEP.
                lcJoinRetorno2 = " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "C_ALBDEP") + " dest ON c.empresa = dest.empresa and c.numero = dest.numero and c.letra = dest.letra ";
                lcWHERERetorno = " AND " + DB._DBIsnull("dest.numero") + " ";

            }
            // Grouped by header key because the inner join to D_ALBDEP yields one row per line;
            // header columns are taken with max, and a note with no lines never appears.
            Functions._SQLExec(" SELECT c.empresa, c.letra as serie, c.numero as documento, max(c.fecha) as fecha , max(c.cliente) as cliente, max(" + DB.SQLNvl("con.nombre", "cli.nombre") + ") AS nombre, " +
                                                " max(c.totaldoc) as importe, max(m.abrev) as abdiv, " + DB.SQLBit(DB.SQLIif("uso.CLAVE is null", "0", "1")) + " as enuso " + lcJoinRetorno + " " +
                                                " From " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_ALBDEP") + " c  " +
                                                " inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_ALBDEP") + " d ON c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra " +
                                                " left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "CLIENTES") + " cli ON c.cliente = cli.codigo " +
                                                " left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "MONEDA") + " m ON c.divisa = m.codigo " +
                                                " left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "CONTADO") + " con  ON c.EMPRESA = con.empresa AND c.NUMERO = con.Numero AND c.LETRA = con.Letra AND con.Tipo = 4 " +
                                                " left join " + DB.SQLDatabase("COMUNES", "EN_USO") + " uso ON uso.TIPO = 'DEPOVEN' AND " + DB.SQLString(Config._oDatos._EjerOrigen) + "+ c.EMPRESA + c.NUMERO + c.LETRA = uso.CLAVE " +
                                                lcJoinRetorno2 +
                                                " WHERE c.empresa != '' and c.numero !='' and c.cliente != '' and not " + DB._DBIsnull("c.fecha") + " and " +
                                                "  c.traspasado = " + DB.SQLFalse() + " and " +
                                                "  c.traspejer = " + DB.SQLFalse() + " " +
                                                lcWHERERetorno +
                                                " group by c.empresa, c.numero,  c.letra", ref tdtDatos);

            if (tdtDatos != null)
            {
                List<IDocDetalle> lstDetalle = new List<IDocDetalle>(tdtDatos.AsEnumerable()
                        .Select(row =>
                        {
                            DocDetalle oDetalle = new DocDetalle();
                            oDetalle._clave = _clave;
                            // The display key joins company, number and series with "|"; for
                            // example company 01, number 55, series A gives "01|55|A".
                            oDetalle._clavedoc = Convert.ToString(row["empresa"]) + "|" + Convert.ToString(row["documento"]) + "|" + Convert.ToString(row["serie"]);
                            oDetalle._sel = false;
                            oDetalle._empresa = Convert.ToString(row["empresa"]);
                            oDetalle._serie = Convert.ToString(row["serie"]);
                            oDetalle._documento = Convert.ToString(row["documento"]);
                            // A null fecha would throw here; the WHERE clause filters those rows
                            // out.
                            oDetalle._fecha = Convert.ToDateTime(row["fecha"]);
                            oDetalle._cliente = Convert.ToString(row["cliente"]);
                            oDetalle._nombre = Convert.ToString(row["nombre"]);
                            oDetalle._importe = Convert.ToDecimal(row["importe"]);
                            oDetalle._divisa = Convert.ToString(row["abdiv"]);
                            oDetalle._enuso = Convert.ToBoolean(row["enuso"]);
                            return oDetalle;
                        }));
                // The caller's list is replaced only when the query returned a table; otherwise it
                // keeps whatever it held.
                tLstDetalle = lstDetalle;
            }
        }

        /// <summary>
        /// Devuelve las columnas distintas que se deben ver en la pantalla, si viene a vacío, se ponen todas las que contiene el dataset
        /// </summary>
        /// <param name="lstColumnas"></param>
        public override void _ColumnasGrid(ref List<ColumnDetalle> lstColumnas)
        {
            lstColumnas = _lstColumnas;
        }

        /// <summary>
        /// Lanza la pantalla de mantenimiento de los documentos
        /// </summary>
        /// <param name="toDetalle"></param>
        public override void _NavegarDocumento(IDocDetalle toDetalle)
        {
            base._NavegarDocumento(toDetalle);
        }

        /// <summary>
        /// Traspasa el documento indicado con la condicion indicada de la DataTable.
        /// Utiliza los datos del objeto tablas para realizar el traspaso
        /// </summary>
        /// <returns></returns>
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {

            string lcCondicion = string.Empty;

            // One parameter object is reused for every table, so only _Tabla and _Condicion change
            // on each pass.
            _Params oParams = new _Params();
            oParams._BdOrigen = Config._oDatos._EjerOrigen;
            /*     ********* TABLAS *********
            * 
                               C_ALBDEP       -- cabecera documento
                               D_ALBDEP       -- Lineas 
                               DEPV_ADI       -- Cabecera        
                               DEPSER         -- Serie           
                               MULTICA2       -- Multiempresa    
                               CONTADO        -- Trans pago      
                               PORTES_DPV     -- ...
            * 
            */
            //Por cada tabla del listado se traspasar la información con las condiciones correspondientes
            foreach (string lcTabla in _lstTablas)
            {
                //Obtenemos la condición para la select 
                lcCondicion = ObtenerCondicion(toDetalle,lcTabla);
     
                //Params con los datos necesarios para el traspaso
                oParams._Tabla = lcTabla;
                oParams._Condicion = lcCondicion; 
                // Stops at the first table that fails; tables copied before it stay in the
                // destination and the source flags are not set.
                if (!Functions._TraspasarDatosEjer(oParams))
                    return false;
            }
            // The source header is flagged only after every table has been copied, which excludes
            // it from later listings.
            lcCondicion = ObtenerCondicion(toDetalle, _TablaRegistro);
            Functions._SQLExec(" UPDATE " + Config.BaseDatos(Config._oDatos._BdOrigen, _TablaRegistro) +
                       " SET traspasado = " + DB.SQLTrue() + ", traspejer = " + DB.SQLTrue() + " " +
                               " WHERE " + lcCondicion);
            return true;

        }

        /// <summary>
        /// Obtiene la condición para obtener los datos de la tabla pasada e el parámetro
        /// </summary>
        /// <param name="toDetalle"></param>
        /// <param name="tcTabla"></param>
        /// <returns></returns>
        private string ObtenerCondicion(IDocDetalle toDetalle,string tcTabla)
        {
            string lcCondicion = string.Empty;
            switch (tcTabla.ToLower().Trim())
            {
                // These tables share the header key: company, number and series.
                case "c_albdep":
                case "d_albdep":
                case "depv_adi":
                case "portes_dpv":
                    lcCondicion = " empresa = " + DB.SQLString(toDetalle._empresa) + " AND numero  = " + DB.SQLString(toDetalle._documento) + " AND letra = " + DB.SQLString(toDetalle._serie) + " ";
                    break;
                case "depser":
                    // DEPSER stores the note number in the deposito column, not in numero.
                    lcCondicion = " empresa = " + DB.SQLString(toDetalle._empresa) + " AND deposito = " + DB.SQLString(toDetalle._documento) + " AND letra = " + DB.SQLString(toDetalle._serie) + " ";
                    break;

                case "contado":
                    // CONTADO holds payments for several document kinds; tipo 4 matches the value
                    // the listing query joins on.
                    lcCondicion = " empresa = " + DB.SQLString(toDetalle._empresa) + " AND numero = " + DB.SQLString(toDetalle._documento) + " AND letra = " + DB.SQLString(toDetalle._serie) + " and tipo = 4 ";
                    break;
                case "multica2":
                    // MULTICA2 rows for this document are told apart by fichero 5.
                    lcCondicion = " empresa = " + DB.SQLString(toDetalle._empresa) + " AND numero = " + DB.SQLString(toDetalle._documento) + " AND letra = " + DB.SQLString(toDetalle._serie) + " and fichero = 5 ";
                    break;
            }
            // An unknown table gives an empty condition; only under the debugger is this reported
            // and replaced by a condition that matches nothing.
            if (System.Diagnostics.Debugger.IsAttached && string.IsNullOrWhiteSpace(lcCondicion))
            {
                //Me interesa en nuestro entorno para que no pase por ahí
                Functions._MessageBox("No existe condición para la tabla  " + tcTabla, "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                lcCondicion = " 1 = 0 ";
            }
            return lcCondicion;
        }
    }
}
