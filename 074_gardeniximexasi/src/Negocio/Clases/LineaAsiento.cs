/*
 * Holds the data of one line: its _LineaFichero number, entry number, dates, account, amounts in
 * base and foreign currency, invoice and third-party data, rectification data, SII codes and
 * flags, and a validation state. Every property is a plain get/set over its own private field with
 * no checks, conversion or cross-field rule, so the object holds exactly what callers store. A
 * DatosAsiento instance is created with each line, and no property exposes it.
 */
using System;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;

namespace gardenix.imexasi.Negocio.Clases
{
    /// <summary>
    /// Implements ILineaAsiento implicitly through the public properties below, since no explicit
    /// interface members are declared.
    /// </summary>
    public class LineaAsiento : ILineaAsiento
    {
        #region Variables

        private Int32 _nLineaFichero;
        private Int32 _nAsiento;
        /// <summary>
        /// DateTime fields without initializers start at DateTime.MinValue, which lets callers tell
        /// an unset date from one that was assigned.
        /// </summary>
        private DateTime _dFecha;
        /// <summary>
        /// Strings start as string.Empty, not null, but the setters store whatever is passed, so
        /// the non-null start holds only until a caller assigns null.
        /// </summary>
        private string _cCuenta = string.Empty;
        private string _cContraPartidaIVA = string.Empty;
        private string _cConcepto = string.Empty;
        private string _cFactura = string.Empty;
        /// <summary>
        /// 0.0M keeps one decimal place, so 0.0M.ToString() gives "0.0". Fields left at default,
        /// such as _nBaseImponibleRectificada, give "0", yet both compare equal to zero.
        /// </summary>
        private decimal _nPorcenIVA = 0.0M;
        private decimal _nPorcenRec = 0.0M;
        private string _cDocumento = string.Empty;
        private string _cPlan1_Nivel1 = string.Empty;
        private string _cPlan1_Nivel2 = string.Empty;
        private decimal _nDivisaCambio = 0.0M;
        /// <summary>
        /// Amounts are stored as given: nothing here keeps _nDebe and _nHaber exclusive, or ties
        /// _nDivisaDebe and _nDivisaHaber to them through _nDivisaCambio.
        /// </summary>
        private decimal _nDivisaDebe = 0.0M;
        private decimal _nDivisaHaber = 0.0M;
        private string _cSerieFactura = string.Empty;
        private string _cDivisa = string.Empty;
        private decimal _nDebe = 0.0M;
        private decimal _nHaber = 0.0M;
        private string _cPlan2_Nivel1 = string.Empty;
        private string _cPlan2_Nivel2 = string.Empty;
        private DateTime _dFechaOperacion;
        private DateTime _dFechaEx;
        private string _cTipoOperacion = string.Empty;
        private string _cNIFTerceros = string.Empty;
        private string _cNombreRazonSocial = string.Empty;
        private string _cFacturaExterna = string.Empty;
        private string _cTipoIVA = string.Empty;
        private string _cClaveIRPF = string.Empty;
        private string _cNumIniAgrup = string.Empty;
        private string _cNumFinAgrup = string.Empty;
        /// <summary>
        /// Starts as TipoValidacion.Ok, so a line counts as valid until a caller sets another
        /// value.
        /// </summary>
        private TipoValidacion _eValidacion = TipoValidacion.Ok;
        private decimal _nBaseImporte = 0.0M;
        
        //Rectificativas
        private Boolean _lRectificada;
        /// <summary>
        /// In this group the strings start empty, while the decimal, date, Boolean and Int32 fields
        /// have no initializer and start at 0, DateTime.MinValue and false.
        /// </summary>
        private string _cSerieFacturaRectificada = string.Empty;
        private string _cNumeroFacturaRectificada = string.Empty;
        private string _cFacturaExternaRectificada = string.Empty;
        private decimal _nBaseImponibleRectificada;
        private DateTime _dFechaFacturaRectificada;
        /// <summary>
        /// Holds a Boolean flag, not a date, and _FechaFactRectifComoFechaAsi exposes it as
        /// Boolean.
        /// </summary>
        private Boolean _dFechaFactRectifComoFechaAsi;
        private Int32 _nTipoRectificacion;
        private Int32 _nTipoFacturaRectificada;

        //SII
        private Int32 _nTerIDNIF;
        /// <summary>
        /// In this group the Int32 codes start at 0 and the Boolean flags start at false, and
        /// nothing here checks the range of any code or how codes and flags combine.
        /// </summary>
        private DateTime _dFechaRegistro;
        private Int32 _nSIIEstado;
        private Int32 _nSIITipoClave;
        private Int32 _nSIITipoExenci;
        private Int32 _nSIITipoNoSuje;
        private Int32 _nSIITipoFact;
        /// <summary>
        /// Initialized to 0.0M like the amounts above, so it prints with one decimal place until it
        /// is set.
        /// </summary>
        private decimal _nSIIImpCoste = 0.0M;
        private Boolean _lSIIEmiTercer;
        private Int32 _nSIIEntrPrest;
        private Int32 _nSIITipoClave1;
        private Int32 _nSIITipoClave2;
        private Boolean _lSIITAI;
        private Boolean _lSII1415;
        private Boolean _lSIIEmiTerDis;
        private Boolean _lSIIFSimpli;
        private Boolean _lSIIFSinIdent;


        /// <summary>
        /// These start as "", the same value as string.Empty. None is copied from or into
        /// _cConcepto, _cNIFTerceros or _cNombreRazonSocial here, so each New or Unif value must be
        /// set on its own.
        /// </summary>
        private string _cConceptoNew = "";
        private string _cConceptoUnif = "";
        private string _cTerNifNew = "";
        private string _cTerNomNew = "";
        private string _cTerNifUnif = "";
        private string _cTerNomUnif = "";
        private string _cSIIAutoriza = "";
        private string _cSIINifSuced = "";
        private string _cSIIRazonSuced = "";
        /// <summary>
        /// Created afresh for each line and declared protected internal, so code in the same
        /// assembly or in subclasses reads or replaces it directly. It is non-null after
        /// construction, but nothing stops it being reassigned to null.
        /// </summary>
        protected internal DatosAsiento _oDatosAsiento = new DatosAsiento();
        private Boolean _lExisteFactura;
        #endregion
        #region Accesores

        /// <summary>
        /// Plain Int32; nothing checks that it is positive or unique across lines.
        /// </summary>
        public Int32 _LineaFichero
        {
            get { return _nLineaFichero; }
            set { _nLineaFichero = value; }
        }

        public Int32 _Asiento
        {
            get { return _nAsiento; }
            set { _nAsiento = value; }
        }

        /// <summary>
        /// Returned exactly as stored, time part included; no truncation to the date happens here.
        /// </summary>
        public DateTime _Fecha
        {
            get { return _dFecha; }
            set { _dFecha = value; }
        }

        public String _Cuenta
        {
            get { return _cCuenta; }
            set { _cCuenta = value; }
        }

        public String _ContraPartidaIVA
        {
            get { return _cContraPartidaIVA; }
            set { _cContraPartidaIVA = value; }
        }

        public String _Concepto
        {
            get { return _cConcepto; }
            set { _cConcepto = value; }
        }

        public String _Factura
        {
            get { return _cFactura; }
            set { _cFactura = value; }
        }

        /// <summary>
        /// Accepts any decimal, negative or above 100 included, and is not checked against _TipoIVA
        /// or _PorcenRec.
        /// </summary>
        public decimal _PorcenIVA
        {
            get { return _nPorcenIVA; }
            set { _nPorcenIVA = value; }
        }

        public decimal _PorcenRec
        {
            get { return _nPorcenRec; }
            set { _nPorcenRec = value; }
        }

        public String _Documento
        {
            get { return _cDocumento; }
            set { _cDocumento = value; }
        }

        public String _Plan1_Nivel1
        {
            get { return _cPlan1_Nivel1; }
            set { _cPlan1_Nivel1 = value; }
        }

        public String _Plan1_Nivel2
        {
            get { return _cPlan1_Nivel2; }
            set { _cPlan1_Nivel2 = value; }
        }

        /// <summary>
        /// Stored as given; _DivisaDebe and _DivisaHaber are not recomputed when it changes, so
        /// callers must update all three together.
        /// </summary>
        public decimal _DivisaCambio
        {
            get { return _nDivisaCambio; }
            set { _nDivisaCambio = value; }
        }

        public decimal _DivisaDebe
        {
            get { return _nDivisaDebe; }
            set { _nDivisaDebe = value; }
        }

        public decimal _DivisaHaber
        {
            get { return _nDivisaHaber; }
            set { _nDivisaHaber = value; }
        }

        public String _SerieFactura
        {
            get { return _cSerieFactura; }
            set { _cSerieFactura = value; }
        }

        public String _Divisa
        {
            get { return _cDivisa; }
            set { _cDivisa = value; }
        }

        /// <summary>
        /// Setting _Debe does not clear _Haber, so a line can hold a value on both sides at once.
        /// </summary>
        public decimal _Debe
        {
            get { return _nDebe; }
            set { _nDebe = value; }
        }

        public decimal _Haber
        {
            get { return _nHaber; }
            set { _nHaber = value; }
        }

        public String _Plan2_Nivel1
        {
            get { return _cPlan2_Nivel1; }
            set { _cPlan2_Nivel1 = value; }
        }

        public String _Plan2_Nivel2
        {
            get { return _cPlan2_Nivel2; }
            set { _cPlan2_Nivel2 = value; }
        }

        public DateTime _FechaOperacion
        {
            get { return _dFechaOperacion; }
            set { _dFechaOperacion = value; }
        }

        public String _TipoOperacion
        {
            get { return _cTipoOperacion; }
            set { _cTipoOperacion = value; }
        }

        public String _NIFTerceros
        {
            get { return _cNIFTerceros; }
            set { _cNIFTerceros = value; }
        }

        public String _NombreRazonSocial
        {
            get { return _cNombreRazonSocial; }
            set { _cNombreRazonSocial = value; }
        }

        public String _FacturaExterna
        {
            get { return _cFacturaExterna; }
            set { _cFacturaExterna = value; }
        }

        public String _TipoIVA
        {
            get { return _cTipoIVA; }
            set { _cTipoIVA = value; }
        }

        public String _ClaveIRPF
        {
            get { return _cClaveIRPF; }
            set { _cClaveIRPF = value; }
        }

        public String _NumIniAgrup
        {
            get { return _cNumIniAgrup; }
            set { _cNumIniAgrup = value; }
        }

        public String _NumFinAgrup
        {
            get { return _cNumFinAgrup; }
            set { _cNumFinAgrup = value; }
        }

        /// <summary>
        /// Independent of _Debe and _Haber; no amount is derived from it or checked against it
        /// here.
        /// </summary>
        public decimal _BaseImporte
        {
            get { return _nBaseImporte; }
            set { _nBaseImporte = value; }
        }

        /// <summary>
        /// Returns DateTime.MinValue until set, like the other unset dates.
        /// </summary>
        public DateTime _FechaEx
        {
            get { return _dFechaEx; }
            set { _dFechaEx = value; }
        }

        /// <summary>
        /// Keeps only the last value written, so a later set back to Ok erases an earlier failure
        /// state.
        /// </summary>
        public TipoValidacion _Validacion
        {
            get { return _eValidacion; }
            set { _eValidacion = value; }
        }

        /// <summary>
        /// Not tied to the rectification fields below, which can be filled while this stays false,
        /// so readers must check this flag themselves.
        /// </summary>
        public Boolean _Rectificada
        {
            get { return _lRectificada; }
            set { _lRectificada = value; }
        }

        public String _SerieFacturaRectificada
        {
            get { return _cSerieFacturaRectificada; }
            set { _cSerieFacturaRectificada = value; }
        }

        public String _NumeroFacturaRectificada
        {
            get { return _cNumeroFacturaRectificada; }
            set { _cNumeroFacturaRectificada = value; }
        }

        /// <summary>
        /// The field behind this has no initializer, so it reads 0 and prints as "0", unlike the
        /// amounts that start at 0.0M.
        /// </summary>
        public decimal _BaseImponibleRectificada
        {
            get { return _nBaseImponibleRectificada; }
            set { _nBaseImponibleRectificada = value; }
        }

        public String _FacturaExternaRectificada
        {
            get { return _cFacturaExternaRectificada; }
            set { _cFacturaExternaRectificada = value; }
        }

        public DateTime _FechaFacturaRectificada
        {
            get { return _dFechaFacturaRectificada; }
            set { _dFechaFacturaRectificada = value; }
        }

        public Boolean _FechaFactRectifComoFechaAsi
        {
            get { return _dFechaFactRectifComoFechaAsi; }
            set { _dFechaFactRectifComoFechaAsi = value; }
        }

        public Int32 _TipoRectificacion
        {
            get { return _nTipoRectificacion; }
            set { _nTipoRectificacion = value; }
        }

        public Int32 _TipoFacturaRectificada
        {
            get { return _nTipoFacturaRectificada; }
            set { _nTipoFacturaRectificada = value; }
        }

        /// <summary>
        /// An Int32 held apart from the _NIFTerceros string; neither is derived from the other
        /// here.
        /// </summary>
        public Int32 _TerIDNIF
        {
            get { return _nTerIDNIF; }
            set { _nTerIDNIF = value; }
        }

        public DateTime _FechaRegistro
        {
            get { return _dFechaRegistro; }
            set { _dFechaRegistro = value; }
        }

        /// <summary>
        /// Each SII property maps one-to-one to its field. All the Int32 codes read 0 until set, so
        /// a stored 0 cannot be told apart from an unset one.
        /// </summary>
        public Int32 _SIIEstado
        {
            get { return _nSIIEstado; }
            set { _nSIIEstado = value; }
        }

        /// <summary>
        /// _SIITipoClave, _SIITipoClave1 and _SIITipoClave2 are three separate fields; setting one
        /// leaves the others unchanged.
        /// </summary>
        public Int32 _SIITipoClave
        {
            get { return _nSIITipoClave; }
            set { _nSIITipoClave = value; }
        }

        public Int32 _SIITipoExenci
        {
            get { return _nSIITipoExenci; }
            set { _nSIITipoExenci = value; }
        }

        public Int32 _SIITipoNoSuje
        {
            get { return _nSIITipoNoSuje; }
            set { _nSIITipoNoSuje = value; }
        }

        public Int32 _SIITipoFact
        {
            get { return _nSIITipoFact; }
            set { _nSIITipoFact = value; }
        }

        public decimal _SIIImpCoste
        {
            get { return _nSIIImpCoste; }
            set { _nSIIImpCoste = value; }
        }

        public Boolean _SIIEmiTercer
        {
            get { return _lSIIEmiTercer; }
            set { _lSIIEmiTercer = value; }
        }

        public Int32 _SIIEntrPrest
        {
            get { return _nSIIEntrPrest; }
            set { _nSIIEntrPrest = value; }
        }

        public Int32 _SIITipoClave1
        {
            get { return _nSIITipoClave1; }
            set { _nSIITipoClave1 = value; }
        }

        public Int32 _SIITipoClave2
        {
            get { return _nSIITipoClave2; }
            set { _nSIITipoClave2 = value; }
        }

        /// <summary>
        /// Does not fall back to _Concepto when empty; an unset value reads as "".
        /// </summary>
        public String _ConceptoNew
        {
            get { return _cConceptoNew; }
            set { _cConceptoNew = value; }
        }

        public String _ConceptoUnif
        {
            get { return _cConceptoUnif; }
            set { _cConceptoUnif = value; }
        }

        /// <summary>
        /// _TerNifNew and _TerNifUnif are independent of _NIFTerceros and of each other, and the
        /// same holds for the _TerNom pair and _NombreRazonSocial.
        /// </summary>
        public String _TerNifNew
        {
            get { return _cTerNifNew; }
            set { _cTerNifNew = value; }
        }

        public String _TerNifUnif
        {
            get { return _cTerNifUnif; }
            set { _cTerNifUnif = value; }
        }

        public String _TerNomNew
        {
            get { return _cTerNomNew; }
            set { _cTerNomNew = value; }
        }

        public String _TerNomUnif
        {
            get { return _cTerNomUnif; }
            set { _cTerNomUnif = value; }
        }

        public Boolean _SIITAI
        {
            get { return _lSIITAI; }
            set { _lSIITAI = value; }
        }

        public Boolean _SII1415
        {
            get { return _lSII1415; }
            set { _lSII1415 = value; }
        }

        /// <summary>
        /// Starts as "" like the other strings, and no format is checked on set.
        /// </summary>
        public String _SIIAutoriza
        {
            get { return _cSIIAutoriza; }
            set { _cSIIAutoriza = value; }
        }

        public Boolean _SIIEmiTerDis
        {
            get { return _lSIIEmiTerDis; }
            set { _lSIIEmiTerDis = value; }
        }

        public String _SIINifSuced
        {
            get { return _cSIINifSuced; }
            set { _cSIINifSuced = value; }
        }

        public String _SIIRazonSuced
        {
            get { return _cSIIRazonSuced; }
            set { _cSIIRazonSuced = value; }
        }

        /// <summary>
        /// _SIIFSimpli and _SIIFSinIdent are separate flags, and nothing stops both being true.
        /// </summary>
        public Boolean _SIIFSimpli
        {
            get { return _lSIIFSimpli; }
            set { _lSIIFSimpli = value; }
        }

        public Boolean _SIIFSinIdent
        {
            get { return _lSIIFSinIdent; }
            set { _lSIIFSinIdent = value; }
        }
        /// <summary>
        /// Reads this line's own field, not the _ExisteFactura flag of _oDatosAsiento, so setting
        /// one leaves the other unchanged.
        /// </summary>
        public Boolean _ExisteFactura
        {
            get { return _lExisteFactura; }
            set { _lExisteFactura = value; }
        }
        #endregion
    }
}
