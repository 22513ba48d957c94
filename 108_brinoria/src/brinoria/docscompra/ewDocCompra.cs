#pragma warning disable 1591
using brinoria.@global;
using brinoria.db;
using brinoria.formul.Clases;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace brinoria.docscompra {
    public partial class DocsCompra
    {
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDocumentoImprimibleVFP, IDisposable, IDivisaOperableTipoCambio, IDivisaOperable, IProgresoObservable<brinoria.ewbase.ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades where _TipoDocCompraCab : IDocCompraCab where _TipoDocCompraLin : IDocCompraLin where _TipoDocCompraPie : IDocCompraPie
  {
          
           #region Prefablas base 
            /// <summary>Bonotera de prefabla per defecte</summary>
            protected brinoria.ewbase.ewBonotera _oNavegacion;        
            #endregion

            #region Dataviews
            #endregion

            #region Variables

            /// <summary>Prefabla del formulari al que estem associats</summary>     
            protected internal dynamic _oForm;

            /// <summary>Guarda les dades de la cabecera del document</summary>     
            protected _TipoDocCompraCab _oCabecera;
            /// <summary>Guarda les dades de la linia del document</summary>     
            protected BindingList<_TipoDocCompraLin> _lisLineas;
            /// <summary>Guarda les dades del pie del document</summary>     
            protected _TipoDocCompraPie _oPie;


            /// <summary>
            /// Aquesta variable ens indica si s'ha d'actualitzar l'stock o no al faltar.
            /// </summary>
            protected internal bool _lActualizaStock;

            /// <summary>
            /// La usem per saber quin és el nombre màxim de línies que ens  pot entrar.
            /// </summary>
            protected internal int _nLinMax;

            /// <summary>
            /// Aquesta variable ens permet saber si estem carregant un document que ja existeix, per 
            /// la qual cosa no posem per pantalla els missatges de modificació de documents que hi hagi a la prefabla.
            /// </summary>
            protected bool _lCarregantDocGuardat;

            /// <summary>
            /// Variable per evitar el reentrant quan estem descarregant el document en passar d'un document a un altre o al fer insert.
            /// </summary>
            protected bool _lDescarregantDocument;

            /// <summary>
            /// Propietat local que guarda els marquets que corresponen a cada document de compra
            /// </summary>
            protected brinoria.interficies.IMarcas _oMarcas;

            /// <summary>
            /// Aquesta variable, serveix per controlar si estem en l'evaluació de factura per l'ABA
            /// Les operacions de la qual, no volen cap mena de disparador.
            /// </summary>
            protected internal bool _llEvaluacionBloqueada;

            #endregion
            #region Propietats públiques del document
            /// <summary>
            /// Cabecera & Empresa & Numero forman la clau primaria
            /// Propietat per accedir a la cabecera del document, on hi ha la empresa i el número.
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
                    // The change notification is raised after the field is stored, so handlers
                    // read the new company.
                    _Dispara_Event(CampsDocCompra.Empresa, null);
                }
            }
            /// <summary>
            /// Cabecera & Empresa & Numero forman la clau primaria
            /// Propietat que accedeix a la cabecera del document, on hi ha la empresa i el número.
            /// </summary>
            public virtual string _Numero
            {
                get
                {
                    // The padding is reapplied on every read because the field may be set directly
                    // without going through the setter; this keeps the stored number always in the
                    // padded form when it is not null.
                    if (_cNumero != null)
                    {
                        _cNumero = _cNumero.Trim().PadLeft(10);
                    }
                    return _cNumero;
                }
                set
                {
                    // The setter and getter both trim and left-pad to 10 characters, so " 42" and
                    // "42" become the same key "        42"; a value longer than 10 is kept whole,
                    // not cut. A null value throws here, while the getter leaves a null field as
                    // null.
                    _cNumero = value.Trim().PadLeft(10);
                    // Listeners are told of the change only after the padded value is stored, so
                    // they always see the normalised number.
                    _Dispara_Event(CampsDocCompra.Numero, null);
                }
            }

            /// <summary>Propietat per accedir als camps adicionals del document</summary>
            public brinoria.ewbase.ListCamposAdicionales _ListCamposAdicionales
            {
                get
                {
                    if (_oListCamposAdicionales == null)
                    {
                        // Built once on first read with the type, company, number and supplier as
                        // they are at that moment; if the number or supplier changes later, the
                        // cached list keeps the old key until it is replaced through the setter.
                        _oListCamposAdicionales = new brinoria.ewbase.ListCamposAdicionales(_TipoDocumento, _Empresa, _Numero, _Cabecera._Proveedor);
                        _oListCamposAdicionales._Load();
                    }
                    return _oListCamposAdicionales;
                }
                set { _oListCamposAdicionales = value; }
            }
          
            /// <summary>Propietat per accedir a les dades de navegació del document</summary>     
            public brinoria.ewbase.ewBonotera _Navegacion
            {
              get
              {
                 if (_oNavegacion == null)
                 {
                     // Created lazily with its parameterless constructor; assigning null through
                     // the setter causes a fresh instance to be built on the next read.
                     _oNavegacion = (brinoria.ewbase.ewBonotera)Activator.CreateInstance(typeof(brinoria.ewbase.ewBonotera));
                 }
                 return _oNavegacion;
              }
              set { _oNavegacion = value; }
            }
            /// <summary>Propietat per accedir a les dades de la cabecera del document</summary>     
            public _TipoDocCompraCab _Cabecera
            {
              get
              {
                 if (_oCabecera == null)
                 {
                     // The header type must have a constructor that takes this document, otherwise
                     // CreateInstance throws. The handler is only subscribed when the header is
                     // created here; a header assigned through the setter is not subscribed.
                     _oCabecera = (_TipoDocCompraCab)Activator.CreateInstance(typeof(_TipoDocCompraCab), this);
                     
                     // afegim el event 
                     if (_oCabecera is INotifyPropertyChanged)
                     {
                         ((INotifyPropertyChanged)_oCabecera).PropertyChanged += this.ewDocCompra_PropertyChanged;
                     }
                     
                 }
                 return _oCabecera;
              }
              set { _oCabecera = value; }
            }
            /// <summary>Propietat per accedir a les dades de les linies del document</summary>     
            public BindingList<_TipoDocCompraLin> _Lineas
            {
              get
              {
                 if (_lisLineas == null)
                 {
                     // An empty list is returned rather than null, so callers can count or add
                     // lines without checking first.
                     _lisLineas = new BindingList<_TipoDocCompraLin>();
                 } 
                 return _lisLineas;
              }
              set { _lisLineas = value; }
            }
            /// <summary>Propietat per accedir a les dades del pie del document</summary>     
            public _TipoDocCompraPie _Pie
            {
              get
              {
                 if (_oPie == null)
                 {
                     // The footer type must have a constructor that takes this document; like the
                     // header, it is created lazily on first read.
                     _oPie = (_TipoDocCompraPie)Activator.CreateInstance(typeof(_TipoDocCompraPie), this);
                 }
                 return _oPie;
              }
              set { _oPie = value; }
            }
          
            #endregion

            #region Propietats si son a la prefabla ja no fan falta
            /// <summary>
            /// Variable per evitar el reentrant quan estem esborrant un document per pantalla amb el desenvolupament
            /// que ve amb la prefabla.
            /// </summary>
            protected internal bool _lBorrandoDocumento;

            /// <summary>
            /// Aquesta variable, ens diu si el document és d'un exercici diferent d'aquell que estem treballant   
            /// </summary>
            protected internal bool _llDocumentoEjercicioAnterior;

            #region Tipus IVA

            /// <summary>
            /// Datatable amb tots els tipus de iva
            /// </summary>
            private DataTable _ldtTiposExtracomun;

            /// <summary>
            /// Datatable amb tots els tipus de iva
            /// </summary>
            protected DataTable _dtTiposIva_Extracomun
            {
                get
                {
                    if (_ldtTiposExtracomun == null)
                    {
                        // The table is created before the query so that the reference passed in is
                        // never null, even when the query brings back no rows.
                        _ldtTiposExtracomun = new DataTable();
                        // Loaded once per document instance and cached; later changes to the
                        // VAT-type table are not seen until a new instance is created. Only
                        // fixed-asset VAT types are selected, with the EU code returned as CODIGO
                        // and the own code as TIPO_IVA.
                        DB.SQLExec("select IVA_CEE as CODIGO, IVA, RECARG, INMOVIL, CODIGO AS TIPO_IVA  from " + DB.SQLDatabase("gestion", "tipo_iva") + " where inmovil=" + DB.SQLTrue(), ref _ldtTiposExtracomun, 0, false);
                    }
                    return _ldtTiposExtracomun;
                }
            }


            /// <summary>
            /// Poder desmarcar tipus d'iva de tipus EXTRACOMUN
            /// </summary>
            protected internal bool _lDesmarcarDocEjercicioAnterior;

            /// <summary>
            /// Datatable amb tots els tipus de iva que són de cee
            /// Atenció no utilitzar aquets datatable perque si el propietari vol adaptar els seus tipus d'iva aixo sera imposible. 
            /// Per el pais Espanya es correcte l'us tot i això:
            /// Per saber si es EXTRACOMUN utilitzar la propietat: _TipoTransaccion_SII_Compras._EsFilaTipoIvaExtranjero() o (dsDocCompraLin._Module as brinoria.interficies.IDocCompraLin)._oSII_Compras.EsTipoIvaExtranjero()
            /// </summary>
            private DataTable _ldtTiposIva_Cee;

            /// <summary>
            /// Datatable amb tots els tipus de iva que són de cee
            /// Atenció no utilitzar aquets datatable perque si el propietari vol adaptar els seus tipus d'iva aixo sera imposible. 
            /// Per el pais Espanya es correcte l'us tot i això:
            /// Per saber si es EXTRACOMUN utilitzar la propietat: _TipoTransaccion_SII_Compras._EsFilaTipoIvaExtranjero() o (dsDocCompraLin._Module as brinoria.interficies.IDocCompraLin)._oSII_Compras.EsTipoIvaExtranjero()
            /// </summary>
            protected DataTable _dtTiposIva_Cee
            {
                get
                {
                    if (_ldtTiposIva_Cee == null)
                    {
                        _ldtTiposIva_Cee = new DataTable();
                        // Also loaded once and cached. Only types with a non-empty EU code are
                        // kept, so a type without an EU code never shows up in this table.
                        DB.SQLExec("select IVA_CEE as CODIGO, IVA, RECARG, INMOVIL, CODIGO AS TIPO_IVA  from " + DB.SQLDatabase("gestion", "tipo_iva") + " where iva_cee != ''", ref _ldtTiposIva_Cee, 0, false);
                    }
                    return _ldtTiposIva_Cee;
                }
            }
            #endregion

            /// <summary>
            /// Conté les dades de la cabecera i els peus que tenim guardats en aquest moment per poder-las comparar
            /// amb les dades modificades i saber així que ha de fer després en els processos calculartotals, guardar, anular....
            /// </summary>
            protected internal DataRow _drCabeceraPieCopia;

            /// <summary>
            /// Copia del datatable amb les dades de la cabecera i els peus, que anem actualitzant per tindrel ad'una manera ràpida.
            /// </summary>
            protected internal DataTable _dtCopiaCabeceraPie;

            /// <summary>
            /// Copia del datatable amb les dades linies, que anem actualitzant per tindrela d'una manera ràpida.
            /// </summary>
            protected internal DataTable _dtLineaCopia;

            /// <summary>
            /// Variable per guardar la divisa del document que estem fent una factura rectificativa
            /// </summary>
            private bool? _lDivisaDocumentoOrigen;

            /// <summary>
            /// Diccionari on guardarem les dades per la clonació de comptes i escadallos
            /// El value està construït the la següent manera:
            /// [Tipus element] [Tipus element]-[Id clonat] -> (Nova instància creada)
            /// </summary>
            private Dictionary<string, string> _dicAsiEscandalloClonar;

            /// <summary>
            /// Instància de la capa d'accés a dades de documents de compra
            /// </summary>
            private brinoria.docscompra.DataAccess.IDocsCompraDA _dataAccessCompra;

            /// <summary>
            /// Property values captured at the start, kept by name so they can be compared with
            /// later values.
            /// </summary>
            protected internal System.Collections.Generic.Dictionary<string, object> _dicGetPropiedadesInicio;

            /// <summary>
            /// Guarda si tenim la comanda del logger activada o no.
            /// </summary>
            protected internal bool? _lLog;

            /// <summary>
            /// Guarda les dades del proveïdor del document
            /// </summary>
            protected internal Proveedor _oProveedor;

            private brinoria.ewbase.ListCamposAdicionales _oListCamposAdicionales;
          #endregion
            #region Propietats si son a la prefabla ja no fan falta
          /// <summary>Guarda el possible objecte que volguem passar</summary>   
          public object _Tag;
          /// <summary>Propietat per controlar si el document es de lectura o d'escriptura.</summary>     
          public eTipoSoloLectura _TipoSoloLectura;
          /// <summary>Variable que ens indica si volem que es mostril·lin missatges o no.</summary>       
          private bool _lMostrarMensajes;
          /// <summary>Ens indica que tipus de document és (encàrrec, albarà o factura)</summary>       
          public eTipoDocumentoGeneral _TipoDocumentoGeneral;
          /// <summary>
          /// Prodietat associada a la gestió dels botons
          /// </summary>
          public Validar _Botones;
          /// <summary>
          /// Aquesta variable, conté l'instància del visor d'impressió del document.
          /// </summary>
          protected internal object _oDocPrint;

          /// <summary>
          /// Reads the header, which creates it if it does not exist yet.
          /// </summary>
          protected internal bool _Multidivisa
            {
                get
                {
                    // True only when currency handling is on and the header holds a non-blank
                    // currency that differs from the company's own currency code; a blank currency
                    // counts as the local currency.
                    return _llDivisa && !string.IsNullOrWhiteSpace(_Cabecera._Divisa) && _Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo? true : false;
                }

            }
            /// <summary>
            /// Nòmina de tipus d'iva sujetos.
            /// </summary>
            protected internal int _NumTiposIvaSujetos;
            /// <summary>
            /// Nòmina de tipus d'iva no sujetos.
            /// </summary>
            protected internal int _NumTiposIvaNoSujetos;
            /// <summary>
            /// To detect redundant calls
            /// </summary>
            private bool disposedValue;
            #endregion
            /// <summary>
            /// Plain pass-through to the stored report base name, with no checks.
            /// </summary>
            public string _ReportBase { get {return _cReportBase; } set { _cReportBase = value; } }
  }
  }
}
#pragma warning restore 1591
