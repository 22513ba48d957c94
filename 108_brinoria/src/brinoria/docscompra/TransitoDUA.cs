/*
 * Maintains a purchase document that pairs a transitario invoice with a DUA invoice and posts both
 * to accounting. Header values live in the base class's _lisCampos dictionary under upper-case
 * keys. Two TransitoDUADetalle collections hold the tax breakdown rows: tipo 0 for the transitario
 * lines and tipo 1 for the DUA lines. Their Linia rows recompute their own amounts and call back
 * into the header's _Totalizar. _Contabilizar drives posting: it saves, validates, clears recargo
 * under prorrata, then runs Asiento_Transitario and Asiento_DUA, and either saves the resulting
 * entry numbers or deletes whatever entries were generated. The payment forecasts the generator
 * creates are then adjusted: the DUA tax total is added to the transitario forecasts, or the DUA
 * forecasts are moved to the transitario account or deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad;
using Brinoria.contabilidad.DataAccess.Clases;
using Brinoria.contabilidad.DataAccess.Interfaz;
using brinoria.docscompra.Forms;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.ewbase.DataAccess.Interfaz;
using brinoria.empresa;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.formul;
using brinoria.functions;
using brinoria.botones;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using CallaBex.Controls;

namespace brinoria.docscompra
{
    /// <summary>
    /// Header of one transitario/DUA pair, keyed by Empresa, Proveedor and Numero (set in
    /// Inicializar). The transitario account _CuentaTran is passed as the supplier of the first
    /// invoice, and _Proveedor as the supplier of the DUA invoice.
    /// </summary>
    public class TransitoDUA : DocumentoBase
    {
        #region Campos

        public DateTime _Fecha;
        /// <summary>
        /// Sum of _Total (base plus tax plus recargo) over the transitario lines, rebuilt from zero
        /// by _TotalitzarTransitario.
        /// </summary>
        public decimal _TotalImporteTransitario;
        /// <summary>
        /// Sum of only the tax and recargo amounts over the DUA lines, bases excluded.
        /// Asiento_Transitario computes the same sum and adds it to the transitario forecasts.
        /// </summary>
        public decimal _TotalImporteDua;
        /// <summary>
        /// DUA lines, created in Inicializar with tipo 1. Several checks read its _Items without a
        /// null guard, so they rely on Inicializar having run.
        /// </summary>
        private TransitoDUADetalle transitoDUADetalleDUA;
        /// <summary>
        /// Transitario lines, created in Inicializar with tipo 0.
        /// </summary>
        private TransitoDUADetalle transitoDUADetalleTransitario;
        /// <summary>
        /// Entry produced by Asiento_Transitario in the current _Contabilizar run. It is reset to
        /// null at the start of each run, so a failed run deletes only its own entries. A non-null
        /// value also makes Asiento_DUA delete the DUA forecasts instead of moving them.
        /// </summary>
        private IAsientos asientoTransitario;
        /// <summary>
        /// Entry produced by Asiento_DUA, kept so that a failure after generation can delete it in
        /// _Contabilizar.
        /// </summary>
        private IAsientos asientoDUA;
        /// <summary>
        /// True only inside _Load while base._Load fills the header, so the _CuentaTran setter does
        /// not replace the stored _ContraTran with a looked-up counterpart.
        /// </summary>
        private bool isLoading;
        #endregion


        #region Propiedades que acceden a campos de la cabecera del documento.


        /// <summary>
        /// Reads and writes the EMPRESA header field. When the key is missing from _lisCampos, the
        /// getter returns empty and the setter does nothing; most header properties below follow
        /// the same pattern.
        /// </summary>
        [ReportProperty("Empresa", "", "Emprsea:")]
        public string _Empresa
        {
            get
            {
                
                if (_lisCampos.ContainsKey("EMPRESA"))
                {
                    
                    return Convert.ToString(_lisCampos["EMPRESA"]._NewVal);
                }

                return string.Empty;
            }
            
            set
            {
                
                if (_lisCampos.ContainsKey("EMPRESA"))
                {
                    _lisCampos["EMPRESA"]._NewVal = value;
                }
            }
        }

        [ReportProperty("Proveedor", "", "Proveedor:")]
        public string _Proveedor
        {
            get
            {
                // On the first read with the field present, the supplier code is cached in
                // proveedorextracom and its properties are loaded into dicProvProveedor. Later
                // reads reuse the cache because proveedorextracom is no longer blank.
                if(_lisCampos.ContainsKey("PROVEEDOR"))
                {
                    if (string.IsNullOrWhiteSpace(proveedorextracom))
                    {
                        proveedorextracom = _lisCampos["PROVEEDOR"]._NewVal.ToString();
                        dicProvProveedor = _dataAccessTransitoDua._GetPropsProveedor(proveedorextracom);
                    }
                    return Convert.ToString(_lisCampos["PROVEEDOR"]._NewVal);
                }

                return string.Empty;
            }

            set
            {
                if(_lisCampos.ContainsKey("PROVEEDOR"))
                {
                    // Defaults the company before the supplier is stored, so the document key gets
                    // a company even when the header started blank.
                    AsignarValoresClave();
                    _lisCampos["PROVEEDOR"]._NewVal = value;
                    proveedorextracom = value;
                    // Reloading the properties on every set keeps dicProvProveedor, which
                    // Asiento_DUA and Linia._Rec100 read, in step with the supplier just entered.
                    dicProvProveedor = _dataAccessTransitoDua._GetPropsProveedor(proveedorextracom);
                }
            }
        }

        [ReportProperty("Numero", "", "Factura:")]
        public string _Numero
        {
            get
            {
                if(_lisCampos.ContainsKey("NUMERO"))
                {
                    return Convert.ToString(_lisCampos["NUMERO"]._NewVal);
                }

                return string.Empty;
            }

            set
            {
                if(_lisCampos.ContainsKey("NUMERO"))
                {
                    AsignarValoresClave();                    
                    // Right-aligns the number with spaces to the configured invoice-number length.
                    // For example, with a length of 10, "123" becomes seven spaces followed by
                    // "123". A value already at or over that length is stored unchanged.
                    value = value.PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra)));
                    _lisCampos["NUMERO"]._NewVal = value;
                }
            }
        }

        // Propiedades nuevas DUA - transitario.

        public DateTime _FechaAsiento { get; set; } = DateTime.Now;

        /// <summary>
        /// Like _FechaAsiento, defaults to the moment the object is built. Both dates go unchanged
        /// into the ParamGenFactCompra of both generated invoices.
        /// </summary>
        public DateTime _FechaFactura { get; set; } = DateTime.Now;

        /// <summary>
        /// Transitario account, passed as the supplier of the transitario invoice and as the
        /// counterpart account of the DUA invoice.
        /// </summary>
        [ReportProperty("CuentaTran", "", "Cuenta contable:")]
        public string _CuentaTran
        {
            get
            {
                if (_lisCampos.ContainsKey("CUENTATRAN"))
                {
                    return Convert.ToString(_lisCampos["CUENTATRAN"]._NewVal);
                }

                return string.Empty;
            }

            set
            {
                // Acts only on a real change, so reassigning the same account keeps a counterpart
                // the user has edited by hand.
                if (_lisCampos.ContainsKey("CUENTATRAN") && _lisCampos["CUENTATRAN"]._NewVal.ToString() != value)
                {

                    _lisCampos["CUENTATRAN"]._NewVal = value;

                    // Skipped during _Load so the counterpart saved with the document survives.
                    // Otherwise the counterpart is derived from the new account through the data
                    // access and written via _ContraTran.
                    if (!isLoading)
                    {
                        string contrapartidaproveedor = _dataAccessTransitoDua._SetCuentaTran_GetContraparProveedor(value);
                        _ContraTran = contrapartidaproveedor;
                    }                    
                }
            }
        }

        /// <summary>
        /// Counterpart account of the transitario invoice. Asiento_Transitario uses it as the
        /// single counterpart row for the sum of the transitario bases.
        /// </summary>
        [ReportProperty("ContraTran", "", "Contrapartida:")]
        public string _ContraTran
        {
            get
            {
                if (_lisCampos.ContainsKey("CONTRATRAN"))
                {
                    return Convert.ToString(_lisCampos["CONTRATRAN"]._NewVal);
                }

                return string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("CONTRATRAN"))
                {
                    _lisCampos["CONTRATRAN"]._NewVal = value;
                }
            }
        }        
       

        /// <summary>
        /// Transitario invoice number. It becomes the invoice number of the transitario entry and
        /// the key of its payment forecasts.
        /// </summary>
        [ReportProperty("NumFacTran", "", "Número factura transitario:")]
        public string _NumFacTran
        {
            get
            {
                if (_lisCampos.ContainsKey("NUMFACTRAN"))
                {
                    return Convert.ToString(_lisCampos["NUMFACTRAN"]._NewVal);
                }

                return string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("NUMFACTRAN"))
                {
                    // Pads with lenfactcompra, which is read once at construction, whereas _Numero
                    // queries the length on every set.
                    value = value.PadLeft(lenfactcompra);
                    _lisCampos["NUMFACTRAN"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// DUA invoice number. Comprobaciones_Asentar requires it, and Asiento_DUA uses it as the
        /// invoice number and as the forecast key.
        /// </summary>
        [ReportProperty("NumeroDUA", "", "Número DUA:")]
        public string _NumeroDUA
        {
            get
            {
                if (_lisCampos.ContainsKey("NUMERODUA"))
                {
                    return Convert.ToString(_lisCampos["NUMERODUA"]._NewVal);
                }

                return string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("NUMERODUA"))
                {
                    value = value.PadLeft(lenfactcompra);
                    _lisCampos["NUMERODUA"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Number of the transitario entry. Asiento_Transitario sets it, _Load clears it when the
        /// entry no longer exists, and _Contabilizar saves it with the header.
        /// </summary>
        [ReportProperty("Asi_Tran", "", "Asi transitario:")]
        public string _Asi_Trans
        {
            get
            {
                if (_lisCampos.ContainsKey("ASI_TRANS"))
                {
                    return Convert.ToString(_lisCampos["ASI_TRANS"]._NewVal);
                }

                return string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("ASI_TRANS"))
                {
                    _lisCampos["ASI_TRANS"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Number of the DUA entry, taken from the first line of the generated entry; it is cleared
        /// by _Load and by the rollback in _Contabilizar.
        /// </summary>
        [ReportProperty("Asi_DUA", "", "Asi DUA:")]
        public string _Asi_DUA
        {
            get
            {
                if (_lisCampos.ContainsKey("ASI_DUA"))
                {
                    return Convert.ToString(_lisCampos["ASI_DUA"]._NewVal);
                }

                return string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("ASI_DUA"))
                {
                    _lisCampos["ASI_DUA"]._NewVal = value;
                }
            }
        }


        /// <summary>
        /// Returns the DUA entry number when set, else the transitario one, else empty. Callers in
        /// this class only test it for blank, to decide whether the document counts as posted.
        /// </summary>
        public string _Asi
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_Asi_DUA))
                {
                    return _Asi_DUA;
                }
                else if (!string.IsNullOrWhiteSpace(_Asi_Trans))
                {
                    return _Asi_Trans;
                }
                else
                {
                    return "";
                }
            }
        }

        [ReportProperty("Exento", "", "EXENTO:")]
        public bool _Exento
        {
            get
            {
                if (_lisCampos.ContainsKey("EXENTO"))
                {
                    return (Convert.ToBoolean(_lisCampos["EXENTO"]._NewVal));
                }

                return false;
            }

            set
            {
                // Only a real change is processed. Turning the flag on requires every DUA line
                // that has a tax type to be an IGIC type; otherwise the message is raised and the
                // flag stays off. Turning it off is never blocked.
                if (_lisCampos.ContainsKey("EXENTO") && Convert.ToBoolean(_lisCampos["EXENTO"]._NewVal) != value)
                {
                    if (value && !ComprobarIGICExentos())
                    {
                        _Error_Message = "Para poder marcar esta opción todos los registros de " + texto_iva + " DUA deben estar marcados como tipo IGIC.";
                        return;
                    }
                    else
                    {
                        _lisCampos["EXENTO"]._NewVal = value;
                    }
                }
            }
        }

        /// <summary>
        /// Special-regime prorrata flag. ComprobarProrrata reads it, and it is passed unchanged to
        /// both generated invoices.
        /// </summary>
        public bool _ProrrataRegEspAplicar
        {
            get
            {
                if (_lisCampos.ContainsKey("PROAPLICAR"))
                {
                    return (Convert.ToBoolean(_lisCampos["PROAPLICAR"]._NewVal));
                }

                return false;
            }

            set
            {
                if (_lisCampos.ContainsKey("PROAPLICAR") && Convert.ToBoolean(_lisCampos["PROAPLICAR"]._NewVal) != value)
                {
                    _lisCampos["PROAPLICAR"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Second special-regime flag. Like _ProrrataRegEspAplicar, setting it makes
        /// ComprobarProrrata true whenever prorrata applies at the current date.
        /// </summary>
        public bool _ProrrataRegEspOperNoDeducible
        {
            get
            {
                if (_lisCampos.ContainsKey("PRONODEDUC"))
                {
                    return (Convert.ToBoolean(_lisCampos["PRONODEDUC"]._NewVal));
                }

                return false;
            }

            set
            {
                if (_lisCampos.ContainsKey("PRONODEDUC") && Convert.ToBoolean(_lisCampos["PRONODEDUC"]._NewVal) != value)
                {
                    _lisCampos["PRONODEDUC"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Hides the base message property. A non-blank message is shown in a dialog only while the
        /// form exists and is visible, and every value, blank included, is stored. The posting
        /// methods assign an empty string to clear the previous message without showing anything.
        /// </summary>
        public new string _Error_Message
        {
            get
            {
                return _cError_message;
            }

            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (_FormMante != null && _FormMante.Visible)
                    {
                        FUNCTIONS._MessageBox(value, _TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                    }
                }

                _cError_message = value;
            }
        }
        #endregion Propiedades que acceden a campos de la cabecera del documento.
       

        /// <summary>
        /// Typed view of the base data-access object. It is null if that object does not implement
        /// ITransitoDUADA; the constructors only pass ITransitoDUADA instances.
        /// </summary>
        private ITransitoDUADA _dataAccessTransitoDua
        {
            get
            {
                return _dataAccessDocumentoBase as ITransitoDUADA;
            }
        }

        #region Eventos y delegados


        #endregion Eventos y delegados
       

        #region Data objects

        public eTipoDocumento _TipoDocumento = eTipoDocumento.Indeterminado;

        private string _cError_message = String.Empty;

        /// <summary>
        /// Global "wc_any" value, passed as the same argument to every PrevisionPago built here.
        /// </summary>
        private int wc_any = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
        //variables de control
        private string texto_iva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
        /// <summary>
        /// Invoice-number length used to pad _NumFacTran and _NumeroDUA.
        /// </summary>
        private int lenfactcompra = Convert.ToInt16(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
        /// <summary>
        /// Supplier code cached by the _Proveedor accessors. While it is blank, dicProvProveedor
        /// has not been loaded, and Asiento_DUA and Linia._Rec100 check it before trusting the
        /// supplier properties.
        /// </summary>
        private string proveedorextracom = string.Empty;

        /// <summary>
        /// Supplier properties from the data access. Only the "Recargo" and "TipoProveedor" keys
        /// are read, with defaults of no recargo and Nacional when a key is missing.
        /// </summary>
        internal Dictionary<string, object> dicProvProveedor = new Dictionary<string, object>();

        /// <summary>
        /// Company prorrata regime from the global settings. When it is General, ComprobarProrrata
        /// depends only on whether prorrata applies at the current date.
        /// </summary>
        private Empresa.ProrrataTipoRegimen _eProrrataEmpRegimen = (Empresa.ProrrataTipoRegimen)Convert.ToInt32(EW_GLOBAL._GetVariable("wn_prorrata_regimen"));


        /// <summary>
        /// Parameterless form that wires the concrete data-access classes.
        /// </summary>
        public TransitoDUA() : this(new TransitoDUADA(), new EnUsoDA())
        {
        }


        /// <summary>
        /// The null checks run after the base constructor has already received both arguments. The
        /// constructor registers the state and error handlers and limits record navigation to the
        /// session company, quoting the code through SQLString.
        /// </summary>
        public TransitoDUA(ITransitoDUADA transitoDUADA, IEnUsoDA enUsoDA) : base(transitoDUADA, enUsoDA)
        {            
            if (transitoDUADA == null) throw new ArgumentNullException("transitoDUADA", "El parámetro de acceso a datos transitoDUADA no puede tener valor null.");
            if (enUsoDA == null) throw new ArgumentNullException("enUsoDA", "El parámetro de acceso a datos enUsoDA no puede tener valor null.");

            this._Mantenimiento_Estado_Change += new ewMante._Mantenimiento_Estado_Change_Handler(this.TransitoDUA__Mantenimiento_Estado_Change);
            this._Error_Message_After += new ewEntidad._Error_Message_After_Handler(this.TransitoDUA__Error_Message_After);
            this.Navegacion._Condicion = "EMPRESA = " + this._dataAccessTransitoDua.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString(), 0, ' ', false);            
        }
        

        /// <summary>
        /// Opens a given supplier and invoice with the concrete data-access classes.
        /// </summary>
        public TransitoDUA(string tcProveedor, string tcFactura) : this(tcProveedor, tcFactura, new TransitoDUADA(), new EnUsoDA())
        {

        }

        /// <summary>
        /// After the same wiring, sets supplier and number (the supplier setter also defaults the
        /// company) and then loads both line collections. The assignments must come first because
        /// the collections build their filters from these header values, and both collections must
        /// already exist from Inicializar.
        /// </summary>
        public TransitoDUA(string tcProveedor, string tcFactura, ITransitoDUADA transitoDUADA, IEnUsoDA enUsoDA) : base(transitoDUADA, enUsoDA)
        {            
            if (transitoDUADA == null) throw new ArgumentNullException("transitoDUADA", "El parámetro de acceso a datos transitoDUADA no puede tener valor null.");
            if (enUsoDA == null) throw new ArgumentNullException("enUsoDA", "El parámetro de acceso a datos enUsoDA no puede tener valor null.");

            this._Mantenimiento_Estado_Change += new ewMante._Mantenimiento_Estado_Change_Handler(this.TransitoDUA__Mantenimiento_Estado_Change);
            this._Error_Message_After += new ewEntidad._Error_Message_After_Handler(this.TransitoDUA__Error_Message_After);
            this.Navegacion._Condicion = "EMPRESA = " + this._dataAccessTransitoDua.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString(), 0, ' ', false);

            this._Proveedor = tcProveedor;
            this._Numero = tcFactura;
            
            transitoDUADetalleTransitario._Load();

            transitoDUADetalleDUA._Load();
        }
        #endregion Constructores

        /// <summary>
        /// Rebuilds _TotalImporteTransitario from zero by summing line totals, then refreshes the
        /// form if one is attached; lines totalling 1070 and 535 give 1605. Without a collection
        /// the total stays zero and no refresh happens.
        /// </summary>
        protected internal void _TotalitzarTransitario()
        {
            _TotalImporteTransitario = 0;

            if (transitoDUADetalleTransitario != null)
            {
                foreach (TransitoDUADetalle.Linia linea in transitoDUADetalleTransitario)
                {
                    _TotalImporteTransitario += linea._Total;
                }

                if (_FormMante != null)
                {
                    ((frmTransitoDUA)_FormMante)._Refresh();
                }
            }
        }

        /// <summary>
        /// Sums only the tax and recargo amounts of the DUA lines. A line with base 1000, 7 % tax
        /// and 0.5 % recargo adds 70 + 5 = 75, not 1075.
        /// </summary>
        protected internal void _TotalitzarDUA()
        {
            _TotalImporteDua = 0;

            if (transitoDUADetalleDUA != null)
            {
                foreach (TransitoDUADetalle.Linia linea in transitoDUADetalleDUA)
                {
                    _TotalImporteDua += linea._Importe + linea._RecImporte;
                }

                if (_FormMante != null)
                {
                    ((frmTransitoDUA)_FormMante)._Refresh();
                }
            }
        }


        /// <summary>
        /// True when prorrata applies at the current system date (not _FechaAsiento) and either the
        /// company regime is General or one of this document's special-regime flags is set.
        /// </summary>
        bool ComprobarProrrata()
        {
            return CONTABILIDAD._ProrrataAplicar(DateTime.Now) && (_eProrrataEmpRegimen == Empresa.ProrrataTipoRegimen.General || _ProrrataRegEspAplicar || _ProrrataRegEspOperNoDeducible);
        }

        /// <summary>
        /// When prorrata applies, zeroes the recargo percentage on every line of both collections
        /// that has a tax type, warning once. Each zeroing runs Linia.ProcessLine, which clears
        /// _RecImporte and recomputes _Total. Every path returns true, and _Contabilizar does not
        /// read the result.
        /// </summary>
        bool ComprobarProrrataRecargo()
        {
            bool respuesta = false;

            if (!ComprobarProrrata())
            {
                return true;
            }

            foreach (TransitoDUADetalle.Linia linea in transitoDUADetalleDUA)
            {
                if (!string.IsNullOrWhiteSpace(linea._Tipo_Iva) && linea._Rec100 != 0)
                {
                    // respuesta only makes the warning appear once, however many lines in either
                    // collection are changed.
                    if (!respuesta)
                    {
                        respuesta = true;
                        _Error_Message = "La aplicación de la regla de prorrata y la presencia de importes de recargo de equivalencia " +
                            "en la factura son incompatibles. " + Environment.NewLine + Environment.NewLine + 
                            "Se aplicará la regla de prorrata pero se eliminará el recargo de equivalencia de la factura.";
                    }

                    linea._Rec100 = 0;
                }
            }

            foreach (TransitoDUADetalle.Linia linea in transitoDUADetalleTransitario)
            {
                if (!string.IsNullOrWhiteSpace(linea._Tipo_Iva) && linea._Rec100 != 0)
                {
                    if (!respuesta)
                    {
                        respuesta = true;
                        _Error_Message = "La aplicación de la regla de prorrata y la presencia de importes de recargo de equivalencia " +
                            "en la factura son incompatibles. " + Environment.NewLine + Environment.NewLine +
                            "Se aplicará la regla de prorrata pero se eliminará el recargo de equivalencia de la factura.";
                    }

                    linea._Rec100 = 0;
                }
            }

            return true;
        }


        /// <summary>
        /// Generates the transitario purchase-invoice entry. A missing DUA number or missing DUA
        /// lines only raise a message and return true. A document with neither a transitario number
        /// nor transitario lines is skipped silently. In these cases _Contabilizar still runs
        /// Asiento_DUA, with asientoTransitario left null.
        /// </summary>
        [ExcludeFromCodeCoverage]
        //Genera asiento transitario (factura normal)
        private bool Asiento_Transitario()
        {
            if (string.IsNullOrWhiteSpace(this._NumeroDUA))
            {
                _Error_Message = "Falta indicar el número de factura transitario.";
                return true;
            }
                       
            if (transitoDUADetalleDUA._Items.Count == 0)
            {
                _Error_Message = "No ha introducido el desglose de " + texto_iva + " transitario.";
                return true;
            }

            if (string.IsNullOrWhiteSpace(_NumFacTran) && transitoDUADetalleTransitario._Items.Count == 0)
            {
                return true;
            }

            decimal total = 0;
            // Built before generation, for this transitario account and invoice. The forecast
            // merge below is attempted only when this object's _Factura is blank.
            PrevisionPago prev = new PrevisionPago(_Empresa, _CuentaTran, _NumFacTran, 1, 0, wc_any, "");

            DataTable dtTiposIva = new DataTable();
            dtTiposIva.Columns.Add("codigo", typeof(string));
            dtTiposIva.Columns.Add("importe", typeof(decimal));

            // Each transitario line becomes one tax-type row carrying its base, and the bases are
            // summed for the single counterpart row.
            foreach (TransitoDUADetalle.Linia linea in transitoDUADetalleTransitario._Items)
            {
                DataRow dr = dtTiposIva.NewRow();
                dr["codigo"] = linea._Tipo_Iva;
                dr["importe"] = linea._Base;
                dtTiposIva.Rows.Add(dr);

                total += linea._Base;
            }

            DataTable dtContrapartida = new DataTable();
            dtContrapartida.Columns.Add("cuenta", typeof(string));
            dtContrapartida.Columns.Add("importe", typeof(decimal));

            // One counterpart row on _ContraTran for the full base total; bases of 1000 and 500
            // give a single row of 1500.
            DataRow drContrapartida = dtContrapartida.NewRow();
            drContrapartida["cuenta"] = _ContraTran;
            drContrapartida["importe"] = total;
            dtContrapartida.Rows.Add(drContrapartida);

            ParamGenFactCompra paramGen = new ParamGenFactCompra();
            paramGen._DtTiposIva = dtTiposIva;
            paramGen._DtContraPartidas = dtContrapartida;
            // The transitario account is passed as the supplier of this invoice, so the generated
            // forecasts are keyed by it.
            paramGen._Proveedor = _CuentaTran;
            paramGen._PrcDtoPP = 0;
            paramGen._Divisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            paramGen._Cambio = 1;

            // valores fijo por defecto.
            paramGen._RecEquiv = false;
            paramGen._AplicaRetPro = false;            
            paramGen._Factura = _NumFacTran;
            paramGen._Recc = false;
            paramGen._ProrrataRegEspAplicar = _ProrrataRegEspAplicar;
            paramGen._ProrrataRegEspOperNoDeducible = _ProrrataRegEspOperNoDeducible;
            paramGen._FechaAsiento = _FechaAsiento;
            paramGen._FechaFactura = _FechaFactura;

            // Para los casos sin fecha banco + asiento. 
            paramGen._PresentarVencimientos = false;
            paramGen._PresentarFacturaCEE = false;
            paramGen._ContabilizarPago = false;
            paramGen._PresentarFechaBancoPago = false;
            paramGen._PresentarAsiento = false;

            // Clears any earlier message; a blank value is stored without opening a dialog.
            _Error_Message = "";

            AsientosFacturasCompraGenerador asientosFacturasCompra = new AsientosFacturasCompraGenerador();
            // Blanked before generation so a failed attempt leaves no stale entry number on the
            // header.
            this._Asi_Trans = "";
            bool respuesta = asientosFacturasCompra._GenerarFacturaRapida(paramGen);

            if (respuesta)
            {
                // The entry number comes from the first generated line. If the generator returned
                // no lines, asientoTransitario stays null and Asiento_DUA takes its no-transitario
                // branch.
                if (paramGen._AsientoGenerado._Lineas.Count > 0)
                {
                    asientoTransitario = paramGen._AsientoGenerado;
                    this._Asi_Trans = paramGen._AsientoGenerado._Lineas[0]._Asi;
                }               
                if(string.IsNullOrWhiteSpace(prev._Factura))
                {
                    // Rebuilt after generation so that it can see forecasts the generator has just
                    // created for this account and invoice.
                    prev = new PrevisionPago(this._Empresa, this._CuentaTran, this._NumFacTran, 1, 0, wc_any, "");

                    if (!string.IsNullOrWhiteSpace(prev._Factura))
                    {
                        // Requires DUA lines and a transitario account; only then is the DUA tax
                        // merged into the transitario forecasts.
                        if(PuedeGenerarDUA())
                        { 
                            decimal importePrevision = 0;

                            foreach (TransitoDUADetalle.Linia linea in transitoDUADetalleDUA._Items)
                            {
                                importePrevision += linea._Importe + linea._RecImporte;
                            }

                            // A zero DUA tax total leaves the forecasts untouched.
                            if(importePrevision!=0)
                            { 
                                List<PrevisionPago> prevs = prev._Lista_Previsiones(PrevisionPago.EstadoPrevisiones.Todas);

                                int n_prevs = prevs.Count;

                                // A single forecast absorbs the whole DUA tax. Several forecasts
                                // share it through RedondeoPrevision, with the rounding remainder
                                // going to the first one only.
                                if (n_prevs == 1)
                                {
                                    prevs[0]._Importe += importePrevision;

                                    if (!prevs[0]._Save())
                                    {
                                        // A failed save only records the message; the method still
                                        // returns the generation result.
                                        _Error_Message = prevs[0]._Error_Message;
                                    }
                                }
                                else
                                {
                                    decimal resto_redondeo = 0;

                                    decimal importePrincipal = RedondeoPrevision(importePrevision, n_prevs, out resto_redondeo);

                                    foreach (PrevisionPago p in prevs)
                                    {
                                        // resto_redondeo is zeroed after the first forecast. For
                                        // example, 100.00 over 3 forecasts adds 33.34, 33.33 and
                                        // 33.33.
                                        p._Importe += importePrincipal + resto_redondeo;

                                        resto_redondeo = 0;

                                        if (!p._Save())
                                        {
                                            _Error_Message = p._Error_Message;
                                        }
                                    }
                                }
                            }
                        }  
                        
                        // Shows the forecasts whenever one was found after generation, whether or
                        // not the DUA tax was merged.
                        asientosFacturasCompra._AsientoGenerado._MostrarPrevisiones();
                    }
                }
            }
            else
            {
                // Generation failed: the generator's message is surfaced, and the false result
                // makes _Contabilizar skip Asiento_DUA and roll back.
                _Error_Message = asientosFacturasCompra._Error_Message;
            }

            //se descargan los datos después de contabilizar.
            asientosFacturasCompra._DescargarDatos(true);
            asientosFacturasCompra = null;

            // Returns the generator result; forecast save failures do not change it.
            return respuesta;
        }


        /// <summary>
        /// True only with at least one DUA line and a non-blank transitario account. Both
        /// conditions are evaluated before returning.
        /// </summary>
        private bool PuedeGenerarDUA()
        {
            bool respuesta = true;

            if (transitoDUADetalleDUA._Items.Count == 0)
            {
                respuesta = false;
            }

            if (string.IsNullOrWhiteSpace(_CuentaTran))
            {
                respuesta = false;
            }
            
            return respuesta;
        }


        [ExcludeFromCodeCoverage]
        //Genera asiento DUA (autofactura)
        private bool Asiento_DUA()
        {
            // totalDUA sums the bases for the counterpart row. totalchecking sums tax plus
            // recargo, the amount later written to the forecasts.
            decimal totalDUA = 0;
            decimal totalchecking = 0;

            if (!PuedeGenerarDUA())
            {
                return true;
            }

            // Probe taken before generation under the transitario account and DUA number; whether
            // its _Factura is blank decides between the two forecast branches below.
            PrevisionPago prev = new PrevisionPago(_Empresa, _CuentaTran, _NumeroDUA, 1, 0, wc_any, "");

            DataTable dtTiposIva = new DataTable();
            dtTiposIva.Columns.Add("codigo", typeof(string));
            dtTiposIva.Columns.Add("importe", typeof(decimal));

            foreach (TransitoDUADetalle.Linia linea in transitoDUADetalleDUA._Items)
            {
                DataRow dr = dtTiposIva.NewRow();
                dr["codigo"] = linea._Tipo_Iva;
                dr["importe"] = linea._Base;
                dtTiposIva.Rows.Add(dr);

                totalDUA += linea._Base;
                totalchecking += linea._Importe + linea._RecImporte;
            }


            DataTable dtContrapartida = new DataTable();
            dtContrapartida.Columns.Add("cuenta", typeof(string));
            dtContrapartida.Columns.Add("importe", typeof(decimal));

            DataRow drContrapartida = dtContrapartida.NewRow();
            // The counterpart goes to the transitario account for the sum of the DUA bases.
            drContrapartida["cuenta"] = _CuentaTran;
            drContrapartida["importe"] = totalDUA;
            dtContrapartida.Rows.Add(drContrapartida);
            

            ParamGenFactCompra paramGen = new ParamGenFactCompra();
            paramGen._DtTiposIva = dtTiposIva;
            paramGen._DtContraPartidas = dtContrapartida;
            // Unlike the transitario invoice, the real supplier is passed here.
            paramGen._Proveedor = _Proveedor;
            paramGen._PrcDtoPP = 0;
            paramGen._Divisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            paramGen._Cambio = 1;
           
            // valores fijo por defecto.
            paramGen._RecEquiv = dicProvProveedor.ContainsKey("Recargo") ? Convert.ToBoolean(dicProvProveedor["Recargo"]) : false;
            paramGen._AplicaRetPro = false;            
            paramGen._Factura = _NumeroDUA;
            paramGen._Recc = false;
            paramGen._ProrrataRegEspAplicar = _ProrrataRegEspAplicar;
            paramGen._ProrrataRegEspOperNoDeducible = _ProrrataRegEspOperNoDeducible;

            // Prorrata overrides the supplier's recargo setting, consistent with
            // ComprobarProrrataRecargo having already zeroed the line percentages.
            if (ComprobarProrrata())
            {
                paramGen._RecEquiv = false;
            }

            paramGen._FechaAsiento = _FechaAsiento;
            paramGen._FechaFactura = _FechaFactura;

            paramGen._PresentarVencimientos = false;
            paramGen._PresentarFacturaCEE = false;
            paramGen._ContabilizarPago = false;
            paramGen._PresentarFechaBancoPago = false;
            paramGen._PresentarAsiento = false;

            _Error_Message = "";

            AsientosFacturasCompraGenerador asientosFacturasCompra = new AsientosFacturasCompraGenerador();
            this._Asi_DUA = "";

            // Verificamos que el proveedor sea del tipo extranjero, en caso verdadero verificarmos que ninguno de los ivas sea de servicios.

            if (!string.IsNullOrWhiteSpace(proveedorextracom))
            {
                // Applies only when supplier properties are cached. For an extracomunitario
                // supplier, any DUA tax type rejected by EsValidosIvasDUA stops posting before
                // generation. The false result makes _Contabilizar delete the transitario entry of
                // this run.
                if ((dicProvProveedor.ContainsKey("TipoProveedor") ? (int)(Proveedor.TipoProveedor)dicProvProveedor["TipoProveedor"] : (int)Proveedor.TipoProveedor.Nacional) == (int)Proveedor.TipoProveedor.Extracomunitario && !EsValidosIvasDUA())
                {
                    return false;
                }
            }

            bool respuesta = asientosFacturasCompra._GenerarFacturaRapida(paramGen);

            if (respuesta)
            {
                // With no generated lines, nothing below runs and the method still returns true.
                if (paramGen._AsientoGenerado._Lineas.Count > 0)
                {
                    asientoDUA = paramGen._AsientoGenerado;
                    this._Asi_DUA = asientoDUA._Lineas[0]._Asi;
                    
                    // se comprueba si la factura es exenta o no para enviar OOSS en funcion de ello. 
                    // * Se envia también en caso de exentos el numero de operación
                    if (_Exento)
                    {
                        // * Es exento
                        asientoDUA._Operacion = (int)eOperacionesAsientos.ImportacionExentaArt25;
                    }
                    else 
                    {
                        //* No es exento   
                        asientoDUA._Operacion = (int)eOperacionesAsientos.DUA;
                    }
                    
                    //cambiar el único debe por la cuenta de tránsito.

                    asientoDUA._Lineas[0]._Cuenta = _CuentaTran;

                    if (asientoDUA._Lineas.Count > 2)
                    {
                        decimal haberSuma = 0;
                        decimal haberDiv = 0;

                        for (int i = 2; i < asientoDUA._Lineas.Count; i++)
                        {
                            haberSuma = haberSuma + asientoDUA._Lineas[i]._Debe;
                            haberDiv = haberDiv + asientoDUA._Lineas[i]._DebeDiv;
                        }

                        asientoDUA._Lineas[0]._Haber = haberSuma;
                        asientoDUA._Lineas[0]._HaberDiv = haberDiv;

                        asientoDUA._Lineas[1]._Delete(false);
                    }
                    


                    // The rewritten entry must be saved. A failure sets respuesta to false, which
                    // skips the forecast work and makes _Contabilizar delete both entries.
                    if (!asientoDUA._Save())
                    {
                        this._Error_Message = asientoDUA._Mensaje_Error;
                        respuesta = false;
                    }

                    if(respuesta)
                    {
                        // No forecast existed under the transitario account before generation, so
                        // the forecasts created under the real supplier for the DUA number are
                        // looked up.
                        if (string.IsNullOrWhiteSpace(prev._Factura))
                        {
                            prev = new PrevisionPago(_Empresa, _Proveedor, _NumeroDUA, 1, 0, wc_any, "");

                            if (!string.IsNullOrWhiteSpace(prev._Factura))
                            { 
                                List<PrevisionPago> prevs = prev._Lista_Previsiones(PrevisionPago.EstadoPrevisiones.Todas);

                                // When this run generated a transitario entry, every forecast of
                                // the DUA invoice is deleted; Asiento_Transitario adds the DUA tax
                                // to the transitario forecasts instead.
                                if (asientoTransitario!= null)
                                {
                                    foreach (PrevisionPago p in prevs)
                                    {
                                        p._Delete();
                                    }
                                }
                                else
                                { 
                                    // Otherwise the DUA forecasts are moved to the transitario
                                    // account, and their amounts are replaced, not incremented, by
                                    // totalchecking. Several forecasts are split with the same
                                    // remainder-to-first rule as in Asiento_Transitario.
                                    int n_prevs = prevs.Count;

                                    if (n_prevs == 1)
                                    {
                                        prevs[0]._Proveedor = _CuentaTran;
                                        prevs[0]._Importe = totalchecking;
                                        prevs[0]._ImporteDiv = totalchecking;

                                        if (!prevs[0]._Save())
                                        {
                                            this._Error_Message = prevs[0]._Error_Message;
                                        }
                                    }
                                    else
                                    {
                                        decimal resto_redondeo = 0;

                                        decimal importePrincipal = RedondeoPrevision(totalchecking, n_prevs, out resto_redondeo);

                                        foreach (PrevisionPago p in prevs)
                                        {
                                            p._Proveedor = _CuentaTran;
                                            p._Importe = importePrincipal + resto_redondeo;
                                            p._ImporteDiv = importePrincipal + resto_redondeo;

                                            resto_redondeo = 0;

                                            if (!p._Save())
                                            {
                                                this._Error_Message = p._Error_Message;
                                            }
                                        }
                                    }       
                                
                                    // The first IVA line is pointed at the transitario account and
                                    // saved before _MostrarPrevisiones runs, then set back to
                                    // _Proveedor and saved again. Save failures here only set the
                                    // message.
                                    asientoDUA._LineasIVA[0]._Cuenta = _CuentaTran;
                                
                                    if (!asientoDUA._Save())
                                    {
                                        this._Error_Message = asientoDUA._Mensaje_Error;
                                    }
                                
                                    asientosFacturasCompra._AsientoGenerado._MostrarPrevisiones();
                                
                                    asientoDUA._LineasIVA[0]._Cuenta = _Proveedor;
                                
                                    if (!asientoDUA._Save())
                                    {
                                        this._Error_Message = asientoDUA._Mensaje_Error;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A forecast already existed under the transitario account, so every
                            // forecast of the DUA invoice under the real supplier is deleted.
                            prev = new PrevisionPago(_Empresa, _Proveedor, _NumeroDUA, 1, 0, wc_any, "");

                            if (!string.IsNullOrWhiteSpace(prev._Factura))
                            {
                                List<PrevisionPago> prevs = prev._Lista_Previsiones(PrevisionPago.EstadoPrevisiones.Todas);

                                foreach (PrevisionPago p in prevs)
                                {
                                    p._Delete();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Generation failed; the generator's message is surfaced and false is returned.
                _Error_Message = asientosFacturasCompra._Error_Message;
            }

            //se descargan los datos después de contabilizar.
            asientosFacturasCompra._DescargarDatos(true);
            asientosFacturasCompra = null;

            return respuesta;
        }

        /// <summary>
        /// Returns false, with a message, when any DUA line has a tax type for which
        /// _EsValidoIvasDUA_GetInmovilTipoIva converts to true. It returns true with no lines or
        /// when no line is flagged. The data access is queried once per line that has a tax type.
        /// </summary>
        [ExcludeFromCodeCoverage]
        bool EsValidosIvasDUA()
        {
            if (transitoDUADetalleDUA != null && transitoDUADetalleDUA._Items != null && transitoDUADetalleDUA._Items.Count > 0)
            {
                if (transitoDUADetalleDUA._Items.Where(x => !string.IsNullOrWhiteSpace(x._Tipo_Iva) && Convert.ToBoolean(_dataAccessTransitoDua._EsValidoIvasDUA_GetInmovilTipoIva(x._Tipo_Iva))).Count() > 0)
                {
                    var txt = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim().ToUpper();

                    _Error_Message = $"No se puede generar factura a un proveedor extracomunitario con tipos de {txt} de servicios en la factura DUA.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Splits total into numprevs equal parts rounded to the currency's decimals and returns
        /// one part; diferencia receives the rest, so part * numprevs + diferencia equals total.
        /// For example, 100.00 over 3 gives 33.33 and a difference of 0.01, while 200.00 over 3
        /// gives 66.67 and a difference of -0.01, leaving the first forecast at 66.66.
        /// </summary>
        decimal RedondeoPrevision(decimal total, decimal numprevs, out decimal diferencia)
        {
            int tc_decimales = EW_GLOBAL._Moneda._Decimales;


            decimal precio = FUNCTIONS._Round(total / numprevs, tc_decimales);

            diferencia = total - (precio * (numprevs));

            return precio;
        }
        
        
        
        /// <summary>
        /// True when every DUA line with a tax type has a non-zero _TipoIGIC. Lines without a tax
        /// type are ignored, so an empty collection passes.
        /// </summary>
        private bool ComprobarIGICExentos()
        {
            foreach(TransitoDUADetalle.Linia linea in this.transitoDUADetalleDUA)
            {
                if(!string.IsNullOrWhiteSpace(linea._Tipo_Iva))
                {
                    if(linea._TipoIGIC == 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #region Eventos y Delegados

        /// <summary>
        /// Translates the maintenance state into the form's document state. Showing and editing
        /// both map to HayDocumento, and any state not listed leaves NoHayDocumento. Does nothing
        /// when no form is attached.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void TransitoDUA__Mantenimiento_Estado_Change(ewMante._EstadosMantenimiento teEstado)
        {
            if (_FormMante != null)
            {
                EstadosDocumento teEstadoPedido = EstadosDocumento.NoHayDocumento;
                switch (teEstado)
                {
                    case ewMante._EstadosMantenimiento.EsperandoCodigo:
                        teEstadoPedido = EstadosDocumento.NoHayDocumento;
                        break;
                    case ewMante._EstadosMantenimiento.MostrandoRegistro:
                        teEstadoPedido = EstadosDocumento.HayDocumento;
                        break;
                    case ewMante._EstadosMantenimiento.EntrandoNuevo:
                        teEstadoPedido = EstadosDocumento.EntrandoNuevo;
                        break;
                    case ewMante._EstadosMantenimiento.EditandoRegistro:
                        teEstadoPedido = EstadosDocumento.HayDocumento;
                        break;
                    case ewMante._EstadosMantenimiento.SinRegistro:
                        teEstadoPedido = EstadosDocumento.NoHayDocumento;
                        break;
                }

                ((frmTransitoDUA)_FormMante)._EstadoDocumento = teEstadoPedido;
            }
        }
        /// <summary>
        /// Subscribed in the constructors; its body is empty, so error messages trigger nothing
        /// here.
        /// </summary>
        private void TransitoDUA__Error_Message_After(string tcMissatge)
        {

        }

        #endregion Eventos y Delegados

        #region Comportamiento

        /// <summary>
        /// Configures table, key and form types, then creates both line collections with their tipo
        /// (0 transitario, 1 DUA). It gives each collection this document's data access and
        /// registers it with _AddManteTRel.
        /// </summary>
        protected override void Inicializar()
        {
            // This key order matches the Empresa, Proveedor and Numero filters that the detail
            // collections set in their _Load.
            _Clave = "Empresa,Proveedor,Numero";

            _DataBase = "GESTION";
            _Tabla = "c_transdua";
            _TituloMantenimiento = "Transitario - DUA";
            _Pantalla = "TransitoDUA";
            _FormManteBaseType = typeof(frmTransitoDUA);
            _DetalleDocumentoType = typeof(TransitoDUADetalle);
            _TypeLinea = typeof(TransitoDUADetalle.Linia);

            transitoDUADetalleTransitario = new TransitoDUADetalle(0);
            transitoDUADetalleTransitario._ActualizarAccesoDatos(_dataAccessTransitoDua);
            _AddManteTRel(transitoDUADetalleTransitario);

            transitoDUADetalleDUA = new TransitoDUADetalle(1);
            transitoDUADetalleDUA._ActualizarAccesoDatos(_dataAccessTransitoDua);
            _AddManteTRel(transitoDUADetalleDUA);

            _ReportTitlePreview = _TituloMantenimiento;
            _ReportBase = "DUA.TransitoDUA";

            _NombreAddon = "DUA";
        }

        /// <summary>
        /// Fills the company from the session variable when it is blank; the Proveedor and Numero
        /// setters call this before writing.
        /// </summary>
        protected override void AsignarValoresClave()
        {
            if (string.IsNullOrWhiteSpace(_Empresa))
            {
                _Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            }           
        }

        /// <summary>
        /// Creates a new form on every call and shows it, then loads the current document into it
        /// only when a code is set.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override void _Show()
        {            
            _FormMante = new frmTransitoDUA(this);

            _FormMante._Show();

            if (!string.IsNullOrWhiteSpace(_Codigo))
            {
                if (_FormMante != null)
                {
                    _FormMante._Cargar_Documento();
                }
            }
        }
        /// <summary>
        /// No additional checks are made before saving.
        /// </summary>
        public override bool _Save_Before()
        {
            return true;
        }

        /// <summary>
        /// Deletion needs a displayed document without posted entries. The number is captured
        /// before the checks and passed to the base delete.
        /// </summary>
        public override bool _Delete()
        {
            bool tResult = false;

            string cNumeroDelete = _Numero;
            if (_Comprobaciones_Borrar())
            {
                tResult = base._Delete(cNumeroDelete);
            }

            return tResult;
        }
                      

        public override void _Load()
        {
            bool cleanasi = false;

            // Set before base._Load so header assignments made while loading skip the counterpart
            // lookup in _CuentaTran.
            this.isLoading = true;

            base._Load();

            // A stored entry number whose entry can no longer be found is cleared, so a document
            // whose entries were deleted can be posted again.
            if (!string.IsNullOrEmpty(this._Asi_Trans))
            {
                if (string.IsNullOrWhiteSpace(this._dataAccessTransitoDua._Load_GetAsi_AsientoAsiTrans(this._Asi_Trans)))
                {
                    this._Asi_Trans = "";
                    cleanasi = true;
                }
            }

            if (!string.IsNullOrEmpty(this._Asi_DUA))
            {
                if (string.IsNullOrWhiteSpace(this._dataAccessTransitoDua._Load_GetAsi_AsientoAsiDUA(this._Asi_DUA)))
                {
                    this._Asi_DUA = "";
                    cleanasi = true;
                }
            }

            // Reset before the save below so later account changes resume the counterpart lookup.
            this.isLoading = false;

            // Persists the cleared numbers immediately and refreshes.
            if (cleanasi)
            {
                this._Save();
                this._Refresh();
            }

            // Totals are recomputed after every load, whether or not anything was cleared.
            this._Totalizar();
        }

        public TransitoDUADetalle _GetTRelDetalleDUA()
        {
            return this.transitoDUADetalleDUA;
        }

        public TransitoDUADetalle _GetTRelDetalleTransitario()
        {
            return this.transitoDUADetalleTransitario;
        }

        
        /// <summary>
        /// Unlike _Show, loads the document before displaying the form, then shows it modally.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void _ShowDialog()
        {
            _FormMante = new frmTransitoDUA(this);

            if (!string.IsNullOrWhiteSpace(_Codigo))
            {
                if (_FormMante != null)
                {
                    _FormMante._CargarDocumento();
                }
            }

            ((FormBaseDocumento)_FormMante).ShowDialog();            
        }

        /// <summary>
        /// Saves first, refuses a document that already has either entry number, then validates and
        /// adjusts recargo. The transitario entry must be generated before the DUA entry because
        /// Asiento_DUA reads asientoTransitario.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool _Contabilizar()
        {
            bool resAsiento = false;

            if (!this._Save())
            {
                // Appended, so it follows whatever message the failed save set.
                this._Error_Message += "No ha sido posible guardar los datos.";
                return false;
            }

            if(!string.IsNullOrWhiteSpace(_Asi_DUA) || !string.IsNullOrWhiteSpace(_Asi_Trans))
            {
                _Error_Message = "La factura ya está contabilizada. Borre los asientos transitario y DUA para volver a contabilizar.";
                return false;
            }

            // Cleared so that the rollback below and the forecast choice in Asiento_DUA see only
            // entries generated in this run.
            asientoDUA = null;
            asientoTransitario = null;


            if (!Comprobaciones_Asentar())
            {
                return false;
            }

            // Its result is not used; it only zeroes line recargos under prorrata and warns.
            ComprobarProrrataRecargo();


            resAsiento = Asiento_Transitario();

            if (resAsiento)
            {
                resAsiento = Asiento_DUA();
            }

            // On success the header is saved again to store _Asi_Trans and _Asi_DUA. On failure
            // each entry generated in this run is deleted and its number blanked, and the header
            // is not saved here.
            if (resAsiento)
            {
                this._Save();
            }
            else
            {
                if(asientoDUA != null)
                {
                    asientoDUA._Delete();
                    _Asi_DUA = "";
                }

                if (asientoTransitario != null)
                {
                    asientoTransitario._Delete();
                    _Asi_Trans = "";
                }
            }

            return resAsiento;
        }
        #endregion Comportamiento

        #region Comprobaciones

        /// <summary>
        /// Refuses deletion when no document is shown or when either entry number is set; the
        /// message explains which case applies.
        /// </summary>
        public bool _Comprobaciones_Borrar()
        {
            bool response = true;

            if (string.IsNullOrWhiteSpace(_Numero))
            {
                _Error_Message = "No se está mostrando ningún documento.";
                return false;
            }

            if (!string.IsNullOrWhiteSpace(_Asi))
            {
                _Error_Message = "Para borrar la factura, primero debe borrar los asientos transitario y DUA.";
                return false;
            }

            return response;
        }

        /// <summary>
        /// True when no header account or number field is filled and both collections are empty.
        /// With incluirCabecera, a supplier or a number also makes the document non-empty.
        /// </summary>
        public bool _Documento_Vacio(bool incluirCabecera = false)
        {
            bool respuesta = false;

            if(incluirCabecera)
            {
                if(!string.IsNullOrWhiteSpace(_Proveedor) || !string.IsNullOrWhiteSpace(_Numero))
                {
                    return false;
                }
            }

            if (string.IsNullOrWhiteSpace(_CuentaTran)
                && string.IsNullOrWhiteSpace(_ContraTran)
                && string.IsNullOrWhiteSpace(_NumFacTran)
                && string.IsNullOrWhiteSpace(_NumeroDUA)
                && string.IsNullOrWhiteSpace(_ContraTran)
                && transitoDUADetalleDUA._Items.Count == 0
                && transitoDUADetalleTransitario._Items.Count == 0)
            {
                respuesta = true;
            }

            return respuesta;
        }

        /// <summary>
        /// Checks in order and stops at the first failure: not already posted, a document shown, a
        /// transitario account, a DUA number, at least one DUA line. Then it checks that neither
        /// the transitario invoice under _CuentaTran nor the DUA invoice under _Proveedor already
        /// exists in accounting.
        /// </summary>
        public bool Comprobaciones_Asentar()
        {
            bool response = true;

            if (!string.IsNullOrWhiteSpace(_Asi))
            {
                _Error_Message = "El documento ya está contabilizado. Para volver a contabilizar deberá borrar los asientos transitario y DUA.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(_Numero))
            {
                _Error_Message = "No se está mostrando ningún documento.";
                return false;
            }
            
            if (string.IsNullOrWhiteSpace(_CuentaTran))
            {
                _Error_Message = "Falta indicar la cuenta transitario.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(_NumeroDUA))
            {
                _Error_Message = "Falta indicar el número de factura DUA.";
                return false;
            }
            
            if (transitoDUADetalleDUA._Items.Count == 0)
            {
                _Error_Message = "No ha introducido el desglose de " + texto_iva + " DUA.";
                return false;
            }

            if (CONTABILIDAD._Existe_Factura_Compra(this._Empresa, this._NumFacTran, this._CuentaTran, true))
            {
                _Error_Message = "La factura transitario '" + this._NumFacTran + "' del proveedor '" + this._CuentaTran + "' ya existe, introduzca otro número de factura.";
                return false;
            }

            if (CONTABILIDAD._Existe_Factura_Compra(this._Empresa, this._NumeroDUA, this._Proveedor, true))
            {
                _Error_Message = "La factura DUA '" + this._NumeroDUA + "' del proveedor '" + this._Proveedor + "' ya existe, introduzca otro número de factura.";
                return false;
            }

            return response;
        }

        #endregion Comprobaciones
        
        /// <summary>
        /// Returns the supplier and the number, in that order, of the first document matching the
        /// entry number, or an empty list when none matches.
        /// </summary>
        public List<string> _GetFacturaPorAsi(string asi)
        {
            List<string> listaresultados = new List<string>();

            DataTable dt = _dataAccessTransitoDua._GetFacturaPorAsi(asi, _DataBase, _Tabla);

            if (dt != null && dt.Rows.Count > 0)
            {
                listaresultados.Add(dt.Rows[0]["proveedor"].ToString());
                listaresultados.Add(dt.Rows[0]["numero"].ToString());
            }

            return listaresultados;
        }

        /// <summary>
        /// Called by lines when their total changes and by _DeleteItem, so both header totals and
        /// the form follow the grids.
        /// </summary>
        public void _Totalizar()
        {
            _TotalitzarTransitario();
            _TotalitzarDUA();
        }

        /// <summary>
        /// Establece la variable para la form principal
        /// </summary>
        /// <param name="formMante">Es la form principal</param>
        [ExcludeFromCodeCoverage]
        public void _Set_FormMante(Object formMante)
        {
            _FormMante = formMante;
        }


        [ExcludeFromCodeCoverage]
        public void _Set_Grid(Mantegrid mantegrid)
        {
            // Binds the base detail's grid, which is separate from the two line collections bound
            // below.
            detalleDocumento._Grid = mantegrid;
        }

        [ExcludeFromCodeCoverage]
        public void _Set_GridTransitario(Mantegrid mantegrid)
        {
            this.transitoDUADetalleTransitario._Grid = mantegrid;
        }

        [ExcludeFromCodeCoverage]
        public void _Set_GridDUA(Mantegrid mantegrid)
        {
            this.transitoDUADetalleDUA._Grid = mantegrid;
        }

        #region Sub-Clases


        /// <summary>
        /// Line collection for one side of the document, selected by _Tipo: 0 holds transitario
        /// lines, 1 holds DUA lines with the extra recargo columns. Rows are stored in d_transdua
        /// and filtered by the header key plus the tipo.
        /// </summary>
        public class TransitoDUADetalle : ewManteTRel<TransitoDUADetalle.Linia, TransitoDUADetalle.Clave>
        {
            #region Campos
            /// <summary>
            /// Must be set before CrearEstructura, which reads it for column widths and for the
            /// visibility of the recargo columns.
            /// </summary>
            private int tipo;
            private string texto_iva;
            #endregion

            #region Propiedades
            public int _Tipo
            {
                get
                {
                    return tipo;
                }
                set
                {
                    tipo = value;
                }
            }

            /// <summary>
            /// Owning header; this cast assumes the main maintenance object is a TransitoDUA.
            /// </summary>
            public TransitoDUA _Parent
            {
                get
                {
                    return ((TransitoDUA) this._ewMantePrincipal);
                }
            }

            /// <summary>
            /// Currency grand-total mask; Linia.ProcessLine reads its decimals for rounding.
            /// </summary>
            private ewMascara mascargrantotal;
            #endregion

            #region Construtores
            /// <summary>
            /// Leaves tipo at 0, so the transitario layout is built.
            /// </summary>
            public TransitoDUADetalle()
            {

                texto_iva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                mascargrantotal = new ewMascara(EW_GLOBAL._Moneda._GranTotal);
                CrearEstructura();
            }

            /// <summary>
            /// Sets tipo before building the columns, the order CrearEstructura needs.
            /// </summary>
            public TransitoDUADetalle(Int32 tipo)
            {
                texto_iva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                mascargrantotal = new ewMascara(EW_GLOBAL._Moneda._GranTotal);
                this._Tipo = tipo;
                CrearEstructura();
            }

            public TransitoDUADetalle(String codigo)
            {
                texto_iva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                mascargrantotal = new ewMascara(EW_GLOBAL._Moneda._GranTotal);
                CrearEstructura();
            }

            public TransitoDUADetalle(String codigo, int tipo)
            {
                texto_iva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                mascargrantotal = new ewMascara(EW_GLOBAL._Moneda._GranTotal);
                this._Tipo = tipo;
                CrearEstructura();
            }

            #endregion Construtores

            #region Eventos
            public delegate void _Error_Validar_TransitoDUADetalle_Handler(string tcErrorMessage);
            public event _Error_Validar_TransitoDUADetalle_Handler _Error_Validar_TransitoDUADetalle;

            /// <summary>
            /// Forwards a field validation error to subscribers and then refreshes. With no
            /// subscriber, nothing happens, not even the refresh.
            /// </summary>
            private void TransitoDUADetalle__Error_Validar_Valor(string errorMessage)
            {
                if (_Error_Validar_TransitoDUADetalle != null)
                {
                    _Error_Validar_TransitoDUADetalle(errorMessage);
                    _Refresh("");
                }
            }
            #endregion  Eventos

            #region Comportamiento
            private void CrearEstructura()
            {
                // Declares hidden key columns followed by the visible tax columns. Widths shrink
                // when tipo is 1, the layout in which the recargo percentage and recargo amount
                // columns are also visible; _Total keeps width 8 in both layouts.
                _Error_Validar_Valor += new _Error_Validar_Valor_Handler(TransitoDUADetalle__Error_Validar_Valor);
                
                //_____________________________________________[Campos de Claves]________________________________________
                this._DataBase = "GESTION";
                this._Tabla = "d_transdua";
                this._Condicion = "";
                this._Titulo_Browser = "Buscar TransitoDUADetalle";

                ewCampoTRel _nempre = this._AddCampoTRel("_Empresa", "Empresa", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _nempre._AnchoColumna = this._Tipo == 1 ? 5 : 7;
                _nempre._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _nempre._Editable = true;
                _nempre._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _nempre._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _nempre._ExpandirPunto = false;
                _nempre._FormatString = "";
                _nempre._PermiteDuplicados = true;
                _nempre._TipoColumna = gridColumnsTypes.Texto;
                _nempre._Titulo = "EMPRESA";
                _nempre._Updatable = true;
                _nempre._Validar_Asignar_Cargando = false;
                _nempre._Validar_Dato_BaseDatos = "";
                _nempre._Validar_Dato_Campos = "";
                _nempre._Validar_Dato_CampoTRel_Asignar = "";
                _nempre._Validar_Dato_Clave = "";
                _nempre._Validar_Dato_Tabla = "";
                _nempre._Visible = false;

                ewCampoTRel _nfactura = this._AddCampoTRel("_Numero", "Numero", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _nfactura._AnchoColumna = this._Tipo == 1 ? 5 : 7;
                _nfactura._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _nfactura._Editable = true;
                _nfactura._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _nfactura._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _nfactura._ExpandirPunto = false;
                _nfactura._FormatString = "";
                _nfactura._PermiteDuplicados = true;
                _nfactura._TipoColumna = gridColumnsTypes.Texto;
                _nfactura._Titulo = "NUMERO";
                _nfactura._Updatable = true;
                _nfactura._Validar_Asignar_Cargando = false;
                _nfactura._Validar_Dato_BaseDatos = "";
                _nfactura._Validar_Dato_Campos = "";
                _nfactura._Validar_Dato_CampoTRel_Asignar = "";
                _nfactura._Validar_Dato_Clave = "";
                _nfactura._Validar_Dato_Tabla = "";
                _nfactura._Visible = false;

                ewCampoTRel _nproveedor = this._AddCampoTRel("_Proveedor", "Proveedor", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _nproveedor._AnchoColumna = this._Tipo == 1 ? 5 : 7;
                _nproveedor._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _nproveedor._Editable = true;
                _nproveedor._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _nproveedor._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _nproveedor._ExpandirPunto = false;
                _nproveedor._FormatString = "";
                _nproveedor._PermiteDuplicados = true;
                _nproveedor._TipoColumna = gridColumnsTypes.Texto;
                _nproveedor._Titulo = "PROVEEDOR";
                _nproveedor._Updatable = true;
                _nproveedor._Validar_Asignar_Cargando = false;
                _nproveedor._Validar_Dato_BaseDatos = "";
                _nproveedor._Validar_Dato_Campos = "";
                _nproveedor._Validar_Dato_CampoTRel_Asignar = "";
                _nproveedor._Validar_Dato_Clave = "";
                _nproveedor._Validar_Dato_Tabla = "";
                _nproveedor._Visible = false;

                // _Tipo and _Linea are integer, hidden key columns; _Tipo separates the two
                // collections inside the same table.
                ewCampoTRel _ntipo = this._AddCampoTRel("_Tipo", "Tipo", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _ntipo._AnchoColumna = this._Tipo == 1 ? 5 : 7;
                _ntipo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _ntipo._Editable = true;
                _ntipo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _ntipo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _ntipo._ExpandirPunto = false;
                _ntipo._FormatString = "";
                _ntipo._PermiteDuplicados = true;
                _ntipo._TipoColumna = gridColumnsTypes.Entero;
                _ntipo._Titulo = "TIPO";
                _ntipo._Updatable = true;
                _ntipo._Validar_Asignar_Cargando = false;
                _ntipo._Validar_Dato_BaseDatos = "";
                _ntipo._Validar_Dato_Campos = "";
                _ntipo._Validar_Dato_CampoTRel_Asignar = "";
                _ntipo._Validar_Dato_Clave = "";
                _ntipo._Validar_Dato_Tabla = "";
                _ntipo._Visible = false;

                ewCampoTRel _nlinea = this._AddCampoTRel("_Linea", "Linea", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _nlinea._AnchoColumna = this._Tipo == 1 ? 5 : 7;
                _nlinea._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _nlinea._Editable = true;
                _nlinea._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _nlinea._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _nlinea._ExpandirPunto = false;
                _nlinea._FormatString = "";
                _nlinea._PermiteDuplicados = true;
                _nlinea._TipoColumna = gridColumnsTypes.Entero;
                _nlinea._Titulo = "LINEA";
                _nlinea._Updatable = true;
                _nlinea._Validar_Asignar_Cargando = false;
                _nlinea._Validar_Dato_BaseDatos = "";
                _nlinea._Validar_Dato_Campos = "";
                _nlinea._Validar_Dato_CampoTRel_Asignar = "";
                _nlinea._Validar_Dato_Clave = "";
                _nlinea._Validar_Dato_Tabla = "";
                _nlinea._Visible = false;

                //_____________________________________________[Campos de detalle]________________________________________
        
                // Tipo de IVA.
                ewCampoTRel _ntipoiva = this._AddCampoTRel("_Tipo_Iva", "Tipo_Iva", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                // Entering a tax type validates it against tipo_iva by CODIGO and copies NOMBRE,
                // IVA, RECARG and TIPO, in that order, into _Nom_Tipo_Iva, _Tan100, _Rec100 and
                // _TipoIGIC. This copying also runs while loading.
                _ntipoiva._AnchoColumna = this._Tipo == 1 ? 4 : 6;
                _ntipoiva._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _ntipoiva._Editable = true;
                _ntipoiva._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _ntipoiva._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _ntipoiva._ExpandirPunto = false;
                _ntipoiva._FormatString = "";
                // A tax type may appear only once within a collection.
                _ntipoiva._PermiteDuplicados = false;
                _ntipoiva._TipoColumna = gridColumnsTypes.Texto;
                _ntipoiva._Titulo = "Tipo " + texto_iva;
                _ntipoiva._Updatable = true;
                _ntipoiva._Validar_Asignar_Cargando = true;
                _ntipoiva._Validar_Dato_BaseDatos = "GESTION";
                _ntipoiva._Validar_Dato_Campos = "NOMBRE,IVA,RECARG,TIPO";
                _ntipoiva._Validar_Dato_CampoTRel_Asignar = "_Nom_Tipo_Iva,_Tan100,_Rec100,_TipoIGIC";
                _ntipoiva._Validar_Dato_Clave = "CODIGO";
                _ntipoiva._Validar_Dato_Tabla = "tipo_iva";
                _ntipoiva._Visible = true;
                _ntipoiva._Browser = new btBrowser();
                _ntipoiva._Browser._Campos = "Codigo,Nombre";
                _ntipoiva._Browser._Campo_Predet = "Nombre";
                _ntipoiva._Browser._Clave = "CODIGO";
                _ntipoiva._Browser._DataBase = "GESTION";
                _ntipoiva._Browser._Tabla = "tipo_iva";
                _ntipoiva._Browser._Titulo = "Buscar Tipo " + texto_iva;
                _ntipoiva._Browser._Titulos_Campos = "Código,Nombre";
                _ntipoiva._Mante = new btMante();
                _ntipoiva._Mante._NombreManteNet = "TIPO_IVA";

                // Read-only name column that the tax-type lookup fills; it is not updatable.
                ewCampoTRel _nemreza = this._AddCampoTRel("_Nom_Tipo_Iva", "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _nemreza._AnchoColumna = this._Tipo == 1 ? 20.6m : 24.5m;
                _nemreza._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _nemreza._Editable = false;
                _nemreza._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _nemreza._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _nemreza._ExpandirPunto = false;
                _nemreza._FormatString = "";
                _nemreza._PermiteDuplicados = true;
                _nemreza._TipoColumna = gridColumnsTypes.Texto;
                _nemreza._Titulo = "Nombre tipo " + texto_iva;
                _nemreza._Updatable = false;
                _nemreza._Validar_Asignar_Cargando = false;
                _nemreza._Validar_Dato_BaseDatos = "";
                _nemreza._Validar_Dato_Campos = "";
                _nemreza._Validar_Dato_CampoTRel_Asignar = "";
                _nemreza._Validar_Dato_Clave = "";
                _nemreza._Validar_Dato_Tabla = "";
                _nemreza._Visible = true;

                // Among the visible amount columns only the base is editable. Percentages come
                // from the lookup, and the amounts are computed by Linia.ProcessLine.
                ewCampoTRel _nbase = this._AddCampoTRel("_Base", "Base", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _nbase._AnchoColumna = this._Tipo == 1 ? 6 : 8;

                _nbase._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _nbase._Editable = true;
                _nbase._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _nbase._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _nbase._ExpandirPunto = false;
                _nbase._FormatString = "";
                _nbase._PermiteDuplicados = true;
                _nbase._TipoColumna = gridColumnsTypes.Número;
                _nbase._Titulo = "Base";
                _nbase._Updatable = true;
                _nbase._Validar_Asignar_Cargando = false;
                _nbase._Validar_Dato_BaseDatos = "";
                _nbase._Validar_Dato_Campos = "";
                _nbase._Validar_Dato_CampoTRel_Asignar = "";
                _nbase._Validar_Dato_Clave = "";
                _nbase._Validar_Dato_Tabla = "";
                _nbase._Visible = true;
                _nbase._Mascara = mascargrantotal;

                ewCampoTRel _ntan100 = this._AddCampoTRel("_Tan100", "Tan100", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _ntan100._AnchoColumna = this._Tipo == 1 ? 6 : 8;
                _ntan100._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _ntan100._Editable = false;
                _ntan100._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _ntan100._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _ntan100._ExpandirPunto = false;
                _ntan100._FormatString = "";
                _ntan100._PermiteDuplicados = true;
                _ntan100._TipoColumna = gridColumnsTypes.Número;
                _ntan100._Titulo = "% " + texto_iva;
                _ntan100._Updatable = true;
                _ntan100._Validar_Asignar_Cargando = false;
                _ntan100._Validar_Dato_BaseDatos = "";
                _ntan100._Validar_Dato_Campos = "";
                _ntan100._Validar_Dato_CampoTRel_Asignar = "";
                _ntan100._Validar_Dato_Clave = "";
                _ntan100._Validar_Dato_Tabla = "";
                _ntan100._Visible = true;
                _ntan100._Mascara = new ewMascara(KeyDiccionarioMascara.wc_tpc);

                ewCampoTRel _nImporte = this._AddCampoTRel("_Importe", "Importe", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _nImporte._AnchoColumna = this._Tipo == 1 ? 6 : 8;
                _nImporte._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _nImporte._Editable = false;
                _nImporte._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _nImporte._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _nImporte._ExpandirPunto = false;
                _nImporte._FormatString = "";
                _nImporte._PermiteDuplicados = true;
                _nImporte._TipoColumna = gridColumnsTypes.Número;
                _nImporte._Titulo = "Importe " + texto_iva;
                _nImporte._Updatable = true;
                _nImporte._Validar_Asignar_Cargando = false;
                _nImporte._Validar_Dato_BaseDatos = "";
                _nImporte._Validar_Dato_Campos = "";
                _nImporte._Validar_Dato_CampoTRel_Asignar = "";
                _nImporte._Validar_Dato_Clave = "";
                _nImporte._Validar_Dato_Tabla = "";
                _nImporte._Visible = true;
                _nImporte._Mascara = mascargrantotal;

                ewCampoTRel _nrec100 = this._AddCampoTRel("_Rec100", "Rec100", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _nrec100._AnchoColumna = 6;
                _nrec100._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _nrec100._Editable = false;
                _nrec100._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _nrec100._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _nrec100._ExpandirPunto = false;
                _nrec100._FormatString = "";
                _nrec100._PermiteDuplicados = true;
                _nrec100._TipoColumna = gridColumnsTypes.Número;
                _nrec100._Titulo = "% Recargo";
                _nrec100._Updatable = true;
                _nrec100._Validar_Asignar_Cargando = false;
                _nrec100._Validar_Dato_BaseDatos = "";
                _nrec100._Validar_Dato_Campos = "";
                _nrec100._Validar_Dato_CampoTRel_Asignar = "";
                _nrec100._Validar_Dato_Clave = "";
                _nrec100._Validar_Dato_Tabla = "";
                // Shown only on the DUA side; the transitario side keeps recargo at zero in
                // ProcessLine.
                _nrec100._Visible = this._Tipo==1;
                _nrec100._Mascara = new ewMascara(KeyDiccionarioMascara.wc_tpc);

                // Nuevo campo para pintar el importe del recargo
                ewCampoTRel _nimporterec = this._AddCampoTRel("_RecImporte", "RecImporte", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _nimporterec._AnchoColumna = 6;
                _nimporterec._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _nimporterec._Editable = false;
                _nimporterec._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _nimporterec._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _nimporterec._ExpandirPunto = false;
                _nimporterec._FormatString = "";
                _nimporterec._PermiteDuplicados = true;
                _nimporterec._TipoColumna = gridColumnsTypes.Número;
                _nimporterec._Titulo = "Importe recargo";
                _nimporterec._Updatable = true;
                _nimporterec._Validar_Asignar_Cargando = false;
                _nimporterec._Validar_Dato_BaseDatos = "";
                _nimporterec._Validar_Dato_Campos = "";
                _nimporterec._Validar_Dato_CampoTRel_Asignar = "";
                _nimporterec._Validar_Dato_Clave = "";
                _nimporterec._Validar_Dato_Tabla = "";
                _nimporterec._Visible = this._Tipo == 1;
                _nimporterec._Mascara = mascargrantotal;

                ewCampoTRel _ntotal = this._AddCampoTRel("_Total", "Total", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _ntotal._AnchoColumna = 8;
                _ntotal._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _ntotal._Editable = false;
                _ntotal._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _ntotal._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _ntotal._ExpandirPunto = false;
                _ntotal._FormatString = "";
                _ntotal._PermiteDuplicados = true;
                _ntotal._TipoColumna = gridColumnsTypes.Número;
                _ntotal._Titulo = "Total";
                _ntotal._Updatable = true;
                _ntotal._Validar_Asignar_Cargando = false;
                _ntotal._Validar_Dato_BaseDatos = "";
                _ntotal._Validar_Dato_Campos = "";
                _ntotal._Validar_Dato_CampoTRel_Asignar = "";
                _ntotal._Validar_Dato_Clave = "";
                _ntotal._Validar_Dato_Tabla = "";
                _ntotal._Visible = true;
                _ntotal._Mascara = mascargrantotal;

                // Campo para saber si se pinta el pie de la factura para Canarias
                ewCampoTRel _nigic = this._AddCampoTRel("_TipoIGIC", "", false, false, false, "", gridColumnsTypes.Texto, null, 0, null, "");
            }

            /// <summary>
            /// muestra los detalles del entrada factura de compra
            /// </summary>
            public override void _Load()
            {
                // Builds the filter from the header's company, supplier and number plus this
                // collection's tipo before loading, so the header key must already be set.
                TransitoDUA obj = (TransitoDUA)this._ewMantePrincipal;
                this._Claves._Empresa._Valor = obj._Empresa;
                this._Claves._Proveedor._Valor = obj._Proveedor;
                this._Claves._Numero._Valor = obj._Numero;
                this._Claves._Tipo._Valor = this._Tipo;

                //se llama al load del padre
                base._Load();
            }

            /// <summary>
            /// elimina la línia de factura de entrada de compras. si hay cambios los refleja en tiempo real.
            /// </summary>
            /// <param name="toItem"></param>
            public override bool _DeleteItem(Linia toItem)
            {
                // Only a successful delete retotals the header.
                bool response = base._DeleteItem(toItem);                

                if (response)
                {
                    ((TransitoDUA)this._ewMantePrincipal)._Totalizar();
                }

                return response;
            }

            #endregion
            
            #region Sub-Clases
            /// Clase que representa la tabla;
            public class Clave : IClaves
            {
                /// <summary>
                /// The first four keys filter the rows, and _Linea is marked as the line-number
                /// column.
                /// </summary>
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Proveedor { get; set; }
                public ClaveTRel _Numero { get; set; }
                public ClaveTRel _Tipo { get; set; }
                public ClaveTRel _Linea { get; set; }

                //Las claves han de ser opcionales

                public Clave()
                {
                    this._Empresa = new ClaveTRel();
                    this._Empresa._EsFiltro = true;

                    this._Proveedor = new ClaveTRel();
                    this._Proveedor._EsFiltro = true;

                    this._Numero = new ClaveTRel();
                    this._Numero._EsFiltro = true;

                    this._Tipo = new ClaveTRel();
                    this._Tipo._EsFiltro = true;

                    this._Linea = new ClaveTRel();
                    this._Linea._EsCampoLinea = true;
                }
            }

            /// <summary>
            /// One tax row. Every setter goes through _SetValue, which validates, stores, notifies
            /// and recomputes the dependent amounts.
            /// </summary>
            public class Linia : ILinTRel
            {
                #region Propiedades

                /// <summary>
                /// Name of the property being set, read by OtherValidations and ProcessLine. The
                /// nested sets that ProcessLine makes overwrite it.
                /// </summary>
                private String propertyprocessing;
                /// <summary>
                /// While true, _SetValue ignores every assignment.
                /// </summary>
                private bool nosetvalue;


                private string _privateEmpresa = "";
                private string _privateProveedor = "";
                private string _privateNumero = "";
                private int _privateTipo;
                private int _privateLinea;
                private string _privateTipo_Iva = "";
                private string _privateNom_Tipo_Iva = "";
                private decimal _privateBase;
                private decimal _privateTan100;
                private decimal _privateImporte;
                private decimal _privateRec100;
                private Decimal _privateRecImporte;
                private Decimal _privateTotal;
                private int _privateTipoIGIC;
                /// <summary>
                /// Owning collection, assigned through _Parent. _Rec100, OtherValidations and
                /// ProcessLine dereference it, so it must be set before any value is assigned.
                /// </summary>
                private TransitoDUADetalle transitoDUADetalle;

                public string _Empresa
                {
                    get
                    {
                        return _privateEmpresa;
                    }

                    set
                    {
                        _SetValue(ref _privateEmpresa, value, "_Empresa");

                    }
                }

                public string _Proveedor
                {
                    get
                    {
                        return _privateProveedor;
                    }

                    set
                    {
                        _SetValue(ref _privateProveedor, value, "_Proveedor");

                    }
                }

                public string _Numero
                {
                    get
                    {
                        return _privateNumero;
                    }

                    set
                    {
                        _SetValue(ref _privateNumero, value, "_Numero");

                    }
                }

                public int _Tipo
                {
                    get
                    {
                        return _privateTipo;
                    }

                    set
                    {
                        _SetValue(ref _privateTipo, value, "_Tipo");
                    }
                }

                public int _Linea
                {
                    get
                    {
                        return _privateLinea;
                    }

                    set
                    {
                        _SetValue(ref _privateLinea, value, "_Linea");
                    }
                }

                // Campos.

                [DocumentoBase.ReportProperty("Tipo_Iva", "", "Tipo IVA")]
                public string _Tipo_Iva
                {
                    get
                    {
                        return _privateTipo_Iva;
                    }

                    set
                    {
                        _SetValue(ref _privateTipo_Iva, value, "_Tipo_Iva");
                    }
                }

                [DocumentoBase.ReportProperty("Nom_Tipo_Iva", "", "Nombre tipo ")]
                public string _Nom_Tipo_Iva
                {
                    get
                    {
                        return _privateNom_Tipo_Iva;
                    }

                    set
                    {
                        _SetValue(ref _privateNom_Tipo_Iva, value, "_Nom_Tipo_Iva");
                    }
                }

                [DocumentoBase.ReportProperty("Base", "", "Base")]
                public decimal _Base
                {
                    get
                    {
                        return _privateBase;
                    }

                    set
                    {
                        _SetValue(ref _privateBase, value, "_Base");
                    }
                }

                [DocumentoBase.ReportProperty("Tan100", "", "% IVA")]
                public decimal _Tan100
                {
                    get
                    {
                        return _privateTan100;
                    }

                    set
                    {
                        _SetValue(ref _privateTan100, value, "_Tan100");
                    }
                }

                [DocumentoBase.ReportProperty("Importe", "", "Importe IVA")]
                public decimal _Importe
                {
                    get
                    {
                        return _privateImporte;
                    }

                    set
                    {
                        _SetValue(ref _privateImporte, value, "_Importe");
                    }
                }

                [DocumentoBase.ReportProperty("Rec100", "", "% recargo")]
                public decimal _Rec100
                {
                    get
                    {
                        return _privateRec100;
                    }

                    set
                    {
                        TransitoDUA transitoDUA = transitoDUADetalle._Parent;

                        // Keeps a non-zero percentage only while the collection is loading or when
                        // the cached supplier has recargo; otherwise it stores zero. A recargo
                        // copied from the tax-type lookup is therefore dropped for suppliers
                        // without recargo, or while supplier properties are not yet cached.
                        if (transitoDUADetalle._bIsLoading || (!string.IsNullOrWhiteSpace(transitoDUA.proveedorextracom) && (transitoDUA.dicProvProveedor.ContainsKey("Recargo") ? Convert.ToBoolean(transitoDUA.dicProvProveedor["Recargo"]) : false)))
                        {
                            _SetValue(ref _privateRec100, value, "_Rec100");
                        }
                        else
                        {
                            _SetValue(ref _privateRec100, decimal.Zero, "_Rec100");
                        }
                    }
                }

                // Campo para pintar el importe del recargo en la factura.
                [DocumentoBase.ReportProperty("RecImporte", "", "Importe recargo")]
                public decimal _RecImporte
                {
                    get
                    {
                        return _privateRecImporte;
                    }

                    set
                    {
                        _SetValue(ref _privateRecImporte, value, "_RecImporte");
                    }
                }

                [DocumentoBase.ReportProperty("Total", "", "Total")]
                public decimal _Total
                {
                    get
                    {
                        return _privateTotal;
                    }

                    set
                    {
                        _SetValue(ref _privateTotal, value, "_Total");
                    }
                }

                public int _TipoIGIC
                {
                    get
                    {
                        return _privateTipoIGIC;
                    }

                    set
                    {
                        _SetValue(ref _privateTipoIGIC, value, "_TipoIGIC");
                    }
                }                

                /// <summary>
                /// Declared dynamic so that collection members such as CamposTRel_Validar_Valor and
                /// mascargrantotal resolve at run time.
                /// </summary>
                public dynamic _Parent
                {
                    get
                    {
                        return this.transitoDUADetalle;
                    }
                    set
                    {
                        this.transitoDUADetalle = (TransitoDUADetalle)value;
                    }
                }

                #endregion

                #region eventos

                public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

                protected void OnPropertyChanged(String name = "")
                {
                    System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
                    if (handler != null)
                        handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
                }
                #endregion

                #region constructores

                public Linia()
                {

                }

                #endregion constructores


                #region comportamiento

                /// <summary>
                /// A row counts as filled once it has a tax type.
                /// </summary>
                public Boolean Fila_Plena()
                {
                    return (!string.IsNullOrWhiteSpace(_Tipo_Iva));
                }

                /// <summary>
                /// Returns true for an unchanged value without raising events; strings are compared
                /// after trimming, so " 7" equals "7". A changed value must pass OtherValidations
                /// and then the collection's CamposTRel_Validar_Valor, and a true from either
                /// rejects it with false. Only then is it stored, _Exportar_Null called,
                /// PropertyChanged raised and ProcessLine run.
                /// </summary>
                private Boolean _SetValue<T>(ref T privateProperty, T value, string propertyName)
                {
                    if (nosetvalue == true)
                        return false;

                    if (typeof(T) == typeof(String))
                    {
                        if (privateProperty.ToString().Trim() == value.ToString().Trim())
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (object.Equals(privateProperty, value))
                        {
                            return true;
                        }
                    }

                    this.propertyprocessing = propertyName;

                    if (OtherValidations<T>(ref value))
                    {
                        value = privateProperty;
                        return false;
                    }

                    if ((bool)this._Parent.CamposTRel_Validar_Valor(propertyName, value, this))
                    {
                        value = privateProperty;
                        return false;
                    }

                    if (!object.Equals(privateProperty, value))
                    {
                        privateProperty = value;
                        this._Parent._Exportar_Null();
                        OnPropertyChanged(propertyName);
                        ProcessLine();
                    }

                    return true;
                }
             
                /// <summary>
                /// Rejects, with a header message, a tax type whose TIPO from the data access is 0
                /// on a DUA line while the header is exento; this mirrors the rule that the _Exento
                /// setter enforces. Nothing is rejected during loading.
                /// </summary>
                bool OtherValidations<T>(ref T value)
                {
                    bool response = false;

                    if(transitoDUADetalle._bIsLoading)
                    {
                        return false;
                    }

                    if (propertyprocessing == "_Tipo_Iva" && this._Tipo == 1 && transitoDUADetalle._Parent._Exento && Convert.ToInt32(transitoDUADetalle._Parent._dataAccessTransitoDua._OtherValidations_GetTipoTipoIva(value.ToString())) == 0)
                    {
                        transitoDUADetalle._Parent._Error_Message = "Tiene marcada la opción Exenta por art.25 Ley 19/94. Solo puede introducir registros marcados como tipo IGIC.";
                        response = true;
                    }
                    

                    return response;
                }
                
                /// <summary>
                /// After a change of base, tax percentage or recargo percentage, recomputes
                /// _Importe, _RecImporte and _Total rounded to the mask's decimals, each through
                /// _SetValue. On a DUA line, base 1000 with 7 % and 0.5 % gives 70.00, 5.00 and
                /// 1075.00. On a transitario line recargo is always 0, giving 1070.00.
                /// </summary>
                void ProcessLine()
                {
                    if (!transitoDUADetalle._bIsLoading)
                    {
                        if (propertyprocessing == "_Base" || propertyprocessing == "_Tan100" || propertyprocessing == "_Rec100")
                        {
                            int tc_decimales = ((ewMascara)_Parent.mascargrantotal)._Num_Decimales;

                            this._Importe = FUNCTIONS._Round(this._Base * this._Tan100 / 100, tc_decimales);

                            if (_Tipo == 1)
                            { 
                                if (this._Rec100 != 0)
                                {
                                    this._RecImporte = FUNCTIONS._Round(this._Base * this._Rec100 / 100, tc_decimales);
                                }
                                else
                                {
                                    this._RecImporte = 0;
                                }
                            }
                            else
                            {
                                this._RecImporte = 0;
                            }
                             
                            this._Total = FUNCTIONS._Round(this._Base + this._Importe + this._RecImporte, tc_decimales);
                        }

                        // A change of _Total, including one made by the block above, retotals the
                        // header.
                        if (propertyprocessing == "_Total")
                        {                            
                            transitoDUADetalle._Parent._Totalizar();
                        }
                    }
                }
                #endregion
            }


            #endregion Sub-Clases



        }

        #endregion
    }
}
