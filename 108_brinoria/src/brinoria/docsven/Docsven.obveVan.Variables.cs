// Written from its callers: the fields and small members of the sales document base class
// obveVan that its pieces and its subclasses (obveVanFRA, obveVanPED, obveVanPRESUP,
// obveVanDEPOSITO, obveVanTPV) use and no piece declared. Types and starting values follow the
// constructors (Docsven.PropiedadesYConstructores.cs, obveVan.InstanciacionYEventos.cs), the reset in _DescargarDatos (Docsven.GuardarYComprobacionesBorrado.cs) and the
// purchase document base (docscompra/DocsCompra.EventosPropiedadesYConstructores.cs), which keeps the same fields.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using brinoria.@global;
using brinoria.contabilidad;
using brinoria.docsven.Clases;
using brinoria.empresa;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using brinoria.usuario;
using CallaBex.S50.SageNetwork.Interficies;
using velnetor;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie>
        {
            #region Tablas y claves del documento
            protected internal string _cTablaCab = string.Empty;
            protected internal string _cTablaDatos = string.Empty;
            protected internal string _cCampoNumero = string.Empty;
            protected internal string _cEjercicioDB = string.Empty;
            protected internal string _cEmpresa = string.Empty;
            protected internal string _cLetra = string.Empty;
            protected internal string _cNumero = string.Empty;
            protected string _cSql = string.Empty;
            protected string _cReportBase = string.Empty;
            protected string _cReportTitlePreview = string.Empty;
            protected internal string _cFormAcceso = string.Empty;
            protected internal int _nTipoDoc;
            protected internal int _nLinMax;
            protected internal Dictionary<string, object> _dicClave = new Dictionary<string, object>();
            #endregion

            #region Variables de la empresa
            protected internal int _nLongArt;
            protected internal int _nLongNomArt;
            protected internal int _nLongColor;
            protected internal int _nLongTalla;
            protected internal int _nLongVendedor;
            protected internal int _nLongRuta;
            protected internal int _nLongAlmacen;
            protected internal int _nLongTarifa;
            protected internal int _nLongFamilia;
            protected internal int _nLongCuenta;
            protected internal int _nLongFpag;
            protected internal bool _llCajas;
            protected internal bool _llPeso;
            protected internal bool _llComiBen;
            protected internal string _lcMascaraMon = string.Empty;
            protected internal bool _llRecIvaInc;
            protected internal bool _llFactSer;
            protected internal string _lcEmpresa = string.Empty;
            protected internal string _lcClivarios = string.Empty;
            protected internal bool _llRecc;
            protected internal string _lcAlmacen = string.Empty;
            protected internal bool _llDivisa;
            protected internal bool _llPVerde;
            protected internal bool _llPVerdeInf;
            protected internal bool _llIm_Art_Resu;
            protected internal bool _llEnvALb;
            protected internal bool _llPuntos;
            protected internal string _lcUsuario = string.Empty;
            protected internal string _lcKeyCopy = string.Empty;
            protected internal bool _llMCampos2;
            protected internal string _lcAny = string.Empty;
            protected internal bool _llColor;
            protected internal bool _llStock;
            protected internal bool _llSeries;
            protected internal bool _llPrecios;
            protected internal bool _llColorGrupem;
            protected internal string _lcGrupo = string.Empty;
            protected internal bool _llOperario;
            protected internal bool _llAvisAlb;
            protected internal bool _llObra;
            protected internal bool _llCosteLineal;
            protected internal bool _llAvisaDto;
            protected internal bool _llLimite2;
            protected internal bool _llTorbetro;
            protected internal bool _llAmDefCom;
            protected internal bool _llEscProd;
            protected internal bool _llTrabajaSuplidos;
            protected internal string _lcIvaSuplidos = string.Empty;
            protected internal bool _lModUnicaja;
            protected internal bool _llCliPort;
            protected internal bool _lSageNetwork;
            protected internal int _nEnviarFacturaSageNetwork;
            #endregion

            #region Estado del documento
            protected internal Usuario _oUsuario;
            protected internal EnUso _loEnUsoFactura;
            protected internal bool _lDesbloquearAlDestruir = true;
            protected internal bool _lContado;
            protected internal bool _lPreguntarPorMaximoImporte = true;
            protected internal bool _lControlMaximoImporteLinia;
            protected internal eTipoActualizacionDocumento _eInsertUpdateCabecera = eTipoActualizacionDocumento.Nothing;
            protected internal Type _FormDocumentoBaseType;
            protected internal StockArt _StockArt;
            protected internal List<MetodoFinalizado> _LlistaMetodes = new List<MetodoFinalizado>();
            protected internal List<CampsDocVenta> _LlistaCamps = new List<CampsDocVenta>();
            protected internal List<CampsDocVentaCab> _LlistaCampsCab = new List<CampsDocVentaCab>();
            protected internal List<string> _LlistaCampsLin = new List<string>();
            protected internal List<CampsDocVentaPie> _LlistaCampsPie = new List<CampsDocVentaPie>();
            protected List<IProgresoObserver<ProgresoProceso>> _lisObservadores = new List<IProgresoObserver<ProgresoProceso>>();
            protected internal Dictionary<string, Dictionary<string, object>> _TiposIvaDocumento = new Dictionary<string, Dictionary<string, object>>();
            protected internal Dictionary<string, Dictionary<string, object>> _VendedoresDocumento = new Dictionary<string, Dictionary<string, object>>();
            protected internal Dictionary<string, Dictionary<string, object>> _TipoRetencionDocumento = new Dictionary<string, Dictionary<string, object>>();
            protected internal int _NumTiposIvaSujetos;
            protected internal int _NumTiposIvaNoSujetos;
            protected internal Dictionary<string, string> _dicAsiEscandalloClonar;
            protected internal Dictionary<string, object> _dicGetPropiedadesInicio;
            protected internal bool? _lLog;
            protected internal bool? _lContabilizarFactura;
            protected internal bool? _lBorrarInfAC;
            protected internal bool _lDocumentoEnviadoSageNetwork;
            protected internal bool _lModificado;
            protected internal bool _lActualizaStock;
            protected internal bool _lActualizarPreciosCabecera;
            protected internal bool? _lAplicarCondicionesCliente;
            protected internal bool? _lDivisaDocumentoOrigen;
            protected internal bool _lDesmarcarDocEjercicioAnterior;
            protected internal bool _llDocumentoEjercicioAnterior;
            protected internal bool _llEvaluacionBloqueada;
            protected internal bool _llSinControlStockClonar;
            protected internal bool _llValidarLimiteCredito;
            protected internal bool _llVolverValidarLimiteCredito;
            protected internal DateTime? _dRevisarDocumentoFacturado;
            protected internal DataTable _dtLoadDocumento;
            protected internal DataTable _dtLoadGiros;
            protected internal DataTable _dtLoadPortes;
            protected internal DataTable _dtCopiaCabeceraPie;
            protected internal DataTable _dtLineaCopia;
            protected internal DataRow _drCabeceraPieCopia;
            protected internal IDocPrint _oDocPrint;
            protected internal ewBonotera _oNavegacion;
            protected internal BindingList<IEntregasDoc> _oEntregas = new BindingList<IEntregasDoc>();
            protected internal ewInfoAdicional _oInfoAdicional;
            protected internal ListCamposAdicionales _oListCamposAdicionales;
            protected internal ReferenciasCliente _oReferenciasCliente;
            protected internal DatosAdicionalesFactura _oDatosAdicionalesFactura;
            protected internal DatosFraElectronicaDoc _oDatosFraElectronicaDoc;
            protected internal ISageNetworkDocumentoVentaDTO _oDatosSincSageNetwork;
            protected internal IMarcas _oMarcas;
            protected internal brinoria.formul.Clases.Validar _Botones;
            private bool disposedValue;
            #endregion

            /// <summary>Add-ons loaded for the document (IAddons).</summary>
            public Dictionary<string, object> _Addons { get; protected set; } = new Dictionary<string, object>();

            /// <summary>Type of document kept in the tables (tipodoc): 1 delivery note/ticket, 3 invoice, 4 deposit ...</summary>
            public int _TipoDoc { get { return _nTipoDoc; } set { _nTipoDoc = value; } }

            public string _ReportBase { get { return _cReportBase; } set { _cReportBase = value; } }

            public string _ReportTitlePreview { get { return _cReportTitlePreview; } set { _cReportTitlePreview = value; } }

            public object _Tag { get; set; }

            public eTipoSoloLectura _TipoSoloLectura { get; set; } = eTipoSoloLectura.Modificable;

            public eTipoDocumentoGeneral _TipoDocumentoGeneral { get; set; } = eTipoDocumentoGeneral.Ventas;

            /// <summary>Set while the document is being left (_Abandonar_Documento).</summary>
            public bool _SaliendoDelDocumento { get; set; }

            /// <summary>Set while an invoice loads the delivery notes it holds.</summary>
            public bool _LoadFacturaVenta { get; set; }

            /// <summary>Set while a line is being cloned, so the line skips its own series handling.</summary>
            public bool _ClonandoLinea { get; set; }

            /// <summary>Set while a ticket is rebuilt, so the lines skip the served-units handling.</summary>
            public bool _lSaltarGestionServidas { get; set; }

            /// <summary>The document belongs to an earlier fiscal year's database.</summary>
            public bool _EsEjercicioAnterior => _llDocumentoEjercicioAnterior;

            /// <summary>
            /// True when currency handling is on and the header holds a currency other than the
            /// company's, as on the purchase documents.
            /// </summary>
            protected internal bool _Multidivisa => _llDivisa && !string.IsNullOrWhiteSpace(_Cabecera._Divisa) && _Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo;

            /// <summary>The company's default series letter for this type of document.</summary>
            public string _Letra_Defecto => Convert.ToString(EW_GLOBAL._Empresa._Letra_Defecto(_TipoDoc));

            /// <summary>The screen the document is kept from (its access key), for the automatic answers of its messages.</summary>
            protected string _cPantalla => _cFormAcceso;

            /// <summary>Additional fields of the document; the delivery note keeps them in ALBV_ADI.</summary>
            public virtual ewInfoAdicional _InfoAdicional
            {
                get
                {
                    if (_oInfoAdicional == null)
                    {
                        _oInfoAdicional = new ewInfoAdicional(_Empresa, _Numero, _Letra, "ALBV_ADI");
                        _oInfoAdicional._Load();
                    }
                    return _oInfoAdicional;
                }
            }

            /// <summary>Additional invoice data, loaded from the document on first access.</summary>
            public virtual IDatosAdicionalesFactura _DatosAdicionalesFactura
            {
                get
                {
                    if (_oDatosAdicionalesFactura == null)
                    {
                        _oDatosAdicionalesFactura = new DatosAdicionalesFactura();
                        _oDatosAdicionalesFactura._Load(this);
                    }
                    return _oDatosAdicionalesFactura;
                }
            }

            /// <summary>The name of the document for messages ("albarán", "factura" ...).</summary>
            protected internal string _Txt_Documento()
            {
                return _Nombre_Documento(true);
            }
        }
    }
}
