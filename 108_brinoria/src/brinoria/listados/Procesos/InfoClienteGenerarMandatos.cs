/*
 * Holds one row of client, fee, mandate and company data for a listing, with a property over each
 * field. The DataRow constructor copies the row column by column. Nullable date columns are
 * checked for DBNull first. String columns pass through Convert.ToString, and numeric and boolean
 * columns must hold real values. The parameterless constructor leaves every field at its default
 * so callers can fill it through setters. Two string properties show the integer type codes as
 * enum member names and accept names or numbers back.
 */
using System;
using System.Data;

namespace brinoria.listados.Procesos {
    #region InfoClienteGenerarMandatos
    /// <summary>
    /// Plain data holder with no validation: setters store whatever they receive, and only the two
    /// enum-backed string properties convert their input before storing it.
    /// </summary>
    public class InfoClienteGenerarMandatos {

        private string _cCliente;
        private string _cNombre;
        private string _cDireccion;
        private string _cCodPost;
        private string _cPoblacion;
        private string _cProvincia;
        private string _cCif;
        private string _cEmail;
        private string _cFpago;
        private string _cFpagoNombre;
        private string _cPais;
        private string _cPaisNombre;
        /// <summary>
        /// Kept as an int, unlike the other client fields, so the row's banc_cli column must hold a
        /// number or the row constructor throws.
        /// </summary>
        private int    _nBanc_Cli;
        private string _cCuentaBancaria;
        private string _cIban;
        private string _cBIC;

        /// <summary>
        /// Fee block: the dates are nullable because the source columns may be DBNull, while the
        /// amounts and flag are non-nullable and require values in the row.
        /// </summary>
        private string _cCuota;
        private string _cCuotaNombre;
        private DateTime? _dCuotaFechaIni;
        private DateTime? _dCuotaFechaFin;
        private decimal _nCuotaImporte;
        private decimal _nCuotaImporteDiv;
        private bool _lCuotaCsb19;

        /// <summary>
        /// Selection flag that is not read from any column; the row constructor always starts it as
        /// false and callers toggle it through _Sel.
        /// </summary>
        private bool _lSel;

        /// <summary>
        /// Mandate block; _cMandato itself is not read from the row and is set to an empty string
        /// by the row constructor.
        /// </summary>
        private string _cMandato;
        private DateTime? _dMandatoFechaFin;
        private DateTime? _dMandatoFechaCarta;
        private DateTime? _dMandatoFechaFirma;
        private string _cPoblacionFirma;
        private string _cMandatoConcepto;
        private string _cMandatoConceptoNombre;
        private string _cPlantilla;
        private string _cPlantillaNombre;
        private string _cPagoRecurrente;
        private string _cPagoUnico;

        /// <summary>
        /// Both codes start at 1 so an instance built with the parameterless constructor still maps
        /// to an enum value through _TipoVisual and _TipoPagoVisual; the row constructor overwrites
        /// them from tipo and tipo_pago.
        /// </summary>
        private int _nTipo = 1;
        private int _nTipoPago = 1;
        
        private  string _cPersPago;
        private string _cEmprCif;
        private string _cEmprNom;
        private string _cEmprNom2;
        private string _cEmprDirecc;
        private string _cEmprCodpos;
        private string _cEmprPob;
        private string _cEmprProv;
        private string _cEmprPais;
        private bool _lDefecto;
        /// <summary>
        /// Starts as an empty string rather than null, so callers can compare or append to it on an
        /// object from either constructor.
        /// </summary>
        private string _cErrorMessage="";

        #region Public Properties   

        public string _Cliente {
            get { return this._cCliente; }
            set { this._cCliente = value; }
        }
        public string _Nombre {
            get { return this._cNombre; }
            set { this._cNombre = value; }
        }
        public string _Direccion {
            get { return this._cDireccion; }
            set { this._cDireccion = value; }
        }
        public string _CodPost {
            get { return this._cCodPost; }
            set { this._cCodPost = value; }
        }
        public string _Poblacion {
            get { return this._cPoblacion; }
            set { this._cPoblacion = value; }
        }
        public string _Provincia {
            get { return this._cProvincia; }
            set { this._cProvincia = value; }
        }
        public string _Cif {
            get { return this._cCif; }
            set { this._cCif = value; }
        }
        public string _Email {
            get { return this._cEmail; }
            set { this._cEmail = value; }
        }
        public string _Fpago {
            get { return this._cFpago; }
            set { this._cFpago = value; }
        }
        public string _FpagoNombre {
            get { return this._cFpagoNombre; }
            set { this._cFpagoNombre = value; }
        }
        public string _Pais {
            get { return this._cPais; }
            set { this._cPais = value; }
        }
        public string _PaisNombre {
            get { return this._cPaisNombre; }
            set { this._cPaisNombre = value; }
        }
        public int _Banc_Cli {
            get { return this._nBanc_Cli; }
            set { this._nBanc_Cli = value; }
        }
        public string _CuentaBancaria {
            get { return this._cCuentaBancaria; }
            set { this._cCuentaBancaria = value; }
        }
        public string _Iban {
            get { return this._cIban; }
            set { this._cIban = value; }
        }
        public string _Bic {
            get { return this._cBIC; }
            set { this._cBIC = value; }
        }
        public string _Cuota {
            get { return this._cCuota; }
            set { this._cCuota = value; }
        }
        public string _CuotaNombre {
            get { return this._cCuotaNombre; }
            set { this._cCuotaNombre = value; }
        }
        /// <summary>
        /// Null here means the row had DBNull in finicuo; callers must check HasValue before using
        /// the date.
        /// </summary>
        public DateTime? _CuotaFechaIni {
            get { return this._dCuotaFechaIni; }
            set { this._dCuotaFechaIni = value; }
        }
        public DateTime? _CuotaFechaFin {
            get { return this._dCuotaFechaFin; }
            set { this._dCuotaFechaFin = value; }
        }
        public decimal _CuotaImporte {
            get { return this._nCuotaImporte; }
            set { this._nCuotaImporte = value; }
        }
        public decimal _CuotaImporteDiv {
            get { return this._nCuotaImporteDiv; }
            set { this._nCuotaImporteDiv = value; }
        }
        public bool _CuotaCsb19 {
            get { return this._lCuotaCsb19; }
            set { this._lCuotaCsb19 = value; }
        }
        public bool _Sel {
            get { return this._lSel; }
            set { this._lSel = value; }
        }
        public string _Mandato {
            get { return this._cMandato; }
            set { this._cMandato = value; }
        }
        public DateTime? _MandatoFechaFin {
            get { return this._dMandatoFechaFin; }
            set { this._dMandatoFechaFin = value; }
        }
        public DateTime? _MandatoFechaCarta {
            get { return this._dMandatoFechaCarta; }
            set { this._dMandatoFechaCarta = value; }
        }
        public DateTime? _MandatoFechaFirma {
            get { return this._dMandatoFechaFirma; }
            set { this._dMandatoFechaFirma = value; }
        }
        public string _PoblacionFirma {
            get { return this._cPoblacionFirma; }
            set { this._cPoblacionFirma = value; }
        }
        public string _MandatoConcepto {
            get { return this._cMandatoConcepto; }
            set { this._cMandatoConcepto = value; }
        }
        public string _MandatoConceptoNombre {
            get { return this._cMandatoConceptoNombre; }
            set { this._cMandatoConceptoNombre = value; }
        }
        public string _Plantilla {
            get { return this._cPlantilla; }
            set { this._cPlantilla = value; }
        }
        public string _PlantillaNombre {
            get { return this._cPlantillaNombre; }
            set { this._cPlantillaNombre = value; }
        }
        public string _PagoRecurrente {
            get { return this._cPagoRecurrente; }
            set { this._cPagoRecurrente = value; }
        }
        public string _PagoUnico {
            get { return this._cPagoUnico; }
            set { this._cPagoUnico = value; }
        }
        /// <summary>
        /// Raw numeric type code, read together with _TipoVisual, which shows and sets the same
        /// field as an enum name.
        /// </summary>
        public int _Tipo {
            get { return this._nTipo; }
            set { this._nTipo = value; }
        }
        public int _TipoPago {
            get { return this._nTipoPago; }
            set { this._nTipoPago = value; }
        }
                /// <summary>
                /// The getter casts the stored int to MandatosTipo, and Convert.ToString yields the
                /// member name, or the bare number as text if no member has that value, e.g. a code
                /// of 1 shows as the name of the member whose value is 1.
                /// </summary>
                public string _TipoVisual {
            get {return Convert.ToString((brinoria.cliente.Cliente.MandatosCliente.MandatosTipo) this._nTipo); }
            set {
                brinoria.cliente.Cliente.MandatosCliente.MandatosTipo _nTipoTemp;
                // TryParse ignores case and also accepts numeric text, so "3" is stored as 3 even
                // if no member has that value; when parsing fails the setter leaves _nTipo
                // unchanged and raises no error.
                if (Enum.TryParse(value,true,out _nTipoTemp)) {
                    this._nTipo = Convert.ToInt32(_nTipoTemp);
                }
            }
        }
        /// <summary>
        /// Same pattern as _TipoVisual, over _nTipoPago and the MandatosTipoPago enum: the name or
        /// number on read, and an unparsable value on write is silently ignored.
        /// </summary>
        public string _TipoPagoVisual {
            get { return Convert.ToString((brinoria.cliente.Cliente.MandatosCliente.MandatosTipoPago) this._nTipoPago);}
            set {
                brinoria.cliente.Cliente.MandatosCliente.MandatosTipoPago _nTipoPagoTemp;
                if (Enum.TryParse(value,true, out _nTipoPagoTemp)) {
                    this._nTipoPago = Convert.ToInt32(_nTipoPagoTemp);
                }
            }
        }







        public string _PersPago {
            get { return this._cPersPago; }
            set { this._cPersPago = value; }
        }
        public string _EmprCif {
            get { return this._cEmprCif; }
            set { this._cEmprCif = value; }
        }
        public string _EmprNom {
            get { return this._cEmprNom; }
            set { this._cEmprNom = value; }
        }
        public string _EmprNom2 {
            get { return this._cEmprNom2; }
            set { this._cEmprNom2 = value; }
        }        
        public string _EmprDirecc {
            get { return this._cEmprDirecc; }
            set { this._cEmprDirecc = value; }
        }
        public string _EmprCodpos {
            get { return this._cEmprCodpos; }
            set { this._cEmprCodpos = value; }
        }
        public string _EmprPob {
            get { return this._cEmprPob; }
            set { this._cEmprPob = value; }
        }
        public string _EmprProv {
            get { return this._cEmprProv; }
            set { this._cEmprProv = value; }
        }
        public string _EmprPais {
            get { return this._cEmprPais; }
            set { this._cEmprPais = value; }
        }
        /// <summary>
        /// Flag not loaded from the row; the row constructor resets it to false.
        /// </summary>
        public bool _Defecto {
            get { return this._lDefecto; }
            set { this._lDefecto = value; }
        }
        public string _ErrorMessage {
            get { return this._cErrorMessage; }
            set { this._cErrorMessage = value; }
        }

     #endregion

        #region Constructors
        /// <summary>
        /// Leaves all strings null and dates null, except _nTipo and _nTipoPago at 1 and
        /// _cErrorMessage empty, so callers must set the fields they need before use.
        /// </summary>
        public InfoClienteGenerarMandatos() {}

        /// <summary>
        /// Each named column must exist in the row's table, or the DataRow indexer throws; string
        /// columns with DBNull become empty strings through Convert.ToString.
        /// </summary>
        public InfoClienteGenerarMandatos(DataRow loRow) {
            this._Cliente = Convert.ToString(loRow["codigo"]);
            this._Nombre = Convert.ToString(loRow["nombre"]);
            this._Direccion = Convert.ToString(loRow["direccion"]);
            this._CodPost = Convert.ToString(loRow["codpost"]);
            this._Poblacion = Convert.ToString(loRow["poblacion"]);
            this._Provincia = Convert.ToString(loRow["provincia"]);
            this._Cif = Convert.ToString(loRow["cif"]);
            this._Email = Convert.ToString(loRow["email"]);
            this._Fpago = Convert.ToString(loRow["fpag"]);
            this._FpagoNombre = Convert.ToString(loRow["nomfpago"]);
            this._Pais = Convert.ToString(loRow["pais"]);
            this._PaisNombre = Convert.ToString(loRow["nompais"]);
            // Convert.ToInt32 throws on DBNull, so banc_cli must not be null in the query result.
            this._Banc_Cli = Convert.ToInt32(loRow["banc_cli"]);
            this._CuentaBancaria = Convert.ToString(loRow["cuentabanc"]);
            this._Iban = Convert.ToString(loRow["iban"]);
            this._Bic = Convert.ToString(loRow["bic"]);

            this._Cuota = Convert.ToString(loRow["cuota"]);
            this._CuotaNombre = Convert.ToString(loRow["nomcuota"]);
            // Convert.ToDateTime would throw on DBNull, so each date column is tested first and
            // mapped to null instead.
            if (loRow["finicuo"] == DBNull.Value) {
                this._CuotaFechaIni = null;
            } else {
                this._CuotaFechaIni = Convert.ToDateTime(loRow["finicuo"]);
            }
            if (loRow["ffincuo"] == DBNull.Value) {
                this._CuotaFechaFin = null;
            } else {
               this._CuotaFechaFin = Convert.ToDateTime(loRow["ffincuo"]);
            }
            // importe and importediv go through Convert.ToDecimal and csb19 through
            // Convert.ToBoolean, which also throw on DBNull, so these columns need values in every
            // row.
            this._CuotaImporte = Convert.ToDecimal(loRow["importe"]);
            this._CuotaImporteDiv = Convert.ToDecimal(loRow["importediv"]);    
            this._CuotaCsb19 = Convert.ToBoolean(loRow["csb19"]);
            
            this._Sel = false;

            //Esto es el mandato o lo de cargo en el 19

            this._Mandato = "";
            // The three mandate dates follow the same DBNull check as the fee dates; a row with no
            // mandate yet leaves all three null.
            if (loRow["fecha_fin"] == DBNull.Value) {
                this._MandatoFechaFin = null;
            } else {
                this._MandatoFechaFin = Convert.ToDateTime(loRow["fecha_fin"]);
            }
            if (loRow["fecha_cart"] == DBNull.Value) {
                this._MandatoFechaCarta = null;
            } else {
                this._MandatoFechaCarta = Convert.ToDateTime(loRow["fecha_cart"]);
            }
            if (loRow["fecha_fir"] == DBNull.Value) {
                this._MandatoFechaFirma = null;
            } else {
                this._MandatoFechaFirma = Convert.ToDateTime(loRow["fecha_fir"]);
            }
            this._PoblacionFirma = Convert.ToString(loRow["poblac_fir"]);
            this._MandatoConcepto = Convert.ToString(loRow["mand_conce"]);
            this._MandatoConceptoNombre = Convert.ToString(loRow["nomconcepm"]);
            this._Plantilla = Convert.ToString(loRow["plantilla"]);
            this._PlantillaNombre = Convert.ToString(loRow["nomplanti"]);            
            this._PagoRecurrente = Convert.ToString(loRow["pago_recur"]);
            this._PagoUnico = Convert.ToString(loRow["pago_unico"]);
            // Stored straight into the int fields, bypassing the enum setters, so any code from
            // the row is kept even if no enum member matches; the visual getters then show it as a
            // number.
            this._Tipo = Convert.ToInt32(loRow["tipo"]);
            this._TipoPago = Convert.ToInt32(loRow["tipo_pago"]);


            this._PersPago = Convert.ToString(loRow["pago_unico"]);
            this._EmprCif = Convert.ToString(loRow["pago_unico"]);
            // The company name and address columns go through Convert.ToString like the client
            // fields, so a missing value reads as an empty string, not null.
            this._EmprNom = Convert.ToString(loRow["emprnom"]);
            this._EmprNom2 = Convert.ToString(loRow["emprnom2"]);
            this._EmprDirecc = Convert.ToString(loRow["emprdirec"]);
            this._EmprCodpos = Convert.ToString(loRow["emprcodpos"]);
            this._EmprPob = Convert.ToString(loRow["emprpob"]);
            this._EmprProv = Convert.ToString(loRow["emprprov"]);
            this._EmprPais = Convert.ToString(loRow["emprpais"]);
            // Selection, default flag and error message are not taken from the row; they start
            // cleared so each loaded instance begins unselected and without an error.
            this._Defecto = false;           

            this._ErrorMessage = "";
            
        }
        #endregion
    }
    #endregion

}
