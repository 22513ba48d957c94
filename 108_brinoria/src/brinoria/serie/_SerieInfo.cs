using System;
using brinoria.db;
using System.Data;
using brinoria.interficies;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.@global;

namespace brinoria.serie
{
    /// <summary>
    /// Encapsula datos genéricos sobre un número de Serie
    /// Obtiene los datos directamente de la base de datos
    /// </summary>
    public class ObjInfo
    {
        #region PROPIEDADES
        internal string _cArticulo = "";
        /// <summary>
        /// Artículo del Objeto
        /// </summary>
        public string _Articulo
        {
            get { return this._cArticulo; }
        }

        internal bool? _lDisponible = null;
        /// <summary>
        /// Indica si el Objeto está disponible (en Stock)
        /// </summary>
        public bool? _Disponible
        {
            get { return this._lDisponible; }
        }

        internal string _cCodigo = "";
        /// <summary>
        /// Código del Objeto (Número de Serie, Código de Montaje)
        /// </summary>
        public string _Codigo
        {
            get { return this._cCodigo; }
        }

        internal string _cCliente = "";
        /// <summary>
        /// Cliente del Objeto
        /// </summary>
        public string _Cliente
        {
            get { return this._cCliente; }
        }

        internal string _cProveedor = "";
        /// <summary>
        /// Proveedor del Objeto
        /// </summary>
        public string _Proveedor
        {
            get { return this._cProveedor; }
        }

        internal string _cAlmacen = "";
        /// <summary>
        /// Almacén del Objeto
        /// </summary>
        public string _Almacen
        {
            get { return this._cAlmacen; }
        }

        internal DateTime _dFechaCompra;
        /// <summary>
        /// Fecha de Compra del Objeto
        /// </summary>
        public DateTime _FechaCompra
        {
            get { return this._dFechaCompra; }
        }

        internal bool _lEstaEnDeposito;
        /// <summary>
        /// Indica si el Objeto (Serie o montaje) está o no en un Depósito
        /// </summary>
        public bool _EstaEnDeposito
        {
            get { return this._lEstaEnDeposito; }
        }

        /// <summary>
        /// Indica si el Objeto está de Baja
        /// </summary>
        public bool _EstaDeBaja
        {
            get
            {
                // A serie that does not exist (null) is not counted as withdrawn.
                if (this._lDisponible.HasValue)
                {
                    return this._lDisponible.Value.Equals(false);
                }
                return false;
            }
        }
        #endregion

        #region CONSTRUCTORES

        /// <summary>
        /// Constructor, obtiene los datos del Objeto (Serie o montaje)
        /// </summary>
        /// <param name="tcCodigo">Código a Consultar</param>
        public ObjInfo(string tcCodigo)
        {
            this._cCodigo = tcCodigo;
            if (!String.IsNullOrWhiteSpace(tcCodigo))
            {
                this.ObtenerDatos();
            }
        }

        #endregion

        #region MÉTODOS

        /// <summary>
        /// Obtiene los datos del Objeto
        /// </summary>
        protected virtual void ObtenerDatos()
        {
        }

        private bool TengoLinea(IDocumentLinea toLinea)
        {
            return toLinea != null;
        }

        /// <summary>
        /// Comprueba si el artículo de la Línea es igual al artículo del Objeto (Serie o montaje)
        /// Un Objeto sin artículo es válido para cualquier artículo.
        /// </summary>
        /// <param name="toLinea">Línea de la que se obtiene el código del artículo a comparar</param>
        /// <returns>Verdadero/Falso según pertenezca o no la Serie al Artículo</returns>
        public bool _ValidarArticulo(IDocumentLinea toLinea)
        {
            // The line's item is right-trimmed because the stored values are trimmed when loaded.
            return TengoLinea(toLinea) && this._ValidarArticulo(toLinea._Articulo.TrimEnd());
        }

        /// <summary>
        /// Comprueba si el artículo es igual al artículo del Objeto (Serie o montaje)
        /// </summary>
        /// <param name="tcArticulo">Código del Artículo a comparar</param>
        /// <returns>Verdadero/Falso según pertenezca o no la Serie al Artículo</returns>
        public bool _ValidarArticulo(string tcArticulo)
        {
            // An empty or blank item never matches, even when the object itself has no item.
            if (!String.IsNullOrWhiteSpace(tcArticulo) && tcArticulo.TrimEnd() == this._Articulo)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Comprueba si el almacén de la Linea es igual al almacén del Objeto (Serie o montaje)
        /// </summary>
        /// <param name="toLinea">Línea de la que se obtiene el código del almacén a comparar</param>
        /// <returns>Verdadero/Falso según pertenezca o no la serie al Almacen.</returns>
        public bool _ValidarAlmacen(IDocumentLinea toLinea)
        {            
            // Quote lines always pass, whatever their warehouse, because a quote does not move
            // stock.
            return (TengoLinea(toLinea) && this._ValidarAlmacen(toLinea._Almacen.TrimEnd()))
                || toLinea is obveVanLinPRESUP;
        }

        /// <summary>
        /// Comprueba si el Almacén es igual al almacén del Objeto (Serie o montaje)
        /// </summary>
        /// <param name="tcAlmacen">Código del Almacen a comparar</param>
        /// <returns>Verdadero/Falso según pertenezca o no la serie al Almacén</returns>
        public bool _ValidarAlmacen(string tcAlmacen)
        {            
            if (!String.IsNullOrWhiteSpace(tcAlmacen) && tcAlmacen.TrimEnd() == this._Almacen)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Comprueba si la fecha del Objeto es igual a la de la Linea.
        /// </summary>
        /// <param name="toLinea">Línea de la que se obtiene el código del artículo a comparar</param>
        /// <returns>Verdadero/Falso según pertenezca o no la serie al Artículo</returns>
        public bool _ValidarFechaCompra(IDocumentLinea toLinea)
        {
            // The check fails only when the purchase date is later than the line date; the same
            // date passes.
            if (DateTime.Compare(this._FechaCompra, toLinea._Fecha) > 0) 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Comprueba si el Cliente de la linea es igual al Cliente del Objeto.
        /// Realiza la comprobación de acuerdo con la variable „wl_serasigcli“.
        /// 'Un Objeto sin cliente es válido para cualquier cliente.
        /// </summary>
        /// <param name="toLinea">Línea de la que se obtiene el código del cliente a comparar</param>
        /// <returns>Verdadero/Falso según pertenezca o no la serie al Cliente</returns>
        public bool _ValidarCliente(IDocVentaLin toLinea)
        {
            return TengoLinea(toLinea) && this._ValidarCliente(toLinea._Cliente.TrimEnd());
        }

        /// <summary>
        /// Comprueba si el Cliente es igual al Cliente del Objeto.
        /// Realiza la comprobación de acuerdo con la variable „wl_serasigcli“.
        /// Un Objeto sin cliente es válido para cualquier cliente.
        /// </summary>
        /// <param name="tcCliente">Código del cliente a comparar</param>
        /// <returns>Verdadero/Falso según pertenezca o no la serie al cliente</returns>
        public bool _ValidarCliente(string tcCliente)
        {
            // When wl_serasigcli is on, any customer is accepted; when it is off, the customer
            // must match exactly and a blank customer never matches.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serasigcli", false))) 
            {
                if (!String.IsNullOrWhiteSpace(tcCliente) && tcCliente.TrimEnd() == this._Cliente)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Comprueba si el Proveedor de la linea es igual al Proveedor del Objeto.
        /// 'Un Objeto sin cliente es válido para cualquier cliente.
        /// </summary>
        /// <param name="toLinea">Línea de la que se obtiene el código del Proveedor a comparar</param>
        /// <returns>Verdadero/Falso según pertenezca o no la serie al proveedor</returns>
        public bool _ValidarProveedor(IDocCompraLin toLinea)
        {
            return TengoLinea(toLinea) && this._ValidarProveedor(toLinea._Proveedor.TrimEnd());
        }

        /// <summary>
        /// Comprueba si el Proveedor es igual al Proveedor del Objeto.
        /// Un Objeto sin cliente es válido para cualquier cliente.
        /// </summary>
        /// <param name="tcProveedor">Código del Proveedor a comparar</param>
        /// <returns>Verdadero/Falso según pertenezca o no la serie al Proveedor</returns>
        public bool _ValidarProveedor(string tcProveedor)
        {
            if (!String.IsNullOrWhiteSpace(tcProveedor) && tcProveedor.TrimEnd() == this._Proveedor)
            {
                return true;
            }
            return false;
        }
        #endregion
    }

    /// <summary>
    /// Encapsula datos sobre un número de serie (sin referencia a EW)
    /// </summary>
    public class SerieInfo : ObjInfo
    {
        #region CONSTRUCTORES
        /// <summary>
        /// Constructor, obtiene los datos de la serie
        /// </summary>
        /// <param name="tcSerie">Serie a consultar</param>
        public SerieInfo(string tcSerie)
            : base(tcSerie)
        {
        }
        #endregion

        #region MÉTODOS

        /// <summary>
        /// Obtiene los datos de la Serie
        /// </summary>
        protected override void ObtenerDatos()
        {
            DataTable ldtDatos = new DataTable();

            // Rows are grouped by every returned column, so one serie with differing rows yields
            // several groups; only the first group is read.
            DB.SQLExec(@"SELECT ARTICULO, BAJA, FECHA, CLIENTE, PROVEEDOR, ALMACEN, COUNT(*) AS CONTA, DEPOSITO FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                @" WHERE SERIE = " + DB.SQLString(_Codigo) + @" GROUP BY ARTICULO, BAJA, FECHA, CLIENTE, PROVEEDOR, ALMACEN, DEPOSITO ", ref ldtDatos);

            if (ldtDatos.Rows.Count > 0)
            {
                this._cArticulo = Convert.ToString(ldtDatos.Rows[0]["ARTICULO"]).TrimEnd();
                this._cCliente = Convert.ToString(ldtDatos.Rows[0]["CLIENTE"]).TrimEnd();
                this._cProveedor = Convert.ToString(ldtDatos.Rows[0]["PROVEEDOR"]).TrimEnd();
                this._cAlmacen = Convert.ToString(ldtDatos.Rows[0]["ALMACEN"]).TrimEnd();
                this._dFechaCompra = Convert.ToDateTime(ldtDatos.Rows[0]["FECHA"]);
                // Column index 1 is BAJA; only the exact value "S" counts as withdrawn, and
                // anything else counts as in stock.
                if ((string)ldtDatos.Rows[0].ItemArray.GetValue(1) == "S")
                {
                    this._lDisponible = false;
                }
                else
                {
                    this._lDisponible = true;
                }
                // A trimmed DEPOSITO value of "D" marks the serie as being in a deposit.
                this._lEstaEnDeposito = Convert.ToString(ldtDatos.Rows[0]["DEPOSITO"]).TrimEnd().Equals("D");
            }
            else
            {
                // A serie that is not found leaves availability null, which callers treat as not
                // existing.
                this._lDisponible = null;
                this._cArticulo = "";
            }
        }

        #endregion
    }
}
