/*
 * Models one record of the ANUALES table, a line or column of a balance design, and builds the SQL
 * text that deletes it or inserts it under its own or another design code. Records are created
 * from their owning table, which supplies the design code and type, or from a loaded DataRow.
 * CONDICION is a bitmask whose meaning depends on the type in _Pb: the _Condicion setter decodes
 * it into boolean flags, and each flag setter re-encodes the mask only for the types that use that
 * flag, so the integer and the flags stay in step.
 */
using System;
using brinoria.db;
using System.Data;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public class DisenoBalances_Anuales
    {
        /// <summary>
        /// Owning table; the public constructors copy its design code and type into this record.
        /// </summary>
        private readonly DisenoBalances_TablaAnuales _parent;

        /// <summary>
        /// Written from its callers (the layout grids): the condition of a formula row as stored in
        /// CONDICION; BalanceBaseAnuales adds the net total always (0, 1), only when positive (2) or
        /// only when negative (3).
        /// </summary>
        public enum CondicionInfo
        {
            NoInformada = 0,
            Siempre = 1,
            SiPositivo = 2,
            SiNegativo = 3
        }

        #region Propiedades

        /// <summary>
        /// Design code; written as FITXER by the insert and used as the first delete key.
        /// </summary>
        public string _Fitxer { get; set; } = string.Empty;
        public string _Definicio { get; set; } = string.Empty;
        public string _Pare { get; set; } = string.Empty;
        /// <summary>
        /// Record key within the design; with FITXER and PB it selects the record to delete.
        /// </summary>
        public string _Clau { get; set; } = string.Empty;
        public string _Fc { get; set; } = string.Empty;
        public string _Descripcion { get; set; } = string.Empty;
        /// <summary>
        /// Holds "1" or "0" when set through _ApColumna or _ApFila; any other text reads as false.
        /// </summary>
        public string _Ap { get; set; } = string.Empty;
        /// <summary>
        /// Type letter; decides which flags the _Condicion setter decodes and which flag setters
        /// rewrite the mask.
        /// </summary>
        public string _Pb { get; set; } = string.Empty;
        public string _Notas { get; set; } = string.Empty;
        public string _Formula { get; set; } = string.Empty;
        public string _CodigoIS { get; set; } = string.Empty;
        public string _CodigoDC { get; set; } = string.Empty;

        #region Variables para manipular la condicion

        /// <summary>
        /// Raw CONDICION mask; the boolean fields below are decoded views of it and are kept in
        /// step only for types "T", "L" and "F".
        /// </summary>
        private int _nCondicion = 0;
        private bool _lAperturaFila = false;
        private bool _lCierre = false;
        private bool _lSaldo = false;
        private bool _lAperturaColumna = false;
        private bool _lDebeColumna = false;
        private bool _lHaberColumna = false;
        private bool _lSoloAjusteColumna = false;
        private bool _lDebeFila = false;
        private bool _lHaberFila = false;
        private bool _lSoloAjusteFila = false;
        #endregion

        /// <summary>
        /// Only types "T", "L" and "F" decode the mask; for any other type the flags keep their
        /// previous values. Example for "T": 5 sets AperturaFila and Saldo and clears Cierre.
        /// Example for "F": 9 sets AperturaColumna, AperturaFila and SoloAjusteFila and clears the
        /// debe and haber flags; under "F" bit 8 never reaches _lSoloAjusteColumna.
        /// </summary>
        public int _Condicion
        {
            get { return _nCondicion; }
            set
            {
                _nCondicion = value;

                if (this._Pb == "T")
                {
                    this._lAperturaFila = (value & 1) != 0;
                    this._lCierre = (value & 2) != 0;
                    this._lSaldo = (value & 4) != 0;
                }
                if (this._Pb == "L")
                {
                    this._lAperturaColumna = (value & 1) != 0;
                    this._lDebeColumna = (value & 2) != 0;
                    this._lHaberColumna = (value & 4) != 0;
                    this._lSoloAjusteColumna = (value & 8) != 0;
                }
                // Estado de flujo de efectivo
                if (this._Pb == "F")
                {
                    this._lAperturaColumna = (value & 1) != 0;
                    this._lDebeColumna = (value & 2) != 0;
                    this._lHaberColumna = (value & 4) != 0;
                    this._lAperturaFila = (value & 1) != 0;
                    this._lDebeFila = (value & 2) != 0;
                    this._lHaberFila = (value & 4) != 0;
                    this._lSoloAjusteFila = (value & 8) != 0;
                }
            }
        }
        public bool _Fet { get; set; }
        public decimal _Anterior { get; set; }
        public decimal _Actual { get; set; }
        public int _Gf { get; set; }
        public int _Nivel { get; set; }
        public int _Posicion { get; set; }
        public bool _Vista { get; set; }

        /// <summary>
        /// Rebuilds the mask from the row flags: for "T" as apertura 1, cierre 2, saldo 4, so
        /// apertura plus saldo gives 5; for "F" as apertura 1, debe 2, haber 4, solo ajuste 8.
        /// Under other types only the flag changes.
        /// </summary>
        public bool _AperturaFila
        {
            get { return _lAperturaFila; }
            set
            {
                _lAperturaFila = value;
                if (this._Pb == "T")
                {
                    this._nCondicion = (this._lAperturaFila ? 1 : 0) + (this._lCierre ? 2 : 0) + (this._lSaldo ? 4 : 0);
                }
                if (this._Pb == "F")
                {
                    this._nCondicion = (this._lAperturaFila ? 1 : 0) + (this._lDebeFila ? 2 : 0) + (this._lHaberFila ? 4 : 0) + (this._lSoloAjusteFila ? 8 : 0);
                }
            }
        }
        /// <summary>
        /// Only "T" rewrites the mask here; cierre alone gives 2.
        /// </summary>
        public bool _Cierre
        {
            get { return _lCierre; }
            set
            {
                _lCierre = value;
                if (this._Pb == "T")
                {
                    this._nCondicion = (this._lAperturaFila ? 1 : 0) + (this._lCierre ? 2 : 0) + (this._lSaldo ? 4 : 0);
                }
            }
        }
        
        /// <summary>
        /// Only "T" rewrites the mask; saldo is bit 4, so cierre plus saldo gives 6.
        /// </summary>
        public bool _Saldo
        {
            get { return _lSaldo; }
            set
            {
                _lSaldo = value;
                if (this._Pb == "T")
                {
                    this._nCondicion = (this._lAperturaFila ? 1 : 0) + (this._lCierre ? 2 : 0) + (this._lSaldo ? 4 : 0);
                }
            }
        }

        /// <summary>
        /// Only "L" rewrites the mask from the four column flags (1, 2, 4, 8); under "F" the column
        /// flags are decoded from the mask, but setting them leaves the mask untouched.
        /// </summary>
        public bool _AperturaColumna
        {
            get { return _lAperturaColumna; }
            set
            {
                _lAperturaColumna = value;
                if (this._Pb == "L")
                {
                    this._nCondicion = (this._lAperturaColumna ? 1 : 0) + (this._lDebeColumna ? 2 : 0) + (this._lHaberColumna ? 4 : 0) + (this._lSoloAjusteColumna ? 8 : 0);
                }
            }
        }
        /// <summary>
        /// Bit 2 of the "L" mask; apertura plus debe gives 3.
        /// </summary>
        public bool _DebeColumna
        {
            get { return _lDebeColumna; }
            set
            {
                _lDebeColumna = value;
                if (this._Pb == "L")
                {
                    this._nCondicion = (this._lAperturaColumna ? 1 : 0) + (this._lDebeColumna ? 2 : 0) + (this._lHaberColumna ? 4 : 0) + (this._lSoloAjusteColumna ? 8 : 0);
                }
            }
        }
        /// <summary>
        /// Bit 4 of the "L" mask; debe plus haber gives 6.
        /// </summary>
        public bool _HaberColumna
        {
            get { return _lHaberColumna; }
            set
            {
                _lHaberColumna = value;

                if (this._Pb == "L")
                {
                    this._nCondicion = (this._lAperturaColumna ? 1 : 0) + (this._lDebeColumna ? 2 : 0) + (this._lHaberColumna ? 4 : 0) + (this._lSoloAjusteColumna ? 8 : 0);
                }
            }
        }
        /// <summary>
        /// Bit 8 of the "L" mask; all four column flags together give 15.
        /// </summary>
        public bool _SoloAjusteColumna
        {
            get { return _lSoloAjusteColumna; }
            set
            {
                _lSoloAjusteColumna = value;
                if (this._Pb == "L")
                {
                    this._nCondicion = (this._lAperturaColumna ? 1 : 0) + (this._lDebeColumna ? 2 : 0) + (this._lHaberColumna ? 4 : 0) + (this._lSoloAjusteColumna ? 8 : 0);
                }
            }
        }

        /// <summary>
        /// Only "F" rewrites the mask; debe plus solo ajuste gives 2 + 8 = 10.
        /// </summary>
        public bool _DebeFila
        {
            get { return _lDebeFila; }
            set
            {
                _lDebeFila = value;
                if (this._Pb == "F")
                {
                    this._nCondicion = (this._lAperturaFila ? 1 : 0) + (this._lDebeFila ? 2 : 0) + (this._lHaberFila ? 4 : 0) + (this._lSoloAjusteFila ? 8 : 0);
                }
            }
        }
        /// <summary>
        /// Bit 4 of the "F" mask; apertura plus haber gives 5.
        /// </summary>
        public bool _HaberFila
        {
            get { return _lHaberFila; }
            set
            {
                _lHaberFila = value;

                if (this._Pb == "F")
                {
                    this._nCondicion = (this._lAperturaFila ? 1 : 0) + (this._lDebeFila ? 2 : 0) + (this._lHaberFila ? 4 : 0) + (this._lSoloAjusteFila ? 8 : 0);
                }
            }
        }
        /// <summary>
        /// Bit 8 of the "F" mask, the only flag that uses it under that type.
        /// </summary>
        public bool _SoloAjusteFila
        {
            get { return _lSoloAjusteFila; }
            set
            {
                _lSoloAjusteFila = value;
                if (this._Pb == "F")
                {
                    this._nCondicion = (this._lAperturaFila ? 1 : 0) + (this._lDebeFila ? 2 : 0) + (this._lHaberFila ? 4 : 0) + (this._lSoloAjusteFila ? 8 : 0);
                }
            }
        }

        /// <summary>
        /// _ApColumna and _ApFila read and write the same _Ap, so setting one changes the other.
        /// </summary>
        public bool _ApColumna
        {
            get { return this._Ap == "1"; }
            set { this._Ap = value ? "1" : "0"; }
        }
        public bool _ApFila
        {
            get { return this._Ap == "1"; }
            set { this._Ap = value ? "1" : "0"; }
        }

        /// <summary>
        /// Both views share _Gf: true only when it is exactly 1; setting false stores 0, and values
        /// other than 0 and 1 read as false.
        /// </summary>
        public bool _NoImprimibleColumna
        {
            get { return _Gf == 1; }
            set { this._Gf = value ? 1 : 0; }
        }
        public bool _NoImprimibleFila
        {
            get { return _Gf == 1; }
            set { this._Gf = value ? 1 : 0; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Keeps records from being created without an owning table.
        /// </summary>
        private DisenoBalances_Anuales() { }

        /// <summary>
        /// parent is dereferenced immediately, so it must not be null.
        /// </summary>
        public DisenoBalances_Anuales(DisenoBalances_TablaAnuales parent)
        {
            this._parent = parent;
            this._Fitxer = this._parent._Fitxer;
            this._Pb = this._parent._Pb;
        }

        /// <summary>
        /// PB from the record overwrites the parent's type, and _Condicion is set before it, so the
        /// flags are decoded with the parent's type and then again with the record's. This
        /// constructor expects every column to be present and non-null.
        /// </summary>
        public DisenoBalances_Anuales(DisenoBalances_TablaAnuales parent, DataRow row)
            : this(parent)
        {
            // TrimEnd removes trailing blanks from each text column before it is kept.
            this._Definicio = Convert.ToString(row["DEFINICIO"]).TrimEnd();
            this._Pare = Convert.ToString(row["PARE"]).TrimEnd();
            this._Clau = Convert.ToString(row["CLAU"]).TrimEnd();
            this._Condicion = Convert.ToInt32(row["CONDICION"]);
            this._Fc = Convert.ToString(row["FC"]).TrimEnd();
            this._Descripcion = Convert.ToString(row["DESCRIPCION"]).TrimEnd();
            this._Ap = Convert.ToString(row["AP"]).TrimEnd();
            this._Fet = Convert.ToBoolean(row["FET"]);
            this._Anterior = Convert.ToDecimal(row["ANTERIOR"]);
            this._Actual = Convert.ToDecimal(row["ACTUAL"]);
            this._Gf = Convert.ToInt32(row["GF"]);
            // The mask is decoded again once PB is replaced, so a column row ("L") gets its
            // column flags, bit 8 included.
            this._Pb = Convert.ToString(row["PB"]).TrimEnd();
            this._Condicion = this._nCondicion;
            this._Nivel = Convert.ToInt32(row["NIVEL"]);
            this._Posicion = Convert.ToInt32(row["POSICION"]);
            this._Vista = Convert.ToBoolean(row["VISTA"]);
            this._Notas = Convert.ToString(row["NOTAS"]).TrimEnd();
            this._Formula = Convert.ToString(row["FORMULA"]).TrimEnd();
            this._CodigoIS = Convert.ToString(row["CODIGOIS"]).TrimEnd();
            this._CodigoDC = Convert.ToString(row["CODIGODC"]).TrimEnd();
        }
        #endregion

        /// <summary>
        /// Returns the statement text without running it; the key uses the current _Pb, which after
        /// loading from a row is the record's own PB rather than the parent's.
        /// </summary>
        public string GetDeleteQuery()
        {
            string query = string.Empty;
            query += " DELETE FROM " + db.DB.SQLDatabase("GESTION", "ANUALES");
            query += " WHERE FITXER = " + db.DB.SQLString(this._Fitxer);
            query += " AND PB = " + db.DB.SQLString(this._Pb);
            query += " AND CLAU = " + db.DB.SQLString(this._Clau);

            return query;
        }

        /// <summary>
        /// Inserts the record under its own design code.
        /// </summary>
        public string GetInsertQuery()
        {
            return this.CrearQueryParaInsert(this._Fitxer);
        }

        /// <summary>
        /// Example: with _Fitxer "A01" and CodigoReemplazo "B02" the INSERT writes FITXER 'B02' and
        /// every other column unchanged; a blank replacement falls back to "A01".
        /// </summary>
        public string GetDuplicarQuery(string CodigoReemplazo)
        {
            return this.CrearQueryParaInsert(CodigoReemplazo);
        }

        /// <summary>
        /// The twenty columns and twenty values are in the same order, so adding a column means
        /// adding it to both lists at the same position. CONDICION is written from the encoded
        /// mask, and the statement ends with a semicolon so several can be joined in one batch.
        /// </summary>
        private string CrearQueryParaInsert(string CodigoReemplazo = "")
        {
            if (string.IsNullOrWhiteSpace(CodigoReemplazo))
            {
                CodigoReemplazo = this._Fitxer;
            }
            return "INSERT INTO  " + db.DB.SQLDatabase("GESTION", "ANUALES") + " "
                + " (FITXER,DEFINICIO,PARE,CLAU,CONDICION,FC,DESCRIPCION,AP,FET,ANTERIOR,ACTUAL,GF,PB,NIVEL,POSICION,VISTA,NOTAS,FORMULA,CODIGOIS,CODIGODC) "
                + "VALUES "
                + "(" + db.DB.SQLString(CodigoReemplazo) + ", "
                + db.DB.SQLString(this._Definicio) + ", "
                + db.DB.SQLString(this._Pare) + ", "
                + db.DB.SQLString(this._Clau) + ", "
                + db.DB.SQLString(this._Condicion) + ", "
                + db.DB.SQLString(this._Fc) + ", "
                + db.DB.SQLString(this._Descripcion) + ", "
                + db.DB.SQLString(this._Ap) + ", "
                + db.DB.SQLString(this._Fet) + ", "
                + db.DB.SQLString(this._Anterior) + ", "
                + db.DB.SQLString(this._Actual) + ", "
                + db.DB.SQLString(this._Gf) + ", "
                + db.DB.SQLString(this._Pb) + ", "
                + db.DB.SQLString(this._Nivel) + ", "
                + db.DB.SQLString(this._Posicion) + ", "
                + db.DB.SQLString(this._Vista) + ", "
                + db.DB.SQLString(this._Notas) + ", "
                + db.DB.SQLString(this._Formula) + ", "
                + db.DB.SQLString(this._CodigoIS) + ", "
                + db.DB.SQLString(this._CodigoDC) + "); ";
        }
    }
}
