/*
 * Holds the corrective-invoice data attached to an invoice or accounting entry: original invoice,
 * year, dates, base, VAT and surcharge amounts, reason and e-invoice fields. Values are filled
 * from an entry, a data row or another instance. They are edited through frmSIIRectificaciones on
 * a copy, which is written back and saved only when the form flags it. _EsRectificativa decides,
 * per document type, whether the document qualifies, and builds the message shown when it does
 * not. When WL_VARIASFACREC is set, the nested VariasFacturasOrigen list keeps several original
 * invoices in d_facturect, created lazily and loaded, saved, deleted and cloned along with the
 * owner.
 */
using brinoria.botones;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using brinoria.global.Diccionarios;
using brinoria.interficies;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using static brinoria.contabilidad.DatosRectificativa;
using static brinoria.contabilidad.DatosRectificativa.VariasFacturasOrigen;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public class DatosRectificativa : IDatosRectificativa
    {
        #region === Atributos

        /// <summary>
        /// Owner of this data; _Empresa, _Factura, the lazy list and _EsRectificativa all read it,
        /// so it must be set before they are used. The parameterless constructor leaves it null
        /// until _Clonar supplies one.
        /// </summary>
        protected internal DatosAdicionalesFactura _oDatosAdicionalesFactura;
        /// <summary>
        /// Read once per instance from a global variable; it gates the origin-list work in _Load,
        /// _Save, _Clonar and _Delete.
        /// </summary>
        private bool _lVariasFacRec = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_VARIASFACREC")); 

        private string _cSIITipo = "";
        private int _nSIIRectificar = 1;
        private string _cSIIFactura = "";
        private string _cSIIEjercicio = "";
        /// <summary>
        /// Set by the editing form on its copy; _ShowRectificativas writes back and saves only when
        /// it is true, then clears it.
        /// </summary>
        protected internal bool _lActualizarDatosBD;
        private DateTime? _dSIIFechaRecti = null;
        private DateTime? _dSIIFechaOperRecti = null;
        private decimal _nSIIBase = 0;
        private decimal _nSIIIVA = 0;
        private decimal _nSIIRecargo = 0;
        private string _cSIIMotivo = "";
        private string _cFEOriRazCo = "";
        private string _cFEOriRazDe = "";
        private string _cFEOriTipDe = "";
        private bool _lFEUltFra = false;
        private VariasFacturasOrigen _oVariasFacturasOrigen;

        #endregion

        #region === Propiedades

        public string _Empresa
        {
            get
            {
                return _oDatosAdicionalesFactura._Empresa;
            }
        }
        
        public string _Factura
        {
            get
            {
                return _oDatosAdicionalesFactura._Numero;
            }
        }
        
        public string _SIITipo
        {
            get { return _cSIITipo; }
            set
            {
                _cSIITipo = value;
            }
        }

        public int _SIIRectificar
        {
            get { return _nSIIRectificar; }
            set
            {
                _nSIIRectificar = value;
            }
        }

        public string _SIIFactura
        {
            get { return _cSIIFactura; }
            set
            {
                _cSIIFactura = value;
            }
        }

        public string _SIIEjercicio
        {
            get { return _cSIIEjercicio; }
            set
            {
                _cSIIEjercicio = value;
            }
        }

        public DateTime? _SIIFechaRecti
        {
            get { return _dSIIFechaRecti; }
            set
            {
                _dSIIFechaRecti = value;
            }
        }

        public DateTime? _SIIFechaOperRecti
        {
            get { return _dSIIFechaOperRecti; }
            set
            {
                _dSIIFechaOperRecti = value;
            }
        }

        public decimal _SIIBase
        {
            get { return _nSIIBase; }
            set
            {
                _nSIIBase = value;
            }
        }

        public decimal _SIIIVA
        {
            get { return _nSIIIVA; }
            set
            {
                _nSIIIVA = value;
            }
        }

        public decimal _SIIRecargo
        {
            get { return _nSIIRecargo; }
            set
            {
                _nSIIRecargo = value;
            }
        }

        public string _SIIMotivo
        {
            get { return _cSIIMotivo; }
            set
            {
                _cSIIMotivo = value;
            }
        }

        public string _FEOriRazCo
        {
            get { return _cFEOriRazCo; }
            set
            {
                _cFEOriRazCo = value;
            }
        }

        public string _FEOriRazDe
        {
            get { return _cFEOriRazDe; }
            set
            {
                _cFEOriRazDe = value;
            }
        }

        public string _FEOriTipDe
        {
            get { return _cFEOriTipDe; }
            set
            {
                _cFEOriTipDe = value;
            }
        }

        public bool _FEUltFra
        {
            get { return _lFEUltFra; }
            set
            {
                _lFEUltFra = value;
            }
        }

        /// <summary>
        /// Created on first read and only when the owner has a non-blank account; otherwise the
        /// field stays null and null is returned. A customer account, per CONTABILIDAD._EsCliente,
        /// queries ivareper, and any other account queries ivasopor. Account and table are assigned
        /// before _Load so the list's browser carries them.
        /// </summary>
        public VariasFacturasOrigen _VariasFacturasOrigen
        {
            get
            {
                if (_oVariasFacturasOrigen is null
                    && !string.IsNullOrWhiteSpace(_oDatosAdicionalesFactura._Cuenta))
                {
                    _oVariasFacturasOrigen = new VariasFacturasOrigen(_Factura);
                    _oVariasFacturasOrigen._CuentaConsulta = _oDatosAdicionalesFactura._Cuenta;
                    _oVariasFacturasOrigen._TablaConsulta = CONTABILIDAD._EsCliente(_oDatosAdicionalesFactura._Cuenta) ? "ivareper" : "ivasopor";
                    _oVariasFacturasOrigen._Load();                 
                }
                return _oVariasFacturasOrigen;
            }
        }

        #endregion === Propiedades

        #region === CONSTRUCTOR

        public DatosRectificativa(DatosAdicionalesFactura toDatosAdicionalesFactura)
        {
            _oDatosAdicionalesFactura = toDatosAdicionalesFactura;
        }
 
        /// <summary>
        /// Leaves _oDatosAdicionalesFactura null; used for the working copy in _ShowRectificativas,
        /// where _Clonar then takes the source's owner.
        /// </summary>
        public DatosRectificativa()
        {
        }

        #endregion === CONSTRUCTOR

        #region === MÉTODOS 

        /// <summary>
        /// Strings go to empty, dates to null, amounts to zero and the count to 0; the origin list
        /// and the owner are left as they are.
        /// </summary>
        protected internal void _DescargarDatos()
        {
            _cSIITipo = "";
            _nSIIRectificar = 0;
            _cSIIFactura = "";
            _cSIIEjercicio = "";
            _dSIIFechaRecti = null;
            _dSIIFechaOperRecti= null;
            _nSIIBase = 0;
            _nSIIIVA = 0;
            _nSIIRecargo = 0;
            _cSIIMotivo = "";
            _cFEOriRazCo = "";
            _cFEOriRazDe = "";
            _cFEOriTipDe = "";
            _lFEUltFra = false;
        }
 
        /// <summary>
        /// Copies the scalar fields from the entry's _DatosSII; the origin list is not touched and
        /// the result is always true.
        /// </summary>
        public bool _Load(IAsientos toAsiento)
        {
            _cSIITipo = toAsiento._DatosSII._SIITipo;
            _nSIIRectificar = toAsiento._DatosSII._SIIRectificar;
            _cSIIFactura = toAsiento._DatosSII._SIIFactura;
            _cSIIEjercicio = toAsiento._DatosSII._SIIEjercicio;
            _dSIIFechaRecti = toAsiento._DatosSII._SIIFechaRecti;
            _dSIIFechaOperRecti = toAsiento._DatosSII._SIIFechaOperRecti;
            _nSIIBase = toAsiento._DatosSII._SIIBase;
            _nSIIIVA = toAsiento._DatosSII._SIIIVA;
            _nSIIRecargo = toAsiento._DatosSII._SIIRecargo;
            _cSIIMotivo = toAsiento._DatosSII._SIIMotivo;
            _cFEOriRazCo = toAsiento._DatosSII._FEOriRazCo;
            _cFEOriRazDe = toAsiento._DatosSII._FEOriRazDe;
            _cFEOriTipDe = toAsiento._DatosSII._FEOriTipDe;
            _lFEUltFra = toAsiento._DatosSII._FEUltFra;
            return true;
        }

        /// <summary>
        /// Maps columns siioritip through feultfra onto the fields, with both dates passed through
        /// FUNCTIONS._ObtenerFechaNula because the fields are nullable. _cFEOriRazDe and
        /// _cFEOriTipDe are not read from the row and keep their current values.
        /// </summary>
        public bool _Load(DataRow toDatos)
        {
            _cSIITipo = Convert.ToString(toDatos["siioritip"]);
            _nSIIRectificar = Convert.ToInt32(toDatos["siiorican"]);
            _cSIIFactura = Convert.ToString(toDatos["siiorifra"]);
            _cSIIEjercicio = Convert.ToString(toDatos["siiorieje"]);
            _dSIIFechaRecti = FUNCTIONS._ObtenerFechaNula(toDatos["siiorifec"]);
            _dSIIFechaOperRecti = FUNCTIONS._ObtenerFechaNula(toDatos["siiorifop"]);
            _nSIIBase = Convert.ToDecimal(toDatos["siioribas"]);
            _nSIIIVA = Convert.ToDecimal(toDatos["siioriiva"]);
            _nSIIRecargo = Convert.ToDecimal(toDatos["siiorirec"]);
            _cSIIMotivo = Convert.ToString(toDatos["siiorimot"]);
            _cFEOriRazCo= Convert.ToString(toDatos["feorirazco"]);
            _lFEUltFra = Convert.ToBoolean(toDatos["feultfra"]);

            // Reading the property may create and load the list; on that first read _Load then
            // runs a second time on the same object.
            if (_lVariasFacRec && _VariasFacturasOrigen != null)
            {
                _VariasFacturasOrigen._Load();
            }

            return true;
        }
 
        /// <summary>
        /// Uses the field, not the property, so a list that was never read is not created just to
        /// be saved; the result is always true.
        /// </summary>
        public bool _Save()
        {
            if (_lVariasFacRec && _oVariasFacturasOrigen != null)
            {
                _oVariasFacturasOrigen._Save();
            }

            return true;
        }

        /// <summary>
        /// Copies every scalar field, then two things the interface does not expose, so the
        /// argument is cast to DatosRectificativa and must be that type. A null argument leaves
        /// this instance untouched.
        /// </summary>
        public void _Clonar(IDatosRectificativa toIDatosRectificativa)
        {
            if (toIDatosRectificativa is null)
            {
                return;
            }

            _cSIITipo = toIDatosRectificativa._SIITipo;
            _nSIIRectificar = toIDatosRectificativa._SIIRectificar;
            _cSIIFactura = toIDatosRectificativa._SIIFactura;
            _cSIIEjercicio = toIDatosRectificativa._SIIEjercicio;
            _dSIIFechaRecti = toIDatosRectificativa._SIIFechaRecti;
            _dSIIFechaOperRecti = toIDatosRectificativa._SIIFechaOperRecti;
            _nSIIBase = toIDatosRectificativa._SIIBase;
            _nSIIIVA = toIDatosRectificativa._SIIIVA;
            _nSIIRecargo = toIDatosRectificativa._SIIRecargo;
            _cSIIMotivo = toIDatosRectificativa._SIIMotivo;
            _cFEOriRazCo = toIDatosRectificativa._FEOriRazCo;
            _cFEOriRazDe = toIDatosRectificativa._FEOriRazDe;
            _cFEOriTipDe = toIDatosRectificativa._FEOriTipDe;
            _lFEUltFra = toIDatosRectificativa._FEUltFra;

            // The origin list is copied into a new VariasFacturasOrigen only when the source has
            // one and it is not already this instance's list; reading the source property may
            // itself create and load it.
            if (_lVariasFacRec
                && ((DatosRectificativa)toIDatosRectificativa)._VariasFacturasOrigen != null
                && ((DatosRectificativa)toIDatosRectificativa)._VariasFacturasOrigen != _oVariasFacturasOrigen)
            {
                _oVariasFacturasOrigen = new VariasFacturasOrigen();
                _oVariasFacturasOrigen._Clonar(((DatosRectificativa)toIDatosRectificativa)._VariasFacturasOrigen);
            }

            // The owner is taken from the source only when this instance has none or its invoice
            // number is blank. In _ShowRectificativas the fresh copy has none, so it shares the
            // original's owner, which _EsRectificativa needs.
            if (_oDatosAdicionalesFactura == null 
                || (_oDatosAdicionalesFactura != null && string.IsNullOrWhiteSpace(_oDatosAdicionalesFactura._Numero)))
            {
                _oDatosAdicionalesFactura = ((DatosRectificativa)toIDatosRectificativa)._oDatosAdicionalesFactura;
            }
        }

        public bool _Delete()
        {
            if (_lVariasFacRec && _oVariasFacturasOrigen != null)
            {
                _oVariasFacturasOrigen._Delete();
            }

            return true;
        }
         
        /// <summary>
        /// With tlSinComprobaciones false, a non-corrective document stops here, showing the
        /// message from _EsRectificativa and returning false. Otherwise the form edits a clone, so
        /// closing it without the update flag leaves this instance unchanged.
        /// </summary>
        public bool _ShowRectificativas(bool tlReadOnly, bool tlSinComprobaciones)
        {
            bool lbReturn = false;
            string lcMensaje;
            if (!tlSinComprobaciones && !_EsRectificativa(out lcMensaje)) {
                _oDatosAdicionalesFactura._MensajeError = "";
                FUNCTIONS._MessageBox(lcMensaje,
                    "Datos rectificativa",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
                return false;
            }
                                
            using (frmSIIRectificaciones LoForm = new frmSIIRectificaciones())
            {
                if (LoForm != null)
                {
                    
                    IDatosRectificativa LoDR = new DatosRectificativa();
                    LoDR._Clonar(this);
  
                    LoForm._ReadOnly = tlReadOnly;
                    LoForm._DatosRectificativa = LoDR;
                    LoForm._ShowDialog();
 
                    // Only when the form marked its copy for update is the copy cloned into the
                    // owner's _DatosRectificativa and the owner saved; the result is that save's
                    // result, and false otherwise.
                    if (((DatosRectificativa)LoForm._DatosRectificativa)._lActualizarDatosBD)
                    {
                        _oDatosAdicionalesFactura._DatosRectificativa._Clonar(LoDR);
                        lbReturn = _oDatosAdicionalesFactura._Save();
                        _lActualizarDatosBD = false;
                    }
                }
            }

            return lbReturn;
        }

        /// <summary>
        /// Same as the overload above with the checks enabled.
        /// </summary>
        public bool _ShowRectificativas(bool tlReadOnly)
        {
            return this._ShowRectificativas(tlReadOnly, false);
        }

        /// <summary>
        /// Discards the message and keeps only the verdict.
        /// </summary>
        public bool _EsRectificativa(object toDocumento = null)
        {
            return _EsRectificativa(out var zcMensaje, toDocumento);
        }

        /// <summary>
        /// Without a document argument, the owner's entry is preferred over its invoice. Each known
        /// document type decides in its own way; an unrecognised type falls through every branch
        /// and returns false with an empty message.
        /// </summary>
        public bool _EsRectificativa(out string lcMensaje, object toDocumento = null)
        {
            bool lbReturn = false;
            lcMensaje = string.Empty;

            if (toDocumento == null) 
            {
                if (_oDatosAdicionalesFactura._oAsiento != null)
                {
                    toDocumento = _oDatosAdicionalesFactura._oAsiento;
                }                
                else if (_oDatosAdicionalesFactura._oFactura != null)
                {
                    toDocumento = _oDatosAdicionalesFactura._oFactura;
                }
            }

            // Reached when neither the argument nor the owner supplies a document.
            if (toDocumento == null)
            {
                lcMensaje = "Para poder informar datos en el apartado de 'Datos rectificativa' la factura debe ser de tipo rectificativa.";
                return false;
            }
            else if (toDocumento is ewDocCompraFACTURA)
            {
                // Purchase invoices qualify with no further check.
                lbReturn = true;
            }
            else if (toDocumento is docventatpv.obveVanTPV)
            {
                // Point-of-sale documents qualify when their series letter is marked corrective
                // for their company.
                Letras oLetra = new Letras(((docventatpv.obveVanTPV)toDocumento)._Letra);
                lbReturn = oLetra._EsRectificativa(((docventatpv.obveVanTPV)toDocumento)._Empresa);
                if (!lbReturn)
                {
                    lcMensaje = "Imposible acceder a informar los datos de rectificativa." + Environment.NewLine + Environment.NewLine 
                        + "Indique una serie que sea de tipo rectificativa, para que se considere el documento como tipo rectificativo.";
                }
            }
            else if (toDocumento is obveVanFRA)
            {
                // When Wl_SerFact is false, the number alone decides: after Trim it must start
                // with R, so "  R0012" qualifies and "  F0012" does not.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_SerFact")))
                {
                    string lcNumFactura = ((obveVanFRA)toDocumento)._Numero.Trim();
                    lbReturn = lcNumFactura.StartsWith("R");
                    if (!lbReturn)
                    {
                        lcMensaje = "Imposible acceder a informar los datos de factura rectificativa." + Environment.NewLine + Environment.NewLine
                        + "Indique un número de factura empezando con R para que se considere la factura como tipo rectificativa.";
                    }
                }
                else if (string.IsNullOrWhiteSpace(((obveVanFRA)toDocumento)._Letra))
                {
                    // As in the branch above, an empty number after Trim is simply not
                    // corrective.
                    lbReturn = ((obveVanFRA)toDocumento)._Numero.Trim().StartsWith("R");

                    if (!lbReturn)
                    {
                        lcMensaje = "Imposible acceder a informar los datos de factura rectificativa." + Environment.NewLine + Environment.NewLine
                            + "Indique un número de factura con serie en blanco y número empezando con R, o indique una serie de factura que sea de tipo rectificativa, para que se considere la factura como tipo rectificativa.";
                    }
                }
                else
                {
                    // A non-blank series decides through Letras for the invoice's company; the
                    // number's prefix is not looked at.
                    Letras oLetra = new Letras(((obveVanFRA)toDocumento)._Letra);
                    lbReturn = oLetra._EsRectificativa(((obveVanFRA)toDocumento)._Empresa);

                    if (!lbReturn)
                    {
                        lcMensaje = "Imposible acceder a informar los datos de factura rectificativa." + Environment.NewLine + Environment.NewLine
                            + "Indique una serie de factura que sea de tipo rectificativa, para que se considere la factura como tipo rectificativa.";
                    }
                }
            }
            else if (toDocumento is Asientos)
            {
                // Passed by ref only to satisfy the call; the value it comes back with is not used
                // here.
                DateTime? ldFeCPGO = null;
                lbReturn = ((Asientos)toDocumento)._EsFacturaRectificativa(ref ldFeCPGO, false);
                // The message mirrors the sales-invoice rules above: Wl_SerFact false, blank
                // series in the first two characters of _Factura, or a series not marked
                // corrective. Any other entry type gets the general message.
                if (!lbReturn)
                {
                    if (((Asientos)toDocumento)._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                    {
                        if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_SerFact")))
                        {
                            lcMensaje = "Imposible acceder a informar los datos de factura rectificativa." + Environment.NewLine + Environment.NewLine
                            + "Indique un número de factura empezando con R para que se considere la factura como tipo rectificativa.";
                        }
                        else if (string.IsNullOrWhiteSpace(((Asientos)toDocumento)._Factura.Substring(0, 2)))
                        {
                            lcMensaje = "Imposible acceder a informar los datos de factura rectificativa." + Environment.NewLine + Environment.NewLine
                            + "Indique un número de factura con serie en blanco y número empezando con R, o indique una serie de factura que sea de tipo rectificativa, para que se considere la factura como tipo rectificativa.";
                        }
                        else
                        {
                            lcMensaje = "Imposible acceder a informar los datos de factura rectificativa." + Environment.NewLine + Environment.NewLine
                                + "Indique una serie de factura que sea de tipo rectificativa, para que se considere la factura como tipo rectificativa.";
                        }
                    }
                    else
                    {
                        lcMensaje = "Para poder informar datos en el apartado de 'Datos rectificativa' la factura debe ser de tipo rectificativa.";
                    }
                }
            }
            return lbReturn;
        }

        /// <summary>
        /// The list setter pads tcNumero and rekeys through SetKeys; each row then gets tcNumero as
        /// passed. ToList gives a List so ForEach can be used, and since rows are objects the
        /// change reaches the stored ones. Nothing happens when the list was never created.
        /// </summary>
        public void _ChangeNumFactura(string tcNumero)
        {
            if (_oVariasFacturasOrigen != null) 
            {
                _oVariasFacturasOrigen._Factura = tcNumero;
                _oVariasFacturasOrigen._Items.ToList().ForEach(delegate(FacturaOrigen f)
                {
                    f._Factura = tcNumero;                    
                });
            }
        }

        /// <summary>
        /// Empties and drops the list; a later read of _VariasFacturasOrigen builds and loads a new
        /// one if the owner has an account.
        /// </summary>
        public void _VaciarVariasFacturasOrigen()
        {
            if (_oVariasFacturasOrigen != null)
            {
                _oVariasFacturasOrigen._Items.Clear();
                _oVariasFacturasOrigen = null;
            }  
        }
        #endregion === MÉTODOS
   

        #region === AUXILIARES 

        /// <summary>
        /// Editable grid of original invoices for one corrective invoice, stored in
        /// Gestion.d_facturect and keyed by company, invoice and line.
        /// </summary>
        public class VariasFacturasOrigen : ewManteTRel<FacturaOrigen, VariasFacturasOrigen.Clave>
        {
            /// <summary>
            /// One original-invoice row; CrearEstructura maps its properties to d_facturect
            /// columns.
            /// </summary>
            public class FacturaOrigen : ILinTRel
            {
                /// <summary>
                /// Formats the amounts inside _GetClave, so equal amounts give equal key text.
                /// </summary>
                private ewMascara _oMascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
                private string _cEmpresa = "";
                private string _cFactura = "";
                private int _nLinia = 0;
                private string _cFactuRect = "";
                private DateTime? _dFecha = null;
                private DateTime? _dFechaOp = null;
                private decimal _nBaseIva = 0;
                private decimal _nIva = 0;
                private decimal _nRecargo = 0;
                private int _nEjercicio = 0;
                private bool _lUltFact = false;
                private string _cInfo = "";
                private VariasFacturasOrigen loParent;

                public string _Empresa { get => _cEmpresa; set => _cEmpresa = value; }
                public string _Factura { get => _cFactura; set => _cFactura = value; }
                public int _Linia { get => _nLinia; set => _nLinia = value; }
                /// <summary>
                /// Non-empty values are right-aligned to width 10 with spaces, so "R123" becomes
                /// six spaces followed by R123. Longer values stay as they are, and null or empty
                /// is stored unchanged.
                /// </summary>
                public string _FactuRect
                {
                    get => _cFactuRect; 
                    set
                    {
                        if (!string.IsNullOrEmpty(value)) 
                        {
                            value = value.PadLeft(10, ' ');
                        }
                        _cFactuRect = value;
                    }
                }
                public DateTime? _Fecha { get => _dFecha; set => _dFecha = value; }
                public DateTime? _FechaOp { get => _dFechaOp; set => _dFechaOp = value; }
                public decimal _BaseIva { get => _nBaseIva; set => _nBaseIva = value;  }
                public decimal _Iva { get => _nIva; set => _nIva = value; }
                public decimal _Recargo { get => _nRecargo; set => _nRecargo = value; }
                public int _Ejercicio { get => _nEjercicio; set => _nEjercicio = value; }
                public bool _UltFact { get => _lUltFact; set => _lUltFact = value; }

                public string _Info { get => _cInfo; set => _cInfo = value; }

                /// <summary>
                /// Keeps Newtonsoft.Json from serializing the back-reference to the owning list.
                /// The setter casts, so only a VariasFacturasOrigen or null may be assigned.
                /// </summary>
                [Newtonsoft.Json.JsonIgnore]
                public object _Parent
                {
                    get => loParent;
                    set => loParent = (VariasFacturasOrigen)value;
                }

                /// <summary>
                /// New rows default their year to the global wc_any variable.
                /// </summary>
                public FacturaOrigen()
                {
                    _nEjercicio =  Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));                 
                }

                /// <summary>
                /// A row counts as complete when it names an invoice and has a positive year.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrEmpty(_FactuRect) && _nEjercicio > 0 ;
                }

                /// <summary>
                /// Builds the row's identity from year, padded invoice, both dates and the three
                /// amounts formatted by _oMascara; null dates add empty text. Company, invoice and
                /// line are not part of it, so rows with the same content on different lines match.
                /// </summary>
                internal string _GetClave()
                {
                    return Convert.ToString(_Ejercicio) + _FactuRect + Convert.ToString(_Fecha) + Convert.ToString(_FechaOp)
                                    + _oMascara.StringFormatNet(Convert.ToDecimal(_BaseIva))
                                    + _oMascara.StringFormatNet(Convert.ToDecimal(_Iva))
                                    + _oMascara.StringFormatNet(Convert.ToDecimal(_Recargo));
                }
            }

            private string _cTabla;
            private string _cCuenta;
            private string _cFactura;
            /// <summary>
            /// Lookup browser for the _FactuRect column; built once by _GetBrowser and kept in step
            /// by the setters below.
            /// </summary>
            private btBrowFacturasToRectificativas _oBrow;

            public string _CuentaConsulta {
                get => _cCuenta;
                set {
                    _cCuenta = value;
                    _GetBrowser._CuentaConsulta = value;
                }
            }

            public string _TablaConsulta
            {
                get => _cTabla;
                set
                {
                    _cTabla = value;
                    _GetBrowser._TablaConsulta = value;
                }
            }

            /// <summary>
            /// SetKeys runs only when the value differs from the stored one. Because the stored
            /// value is padded, setting "123" twice compares "123" with "       123" and rekeys
            /// again, with the same result. The browser always gets the padded value.
            /// </summary>
            public string _Factura
            {
                get => _cFactura;
                set
                {
                    if (_cFactura != value)
                    {
                        SetKeys(value);
                    }
                    _GetBrowser._Factura = _cFactura;
                }
            }

            /// <summary>
            /// Created on first use with multiple selection on. CrearEstructura reaches it before
            /// any account, table or invoice is set, so it starts with those values null and the
            /// setters fill them in later.
            /// </summary>
            private btBrowFacturasToRectificativas _GetBrowser
            {
                get
                {
                    if (_oBrow == null)
                    {
                        _oBrow = new btBrowFacturasToRectificativas();
                        _oBrow._Seleccion_Multiple = true;
                        _oBrow._CuentaConsulta = _CuentaConsulta;
                        _oBrow._TablaConsulta = _TablaConsulta;
                        _oBrow._Factura = _Factura;
                    }
                    return _oBrow;
                }
            }

            public event _Error_Validar_Facturas_Handler _Error_Validar_Comisiones;
            /// <summary>
            /// Field initializers run before the constructor body, so the company is already set
            /// when the constructor calls SetKeys.
            /// </summary>
            private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            public VariasFacturasOrigen() 
            {
                CrearEstructura();
            }

            /// <summary>
            /// Sets up the columns, then keys the list to the padded invoice number and the current
            /// company.
            /// </summary>
            public VariasFacturasOrigen(string tcFactura)
            {
                CrearEstructura();
                SetKeys(tcFactura);
            }

            /// <summary>
            /// Writes company and invoice into the keys flagged as filters in Clave; the invoice is
            /// padded to width 10, as _FactuRect is.
            /// </summary>
            private void SetKeys(string tcFactura)
            {
                _cFactura = tcFactura.PadLeft(10, ' ');
                _Claves._Empresa._Valor = _cEmpresa;
                _Claves._Factura._Valor = _cFactura;
            }

            /// <summary>
            /// Other IManteTRel types are ignored. Account, table and invoice go through the
            /// setters, so the browser follows them.
            /// </summary>
            public override void _Clonar(IManteTRel manteTRelOrigen)
            {
                if (manteTRelOrigen is VariasFacturasOrigen)
                {
                    VariasFacturasOrigen loOrigen = manteTRelOrigen as VariasFacturasOrigen;
                    _Factura = loOrigen._Factura;
                    _CuentaConsulta = loOrigen._CuentaConsulta;
                    _TablaConsulta = loOrigen._TablaConsulta;

                    // With an invoice number, this list's own stored rows are loaded before the
                    // base class copies from the source; with none, no rows are copied.
                    if (!string.IsNullOrEmpty(loOrigen._Factura))
                    {
                        _Load(true);
                        base._Clonar(manteTRelOrigen);
                    }
                }
            }

            /// <summary>
            /// Registers the validation handler and defines the table and grid columns; each
            /// _AddCampoTRel pairs a FacturaOrigen property with a d_facturect column.
            /// </summary>
            private void CrearEstructura() {
                
                _Error_Validar_Valor += new _Error_Validar_Valor_Handler(Evento_ErrorAlValidarValor);
                _DataBase = "Gestion";
                _Tabla =  "d_facturect";
                _Condicion = "";
                _Titulo_Browser = "Buscar facturas a rectificar";

                // The key columns are hidden and not editable; company and invoice values come
                // from SetKeys.
                _AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Factura", "Factura", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Linia", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Número);
                _AddCampoTRel("_Ejercicio", "Ejercicio", 
                    ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Ejer.", gridColumnsTypes.Texto, null, 3);
                
                // The invoice column is validated against numero in Gestion.c_factuven, rejects
                // duplicates with its own message and opens the shared browser for lookup.
                ewCampoTRel oCampoTrelFactura = _AddCampoTRel("_FactuRect", "Factu_Rect", 
                    ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Factura", gridColumnsTypes.Texto);
                oCampoTrelFactura._Validar_Dato_BaseDatos = "Gestion";
                oCampoTrelFactura._Validar_Dato_Tabla = "c_factuven";
                oCampoTrelFactura._Validar_Dato_Clave = "numero";
                oCampoTrelFactura._Validar_Dato_Campos = "";
                oCampoTrelFactura._Validar_Asignar_Cargando = true;
                oCampoTrelFactura._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                oCampoTrelFactura._Error_Duplicados = "Esta factura ya está asignada.";
                oCampoTrelFactura._Error_Validar_Dato = "La factura indicada no existe.";
                oCampoTrelFactura._Browser = _GetBrowser;
                oCampoTrelFactura._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;

                _AddCampoTRel("_Fecha", "Fecha", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha", gridColumnsTypes.Fecha, null, 5);
                _AddCampoTRel("_FechaOp", "Fecha_Op", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha Operación", gridColumnsTypes.Fecha, null, 5);
                _AddCampoTRel("_BaseIva", "Base_Iva", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Base IVA", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal), 4);
                _AddCampoTRel("_Iva", "Iva", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Cuota IVA", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal), 4);
                _AddCampoTRel("_Recargo", "Recargo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Recargo IVA", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal), 4);
                // Shown only when the company has electronic invoicing enabled, but kept updatable
                // either way.
                _AddCampoTRel("_UltFact", "UltFact", Convert.ToBoolean(EW_GLOBAL._Empresa._EFactura) 
                    ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, 
                    ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Última factura a rectificar", gridColumnsTypes.Lógico);
            }

            /// <summary>
            /// Forwards the validation message, and refreshes, only when something is subscribed to
            /// _Error_Validar_Comisiones.
            /// </summary>
            private void Evento_ErrorAlValidarValor(string tcErrorMessage)
            {
                if (_Error_Validar_Comisiones != null)
                {
                    _Error_Validar_Comisiones(tcErrorMessage);
                    _Refresh("");
                }
            }

            /// <summary>
            /// True when some row has the key; passing toFactura excludes that row, so a row is not
            /// reported as its own duplicate.
            /// </summary>
            internal bool _Exist(string tcKey, FacturaOrigen toFactura = null)
            {
                return _Items.Any(f => f._GetClave() == tcKey && (toFactura == null || f != toFactura));
            }

            /// <summary>
            /// Searches the browser's custom data table for an exact factura and ejercicio match
            /// and returns the first row, or null. The text comparison is exact, so tcFactura must
            /// carry the same padding as the table's values.
            /// </summary>
            public DataRow _ExistInDB(string tcFactura, int tnEjercicio)
            {

                return _GetBrowser._DatatablePersonalizado.AsEnumerable()
                        .Where(f => Convert.ToString(f["factura"]) == tcFactura && Convert.ToInt32(f["ejercicio"]) == tnEjercicio).FirstOrDefault();
            }

            /// <summary>
            /// Company and invoice are flagged as filters and the line as the line field; the
            /// invoice starts as 0 until SetKeys stores the padded text.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Factura { get; set; }
                public ClaveTRel _Linia { get; set; }

                public Clave() 
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Empresa._Valor = "";
                    _Factura = new ClaveTRel();
                    _Factura._EsFiltro = true;
                    _Factura._Valor = 0;
                    _Linia = new ClaveTRel();
                    _Linia._EsCampoLinea = true;
                    _Linia._Valor = 0;
                }
            }

            /// <summary>
            /// Signature of the event that relays validation messages out of the list.
            /// </summary>
            public delegate void _Error_Validar_Facturas_Handler(string tcErrorMessage);
        }
        #endregion === AUXILIARES
    }
}
