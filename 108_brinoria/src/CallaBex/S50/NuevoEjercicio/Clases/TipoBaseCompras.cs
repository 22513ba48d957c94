using CallaBex.S50.NuevoEjercicio.Interficies;
using static brinoria.listados.Clases.Listados;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    /// <summary>
    /// Implementa las propiedades para la gestión de un listado de compras
    /// </summary>
    public class TipoBaseCompras : IDatos
    {
        /// <summary>
        /// Base for purchase lists; subclasses override the virtual members to load, show and carry
        /// documents.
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


        public TipoBaseCompras()
        {
            // Replaces the list made by the field initializer; the order added here is the grid
            // column order.
            _lstColumnas = new List<ColumnDetalle>();
            _lstColumnas.Add(new ColumnDetalle("empresa"));
            _lstColumnas.Add(new ColumnDetalle("documento"));
            _lstColumnas.Add(new ColumnDetalle("fecha"));
            _lstColumnas.Add(new ColumnDetalle("proveedor"));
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
        public virtual void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            // The base gives empty results; subclasses fill both arguments.
            tdtDatos = new DataTable();
            tLstDetalle = new List<IDocDetalle>();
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
            // The same list instance is handed out, so changes the caller makes affect this
            // object.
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
            var lcProveedor = toDetalle._proveedor;

            // Navigation needs company and document; the supplier may be empty and is passed as it
            // comes.
            if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcDoc))
                Config._NavegarDocumentoEjer(_pantalla, new List<string>() { lcEmpresa, lcDoc, lcProveedor });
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
            // p.e. EMPRESA+'|'+DOCUMENTO
            if (toDetalle != null)
                return toDetalle._empresa + "|" + toDetalle._documento;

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
    }
}
