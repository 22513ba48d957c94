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
using System.Diagnostics.CodeAnalysis;
using brinoria.objetos;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    /// <summary>
    /// Esta clase gestiona el traspaso de Facturas de ventas de un ejercicio a otro
    /// Se basa en el comportamiento definido en TipoVentasAlbaven, pero añade las tablas propias de Facturas
    /// Se crea una lista con la parte específica de Facturas _lstTablasTipos
    /// </summary>
    /// 
    public class TipoVentasFactura : TipoVentasAlbaven, IDatos
    {
        private List<string> _lstTablasTipos = new List<string>();
        /// <summary>
        /// Constructor que pone todas las variables en función de los tipos fijos y las tablas que se traspasan
        /// </summary>
        public TipoVentasFactura()
        {
            _pantalla = Pantalla.Factuven;
            _clave = Config.eTipoDato.FacturaVenta;
            _tipoDoc = Config.eTipoDoc.Factura;
            _TablaRegistro = "C_FACTUVEN";
            // _FiltroFacturable is cleared so the inherited delivery note listing is not limited
            // by that filter for invoices.
            _FiltroFacturable = false;

            _lstTablasTipos = new List<string>() { "c_factuven" };
        }


        /// <summary>
        /// Obtiene los datos que se van a mostrar en la pantalla y guarda en la variable que le pasa por parámetro
        ///  la date table que relaciona con el gridview
        /// </summary>
        /// <param name="tdtDatos"></param>  
        /// <param name="tLstDetalle"></param>
        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            // The base class lists delivery note rows; the in-use flags are set on that table
            // before rows are grouped into invoices.
            base._ObtenerDatos(ref tdtDatos, ref tLstDetalle);
            //Si tenemos datos marcamos si está en uso o no las facturas
            if ( tdtDatos != null)
            {
                FacturaEnuso(ref tdtDatos);
                _AgruparFactura(tdtDatos, ref tLstDetalle);
            }
        }
        /// <summary>
        /// Devuelve las columnas distintas que se deben ver en la pantalla, si viene a vacío, se ponen todas las que contiene el dataset
        /// </summary>
        /// <param name="tlstColumnas"></param>
        public override void _ColumnasGrid(ref List<ColumnDetalle> tlstColumnas)
        {
            _lstColumnas = new List<ColumnDetalle>();
            _lstColumnas.Add(new ColumnDetalle("empresa"));
            // The invoice series column is shown only when some company uses invoice series.
            if (Config._listEmpSerFac.Count > 0 )
            {
                _lstColumnas.Add(new ColumnDetalle("seriefac"));
            }
            _lstColumnas.Add(new ColumnDetalle("factura"));
            _lstColumnas.Add(new ColumnDetalle("fecha"));
            _lstColumnas.Add(new ColumnDetalle("cliente"));
            _lstColumnas.Add(new ColumnDetalle("nombre"));
            _lstColumnas.Add(new ColumnDetalle("divisa"));
            _lstColumnas.Add(new ColumnDetalle("importe"));
            _lstColumnas.Add(new ColumnDetalle("enuso"));
            tlstColumnas = _lstColumnas;

        }

        /// <summary>
        /// Lanza la pantalla de mantenimiento de los documentos
        /// </summary>
        /// <param name="toDetalle"></param>
        public override void _NavegarDocumento(IDocDetalle toDetalle)
        {
            string lcEmpresa = toDetalle._empresa;

            string lcFactura = "";
            string lcSerieFac = "";
            // With invoice series the number is used as stored; otherwise it is trimmed and
            // right-aligned to 10 characters, so "123" becomes seven spaces followed by "123".
            if (Config._EmpresaSeriesFactura(lcEmpresa) )
            {
                lcSerieFac = toDetalle._seriefac ;
                lcFactura = toDetalle._factura ;
            }
            else
            {
                lcFactura = toDetalle._factura.Trim().PadLeft(10);
            }
            
            if (!String.IsNullOrWhiteSpace(lcEmpresa) && !String.IsNullOrWhiteSpace(lcFactura))
            {
                //lanzamos la navegación con la información de la empresa, la factura y la serie
               Config._NavegarDocumentoEjer(_pantalla, new List<string>() { lcEmpresa, lcFactura, lcSerieFac });
            }
        }
        public override string _ObtenerClaveRegistro(IDocDetalle toDetalle)
        {
            if (toDetalle != null )
            {
                // The key includes the series only for companies that use invoice series, which
                // matches the navigation rule.
                if (Config._EmpresaSeriesFactura(toDetalle._empresa))
                {
                    return toDetalle._empresa + "|" + toDetalle._factura + "|" + toDetalle._seriefac;
                }
                else
                {
                    return toDetalle._empresa + "|" + toDetalle._factura ;
                }
            }
            return "";
        }
        /// <summary>
        /// Traspasa el documento indicado con la condicion indicada de la DataTable.
        /// Utiliza los datos del objeto tablas para realizar el traspaso
        /// </summary>
        /// <returns></returns>
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            bool lbContinua = true;


            //Traspasamos los datos seleccionados de los dataRow y los añadimos a la table de destino
            foreach (IDocDetalle oDetalleBloque in _listDetalle.Where(doc => doc._empresa == toDetalle._empresa && doc._seriefac.Trim() == toDetalle._seriefac.Trim() && doc._factura.Trim() == toDetalle._factura.Trim()).ToList())
            {
                // A non-short-circuit & is used so every row is attempted even after one fails;
                // the result is false if any failed.
                lbContinua = base._TraspasarDato(oDetalleBloque) & lbContinua;
            }

            //Si ha continuado , traspasamos los datos de las tablas exclusivas de esta pantalla
            if (lbContinua)
            {
                //Ahora copiamos los datos de las tablas de las facturas , en este caso será una líneal, solo hay una de negocio 
                //por registro traspasado

                string lcCondicion = string.Empty;

                _Params oParams = new _Params();
                oParams._BdOrigen = Config._oDatos._EjerOrigen;
                /*     
                    ********* TABLAS DE LAS FACTURAS *********
                * 
                             C_FACTUVEN     -- cabecera documento
                * 
                */
                //Por cada tabla del listado se traspasar la información con las condiciones correspondientes
                foreach (string toTabla in _lstTablasTipos)
                {
                    //Obtenemos la condición para la select 
                    lcCondicion = ObtenerCondicion(toDetalle, toTabla);

                    //Params con los datos necesarios para el traspaso
                    oParams._Tabla = toTabla;
                    oParams._Condicion = lcCondicion;

                    if (!Functions._TraspasarDatosEjer(oParams))
                        return false;
                }
            }

            return lbContinua;
        }

        /// <summary>
        /// Utilidad para poder cargar todos los registros que se van a ejecutar para poder hacer pruebas con la base de datos
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public override bool _CargarDatosTraspaso()
        {
            DataTable tdtDatos = new DataTable();
            List<IDocDetalle> tLstDetalle = null;
            // Only loads the listing; the result is discarded and it always returns true.
            base._ObtenerDatos(ref tdtDatos, ref tLstDetalle);

            return true;
        }


        /// <summary>
        /// Revisa las empresas donde la serie de facturas utilizada es "" y la config macro es usar el campo seriefac y en caso de encontar documentos lo avisa al usuario. 
        /// </summary>
        /// <param name="listDetalle"></param>
        [ExcludeFromCodeCoverage]
        public override void _RevisarDocumentos(ref List<IDocDetalle> listDetalle)
        {
            base._RevisarDocumentos(ref listDetalle);
            //Si estamos en modo automático comprobamos el traspaso de los dígitos
            if (Config._Automatico)
            {
                bool lbTraspasarFacturas = false;
                foreach (GrupoEmpConfig.TraspasoDatos.Dato oDato in Config._GrupoEmpConfig._TraspasoDatos._Items)
                {
                    if (oDato._Clave == "FacturaVenta")
                    {
                        lbTraspasarFacturas = (oDato._Traspasar == 1);
                        break;
                    }

                }

                if (lbTraspasarFacturas)
                {
                    //Tenemos que revisar si en el montaje están seleccionadas facturas con nueve digitos y no se traspasan el ejercicio
                    //cuando tnemos la seriefac con "" y el rowguid vacío

                    //Nos lo pasamos a el avisador al terminar el montaje. 
                    RevisarFacturasNueveDigitos(listDetalle);
                }
            }
        }

        private void RevisarFacturasNueveDigitos(List<IDocDetalle> listDetalle)
        {
            // Filtrar y extraer las facturas con 9 dígitos
            var facturasConNueveDigitos = listDetalle
                .Where(doc => !string.IsNullOrWhiteSpace(doc._factura) && doc._factura.Trim().Length == 9)
                .Select(doc => (empresa: doc._empresa, factura: doc._factura.Trim()))
                .ToList();

            // Eliminar las facturas con 9 dígitos de la lista
            listDetalle.RemoveAll(doc => !string.IsNullOrWhiteSpace(doc._factura) && doc._factura.Trim().Length == 9);
            if (facturasConNueveDigitos.Count > 0 )
            {
                // Agrupar por empresa
                var empresasConFacturasNueveDigitos = facturasConNueveDigitos.GroupBy(tupla => tupla.empresa).ToList();

                // Construir el mensaje
                string lcMensaje = "";
                // Builds one warning block per company; an invoice number repeated over several
                // rows is listed only once.
                foreach (var grupo in empresasConFacturasNueveDigitos)
                {
                    string lcEmpresa = grupo.Key;

                    // Obtener las facturas únicas sin duplicados
                    string lcFacturasDeEmpresa = string.Join(", ", grupo.Select(tupla => tupla.factura).Distinct());

                    lcMensaje += "No se han traspasado de ejercicio facturas en la empresa " + lcEmpresa + " debido a que tienen 9 dígitos." +
                        Environment.NewLine + Environment.NewLine +
                        "El listado de facturas es el siguiente:" + Environment.NewLine +
                        lcFacturasDeEmpresa;
                }
                //lanzar el aviso de las facturas. 
                FUNCTIONS._NotificacionOnBoarding("Nuevo Ejercicio", "Facturas no traspasadas con número a 9 dígitos", lcMensaje, "", "brinoria.objetos", "Notificador", "warning", false, true);
            }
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

            switch (tcTabla.ToLower().Trim())
            {
                case "c_factuven":
                    lcCondicion = " empresa = " + DB.SQLString(toDetalle._empresa) + " AND numero  = " + DB.SQLString(toDetalle._documento) ;
                    break;
            }

            if (System.Diagnostics.Debugger.IsAttached && string.IsNullOrWhiteSpace(lcCondicion))
            {
                //Me interesa en nuestro entorno para que no pase por ahí
                Functions._MessageBox("No existe condición para la tabla  " + tcTabla, "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                lcCondicion = " 1 = 0 ";
            }
            return lcCondicion;
        }
        /// <summary>
        /// Revisa si la factura está siendo editada, si es así pone el campo a true
        /// </summary>
        /// <param name="tdtDatos"></param>
        private void FacturaEnuso(ref DataTable tdtDatos)
        {

            // Nothing is checked when no company uses invoice series or there are no rows to mark.
            if (Config._listEmpSerFac.Count == 0 || tdtDatos.Rows.Count == 0)
                return;

            DataTable dt = new DataTable();
            //Utilizamos uns clave con ese formato Origen + Empresa + Seire + Documento
            brinoria.db.DB.SQLExec(" SELECT clave from " + brinoria.db.DB.SQLDatabase("COMUNES", "EN_USO") +
                    " WHERE tipo = 'FACTUVEN' AND left(" + brinoria.db.DB.SQLAlltrim("clave") + ", 4) = " +
                   brinoria.db.DB.SQLString(Config._oDatos._EjerOrigen), ref dt);

            if (dt == null || dt.Rows.Count == 0)
                return;

            foreach (DataRow row in dt.Rows)
            {
                string lcClave = Convert.ToString(row["clave"]).Trim();

                int lnTamClave = lcClave.Trim().Length;

                // Characters 5 and 6 are the company; a key of 6 characters or fewer yields no
                // company and is skipped.
                string lcEmpresa = !string.IsNullOrWhiteSpace(lcClave) ? (lnTamClave > 6 ? lcClave.Substring(4, 2) : "") : "";

                if (!string.IsNullOrWhiteSpace(lcEmpresa) && Config._EmpresaSeriesFactura(lcEmpresa))

                {
                    //Sacamos el documento
                    try
                    {


                        // The last 2 characters are moved to the front and joined to what lies
                        // between position 6 and them; for example "2023" + "01" + "0000123" +
                        // "AB" gives "AB0000123".
                        string lcDocumento = lcClave.Substring(lnTamClave - 2, 2) + lcClave.Substring(6, lnTamClave - 2 - 6);

                        // Only the first matching row is marked as in use.
                        DataRow[] drs = tdtDatos.Select("empresa= '" + lcEmpresa + "' and factura='" + lcDocumento + "'");
                        if (drs != null && drs.Count() > 0)
                        {
                            drs[0]["enuso"] = true;
                        }
                    }
                    catch { }
                }
            }
            // Accepting changes keeps the marked in-use values from showing as pending edits in
            // the table.
            tdtDatos.AcceptChanges();
        }
    }
}
