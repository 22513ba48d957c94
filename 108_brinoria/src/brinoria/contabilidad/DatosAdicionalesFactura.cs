/*
 * Holds the additional invoice data (rectification, general, accrual, article 25, exempt,
 * cadastral references, DOI and SII values) for an accounting entry, a sales or purchase invoice,
 * a point-of-sale ticket or a delivery. CargarOrigenDatos inspects the document it receives and
 * decides whether the data comes from an entry (_oAsiento), an invoice (_oFactura) or an Entrega,
 * then calls ObtenerOrigenDatos. The sub-objects are built lazily by their getters, so reading
 * them creates a fresh object instead of returning null. SaveAsientos copies this object's values
 * into the loaded entry, checks the operation type and saves the entry. DeleteFactura removes the
 * invoice row from the Gestion table chosen from _cTabla.
 */
using brinoria.db;
using brinoria.docsven;
using brinoria.docscompra;
using brinoria.docventatpv;
using static brinoria.ewbase.EntregasFactura;
using brinoria.interficies;
using System;
using System.Linq;
using brinoria.@global;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

using Newtonsoft.Json;

namespace brinoria.contabilidad
{
    public partial class DatosAdicionalesFactura : IDatosAdicionalesFactura
    {
        /// <summary>
        /// Read once per instance from the global variable "wc_usuario" when the object is
        /// constructed, with "_NET" appended; a user "ana" gives "ana_NET".
        /// </summary>
        readonly string _cUsuarioS50 = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
        /// <summary>
        /// Also read at construction; Convert.ToBoolean turns a null global value into false.
        /// </summary>
        readonly bool _lVariasFacRec = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_VARIASFACREC"));
        private bool _lAsignarReferencia = true;

        /// <summary>
        /// Upper-cased name of the current origin enum value, set only through the _OrigenDatos
        /// setter; DeleteFactura compares it with "IVASOPOR" and "IVA_EXEN" to pick the table.
        /// </summary>
        protected internal string _cTabla = "";

        /// <summary>
        /// Tri-state cache for _AsignacionAutomatica: null means not yet worked out.
        /// </summary>
        private bool? _lAsignacionAutomatica = null;

        /// <summary>
        /// Source entry or invoice chosen by CargarOrigenDatos; both can be set at once when an
        /// invoice carries an entry reference but that entry is empty.
        /// </summary>
        protected internal IAsientos _oAsiento = null;
        protected internal dynamic _oFactura = null;
        /// <summary>
        /// When true, exempt records (IVA_EXEN) count as sales, so DeleteFactura uses C_FACTUVEN
        /// instead of C_FACTUCOM.
        /// </summary>
        protected internal bool _lIvaExentoVentas = false;
        protected internal bool _lActualizarDatosBD = false;
        protected internal bool _lModoAsientos = false;
        /// <summary>
        /// Static, so one value is shared by every instance of the class.
        /// </summary>
        protected static bool lIsSave = false;
        private string _cMensajeError = "",
                        _cUsuario = "",
                        _cEmpresa = "",
                        _cNumero = "",
                        _cCuenta = "";
        private object _oDocumento = null;
        private Entrega _oEntrega = null;
        private eOrigenDatosAdicionalesFactura _eOrigenDatos = eOrigenDatosAdicionalesFactura.SinOrigen;
        private bool _lDeletePending = false;
        private int _nSIICausaNoSujeta = -1;
        private string _cSIINumDER = "";
        private decimal _nSIICuotaAIEM = 0.0m;
        private string _cSIICAC = "";
        private decimal _nSIICuotaCAC = 0.0m;
        private bool _bSIIExenCAC = false;
        private bool _bSIIRegSusCAC = false;
        private bool _bSIIEnCaDep = false;
        private string _cSIINumIni = "";
        private string _cSIINumFin = "";

        #region"Propiedades objetos"  
        IDatosRectificativa _oDatosRectificativa = null;
        IDatosAdicionalesFacturaGenerales _oDatosGenerales = null;
        IDatosAdicionalesFacturaDevengo _oDatosDevengo = null;
        IDatosAdicionalesFacturaArt25 _oDatosArt25 = null;
        IDatosAdicionalesFacturaExenta _oDatosExenta = null;
        IDatosReferenciasCatastrales _oDatosReferenciasCatastrales = null;
        IDatosAdicionalesFacturaDOI _oDatosDOI = null;

        private bool? _AsignacionAutomatica
        {
            get
            {
                // The cadastral references getter creates the object when it is missing, so in
                // practice this runs whenever the cache is still null.
                if (_lAsignacionAutomatica == null && _DatosReferenciasCatastrales != null)
                {
                    string cmensajeerror = "";
                    string cLocalizacion = ObtenerReferenciaCatastral(ref cmensajeerror);

                    // Only the first reference is compared, after trimming both sides: a location
                    // "123 " and a code " 123" give true. With a null or empty list the cache
                    // stays null, so the lookup is repeated on the next read.
                    if(_DatosReferenciasCatastrales._Referencias?.Count() > 0)
                        _lAsignacionAutomatica = cLocalizacion.Trim() == _DatosReferenciasCatastrales._Referencias.FirstOrDefault()._Codigo.Trim();
                }
                return _lAsignacionAutomatica;
            }
        }

        /// <summary>
        /// Hidden from the Windows Forms designer's code serialization.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public object _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }

        public Entrega _Entrega
        {
            get
            {
                return _oEntrega;
            }
        }

        public eOrigenDatosAdicionalesFactura _OrigenDatos
        {
            get
            {
                return _eOrigenDatos;
            }
            set
            {
                _eOrigenDatos = value;
                // Keeps _cTabla in step with the origin: a value named Iva_Exen gives "IVA_EXEN".
                _cTabla = Enum.GetName(typeof(eOrigenDatosAdicionalesFactura), _eOrigenDatos).ToUpper().Trim();
            }
        }

        public bool _DeletePending
        {
            get
            {
                return _lDeletePending;
            }
            set
            {
                _lDeletePending = value;
            }
        }
        #endregion

        public string _MensajeError
        {
            get
            {
                return _cMensajeError;
            }

            set
            {
                _cMensajeError = value;
            }
        }

        public string _Usuario
        {
            get
            {
                return _cUsuario;
            }

            set
            {
                _cUsuario = value;
            }
        }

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

        public string _Numero
        {
            get
            {
                return _cNumero;
            }

            set
            {
                _cNumero = value;
            }
        }

        public string _Cuenta
        {
            get
            {
                // Falls back to the delivery's account when no account of its own is set (null,
                // empty or whitespace). DeleteFactura then filters purchase invoices by that
                // fallback account.
                if (String.IsNullOrWhiteSpace(_cCuenta) && _oEntrega != null)
                {
                    return _oEntrega._Cuenta;
                }
                return _cCuenta;
            }

            set
            {
                _cCuenta = value;
            }
        }

        #region"Variables SII"
        public int _SIICausaNoSujeta
        {
            get
            {
                return _nSIICausaNoSujeta;
            }

            set
            {
                _nSIICausaNoSujeta = value;
            }
        }

        public string _SIINumDER
        {
            get
            {
                return _cSIINumDER;
            }

            set
            {
                _cSIINumDER = value;
            }
        }

        public decimal _SIICuotaAIEM
        {
            get
            {
                return _nSIICuotaAIEM;
            }

            set
            {
                _nSIICuotaAIEM = value;
            }
        }

        public string _SIICAC
        {
            get
            {
                return _cSIICAC;
            }

            set
            {
                _cSIICAC = value;
            }
        }

        public decimal _SIICuotaCAC
        {
            get
            {
                return _nSIICuotaCAC;
            }

            set
            {
                _nSIICuotaCAC = value;
            }
        }

        public bool _SIIExenCAC
        {
            get
            {
                return _bSIIExenCAC;
            }

            set
            {
                _bSIIExenCAC = value;
            }
        }

        public bool _SIIRegSusCAC
        {
            get
            {
                return _bSIIRegSusCAC;
            }

            set
            {
                _bSIIRegSusCAC = value;
            }
        }

        public bool _SIIEnCaDep
        {
            get
            {
                return _bSIIEnCaDep;
            }

            set
            {
                _bSIIEnCaDep = value;
            }
        }

        public string _SIINumIni
        {
            get
            {
                return _cSIINumIni;
            }

            set
            {
                _cSIINumIni = value;
            }
        }

        public string _SIINumFin
        {
            get
            {
                return _cSIINumFin;
            }

            set
            {
                _cSIINumFin = value;
            }
        }
        #endregion

        #region "Objetos Facturas"

        /// <summary>
        /// The getter creates the object on first read, with this instance as its parent. The
        /// setter's creation is overwritten straight away by value, so assigning null leaves the
        /// field null until the next read builds a new one.
        /// </summary>
        public IDatosRectificativa _DatosRectificativa
        {
            get
            {
                if (_oDatosRectificativa == null)
                {
                    _oDatosRectificativa = new DatosRectificativa(this);
                }
                return _oDatosRectificativa;
            }
            set
            {
                if (_oDatosRectificativa == null)
                {
                    _oDatosRectificativa = new DatosRectificativa(this);
                }
                _oDatosRectificativa = value;
            }
        }

        public IDatosAdicionalesFacturaGenerales _DatosGenerales
        {
            get
            {
                if (_oDatosGenerales == null)
                {
                    // Unlike the rectification and exempt objects, this one is created without a
                    // link back to this instance.
                    _oDatosGenerales = new DatosAdicionalesFacturaGenerales();
                }
                return _oDatosGenerales;
            }
            set
            {
                if (_oDatosGenerales == null)
                {
                    _oDatosGenerales = new DatosAdicionalesFacturaGenerales();
                }
                _oDatosGenerales = value;
            }
        }

        public IDatosAdicionalesFacturaDevengo _DatosDevengo
        {
            get
            {
                if (_oDatosDevengo == null)
                {
                    _oDatosDevengo = new DatosAdicionalesFacturaDevengo();
                }
                return _oDatosDevengo;
            }
            set
            {
                if (_oDatosDevengo == null)
                {
                    _oDatosDevengo = new DatosAdicionalesFacturaDevengo();
                }
                _oDatosDevengo = value;
            }
        }

        public IDatosAdicionalesFacturaArt25 _DatosArt25
        {
            get
            {
                if (_oDatosArt25 == null)
                {
                    _oDatosArt25 = new DatosAdicionalesFacturaArt25();
                }
                return _oDatosArt25;
            }
            set
            {
                if (_oDatosArt25 == null)
                {
                    _oDatosArt25 = new DatosAdicionalesFacturaArt25();
                }
                _oDatosArt25 = value;
            }
        }

        public IDatosAdicionalesFacturaExenta _DatosExenta
        {
            get
            {
                if (_oDatosExenta == null)
                {
                    // Created with this instance as parent, like the rectification data.
                    _oDatosExenta = new DatosAdicionalesFacturaExenta(this);
                }
                return _oDatosExenta;
            }
            set
            {
                if (_oDatosExenta == null)
                {
                    _oDatosExenta = new DatosAdicionalesFacturaExenta(this);
                }
                _oDatosExenta = value;
            }
        }

        /// <summary>
        /// Serialized and deserialized through the custom converter, because the property is typed
        /// as an interface.
        /// </summary>
        [JsonConverter(typeof(DatosAdicionalesReferenciasCatastralesConverter))]
        public IDatosReferenciasCatastrales _DatosReferenciasCatastrales
        {
            get
            {
                if (_oDatosReferenciasCatastrales == null)
                {
                    _oDatosReferenciasCatastrales = new DatosAdicionalesReferenciasCatastrales();
                }
                return _oDatosReferenciasCatastrales;
            }
            set
            {
                if (_oDatosReferenciasCatastrales == null)
                {
                    _oDatosReferenciasCatastrales = new DatosAdicionalesReferenciasCatastrales();
                }
                _oDatosReferenciasCatastrales = value;
            }
        }

        public IDatosAdicionalesFacturaDOI _DatosDOI
        {
            get
            {
                if (_oDatosDOI == null)
                {
                    _oDatosDOI = new DatosAdicionalesFacturaDOI();
                }
                return _oDatosDOI;
            }
            set
            {
                if (_oDatosDOI == null)
                {
                    _oDatosDOI = new DatosAdicionalesFacturaDOI();
                }
                _oDatosDOI = value;
            }
        }
        #endregion "Objetos Facturas"

        /// <summary>
        /// Left out of JSON output so the whole entry is not serialized with the invoice data.
        /// </summary>
        [JsonIgnore]
        public IAsientos _GetAsiento
        {
            get
            {
                return _oAsiento;
            }
        }

        public DatosAdicionalesFactura()
        {
        }


        /// <summary>
        /// Picks the single source of the data from the document's runtime type; with dynamic, the
        /// members used in each branch are resolved at run time.
        /// </summary>
        private void CargarOrigenDatos(dynamic toDocumento)
        {
            // Clears the previous sources so data from an earlier document cannot leak in;
            // _oEntrega is not cleared here.
            _oAsiento = null;
            _oFactura = null;

            // Only a non-empty entry is used directly. An empty entry matches none of the other
            // branches, so both sources stay null.
            if (toDocumento is IAsientos && toDocumento != null && !toDocumento._Documento_Vacio())
            {
                _oAsiento = toDocumento;
            }
            else if (toDocumento is obveVanFRA || toDocumento is ewDocCompraFACTURA)
            {
                // An invoice that carries an entry reference (_Asi) takes its data from that
                // entry. If there is no reference, or the entry is empty, the invoice itself
                // becomes the source.
                if (!string.IsNullOrWhiteSpace(toDocumento._Asi))
                {
                    _oAsiento = toDocumento._oAsiento;
                }

                if (_oAsiento == null || _oAsiento._Documento_Vacio())
                {
                    _oFactura = toDocumento;
                }
            }
            else if (toDocumento is obveVanTPV)
            {
                // Point-of-sale tickets are always read as invoices, with no entry lookup.
                _oFactura = toDocumento;
            }

            else if (toDocumento is Entrega)
            {
                _oEntrega = toDocumento;
            }


            // Runs even when no branch matched, so ObtenerOrigenDatos also sees the case with no
            // source.
            ObtenerOrigenDatos();
        }

        /// <summary>
        /// Borra la factura en Gestion (C_FACTUVEN o C_FACTUCOM)
        /// </summary>
        private bool DeleteFactura()
        {
            // Sales is the default. IVASOPOR always maps to purchases, and IVA_EXEN maps to
            // purchases unless _lIvaExentoVentas is set; every other origin deletes from
            // C_FACTUVEN.
            string cTabla = "C_FACTUVEN";

            if (_cTabla == "IVASOPOR" || (_cTabla == "IVA_EXEN" && !_lIvaExentoVentas))
            {
                cTabla = "C_FACTUCOM";
            }

            // Built by string concatenation, with the values quoted through DB.SQLString.
            string cUpdate = "Delete From " + DB.SQLDatabase("Gestion", cTabla) + " " + Environment.NewLine +
                    "Where empresa = " + DB.SQLString(_Empresa) + " and numero = " + DB.SQLString(_Numero);

            // For purchases the supplier account is added to the filter, so only the row for
            // _Cuenta with that number is removed, not rows with the same number for other
            // suppliers.
            if (cTabla == "C_FACTUCOM")
            {
                cUpdate += " and proveedor = " + DB.SQLString(_Cuenta);
            }


            bool lOk = DB.SQLExec(cUpdate);

            if (lOk)
            {
                // Rectification data is deleted only after the invoice row is gone, and the result
                // of that delete is not checked.
                _DatosRectificativa._Delete();
                return lOk;
            }

            // A failed delete leaves the database error in _MensajeError, and the rectification
            // data is left untouched.
            _cMensajeError = DB.Error_Message;
            return lOk;
        }

        private bool SaveAsientos()
        {
            // With no entry, or an empty one, nothing is saved and the method returns true.
            if (_oAsiento != null && !_oAsiento._Documento_Vacio())
            {
                // The entry receives the current additional, SII and cadastral data before it is
                // validated and saved, so that _Save stores what this object holds.
                _oAsiento._DatosAdicionalesFactura._Clonar(this);
                _oAsiento._DatosSII._Clonar(this);
                _oAsiento._DatosReferenciaCatastral = _oAsiento._ClonarReferenciaCatastral(_DatosReferenciasCatastrales._Referencias);

                string cmensajeerror;
                // The operation type is checked only when it differs from the entry's. The call
                // needs the entry to be an Asientos instance, because it is cast to that type.
                if (_oAsiento._Operacion != _DatosGenerales._Operacion && !((Asientos)_oAsiento)._ValidacionTipoOperacion(_DatosGenerales._Operacion, out cmensajeerror))
                {
                    _cMensajeError = cmensajeerror;
                    // On a failed check the general data is put back to the entry's operation, so
                    // both agree, and the entry is not saved.
                    _DatosGenerales._Operacion = _oAsiento._Operacion;
                    return false;
                }
                else
                    _oAsiento._Operacion = _DatosGenerales._Operacion;

                // The SII modified-invoice flag and this invoice's number are checked before the
                // entry is written.
                RevisionSiiFraMod(_DatosGenerales._SIIFraMod, _Numero);

                bool lOk = _oAsiento._Save();
                // A failed entry save records the entry's error message and returns false; the
                // method returns true when there is no entry to save into.
                if (!lOk)
                {
                    _cMensajeError = _oAsiento._Mensaje_Error;
                    return false;
                }
            }

            return true;
        }


    }
}
