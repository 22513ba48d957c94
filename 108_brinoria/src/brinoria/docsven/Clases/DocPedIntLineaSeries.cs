/*
 * Holds one serial-number entry of a unit line of an internet order and stores it in the
 * pedint_lin table of the COMUNES database under the key company, number, order line, unit line
 * and line. An entry is built either from a DataRow of that table or from a parent
 * DocPedIntLinAlbReg that supplies the key prefix; _Linea, _Serie and _Coste are then set.
 * Assigning properties triggers no checks. _Save looks the key up to choose between insert and
 * update, and _Delete removes the row by the same key.
 */
using System;
using System.Data;
using brinoria.db;

namespace brinoria.docsven.Clases {
    /// <summary>
    /// Clase que representa las series de la linea de pedido internet
    /// </summary>
    public class DocPedIntLineaSeries {

        #region Atributos

        // Objeto de la Fila
        protected DocPedIntLinAlbReg _oDocPedLinReg;

        // Nombre de la tabla
        private string _cTabla = "pedint_lin";

        // Campos del primary key
        private string _cEmpresa = "";
        /// <summary>
        /// With _cEmpresa and _Linea these fields make up the row key; they are set only by the
        /// constructors.
        /// </summary>
        private string _cNumero = "";
        private int _nLineaPedIn;
        private int _nLineaUni;

        #endregion


        #region Propiedades

        public DocPedIntLinAlbReg _DocPedLinReg {
            get {
                if (_oDocPedLinReg == null) {
                    // Creates the parent lazily when none was given, passing this object as the
                    // only constructor argument; later reads return the same instance.
                    _oDocPedLinReg = (DocPedIntLinAlbReg)Activator.CreateInstance(typeof(DocPedIntLinAlbReg), new object[] { this });
                }
                return _oDocPedLinReg;
            }
            set => _oDocPedLinReg = value;
        }

        /// <summary>
        /// Last part of the key; when the entry is built from the parent it stays 0 until assigned,
        /// so set it before calling _Save or _Delete.
        /// </summary>
        public int _Linea { get; set; }

        public String _Serie { get; set; } = String.Empty;

        public decimal _Coste { get; set; }
        #endregion

        #region Metodos

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public DocPedIntLineaSeries() { }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="tdrLinea">Fila de datos</param>
        public DocPedIntLineaSeries(DataRow tdrLinea, DocPedIntLinAlbReg toDocPedLinReg) {
            // Copies the row's values directly; Convert.ToInt16 throws OverflowException for line
            // numbers outside the 16-bit signed range.
            this._oDocPedLinReg = toDocPedLinReg;
            this._cEmpresa = tdrLinea["empresa"].ToString();
            this._cNumero = tdrLinea["numero"].ToString();
            this._nLineaPedIn = Convert.ToInt16(tdrLinea["lineapedin"]);
            this._nLineaUni = Convert.ToInt16(tdrLinea["lineauni"]);
            this._Linea = Convert.ToInt16(tdrLinea["linea"]);
            this._Coste = Convert.ToDecimal(tdrLinea["coste"]);
            this._Serie = tdrLinea["serie"].ToString();
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="toDocPedLinReg">Objeto DocPedIntLinAlbReg</param>
        public DocPedIntLineaSeries(DocPedIntLinAlbReg toDocPedLinReg) {
            // Only the key prefix is filled; _Linea, _Serie and _Coste keep 0, empty and 0 until
            // assigned.
            this._oDocPedLinReg = toDocPedLinReg;

            this._cEmpresa = toDocPedLinReg._DocPedLin._DocPedInt._Empresa;
            this._cNumero = toDocPedLinReg._DocPedLin._DocPedInt._Numero;
            this._nLineaPedIn = toDocPedLinReg._DocPedLin._Linea;
            this._nLineaUni = toDocPedLinReg._Linea;
        }

        /// <summary>
        /// metodo que carga un registro en el objeto
        /// </summary>
        public virtual bool _Load() {
            // Loads nothing and always reports success; state comes from the constructors and
            // properties.
            return true;
        }

        /// <summary>
        /// Metodo que graba los datos del objeto DocPedIntLinAlbReg
        /// </summary>
        public virtual bool _Save() {
            String strSQL = "";
            // Names and values are paired by position for the lookup, so both arrays must keep the
            // same order.
            string[] aPrimaryKeysNames = new string[] { "EMPRESA", "NUMERO", "LINEAPEDIN", "LINEAUNI", "LINEA" };
            string[] aPrimaryKeysValues = new string[] { this._cEmpresa, this._cNumero, Convert.ToString(this._nLineaPedIn), Convert.ToString(this._nLineaUni), Convert.ToString(this._Linea) };

            // Compruebo si hay que hacer un insert, o un update
            string strNumero = Convert.ToString(DB.SQLValor(_cTabla,
                                            aPrimaryKeysNames,
                                            aPrimaryKeysValues,
                                            "NUMERO",
                                            "COMUNES"));

            // Si no existe el registro lo inserta, si existe lo actualiza
            if (String.IsNullOrEmpty(strNumero)) {

                // Reached when the NUMERO lookup comes back null or empty; writes the full key
                // plus serie and coste.
                strSQL = "Insert into " + DB.SQLDatabase("COMUNES", _cTabla) +
                        "(Empresa,Numero,lineapedin,lineauni,linea,serie,coste) " +
                        "Values( " +
                        DB.SQLString(this._cEmpresa) + ", " +
                        DB.SQLString(this._cNumero, 10, ' ', true) + ", " +
                        DB.SQLString(this._nLineaPedIn) + ", " +
                        DB.SQLString(this._nLineaUni) + ", " +
                        DB.SQLString(this._Linea) + ", " +
                        DB.SQLString(this._Serie) + ", " +
                        DB.SQLString(this._Coste) +
                        ")";
            } else {
                // The row exists, so only serie and coste are rewritten, and the key columns are
                // used only in the WHERE clause.
                strSQL = "Update " + DB.SQLDatabase("COMUNES", _cTabla) +
                         " Set serie = " + DB.SQLString(this._Serie) + ", " +
                         "coste = " + DB.SQLString(this._Coste)
                         + " Where empresa = " + DB.SQLString(this._cEmpresa) + " and " +
                         "  numero = " + DB.SQLString(this._cNumero) + "  and " +
                         "lineapedin = " + DB.SQLString(this._nLineaPedIn) + " and " +
                         "lineauni = " + DB.SQLString(this._nLineaUni) + " and " +
                         "linea = " + DB.SQLString(this._Linea);
            }

            // Ejecutamos el SQL
            return DB.SQLExec(strSQL);
        }


        /// <summary>
        /// Metodo que borra los datos del objeto DocPedIntLinAlbReg
        /// </summary>
        public virtual bool _Delete() {

            // Ejecutamos el SQL
            return DB.SQLExec("Delete from " + DB.SQLDatabase("COMUNES", _cTabla) +
                              " Where empresa = " + DB.SQLString(this._cEmpresa) + " and " +
                              " numero = " + DB.SQLString(this._cNumero, 10, ' ', true) + " and " +
                              "lineapedin = " + DB.SQLString(this._nLineaPedIn) + " and " +
                              "lineauni = " + DB.SQLString(this._nLineaUni) + " and " +
                              "linea = " + DB.SQLString(this._Linea));

        }
        #endregion
    };
}
