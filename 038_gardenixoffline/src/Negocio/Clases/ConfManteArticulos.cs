/*
 * Records which of an article's detail rows have been deleted, so the deletions can be written
 * through the offline configuration service. RegistrosIniciales reads the key columns of the rows
 * stored for the article in each detail table into a shared dictionary and then sets a flag.
 * ComprobacionesEliminacionDetalles compares each of those snapshots with the matching collection
 * the Articulo currently holds. For every original row that is no longer present, it builds a
 * WHERE clause from the row's key values and hands it to InsertDeleteNet. So RegistrosIniciales
 * must run before the article's collections are edited, and the check must run afterwards.
 */
using brinoria.articulo;
using brinoria.global;
using brinoria.global.DependencyInjection;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.offline.Negocio.Clases
{
    public class ConfManteArticulos
    {
        /// <summary>
        /// Article whose detail collections are compared; its _Codigo is also the filter for every
        /// snapshot query.
        /// </summary>
        private Articulo oArticulo;
        /// <summary>
        /// Snapshot keyed by the physical table name from GetNombreTabla; each DataTable holds only
        /// the key columns of the rows stored when RegistrosIniciales ran.
        /// </summary>
        private Dictionary<string, DataTable> originales = new Dictionary<string, DataTable>();
        /// <summary>
        /// Passed as the first argument of every InsertDeleteNet call.
        /// </summary>
        private readonly string claveTab = "ARTICULO";
        /// <summary>
        /// Control table that RevisarTablaControl checks against the article code before a delete
        /// is recorded.
        /// </summary>
        private readonly string tablaExtendida = "ctrl_art";
        /// <summary>
        /// Passed to CondicionControlMantenimiento; when that returns false, no snapshot is taken
        /// and nothing is checked later.
        /// </summary>
        private readonly int idTabrel = 10;
        private OfflineConfig _offlineConfig;
        private IBaseDA _baseDA;

        /// <summary>
        /// True only after RegistrosIniciales has read all applicable tables;
        /// ComprobacionesEliminacionDetalles does nothing while it is false.
        /// </summary>
        protected internal bool _ControlBorrados;
        /// <summary>
        /// These initializers read the global variables once, when the instance is created, so
        /// later changes to those globals are not seen by this instance.
        /// </summary>
        protected bool _lUsaLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        protected bool _lTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

        /// <summary>
        /// Resolves both services from the shared injector; no data is read until
        /// RegistrosIniciales is called.
        /// </summary>
        public ConfManteArticulos(Articulo _oArticulo)
        {
            _baseDA = DependencyInjector.Instance.Retrieve<IBaseDA>();
            oArticulo = _oArticulo;
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
        }

        #region | Borrados |

        public void RegistrosIniciales()
        {
            // Clearing is required because Dictionary.Add throws on an existing key, so a second
            // call would fail without it; resetting the flag keeps a disabled condition from
            // reusing an older snapshot.
            originales.Clear();
            _ControlBorrados = false;
            if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
            {
                // Each call names the database, the table, the key columns to read and a filter on
                // the quoted article code; the column lists match the campos arrays used in
                // ComprobacionesEliminacionDetalles.
                originales.Add(GetNombreTabla(Tabla.Barras), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Barras), "articulo, barras, tallaerp, colorerp", "articulo = " + _baseDA.SQLString(oArticulo._Codigo)));
                originales.Add(GetNombreTabla(Tabla.Ofertas), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Ofertas), "articulo, cliente, linea", "articulo = " + _baseDA.SQLString(oArticulo._Codigo)));
                originales.Add(GetNombreTabla(Tabla.Referencias), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Referencias), "articulo, proveedor, talla, color, moneda", "articulo = " + _baseDA.SQLString(oArticulo._Codigo)));
                // Colour and size tables live in COMUNES and are read only when wl_color is on;
                // otherwise they get no dictionary key and Comprobacion skips them.
                if (_lTallaColor)
                {
                    originales.Add(GetNombreTabla(Tabla.Colores), _offlineConfig.GetOriginals("COMUNES", GetNombreTabla(Tabla.Colores), "articulo, grupo, color", "articulo = " + _baseDA.SQLString(oArticulo._Codigo)));
                    originales.Add(GetNombreTabla(Tabla.Tallas), _offlineConfig.GetOriginals("COMUNES", GetNombreTabla(Tabla.Tallas), "articulo, grupo, talla", "articulo = " + _baseDA.SQLString(oArticulo._Codigo)));
                }
                originales.Add(GetNombreTabla(Tabla.Escandallos), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Escandallos), "articulo, componente, linia, talla, color", "articulo = " + _baseDA.SQLString(oArticulo._Codigo)));
                originales.Add(GetNombreTabla(Tabla.Imagenes), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Imagenes), "articulo, imagen, linea", "articulo = " + _baseDA.SQLString(oArticulo._Codigo)));
                // The EAN128 table in LOTES is read only when the lots module is active, under the
                // same skip rule.
                if (_lUsaLotes)
                {
                    //LOTES
                    originales.Add(GetNombreTabla(Tabla.BarrasEAN128), _offlineConfig.GetOriginals("LOTES", GetNombreTabla(Tabla.BarrasEAN128), "articulo, ean", "articulo = " + _baseDA.SQLString(oArticulo._Codigo)));
                }
                originales.Add(GetNombreTabla(Tabla.BarrasEANAvanzados), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.BarrasEANAvanzados), "articulo, codigo", "articulo = " + _baseDA.SQLString(oArticulo._Codigo)));
                // Set only after every GetOriginals call has returned, so an exception part-way
                // leaves deletion checking off.
                _ControlBorrados = true;
            }
        }

        public void ComprobacionesEliminacionDetalles()
        {
            if (originales == null) return;
            if (_ControlBorrados)
            {
                // Each call gives the key columns in WHERE-clause order and their types: "int"
                // values are written unquoted through Convert.ToInt32, and every other value is
                // quoted through SQLString. The first column must be articulo, because
                // Comprobacion reads the article code from campos[0].
                Comprobacion(Tabla.Barras, new string[] { "articulo", "barras", "tallaerp", "colorerp" }, new string[] { "string", "string", "string", "string" });
                Comprobacion(Tabla.Ofertas, new string[] { "articulo", "cliente", "linea" }, new string[] { "string", "string", "int" });
                Comprobacion(Tabla.Referencias, new string[] { "articulo", "proveedor", "talla", "color", "moneda" }, new string[] { "string", "string", "string", "string", "string" });
                Comprobacion(Tabla.Colores, new string[] { "articulo", "grupo", "color" }, new string[] { "string", "string", "string" });
                Comprobacion(Tabla.Tallas, new string[] { "articulo", "grupo", "talla" }, new string[] { "string", "string", "string" });
                Comprobacion(Tabla.Escandallos, new string[] { "articulo", "componente", "linia", "talla", "color" }, new string[] { "string", "string", "int", "string", "string" });
                Comprobacion(Tabla.Imagenes, new string[] { "articulo", "imagen", "linea" }, new string[] { "string", "string", "int" });
                Comprobacion(Tabla.BarrasEAN128, new string[] { "articulo", "ean" }, new string[] { "string", "string" });
                Comprobacion(Tabla.BarrasEANAvanzados, new string[] { "articulo", "codigo" }, new string[] { "string", "string" });
            }
        }

        /// <summary>
        /// Maps each enum value to its physical table name; a value missing from the switch would
        /// return an empty string.
        /// </summary>
        private string GetNombreTabla(Tabla tabla)
        {
            string _Tabla = string.Empty;
            switch (tabla)
            {
                case Tabla.Barras:
                    _Tabla = "BARRAS";
                    break;
                case Tabla.Ofertas:
                    _Tabla = "OFERTAS";
                    break;
                case Tabla.Referencias:
                    _Tabla = "REFERPRO";
                    break;
                case Tabla.Colores:
                    _Tabla = "ART_COLO";
                    break;
                case Tabla.Tallas:
                    _Tabla = "ART_TALL";
                    break;
                case Tabla.Escandallos:
                    _Tabla = "ESCANDAL";
                    break;
                case Tabla.Imagenes:
                    _Tabla = "ART_FOTO";
                    break;
                case Tabla.BarrasEAN128:
                    _Tabla = "BAREAN";
                    break;
                case Tabla.BarrasEANAvanzados:
                    _Tabla = "EAN_PESO";
                    break;
            }
            return _Tabla;
        }

        /// <summary>
        /// Projects the article's in-memory collection for the table into column-name/value pairs,
        /// so _offlineConfig.Deletes can compare it with the snapshot; a value not in the switch
        /// yields an empty list.
        /// </summary>
        private List<OfflineConfig.CamposFiltroExtendido> GetCurrentRows(Tabla tabla)
        {
            List<OfflineConfig.CamposFiltroExtendido> _rows = new List<OfflineConfig.CamposFiltroExtendido>();
            switch (tabla)
            {
                case Tabla.Barras:
                    _rows = oArticulo._Barras._Items.Select(t => new OfflineConfig.CamposFiltroExtendido
                    {
                        campo1 = "articulo",
                        valor1 = t._Articulo,
                        campo2 = "barras",
                        valor2 = t._Barras,
                        campo3 = "tallaerp",
                        valor3 = t._TallaErp,
                        campo4 = "colorerp",
                        valor4 = t._ColorErp
                    }).ToList();
                    break;
                case Tabla.Ofertas:
                    _rows = oArticulo._Ofertas._Items.Select(t => new OfflineConfig.CamposFiltroExtendido
                    {
                        campo1 = "articulo",
                        valor1 = t._Articulo,
                        campo2 = "cliente",
                        valor2 = t._Cliente,
                        campo3 = "linea",
                        valor3 = t._Linia
                    }).ToList();
                    break;
                case Tabla.Referencias:
                    _rows = oArticulo._Referencias._Items.Select(t => new OfflineConfig.CamposFiltroExtendido
                    {
                        campo1 = "proveedor",
                        valor1 = t._Proveedor,
                        campo2 = "articulo",
                        valor2 = t._Articulo,
                        campo3 = "talla",
                        valor3 = t._Talla,
                        campo4 = "color",
                        valor4 = t._Color,
                        campo5 = "moneda",
                        valor5 = t._Moneda
                    }).ToList();
                    break;
                case Tabla.Colores:
                    _rows = oArticulo._ArticuloColores._Items.Select(t => new OfflineConfig.CamposFiltroExtendido
                    {
                        campo1 = "grupo",
                        valor1 = t._Grupo,
                        campo2 = "articulo",
                        valor2 = t._Articulo,
                        campo3 = "color",
                        valor3 = t._Color
                    }).ToList();
                    break;
                case Tabla.Tallas:
                    _rows = oArticulo._ArticuloTallas._Items.Select(t => new OfflineConfig.CamposFiltroExtendido
                    {
                        campo1 = "grupo",
                        valor1 = t._Grupo,
                        campo2 = "articulo",
                        valor2 = t._Articulo,
                        campo3 = "talla",
                        valor3 = t._Talla
                    }).ToList();
                    break;
                case Tabla.Escandallos:
                    _rows = oArticulo._Escandallos._Items.Select(t => new OfflineConfig.CamposFiltroExtendido
                    {
                        campo1 = "articulo",
                        valor1 = t._Articulo,
                        campo2 = "componente",
                        valor2 = t._Componente,
                        campo3 = "linia",
                        valor3 = t._Linia,
                        campo4 = "talla",
                        valor4 = t._Talla,
                        campo5 = "color",
                        valor5 = t._Color
                    }).ToList();
                    break;
                case Tabla.Imagenes:
                    _rows = oArticulo._Imagenes._Items.Select(t => new OfflineConfig.CamposFiltroExtendido
                    {
                        campo1 = "articulo",
                        valor1 = t._Articulo,
                        campo2 = "imagen",
                        valor2 = t._Imagen,
                        campo3 = "linea",
                        valor3 = t._Linia
                    }).ToList();
                    break;
                case Tabla.BarrasEAN128:
                    _rows = oArticulo._EAN128._Items.Select(t => new OfflineConfig.CamposFiltroExtendido
                    {
                        campo1 = "articulo",
                        valor1 = t._Articulo,
                        campo2 = "ean",
                        valor2 = t._Ean                        
                    }).ToList();
                    break;
                case Tabla.BarrasEANAvanzados:
                    _rows = oArticulo._EANPesos._Items.Select(t => new OfflineConfig.CamposFiltroExtendido
                    {
                        campo1 = "articulo",
                        valor1 = t._Articulo,
                        campo2 = "codigo",
                        valor2 = t._Codigo
                    }).ToList();
                    break;
            }
            return _rows;
        }

        /// <summary>
        /// For one table, finds the original rows missing from the current data and records a
        /// delete for each; offer rows are also removed from CTRL_OFER.
        /// </summary>
        private void Comprobacion(Tabla tabla, string[] campos, string[] tipos)
        {
            string _nombreTabla = GetNombreTabla(tabla);
            // Tables that were never read, such as colours when wl_color is off, are left alone.
            if (originales == null || (!originales.Keys.Contains(_nombreTabla)))
                return;
            else
            {
                // The current wc_any value becomes the ejercicio of each delete record and of the
                // CTRL_OFER filter.
                string _ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
                List<OfflineConfig.CamposFiltroExtendido> _currentData = GetCurrentRows(tabla);
                // The result holds the snapshot DataRows that have no match among the current
                // rows.
                var _originalsToDelete = _offlineConfig.Deletes(originales[_nombreTabla], _currentData);
                if (_originalsToDelete.Count > 0)
                {
                    foreach (DataRow _originalDelete in _originalsToDelete)
                    {
                        List<OfflineConfig.CamposFiltro> _camposAuxControlOfertas = new List<OfflineConfig.CamposFiltro>();
                        // For an offer row with articulo A1, cliente C2 and linea 3, the loop
                        // builds " WHERE articulo = " + SQLString(A1) + " and cliente = " +
                        // SQLString(C2) + " and linea = 3".
                        string _unionClave = " WHERE ";
                        string _codArt = _originalDelete[campos[0]].ToString();     //Enviar siempre en el primer número el código de artículo, sea la tabla que sea, por el control de las tablas de extensiones
                        for (int _position = 0; _position < campos.Length; _position++)
                        {                            
                            _unionClave += (_position > 0 ? " and " : "") + campos[_position] + " = " + 
                                (tipos[_position] == "string" ? _baseDA.SQLString(_originalDelete[campos[_position]]).ToString() : Convert.ToInt32(_originalDelete[campos[_position]]).ToString());
                            // For offers, the same key values are also collected as field/value
                            // pairs: strings as text, and ints as the raw column value.
                            if (_nombreTabla == GetNombreTabla(Tabla.Ofertas))
                            {
                                _camposAuxControlOfertas.Add(new OfflineConfig.CamposFiltro
                                {
                                    campo = campos[_position],
                                    valor = tipos[_position] == "string" ? _originalDelete[campos[_position]].ToString() : _originalDelete[campos[_position]]
                                });
                            }
                        }
                        // The delete for the detail table is recorded before the offer-control row
                        // is removed.
                        ControlTablaExtension(_codArt, _ejercicio, _unionClave, _nombreTabla);

                        if (_nombreTabla == GetNombreTabla(Tabla.Ofertas))
                        {
                            // Adding ejercicio means the CTRL_OFER delete matches the offer's key
                            // columns plus the current wc_any value.
                            _camposAuxControlOfertas.Add(new OfflineConfig.CamposFiltro
                            {
                                campo = "ejercicio",
                                valor = _ejercicio
                            });

                            _offlineConfig.DeleteTablaControlManten("CTRL_OFER", _camposAuxControlOfertas);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records the delete only when RevisarTablaControl on ctrl_art returns true for the
        /// article code; the database is derived from the table name, and the ejercicio and WHERE
        /// clause come from Comprobacion.
        /// </summary>
        private void ControlTablaExtension(string codArt, string ejercicio, string sql, string tabla)
        {
            if (_offlineConfig.RevisarTablaControl(tablaExtendida, new Dictionary<string, string> { { "codigo", codArt } }))
                _offlineConfig.InsertDeleteNet(claveTab, GetBaseDatos(tabla), tabla, 0, ejercicio, sql);
        }

        /// <summary>
        /// Mirrors the databases used in RegistrosIniciales: COMUNES for colours and sizes, LOTES
        /// for EAN128, and GESTION for everything else. A table added in another database needs
        /// both places updated.
        /// </summary>
        private string GetBaseDatos(string tabla)
        {
            string _baseDatos = "GESTION";
            if (tabla == GetNombreTabla(Tabla.Colores) || tabla == GetNombreTabla(Tabla.Tallas))
                _baseDatos = "COMUNES";
            else if (tabla == GetNombreTabla(Tabla.BarrasEAN128))
                _baseDatos = "LOTES";

            return _baseDatos;
        }

        #endregion

        /// <summary>
        /// Detail tables whose deletions are tracked; GetNombreTabla, GetCurrentRows and
        /// ComprobacionesEliminacionDetalles each need a case for any new value.
        /// </summary>
        private enum Tabla
        {
            Barras, Ofertas, Referencias, Colores, Tallas, Escandallos, Imagenes, BarrasEAN128, BarrasEANAvanzados
        }
    }
}
