using brinoria.db;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// A row of GESTION.MODTIPO linking a tax form to an operation type and its tax code.
    /// </summary>
    public class TipoModelo : ITipoModelo
    {
        #region Variables

        private string _cEmpresa = string.Empty;
        private string _cModelo = string.Empty;
        private string _cTipo = string.Empty;
        private string _cTipo_Iva = string.Empty;
        private string _cDefinicion = string.Empty;
        private int _nLinea;

        public string _Mensaje_Error = String.Empty;

        private brinoria.enumerations.TipoImpuestoModelos _oTipoImpuesto;
        private ITiposModelo _oTiposModelo;
        private ITipoOperacionModelo _oTipoOperacion;

        #endregion Variables

        #region Propiedades

        /// <summary>
        /// Empresa
        /// </summary>
        public string _Empresa
        {
            get
            {
                return _cEmpresa;
            }
            set
            {
                _cEmpresa = value;
            }
        }

        /// <summary>
        /// Código Modelo
        /// </summary>
        public string _Modelo
        {
            get
            {
                return _cModelo;
            }
            set
            {
                _cModelo = value;
            }
        }

        /// <summary>
        /// Clave del tipo de operación
        /// </summary>
        public string _Tipo
        {
            get
            {
                return _cTipo;
            }
            set
            {
                // Trimmed here and in the DataRow constructor so lookups and SQL filters compare
                // without padding; a null value throws.
                _cTipo = value.Trim();
                // Setting the key clears the cached operation so _TipoOperacion looks it up again
                // against the new value.
                _oTipoOperacion = null;
            }
        }


        public ITipoOperacionModelo _TipoOperacion
        {
            get
            {
                // Resolved lazily and cached until _Tipo is set again; the lookup needs a
                // non-empty key and a TiposModelo owner, otherwise it stays null.
                if (_oTipoOperacion == null && !string.IsNullOrEmpty(_Tipo) && _oTiposModelo is TiposModelo)
                    _oTipoOperacion = _oTiposModelo._TiposOperacionModelos.Where(loTipoOperacion => loTipoOperacion._Clave == _Tipo).FirstOrDefault();

                return _oTipoOperacion;
            }
        }

        /// <summary>
        /// Código del tipo de impuesto del tipo de operación
        /// </summary>
        public string _Tipo_Iva
        {
            get
            {
                return _cTipo_Iva;
            }
            set
            {
                _cTipo_Iva = value;
            }
        }

        /// <summary>
        /// Descripción del modelo
        /// </summary>
        public string _Definicion
        {
            get
            {
                return _cDefinicion;
            }
            set
            {
                _cDefinicion = value;
            }
        }

        /// <summary>
        /// Línea en la tabla MODTIPO
        /// </summary>
        public int _Linea
        {
            get
            {
                return _nLinea;
            }
            set
            {
                _nLinea = value;
            }
        }

        #endregion Propiedades

        #region Constructores

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public TipoModelo()
        {
        }

        /// <summary>
        /// Crea el tipo de operación a partir de la fila de GESTION.MODTIPO
        /// </summary>
        /// <param name="tdrTipoModelo">Fila de GESTION.MODTIPO</param>
        public TipoModelo(DataRow tdrTipoModelo, brinoria.enumerations.TipoImpuestoModelos toTipoImpuesto, ITiposModelo toTiposModelo)
        {
            _cEmpresa = Convert.ToString(tdrTipoModelo["empresa"]);
            _cModelo = Convert.ToString(tdrTipoModelo["modelo"]);
            // Trimmed like the _Tipo setter so rows read from the database match the operation
            // keys.
            _cTipo = Convert.ToString(tdrTipoModelo["tipo"]).Trim();
            _cTipo_Iva = Convert.ToString(tdrTipoModelo["tipo_iva"]);
            _cDefinicion = Convert.ToString(tdrTipoModelo["definicion"]);
            // Throws if the column is DBNull or not numeric.
            _nLinea = Convert.ToInt32(tdrTipoModelo["linea"]);

            _oTipoImpuesto = toTipoImpuesto;

            _oTiposModelo = toTiposModelo;
        }

        /// <summary>
        /// Método por defecto
        /// </summary>
        /// <param name="tcEmpresa">Código empresa</param>
        /// <param name="tcModelo">Código modelo</param>
        /// <param name="tcTipo">Clave tipo operación</param>
        /// <param name="tcTipoIva">Código del tipo de impuesto del tipo de operación</param>
        public TipoModelo(string tcEmpresa, string tcModelo, string tcTipo, string tcTipoIva, brinoria.enumerations.TipoImpuestoModelos toTipoImpuesto, ITiposModelo toTiposModelo)
        {
            _cEmpresa = tcEmpresa;
            _cModelo = tcModelo;
            // Unlike the setter and the row constructor, this path stores the key untrimmed.
            _cTipo = tcTipo;
            _cTipo_Iva = tcTipoIva;

            _oTipoImpuesto = toTipoImpuesto;

            _oTiposModelo = toTiposModelo;
        }

        #endregion Constructores

        #region Funciones privadas

        /// <summary>
        /// Devuelve la descripción del tipo de impuesto
        /// </summary>
        /// <returns>Descripción del tipo de impuesto</returns>
        private string DescripcionTipoIva()
        {
            // Reads the description from the enum metadata of the tax type given at construction.
            return _oTipoImpuesto.__GetDescription();
        }

        #endregion Funciones privadas

        #region Funciones públicas

        /// <summary>
        /// Borra el registro de la tabla GESTION.MODTIPO
        /// </summary>
        /// <returns>True si todo ha ido bien</returns>
        public bool _Delete()
        {
            // All four key columns are used, so only the row with this exact line is deleted.
            return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "MODTIPO") + " WHERE empresa = " + DB.SQLString(_cEmpresa, 0, ' ', false) + " AND modelo = " + DB.SQLString(_Modelo, 0, ' ', false) + " AND tipo = " + DB.SQLString(_Tipo, 0, ' ', false) + " AND linea = " + DB.SQLString(_Linea, 0, ' ', false));
        }

        /// <summary>
        /// Guarda el registro en la tabla GESTION.MODTIPO
        /// </summary>
        /// <returns>True si todo ha ido bien</returns>
        public bool _Save()
        {
            // The line number is computed in the same statement as MAX(linea)+1 per company and
            // form, so it starts at 1 when the form has no rows; _Linea and _Definicion are not
            // written.
            return DB.SQLExec(
                string.Format(
                    "INSERT {0} (empresa, modelo, tipo, tipo_iva, linea )  VALUES ({1}, {2}, {3}, {4}, (SELECT ISNULL(MAX(linea), 0) + 1 FROM {0} WHERE EMPRESA = {1} AND MODELO = {2} ) )",
                                    DB.SQLDatabase("GESTION", "MODTIPO"),
                                    DB.SQLString(_cEmpresa, 0, ' ', false),
                                    DB.SQLString(_Modelo, 0, ' ', false),
                                    DB.SQLString(_Tipo, 0, ' ', false),
                                    DB.SQLString(_Tipo_Iva, 0, ' ', false)
                                )
            );
        }

        #endregion Funciones públicas
    }
}
