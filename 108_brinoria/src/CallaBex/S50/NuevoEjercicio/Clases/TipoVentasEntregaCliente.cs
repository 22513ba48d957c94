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
    /// Esta clase gestiona el traspaso de entregas a cuenta de clientes de un ejercicio a otro
    /// Su comportamiento está definido en la clase TipoBaseVentas
    /// </summary>
    /// 
    public class TipoVentasEntregaCliente : TipoBaseVentas, IDatos
    {
        public TipoVentasEntregaCliente()
        {
            _pantalla = Pantalla.Clientes;
            _clave = Config.eTipoDato.EntregasCliente;
            // Advance payments live in the single table ENTRE_CL, which is both the copied table
            // and the one updated afterwards.
            _TablaRegistro = "ENTRE_CL";
            _lstTablas = new List<string>() { _TablaRegistro };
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
            if (Config._Tipo == Config.eModo.Traspaso && !String.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                lcJoinRetorno = " , dest.linia as _dest_numero_aper ";
                // Copies in the destination are matched by client and by guid_ori pointing at the
                // source guid_id, because the line number is renumbered on transfer.
                lcJoinRetorno2 = " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "ENTRE_CL") + " dest ON c.empresa = dest.empresa and c.cliente = dest.cliente and c.guid_id = dest.guid_ori ";
                lcWHERERetorno = " AND " + DB._DBIsnull("dest.linia") + " ";

            }
            Functions._SQLExec(@" 
                    SELECT c.empresa, c.cliente, c.linia as documento, c.fecha as fecha , " + DB.SQLNvl ("cli.nombre", "''")+ @" AS nombre, 
                    (" + DB.SQLNvl("c.entrega", "0") + " - " + DB.SQLNvl("c.liquidado", "0") + @" ) as importe, c.concepto as descripcion, m.abrev as abdiv, c.guid_id as guid_id, 
                       CAST(case when (uso.CLAVE is null) then (0) else (1) end AS BIT) as enuso " + lcJoinRetorno + @"
                    From " + Config.BaseDatos(Config._oDatos._BdOrigen, "ENTRE_CL") + @" c 
                    inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "CLIENTES") + @" cli ON c.cliente = cli.codigo   
                    left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "MONEDA") + @" m ON c.moneda = m.codigo 
                    left join " + DB.SQLDatabase("COMUNES", "EN_USO") + @" uso ON uso.TIPO = 'MANTES' AND uso.CLAVE = 'CLIENTES|'+cli.codigo   
                    " + lcJoinRetorno2 + @"
                    WHERE c.empresa != '' and c.cliente != '' and not " + DB._DBIsnull("c.fecha") + @" and
                          (" + DB.SQLNvl("c.entrega", "0") + " - " + DB.SQLNvl("c.liquidado", "0") + @" ) != 0     
                    " + lcWHERERetorno, ref tdtDatos);

            if (tdtDatos != null)
            {
                List<IDocDetalle> lstDetalle = new List<IDocDetalle>(tdtDatos.AsEnumerable()
                        .Select(row =>
                        {
                            DocDetalle oDetalle = new DocDetalle();
                            oDetalle._clave = _clave;
                            // The key is company, client and line; for example 01, C001 and 3 give
                            // "01|C001|3".
                            oDetalle._clavedoc = Convert.ToString(row["empresa"]) + "|" + Convert.ToString(row["cliente"]) + "|" + Convert.ToString(row["documento"]);
                            oDetalle._sel = false;
                            oDetalle._empresa = Convert.ToString(row["empresa"]);
                            oDetalle._fecha = Convert.ToDateTime(row["fecha"]);
                            oDetalle._cliente = Convert.ToString(row["cliente"]);
                            oDetalle._nombre = Convert.ToString(row["nombre"]);
                            oDetalle._documento =Convert.ToString(row["documento"]);
                            oDetalle._importe = Convert.ToDecimal(row["importe"]);
                            oDetalle._divisa = Convert.ToString(row["abdiv"]);
                            oDetalle._enuso = Convert.ToBoolean(row["enuso"]);
                            oDetalle._descripcion = Convert.ToString(row["descripcion"]);
                            // The source guid is kept so the copy can record it in guid_ori.
                            oDetalle._guid_id = Convert.ToString(row["guid_id"]);

                            return oDetalle;
                        }));
                tLstDetalle = lstDetalle;
            }
        }

        /// <summary>
        /// Devuelve las columnas distintas que se deben ver en la pantalla, si viene a vacío, se ponen todas las que contiene el dataset
        /// </summary>
        /// <param name="lstColumnas"></param>
        public override void _ColumnasGrid(ref List<ColumnDetalle> lstColumnas)
        {
            lstColumnas = new List<ColumnDetalle>();
            lstColumnas.Add(new ColumnDetalle("sel", "", 0));
            lstColumnas.Add(new ColumnDetalle("empresa", "", 1));
            lstColumnas.Add(new ColumnDetalle("fecha", "", 2));
            lstColumnas.Add(new ColumnDetalle("cliente", "", 3));
            lstColumnas.Add(new ColumnDetalle("nombre", "", 4));
            lstColumnas.Add(new ColumnDetalle("descripcion", "Concepto", 5));
            lstColumnas.Add(new ColumnDetalle("divisa", "", 6));
            lstColumnas.Add(new ColumnDetalle("importe", "", 7));
            lstColumnas.Add(new ColumnDetalle("enuso", "", 9));

        }

        /// <summary>
        /// Lanza la pantalla de mantenimiento de los documentos
        /// </summary>
        /// <param name="toDetalle"></param>
        public override void _NavegarDocumento(IDocDetalle toDetalle)
        {
            string lcCliente = toDetalle._cliente;

          
            // Navigation opens the client record; without a client code nothing is opened.
            if (!String.IsNullOrWhiteSpace(lcCliente) )
            {
                //lanzamos la navegación con la información del cliente
                Config._NavegarDocumentoEjer( _pantalla, new List<string>() { lcCliente});
            }
        }

        /// <summary>
        /// Traspasa el documento indicado con la condicion indicada de la DataTable.
        /// Utiliza los datos del objeto tablas para realizar el traspaso
        /// </summary>
        /// <returns></returns>
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            string lcCondicion = string.Empty;
            int lcLinea = 0;
            Dictionary<string, string> lDiccionario = null;
            _Params oParams = new _Params();
            oParams._BdOrigen = Config._oDatos._EjerOrigen;
            /*     ********* TABLAS *********
            * 
                              ENTRE_CL  --  Entregas a cuenta de clientes

            * 
            */
            //Por cada tabla del listado se traspasar la información con las condiciones correspondientes
            foreach (string lcTabla in _lstTablas)
            {
                //Obtenemos la condición para la select 
                lcCondicion = ObtenerCondicion(toDetalle, lcTabla);
                // The destination line number is computed separately for each copy, since the
                // source linia cannot be reused.
                lcLinea = _ObtenerMaxLineaEntrega(toDetalle);
                lDiccionario = new Dictionary<string, string>();
                // guid_ori links the copy back to its source row, which is what the listing join
                // relies on to hide it next time.
                lDiccionario.Add("guid_ori", toDetalle._guid_id);
                lDiccionario.Add("linia", Convert.ToString(lcLinea));
                //Params con los datos necesarios para el traspaso
                oParams._Tabla = lcTabla;
                oParams._Condicion = lcCondicion;
                oParams._DicValores = lDiccionario;
                // On failure the source row is left unsettled, so it will be offered again.
                if (!Functions._TraspasarDatosEjer(oParams))
                    return false;
            }
            // guardamos los datos en la bd de origen
            Functions._SQLExec(@"
                     UPDATE " + Config.BaseDatos(Config._oDatos._BdOrigen, _TablaRegistro) + @"
                         SET liquidado = entrega
                         WHERE " + lcCondicion);
            return true;

        }
        public override string _ObtenerClaveRegistro(IDocDetalle toDetalle)
        {
            if (toDetalle != null)
            {
                // Built the same way as the display key, so both identify the same payment.
                return toDetalle._empresa + "|" + toDetalle._cliente + "|" + toDetalle._documento ;
            }
            return "";
        }
        /// <summary>
        /// Obtiene la condición para obtener los datos de la tabla pasada e el parámetro
        /// </summary>
        /// <param name="toDetalle"></param>
        /// <param name="tcTabla"></param>
        /// <returns></returns>
        private string ObtenerCondicion(IDocDetalle toDetalle, string tcTabla)
        {
            string lcCondicion = string.Empty;
            if (tcTabla.ToLower().Trim() == "entre_cl")
            {
                // linia is compared as a quoted string because the document field holds it as
                // text.
                lcCondicion = " empresa = " + DB.SQLString(toDetalle._empresa) + " AND cliente = " + DB.SQLString(toDetalle._cliente) + " AND linia = " + DB.SQLString(toDetalle._documento) + " ";
            }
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
