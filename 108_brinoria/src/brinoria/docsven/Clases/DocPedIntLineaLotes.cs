/*
 * Holds one lot entry of a unit line of an internet order and stores it as a row of pedint_lin in
 * the COMUNES database, keyed by company, number, order line, unit line and lot line. An entry is
 * built either from a DataRow read from that table or from a parent DocPedIntLinAlbReg, which
 * supplies the key prefix and the article. Assigning _Lote or _Unidades runs a stock check against
 * the parent's article, date, source warehouse, size and colour. That check may fill in the expiry
 * date from the lot, or clear both values and show a message. _Save looks the key up to choose
 * between insert and update, and _Delete removes the row by the same key.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;
using brinoria.lote.Clases;

namespace brinoria.docsven.Clases {
    /// <summary>
    ///  Clase que representa los lote de la linea de pedido internet
    /// </summary>
    public class DocPedIntLineaLotes {

        #region Atributos

        // Objeto de la Fila
        protected DocPedIntLinAlbReg _oDocPedLinReg;
        
        // Nombre de la tabla
        private string _cTabla = "pedint_lin";

        // Campos del primary key
        private string _cEmpresa = "";
        private string _cNumero = "";
        /// <summary>
        /// _nLineaPedIn is the parent order line, _nLineaUni the parent unit line and _nLinea this
        /// entry's own line; with company and number they form the five-part key used by _Save and
        /// _Delete.
        /// </summary>
        private int _nLineaPedIn;
        private int _nLineaUni;
        private int _nLinea;

        // Propiedades del objeto
        private string _cArticulo = string.Empty;
        /// <summary>
        /// Empty or whitespace means no lot: _Comprobar_Stock then skips the check, and it resets
        /// this field to empty when stock is short.
        /// </summary>
        private string _cLote = string.Empty;
        private DateTime? _dCaducidad;
        private Decimal _nUnidades;
        private Decimal _nPeso;
        private Decimal _nCoste;

        // Objeto de lote
        private Lote _oLote = new Lote();

        #endregion


        #region Propiedades

        /// <summary>
        /// Propiedad que contiene la referencia al objeto DocPedIntLinAlbReg
        /// </summary>
        public DocPedIntLinAlbReg _DocPedLinReg {
            get {
                if (_oDocPedLinReg == null) {
                    // Creates the parent lazily when none was given, as after the parameterless
                    // constructor, passing this object as the only constructor argument; later
                    // reads return the same instance.
                    _oDocPedLinReg = (DocPedIntLinAlbReg)Activator.CreateInstance(typeof(DocPedIntLinAlbReg), new object[] { this });
                }
                return _oDocPedLinReg;
            }
            set { this._oDocPedLinReg = value; }
        }

        /// <summary>
        /// Linea del lote
        /// </summary>
        public int _Linea {
            get { return this._nLinea; }
            set { this._nLinea = value; }
        }

        /// <summary>
        /// Lote
        /// </summary>
        public string _Lote {
            get => this._cLote;
            set {
                this._cLote = value;
                // Setting the lot re-runs the stock check, which may immediately reset this value
                // to empty and zero the units.
                this._Comprobar_Stock();
            }
        }

        /// <summary>
        /// Caducidad
        /// </summary>
        public DateTime? _Caducidad {
            get => this._dCaducidad;
            set {
                // The assignment only has an effect while no expiry is stored and a lot is set; in
                // every other case the incoming value is ignored.
                if (_dCaducidad == null && !String.IsNullOrWhiteSpace(this._cLote)) {
                    DateTime? dCaducidadLote = null;

                    dCaducidadLote = _oLote._Buscar_Caducidad(this._cLote, this._cArticulo);

                    // The expiry recorded for the lot wins over the passed value; the passed value
                    // is kept only when the lot lookup returns null.
                    if (dCaducidadLote == null) {
                        this._dCaducidad = value;
                    } else {
                        this._dCaducidad = dCaducidadLote;
                    }
                }
            }
        }

        /// <summary>
        /// Coste
        /// </summary>
        public Decimal _Coste {
            get => this._nCoste;
            set => this._nCoste = value;
        }

        /// <summary>
        /// Unidades del lote
        /// </summary>
        public Decimal _Unidades {
            get => this._nUnidades;
            set {
                this._nUnidades = value;
                // Runs the same check as _Lote; while the lot is blank nothing is checked, so
                // units assigned before the lot are validated only once the lot is set.
                this._Comprobar_Stock();
            }
        }

        /// <summary>
        /// Peso
        /// </summary>
        public Decimal _Peso {
            get => this._nPeso;
            set => this._nPeso = value;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public DocPedIntLineaLotes() {
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="tdrLinea">Fila de datos</param>
        public DocPedIntLineaLotes(DataRow tdrLinea, DocPedIntLinAlbReg toDocPedLinReg) {
            // Values are copied into the backing fields, not through the properties, so loading a
            // row never triggers the stock check or the expiry lookup.
            this._oDocPedLinReg = toDocPedLinReg;

            this._cEmpresa = tdrLinea["empresa"].ToString();
            this._cNumero = tdrLinea["numero"].ToString();
            // Convert.ToInt16 throws OverflowException for line numbers outside the 16-bit signed
            // range.
            this._nLineaPedIn = Convert.ToInt16(tdrLinea["lineapedin"]);
            this._nLineaUni = Convert.ToInt16(tdrLinea["lineauni"]);
            this._nLinea = Convert.ToInt16(tdrLinea["linea"]);
            if (tdrLinea["caducidad"] != DBNull.Value) {
                this._dCaducidad = Convert.ToDateTime(tdrLinea["caducidad"]);
            }
            this._nCoste = Convert.ToDecimal(tdrLinea["coste"]);
            this._nUnidades = Convert.ToDecimal(tdrLinea["unidades"]);
            this._nPeso = Convert.ToDecimal(tdrLinea["peso"]);
            this._cLote = tdrLinea["lote"].ToString();

            // The article comes from the parent line, not from the row, and is needed by the
            // expiry lookup.
            this._cArticulo = toDocPedLinReg._DocPedLin._Articulo;
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="toDocPedLinReg">Objeto DocPedIntLinAlbReg</param>
        public DocPedIntLineaLotes(DocPedIntLinAlbReg toDocPedLinReg) {
            // Takes the key prefix from the parent: company and number from the order, the order
            // line from the parent line and the unit line from the parent record. _Linea, the lot
            // and the amounts still need to be assigned before _Save.
            this._oDocPedLinReg = toDocPedLinReg;

            this._cEmpresa = toDocPedLinReg._DocPedLin._DocPedInt._Empresa;
            this._cNumero = toDocPedLinReg._DocPedLin._DocPedInt._Numero;
            this._nLineaPedIn = toDocPedLinReg._DocPedLin._Linea;
            this._nLineaUni = toDocPedLinReg._Linea;

            this._cArticulo = toDocPedLinReg._DocPedLin._Articulo;
        }

        /// <summary>
        /// metodo que carga un registro en el objeto
        /// </summary>
        public virtual bool _Load() {
            // Loads nothing and always reports success; an entry's state comes only from the
            // constructors and property setters.
            return true;
        }

        /// <summary>
        /// Metodo que graba los datos del objeto DocPedIntLinAlbReg
        /// </summary>
        public virtual bool _Save() {
            bool bOk = false;

            // The names and values arrays must stay in the same order, because the lookup pairs
            // them by position.
            string[] aPrimaryKeysNames = new string[] { "EMPRESA", "NUMERO", "LINEAPEDIN", "LINEAUNI", "LINEA" };
            string[] aPrimaryKeysValues = new string[] { this._cEmpresa, this._cNumero, Convert.ToString(this._nLineaPedIn), Convert.ToString(this._nLineaUni), Convert.ToString(this._nLinea) };

            // Compruebo si hay que hacer un insert, o un update
            string strSQL = "";
            // Reads NUMERO of the row with this key; a null or empty result is taken to mean that
            // the row does not exist yet.
            string strNumero = Convert.ToString(DB.SQLValor(_cTabla,
                                            aPrimaryKeysNames,
                                            aPrimaryKeysValues,
                                            "NUMERO",
                                            "COMUNES"));

            // Si no existe el registro (cNumero vacio) hacemos un insert, si existe, se realiza un update.
            if (String.IsNullOrEmpty(strNumero)) {

                // The insert writes the whole key along with lote, coste, unidades, peso and
                // caducidad.
                strSQL = "Insert into " + DB.SQLDatabase("COMUNES", _cTabla) +
                        "(Empresa,Numero,lineapedin,lineauni,linea,lote,coste,unidades,peso,caducidad) " +
                        "Values( " +
                        DB.SQLString(this._cEmpresa) + ", " +
                        DB.SQLString(this._cNumero, 10, ' ', true) + ", " +
                        DB.SQLString(this._nLineaPedIn) + ", " +
                        DB.SQLString(this._nLineaUni) + ", " +
                        DB.SQLString(this._Linea) + ", " +
                        DB.SQLString(this._Lote) + ", " +
                        DB.SQLString(this._Coste) + ", " +
                        DB.SQLString(this._Unidades) + ", " +
                        DB.SQLString(this._Peso) + ", " +
                        DB.SQLString(this._Caducidad) +
                        ") ";
            } else {
                // The update rewrites only lote, coste, unidades, peso and caducidad and leaves
                // the key columns unchanged.
                strSQL = "Update " + DB.SQLDatabase("COMUNES", _cTabla) +
                         " Set lote = " + DB.SQLString(this._Lote) + ", " +
                         "  coste = " + DB.SQLString(this._Coste) + ", " +
                         " unidades = " + DB.SQLString(this._Unidades) + ", " +
                         " peso = " + DB.SQLString(this._Peso) + "," +
                         "  caducidad = " + DB.SQLString(this._Caducidad) + " " +
                         " Where empresa = " + DB.SQLString(this._cEmpresa) +
                         " and numero = " + DB.SQLString(this._cNumero) +
                         " and lineapedin = " + DB.SQLString(this._nLineaPedIn) +
                         " and lineauni = " + DB.SQLString(this._nLineaUni) +
                         " and linea = " + DB.SQLString(this._nLinea);
            }

            // Ejecutamos el SQL
            if (DB.SQLExec(strSQL)) {
                // bOk simply mirrors the result of SQLExec.
                bOk = true;
            } else {
                bOk = false;
            }

            return bOk;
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
                              "linea = " + DB.SQLString(this._nLinea));

        }

        /// <summary>
        /// Metodo para comprobar el stock del artículo.
        /// Si el stock no es suficiente, se mostrará un mensaje y se limpiará los datos introducidos por el usuario
        /// </summary>
        private void _Comprobar_Stock() {
            // With no lot there is nothing to check against, so the units are accepted as they
            // are.
            if (!String.IsNullOrWhiteSpace(_cLote)) {
                // Requires _oDocPedLinReg to be set. Asks for the lot's stock using the parent's
                // article, the parent's date in both date arguments, the source warehouse, size
                // and colour, with an empty last argument; only the first element of the returned
                // array is used.
                decimal[] dStock = _oLote._Stocklote(_oDocPedLinReg._DocPedLin._Articulo,
                                                    _cLote,
                                                    _oDocPedLinReg._Fecha,
                                                    _oDocPedLinReg._Fecha,
                                                    _oDocPedLinReg._AlmacenOrigen,
                                                    _oDocPedLinReg._DocPedLin._Talla,
                                                    _oDocPedLinReg._DocPedLin._Color,
                                                    "");

                // Accepted only when the units do not exceed dStock[0] and dStock[0] is positive.
                // For example, a stock of 10 accepts 4 units and rejects 12, and a stock of 0
                // rejects even 0 units.
                if (_nUnidades <= dStock[0] && dStock[0] > Decimal.Zero) {
                    // On acceptance an empty expiry is filled from the lot's recorded expiry, if
                    // the lot has one.
                    if (!this._dCaducidad.HasValue) {
                        DateTime? dFechaCaducidad = _oLote._Buscar_Caducidad(this._cLote, this._cArticulo);
                        if (dFechaCaducidad != null && dFechaCaducidad.HasValue) {
                            this._dCaducidad = dFechaCaducidad;
                        }
                    }
                } else {
                    // On rejection both the lot and the units are reset before the message is
                    // shown, so callers must re-read _Lote and _Unidades after assigning them.
                    this._cLote = "";
                    this._nUnidades = 0;
                    string strArticulo = this._oDocPedLinReg._DocPedLin._Articulo.Trim();
                    string strMensaje = $"No hay stock suficiente, revisar las existencias del artículo {strArticulo}.";
                    // The FormBase exists only to show the modal message and is disposed as soon
                    // as the user closes it.
                    FormBase oFormBase = new FormBase();
                    oFormBase._MessageBox(strMensaje, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    oFormBase.Dispose();
                }
            }
        }
        #endregion
    };
}
