using CallaBex.S50.NuevoEjercicio.Interficies;
using brinoria.db;
using brinoria.functions;
using static brinoria.listados.Clases.Listados;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    /// <summary>
    /// Implementa las propiedades para la gestión de un listado de ventas
    /// </summary>
    public class TipoBaseVentas : IDatos
    {
        /// <summary>
        /// Base for sales lists; the key and navigation also use the series, so documents that
        /// differ only by series are kept apart.
        /// </summary>
        public DataTable _ldtDatos { get; set; }
        public Pantalla _pantalla { get; set; }
        public List<string> _lstTablas { get; set; }
        public string _TablaRegistro { get; set; }
        public Config.eTipoDato _clave { get; set; }

        /// <summary>
        /// Propiedad que indica que el traspaso se realizar con el filtro de facturable = 0
        /// </summary>
        public bool _FiltroFacturable
        {
            get { return _lFiltroFacturable; }
            set { _lFiltroFacturable = value; }
        }

        /// <summary>
        /// Propiedad que gestiona si se puede navegar a los datos
        /// </summary>
        public bool _NavegarPantalla
        {
            get { return _lNavegarPantalla; }
            set { _lNavegarPantalla = value; }
        }

        /// <summary>
        /// Propiedad que indica si se navega al ejercicio anterior
        /// </summary>
        public bool _NavegarPantallaEjerAnt
        {
            get { return _lNavegarPantallaEjerAnt; }
            set { _lNavegarPantallaEjerAnt = value; }
        }

        /// <summary>
        /// Propiedad que gestiona el filtro de facturable
        /// </summary>
        private bool _lFiltroFacturable;
        /// <summary>
        /// Propiedad que gestiona si se puede navegar a los datos
        /// </summary>
        private bool _lNavegarPantalla = true;

        /// <summary>
        /// Propiedad que gestiona si se puede navegar al ejercicio anterior
        /// </summary>
        private bool _lNavegarPantallaEjerAnt;


        public TipoBaseVentas()
        {
            // Grid columns in display order, replacing the list made by the field initializer.
            _lstColumnas = new List<ColumnDetalle>();
            _lstColumnas.Add(new ColumnDetalle("empresa"));
            _lstColumnas.Add(new ColumnDetalle("serie"));
            _lstColumnas.Add(new ColumnDetalle("documento"));
            _lstColumnas.Add(new ColumnDetalle("fecha"));
            _lstColumnas.Add(new ColumnDetalle("cliente"));
            _lstColumnas.Add(new ColumnDetalle("nombre"));
            _lstColumnas.Add(new ColumnDetalle("divisa"));
            _lstColumnas.Add(new ColumnDetalle("importe"));
            _lstColumnas.Add(new ColumnDetalle("enuso"));
        }

        /// <summary>
        /// Obtiene los datos de un listado entero
        /// </summary>
        /// <param name="tdtDatos">datatable con los datos obtenidos en la consulta</param>
        /// <param name="tLstDetalle">Lista de detalle: Hereda de la interface que gestiona los datos de un registro en un listado</param>
        public virtual void _ObtenerDatos(ref DataTable tdtDatos,ref List<IDocDetalle> tLstDetalle)
        {
            // The base gives empty results; subclasses fill both arguments.
            tdtDatos = new DataTable();
            tLstDetalle = new List<IDocDetalle>();
            // en subclase
        }
        /// <summary>
        /// Gestiona el número de columnas de un listado
        /// </summary>
        public List<ColumnDetalle> _lstColumnas = new List<ColumnDetalle>(); 
        /// <summary>
        /// Gestiona el número de columnas de un listado
        /// </summary>
        /// <param name="tlstColumnas">Lista de columnas por referencia para guardar las columnas de detalle</param>
        public virtual void _ColumnasGrid(ref List<ColumnDetalle> tlstColumnas)
        {
            // Returns the shared list instance, not a copy.
            tlstColumnas = _lstColumnas;
        }

        /// <summary>
        /// Navega a un documento en base a una línea del detalle seleccionada en el listado
        /// </summary>
        /// <param name="toDetalle">Registro de detalle del listado seleccionado, podrán verse los valores de las propiedades en cada read override.</param>
        public virtual void _NavegarDocumento(IDocDetalle toDetalle)
        {
            // toDetalle must not be null; it is dereferenced before any check.
            var lcEmpresa = toDetalle._empresa;
            var lcDoc = toDetalle._documento;
            var lcSerie = toDetalle._serie;

            // Series may be empty; only company and document are required.
            if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcDoc))
                Config._NavegarDocumentoEjer(_pantalla, new List<string>() { lcEmpresa, lcDoc, lcSerie });
        }

        /// <summary>
        /// Traspasa los datos de un registro a la tabla real dependiendo del tipo de listado
        /// </summary>
        /// <param name="toDetalle">Registro de detalle del listado seleccionado, podrán verse los valores de las propiedades en cada read override.</param>
        /// <returns></returns>
        public virtual bool _TraspasarDato(IDocDetalle toDetalle)
        {
            // The base carries nothing and reports success.
            return true;
        }

        /// <summary>
        /// Obtiene la clave de un registro
        /// </summary>
        /// <param name="toDetalle">Registro de detalle del listado seleccionado</param>
        /// <returns></returns>
        public virtual string _ObtenerClaveRegistro(IDocDetalle toDetalle)
        {
            // Devolver id único de la línea del listado.
            // p.e. EMPRESA+'|'+DOCUMENTO+'|'+SERIE
            if (toDetalle != null)
                return toDetalle._empresa + "|" + toDetalle._documento + "|" + toDetalle._serie;

            // Empty key for a null row.
            return "";
        }

        /// <summary>
        /// Pregunta por parámetros a la hora de ejecutar el proceso de traspaso.
        /// </summary>
        /// <returns></returns>
        public virtual bool _CargarDatosTraspaso()
        {
            // Segun el tipo, preguntar por parámetros a la hora de ejecutar el proceso de traspaso.
            // Retornar si se cumplen los parámetros para continuar con la ejecución del proceso.
            return true;
        }

        /// <summary>
        /// Método para revisar documentos una vez seleccionado los registros del listado e iniciado la ejecución
        /// </summary>
        /// <param name="listDetalle">listas de documentos del listado: Hereda de la interface que gestiona los datos de un registro en un listado</param>
        [ExcludeFromCodeCoverage]
        public virtual void _RevisarDocumentos(ref List<IDocDetalle> listDetalle)
        {

        }

        /// <summary>
        /// Obtiene el máximo nº de línea de entrega, para añadir la siguiente línea
        /// </summary>
        /// <param name="toDetalle">Objeto de detalle por documento</param>
        /// <returns></returns>
        protected int _ObtenerMaxLineaEntrega(IDocDetalle toDetalle)
        {
            // Returns the next delivery line number for the company and client or supplier, or 0
            // when nothing can be found.
            var Linea = 0;
            // When opening a new year, a numeric document number is used as the line directly:
            // "37" gives 37, with no query.
            if (Config._Tipo == Config.eModo.Nuevo && ObtenerLineaEntrega(toDetalle, ref Linea))
                return Linea;

            // Without a destination database, 0 is returned.
            if (!string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                // The column is compared as "cliente" for both client and supplier deliveries;
                // which code is used depends on _clave.
                var lcSql = @"
                     select max(linia) as linea from " + Config.BaseDatos(Config._oDatos._BdDestino, _TablaRegistro) + @"
                         WHERE empresa = " + DB.SQLString(toDetalle._empresa) + " AND cliente = " + DB.SQLString(_clave == Config.eTipoDato.EntregasCliente ? toDetalle._cliente : toDetalle._proveedor, 0, ' ', false);

                var ltTemporal = new DataTable();
                Functions._SQLExec(lcSql, ref ltTemporal);
                // MAX gives DBNull when there are no rows, so the line stays 0 and becomes 1
                // below.
                if (ltTemporal != null && ltTemporal.Rows.Count > 0 && ltTemporal.Rows[0]["linea"] != DBNull.Value)
                { // Como mucho será 1 registro.
                    // Convert.ToInt16 throws OverflowException when the maximum is above 32767.
                    Linea = Convert.ToInt16(ltTemporal.Rows[0]["linea"]);
                }
                // Incrementar 1 siempre y cuando haya registros, sino será el 1.
                Linea++;

                FUNCTIONS._DisposeDatatable(ltTemporal);

                return Linea;
            }
            return Linea;
        }

        /// <summary>
        /// Si el nº de documento es un entero retornamos true
        /// </summary>
        /// <param name="toDetalle">Objeto de detalle por documento</param>
        /// <param name="tnLinea">Variable de retorno con la línea del documento asignada</param>
        /// <returns></returns>
        private bool ObtenerLineaEntrega(IDocDetalle toDetalle, ref int tnLinea)
        {
            // A non-numeric or empty document leaves tnLinea at 0 and returns false.
            bool RetVal = false;
            tnLinea = 0;
            if (!string.IsNullOrWhiteSpace(toDetalle._documento))
                RetVal = int.TryParse(toDetalle._documento, out tnLinea);
            return RetVal;
        }
    }
}
