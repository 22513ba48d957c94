/*
 * Turns accounting entry lines (EOS data) of the current company that carry no invoice into a
 * ledger of "expenses without invoice", and builds model 140 registration or annulation messages
 * from the rows the user selects. Loading enriches each EOS row with supplier data found by entry
 * number, works out a concept key from the account code, gives the row a line counter that is
 * unique per date, epigraph and concept key, and stores the composite key in _Factura. Validation
 * before sending removes from the selection any row that lacks a required asset key or whose line
 * is above 99, together with the other rows of its entry. After a reply, SQL text is added to a
 * shared StringBuilder to record used line numbers in LINEOS and a history entry in HISEOS.
 * Supplier and concept lookups are cached in fields on first use.
 */
using Newtonsoft.Json.Linq;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.ComModel._140.Invoice;
using CallaBex.Batuz.Interfaces;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;
using ConceptoEnum = CallaBex.Batuz.Interfaces.Entities.ConceptoEnum;
using OperacionEnum = CallaBex.Batuz.Interfaces.Entities.OperacionEnum;
using CapituloModelo140Enum = CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum;
using SubcapituloModelo140Enum = CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum;

namespace CallaBex.S50.Modelos._140
{
    public class LibroRecibidasGastosSinFactura : LibroFactucertBase
    {
        #region  Propiedades
        /// <summary>
        /// Runs one query on first access and caches the result in _oDtProveedores. The query
        /// returns, for each account line of the entries (NUMERO) that have at least one EOS record
        /// of TIPO 0, the supplier's CIF, fiscal id type (0 when missing), country letter ('ES'
        /// when missing) and names. It keeps only accounts whose first three characters match a
        /// NIVEL3 code flagged PROVEEDOR and only the company held in wc_empresa. _DatosLoad clears
        /// the cache so the next access runs the query again.
        /// </summary>
        private DataTable _Proveedores
        {
            get
            {
                if (_oDtProveedores == null)
                {
                    _oDtProveedores = new DataTable();

                    DB.SQLExec($@"SELECT a.NUMERO, a.CUENTA, p.CIF, ISNULL(mo.ID_FISCAL, 0 ) as ID_FISCAL, ISNULL(pa.LETRA, 'ES') as LETRA_PAIS, p.NOMBRE, p.NOMBRE2 
                                  FROM {DB.SQLDatabase("GESTION", "ASIENTOS")}  a 
                                  INNER JOIN(SELECT DISTINCT NUMERO FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} a INNER JOIN {DB.SQLDatabase("GESTION", "EOS")} e ON a.asi = e.asi AND e.TIPO = 0) m ON a.NUMERO = m.NUMERO 
                                  INNER JOIN(SELECT CODIGO, CLIENTE, PROVEEDOR FROM {DB.SQLDatabase("GESTION", "NIVEL3")} WHERE PROVEEDOR = 1 ) ni ON SUBSTRING(a.CUENTA, 1, 3) = ni.CODIGO 
                                  INNER JOIN {DB.SQLDatabase("GESTION", "PROVEED")} p ON a.CUENTA = p.CODIGO 
                                  LEFT JOIN {DB.SQLDatabase("GESTION", "MODIDFIS")} mo ON a.CUENTA = mo.CUENTA 
                                  LEFT JOIN {DB.SQLDatabase("COMUNES", "PAISES")} pa ON pa.CODIGO = p.PAIS 
                                  WHERE a.EMPRESA = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))}", ref _oDtProveedores);
                }
                return _oDtProveedores;
            }
        }

        /// <summary>
        /// Backing field for _Proveedores; null means the query has not run yet.
        /// </summary>
        private DataTable _oDtProveedores = null;
        /// <summary>
        /// Only the constructor that takes a model sets this; the parameterless constructor leaves
        /// it null. _GetLinEOS reads _Modelo from it, so it must be set before loading or
        /// recounting.
        /// </summary>
        private ModeloFiscalLibrosFactucertBase _oModeloFiscalCert;
        /// <summary>
        /// Built once from every ConceptoGastos member that has a non-empty DefaultValue, keyed by
        /// that value. GetConcepto matches account-code prefixes against these keys.
        /// </summary>
        private Dictionary<string, ConceptoGastos> _DescripcionesConcepto
        {
            get
            {
                if (_oDescripcionesConcepto == null)
                {
                    _oDescripcionesConcepto = _GetConceptos(Enum.GetValues(typeof(ConceptoGastos)));
                }
                return _oDescripcionesConcepto;
            }
        }

        private Dictionary<string, ConceptoGastos> _oDescripcionesConcepto = null;

        /// <summary>
        /// Keys of the rental, repair and amortization concepts. _ValidarXML rejects selected rows
        /// whose concept key is among these when they have no asset identification key.
        /// </summary>
        private Dictionary<string, ConceptoGastos> _ConceptosConBien
        {
            get
            {
                if (_oConceptosConBien == null)
                {
                    _oConceptosConBien = _GetConceptos(new ConceptoGastos[]
                       {
                           ConceptoGastos.ArrendamientosCanones,
                           ConceptoGastos.ReparacionesConservacion,
                           ConceptoGastos.AmortizacionInmovilizadoIntangible,
                           ConceptoGastos.AmortizacionInmovilizadoMaterial,
                           ConceptoGastos.AmortizacionInversionesInmobiliarias
                       });
                }
                return _oConceptosConBien;
            }
        }

        /// <summary>
        /// Keeps only the enum values for which GetDefaultValue yields a key. Dictionary.Add throws
        /// if two members share the same DefaultValue string, so those strings must be unique.
        /// </summary>
        private Dictionary<string, ConceptoGastos> _GetConceptos(Array toArray)
        {
            string lcValue;
            Dictionary<string, ConceptoGastos> loConceptos = new Dictionary<string, ConceptoGastos>();
            foreach (object enumItem in toArray)
            {
                if (GetDefaultValue((ConceptoGastos?)enumItem, out lcValue))
                {
                    loConceptos.Add(lcValue, (ConceptoGastos)enumItem);
                }
            }

            return loConceptos;
        }

        private Dictionary<string, ConceptoGastos> _oConceptosConBien = null;

        /// <summary>
        /// The company's CIF in model NIF format. Every row gets it as _NIF when XML is built,
        /// ChangeData uses it as the fallback cif, and _CreaGastoSinFactura adds no counterpart
        /// when a row's NIF equals it.
        /// </summary>
        private string _cEnlaceCif;
        #endregion


        /// <summary>
        /// Computes the company CIF but does not set _oModeloFiscalCert.
        /// </summary>
        public LibroRecibidasGastosSinFactura() : base()
        {
            _cEnlaceCif = FUNCTIONS._FormatoStringModelosNIF(EW_GLOBAL._Empresa._CifTC.Trim());
        }

        #region  Constructor

        public LibroRecibidasGastosSinFactura(IModeloFiscalLibros toModeloFiscalLibros) : base(toModeloFiscalLibros)
        {
            _cEnlaceCif = FUNCTIONS._FormatoStringModelosNIF(EW_GLOBAL._Empresa._CifTC.Trim());
            // Keeps a typed reference to the model so _GetLinEOS can filter LINEOS by model.
            _oModeloFiscalCert = (ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros;
        }
        #endregion

        #region  METODOS DATOS
        /// <summary>
        /// After the base update, and only for registrations (Alta), adds one guarded insert per
        /// row that matches the reply. This reserves its line number in LINEOS for that date,
        /// epigraph and concept key, so _GetLinEOS sees it in later loads. The IF NOT EXISTS on ID
        /// stops a repeated send of the same identification from adding a duplicate.
        /// </summary>
        protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref System.Text.StringBuilder tcEstado)
        {
            base._DatosActualizarEstado(toResp, ref tcEstado);
            if (toResp._Envio == TipoEnvioModelos.Alta)
            {
                foreach (DatosIVAFactucert liva in _FilaIdentificadorFactura(toResp, true))
                {
                    // CUENTAIG gets _CuentaEOS, which _PrepareData has already replaced with the
                    // concept key. CUENTA gets _Codigo, the original account. TIPO 0 matches the
                    // filter in _GetLinEOS.
                    tcEstado.Append($@"IF NOT EXISTS(SELECT * FROM {DB.SQLDatabase("FACTUCERT", "LINEOS")}
                                 WHERE ID = {DB.SQLString(liva._IdentificacionFactura)})
                                 INSERT INTO {DB.SQLDatabase("FACTUCERT", "LINEOS")} 
                                  (
                                      ID,
                                      EMPRESA,
                                      EJERCICIO,
                                      MODELO,
                                      FECHA,
                                      CUENTAIG,
                                      CUENTA,
                                      MODIAE,
                                      LINEA,
                                      TIPO 
                                  )  
                                  VALUES 
                                  (
                                      {DB.SQLString(liva._IdentificacionFactura)},
                                      {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))},
                                      {DB.SQLString(liva._Ejercicio)},
                                      {DB.SQLString(_oModeloFiscalLibros._Modelo)},
                                      {DB.SQLString(liva._FechaAsiento)},
                                      {DB.SQLString(liva._CuentaEOS)},
                                      {DB.SQLString(liva._Codigo)},
                                      {DB.SQLString(liva._Epigrafe)},
                                      {DB.SQLString(liva._Linea)},
                                      0
                                  );");
                }
            }
        }

        /// <summary>
        /// Writes a single history row, built from the first row that matches the reply. Nothing is
        /// added when no row matches.
        /// </summary>
        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref System.Text.StringBuilder tcEstado)
        {
            var lcValLineaHis = string.Empty;
            var lValFila = ((DatosIVAFactucert)_FilaIdentificadorFactura(toResp, true).FirstOrDefault());
            if (lValFila != null)
            {
                lcValLineaHis = $@"(SELECT coalesce(MAX(linea), 0) + 1 as linea FROM {DB.SQLDatabase("FACTUCERT", "HISEOS")} WHERE EMPRESA = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))} AND FECHASI = {DB.SQLString(lValFila._FechaAsiento)} AND MODIAE = {DB.SQLString(lValFila._Epigrafe)} AND CUENTA = {DB.SQLString(lValFila._Codigo)} AND EOSLIN = {DB.SQLString(lValFila._Linea)} AND EOSTIPO = 0 )";

                // FACTURA and EOSASI are stored empty. FECHA is the current time. The send type
                // and state are stored as their integer enum values.
                tcEstado.Append($@"                    
                    INSERT INTO {DB.SQLDatabase("FACTUCERT", "HISEOS")}
                    (  
                        MODELO,
                        EMPRESA,
                        EJERCICIO,
                        FECHA,
                        FACTURA,
                        CUENTA,
                        EOSLIN,
                        FECHASI,
                        EOSASI,
                        LINEA,
                        MODTIPENV,
                        MODESTADO,
                        MOTIVO,
                        MODIAE,
                        GUID_ID,
                        EOSTIPO,                            
                        USUARIO,
                        XMLRESP
                    )  
                    VALUES
                    (
                        {DB.SQLString(_ModeloFiscalLibros._Modelo)},
                        {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))},
                        {DB.SQLString(lValFila._Ejercicio)},
                        {DB.SQLString(DateTime.Now)},
                        '',
                        {DB.SQLString(lValFila._Codigo)},
                        {DB.SQLString(lValFila._Linea)}, 
                        {DB.SQLString(lValFila._FechaAsiento)},
                        '',
                        {lcValLineaHis},
                        {DB.SQLString(Convert.ToInt32(toResp._Envio))},
                        {DB.SQLString(Convert.ToInt32(toResp._Estado))},
                        {DB.SQLString(toResp._Error._Descripcion)},
                        {DB.SQLString(lValFila._Epigrafe)},
                        {DB.SQLString(lValFila._Guid_Hist)},
                        0,                            
                        {DB.SQLString(Usuario._This._Nombre)},
                        {DB.SQLString(toResp._Fichero)}
                     );");
            }
        }

        /// <summary>
        /// First runs the base delete for the reply as received. Then, for each matching row, it
        /// overwrites the reply's identification and invoice with those of every other row in the
        /// same entry and runs the base delete again. After this the reply object holds the values
        /// of the last such row.
        /// </summary>
        protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref System.Text.StringBuilder tcEstado)
        {
            base._DatosBorrarEstado(toResp, ref tcEstado);
            foreach (ILibroFila lLibroFila in _FilaIdentificadorFactura(toResp, true))
            {
                foreach (ILibroFila lLibroFilaAsiento in _GetFilasByAsiento(lLibroFila).Where(f => f._IdentificacionFactura != lLibroFila._IdentificacionFactura).ToList())
                {
                    toResp._IdentificacionFactura = lLibroFilaAsiento._IdentificacionFactura;
                    toResp._Factura = lLibroFilaAsiento._Factura;
                    base._DatosBorrarEstado(toResp, ref tcEstado);
                }
            }
        }
        #endregion

        #region  LIBROFACTURACIONFACTURACERT
        protected override void _ConfiguracionLibro()
        {
            base._ConfiguracionLibro();
            // Row state for this ledger is kept in ESTEOS.
            _TablaEstado = "ESTEOS";
        }

        protected override void _DefinicionLiteralesLibro()
        {
            base._DefinicionLiteralesLibro();
            _Titulo = $"Gastos sin factura";
            _Capitulo = $"Capítulo de gastos sin factura";
            _Subcapitulo = $"Gastos sin factura";
        }

        /// <summary>
        /// Adds the EOS list only when there are EOS rows. ChangeData changes that DataTable in
        /// place before it is handed on.
        /// </summary>
        protected override void _AddEOS()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosEOS != null && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosEOS.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.EOS, ChangeData(((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosEOS));
            }
        }

        protected override void _DefinicionColumnasLibro()
        {
            _ColumnaSeleccion();
            _ColumnaEstado();
            _ColumnaTipoEnvio();
            _ColumnaEstadoAEAT();
            _ColumnaIncidencia();
            _ColumnaProximoEnvio();
            _ColumnaFechaOperacion();
            _ColumnaEpigrafe();
            _ColumnaConcepto();
            _ColumnaNumeroAsiento();
            _ColumnaImporte();
        }

        protected override void _DescripcionesFila()
        {
            _DescripcionRechazadasFueraPlazo();
            _DescripcionAceptadasConErrores();
            _DescripcionAceptadas();
        }

        protected override void _DefinicionBotones()
        {
            _BotonAsiento();
        }


        /// <summary>
        /// A single history table is registered; _GetHistorial reads only the first entry of
        /// _lstTablasHistorial.
        /// </summary>
        protected override void _DefinicionTablasHistorial()
        {
            _AddTablaHistorial(new LibroTabla()
            {
                _BD = "FACTUCERT",
                _Tabla = "HISEOS"
            });
        }

        #endregion

        #region  METODOS LOAD        
        /// <summary>
        /// Merges current and deleted EOS records, keeping only those of type 0 with a blank
        /// invoice that pass _FiltrarRegistros. One LINEOS table is loaded and shared by all rows,
        /// and _GetContador adds a row to it for each number it hands out, so numbers given during
        /// this load do not collide. Always returns true.
        /// </summary>
        protected override bool _DatosLoad()
        {
            List<IDatosIVA> lFacturas = new List<IDatosIVA>();
            // Clears the supplier cache so ChangeData works from fresh supplier data.
            _oDtProveedores = null;

            if (_EOS != null && _EOS.Count() > 0)
            {
                // When _EOS is empty, lFacturas stays an empty list, so the AddRange below still
                // works on deleted records alone.
                lFacturas = _EOS.Where(iva => iva._Tipo == 0
                                           && string.IsNullOrWhiteSpace(iva._Factura)
                                           && _FiltrarRegistros(iva)).ToList();
            }

            if (_BajasEOS != null && _BajasEOS.Count() > 0)
            {
                lFacturas.AddRange(_BajasEOS.Where(iva => iva._Tipo == 0 && string.IsNullOrWhiteSpace(iva._Factura) && _FiltrarRegistros(iva)).ToList());
            }

            if (lFacturas != null && lFacturas.Count() > 0)
            {
                DataTable lDtDatosLinGastos = _GetLinEOS();

                lFacturas.ForEach(x => _PrepareData(x, lDtDatosLinGastos));

                // Sorting by _Concepto depends on _PrepareData having filled in the description,
                // so preparation must come first.
                lFacturas = lFacturas.OrderBy(e => e._FechaOperacion)
                                    .ThenBy(e => e._Asiento)
                                    .ThenBy(e => ((DatosIVAFactucert)e)._Concepto)
                                    .ThenBy(e => ((DatosIVAFactucert)e)._Linea).ToList();
                lFacturas.ForEach(iva => _Filas.Add(iva));

                lFacturas.Clear();
                lFacturas = null;
            }

            return true;
        }
        #endregion

        #region  FILAS_XML
        protected override Object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            // Registration header for chapter Item2, subchapter GastosSinFactura, with the
            // operation type taken from the requested ledger operation.
            Gastos_SinfacturaCom loGastosSinFactura = new Gastos_SinfacturaCom();
            OperacionEnum leOperacion = _TipoOperacion(toTipoOperacionLibro);
            loGastosSinFactura.Cabecera = _ToXML._DatosCabecera140(_ModeloLibroXML, CapituloModelo140Enum.Item2, SubcapituloModelo140Enum.GastosSinFactura, leOperacion, tnEjercicio);
            return loGastosSinFactura;
        }

        /// <summary>
        /// Adds one expense per given row when the target is a registration container. Each expense
        /// is built from the row's NIF value before the assignment below changes it.
        /// </summary>
        protected override bool _DatosXMLFilasAltas(ref object toXmlGastosSinFactura, List<ILibroFila> toFilas)
        {
            if (toXmlGastosSinFactura is IGastos_SinfacturaCom)
            {
                var loFacturasRecibidas = (IGastos_SinfacturaCom)toXmlGastosSinFactura;
                toFilas.ForEach(f => loFacturasRecibidas.AddGastos(_CreaGastoSinFactura(f as DatosIVAFactucert)));
            }
            // Sets the company CIF as _NIF on every row in the ledger, not only the rows in
            // toFilas.
            _Filas.ToList().ForEach(f => f._NIF = _cEnlaceCif);
            return true;
        }

        protected override Object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            // Annulation header with the same chapter and subchapter as registrations.
            Gastos_Sinfactura_AnulCom loGastosSinFactura = new Gastos_Sinfactura_AnulCom();
            OperacionEnum leOperacion = _TipoOperacion(toTipoOperacionLibro);
            loGastosSinFactura.Cabecera = _ToXML._DatosCabecera140(_ModeloLibroXML, CapituloModelo140Enum.Item2, SubcapituloModelo140Enum.GastosSinFactura, leOperacion, tnEjercicio);
            return loGastosSinFactura;
        }

        /// <summary>
        /// Same flow as registrations, but each row becomes an annulation identified only by
        /// concept, epigraph, date and line.
        /// </summary>
        protected override bool _DatosXMLFilasBajas(ref object toXmlGastosSinFactura, List<ILibroFila> toFilas)
        {
            if (toXmlGastosSinFactura is IGastos_Sinfactura_AnulCom)
            {
                var loFacturasRecibidas = (IGastos_Sinfactura_AnulCom)toXmlGastosSinFactura;
                toFilas.ForEach(f => loFacturasRecibidas.AddGastos(_CreaAnulacionGastoSinFactura(f as DatosIVAFactucert)));
            }
            _Filas.ToList().ForEach(f => f._NIF = _cEnlaceCif);

            return true;
        }
        #endregion

        #region  VALIDACIONES NEGOCIO

        protected override bool _DatosSave(IDatosIVA tcDatos, ref System.Text.StringBuilder tcSave)
        {
            return base._DatosSave(tcDatos, ref tcSave);
        }

        /// <summary>
        /// Reads the first registered history table, filtered by company, exercise, model, account,
        /// entry date, epigraph and type 0. It returns an empty table when no history table is
        /// registered or no rows are found.
        /// </summary>
        public override DataTable _GetHistorial(IDatosIVA toFila)
        {
            DataTable ltHistorial = new DataTable();

            System.Text.StringBuilder lcSql = new System.Text.StringBuilder();

            if (_lstTablasHistorial != null && _lstTablasHistorial.Count > 0)
            {
                lcSql.Append($@"
                        SELECT {DB.SQLAlltrim("cuenta")} as cuenta, fecha, modtipenv as tipoenvio, modestado as estado, ' ' as tipoenvdesc, ' ' as estadodesc, xmlresp as fichero
                        FROM {DB.SQLDatabase(_lstTablasHistorial[0]._BD, _lstTablasHistorial[0]._Tabla)}                            
                        WHERE empresa = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))} 
                            and ejercicio = {DB.SQLString(toFila._Ejercicio)}
                            and modelo = {DB.SQLString(_ModeloFiscalLibros._Modelo)}                        
                            and cuenta = {DB.SQLString(toFila._Codigo)}                          
                            and fechasi = {DB.SQLString(toFila._FechaAsiento)}
                            and modiae = {DB.SQLString(((DatosIVAFactucert)toFila)._Epigrafe)}                                                        
                            and eostipo = 0
                        ");

                DB.SQLExec(lcSql.ToString(), ref ltHistorial);
                if (ltHistorial != null && ltHistorial.Rows.Count > 0)
                {
                    // The descending sort only sets the order in which rows pass through
                    // _ConvertirEnumerablesHistorial; the returned table keeps the row order of
                    // the query.
                    ltHistorial.AsEnumerable().OrderByDescending(l => l.Field<DateTime>("fecha")).ToList().
                    ForEach(l =>
                    {
                        _ConvertirEnumerablesHistorial(l);
                    });
                    ltHistorial.Columns["cuenta"].Caption = "Cuenta";
                    ltHistorial.Columns["fecha"].Caption = "Fecha";
                    ltHistorial.Columns["tipoenvdesc"].Caption = "Tipo envío";
                    ltHistorial.Columns["estadodesc"].Caption = "Estado";
                    ltHistorial.Columns["fichero"].Caption = "Respuesta";
                    // The numeric type and state columns are removed once every row has been
                    // converted, so only the captioned columns remain.
                    ltHistorial.Columns.Remove("tipoenvio");
                    ltHistorial.Columns.Remove("estado");
                }
            }
            return ltHistorial;
        }


        /// <summary>
        /// A change to the selection on one row is copied to every row of the same entry, so an
        /// entry is always selected or cleared as a whole.
        /// </summary>
        public override void _OnCellValueChangedCopiarValores(ILibroColumnaDef toColumn, ILibroFila toLibroFila)
        {
            if (toColumn._Propiedad == CamposModelos.Seleccion)
            {
                _GetFilasByAsiento(toLibroFila).ForEach(f => f._Seleccion = toLibroFila._Seleccion);
            }
        }

        /// <summary>
        /// Returns the rows sharing the given row's entry number, including that row itself. It
        /// returns an empty list for a null row or an entry number of zero or less.
        /// </summary>
        private List<ILibroFila> _GetFilasByAsiento(ILibroFila toLibroFila)
        {
            if (toLibroFila == null || toLibroFila._Asiento <= 0)
            {
                return new List<ILibroFila>();
            }
            else
            {
                return _Filas.AsEnumerable().Where(f => f._Asiento == toLibroFila._Asiento).ToList();
            }
        }


        /// <summary>
        /// Collects the licence and annulation responses, recomputes line counters, and then runs
        /// two checks on the selected rows. Each check adds one error response per failing row and
        /// clears the selection of that row and its entry. The second check runs on the selection
        /// left by the first, so a row the first check removed is not reported twice.
        /// </summary>
        public override List<IRespuestaFactura> _ValidarXML()
        {
            List<DatosIVAFactucert> lFilas;
            List<IRespuestaFactura> lRespuestas = new List<IRespuestaFactura>();
            List<IRespuestaFactura> lRespuestasBajas = new List<IRespuestaFactura>();
            lRespuestas = _ValidarLicencia(this);
            lRespuestasBajas = _ValidarEnvioBaja();
            if (lRespuestasBajas.Count > 0)
            {
                lRespuestas.AddRange(lRespuestasBajas);
            }

            // Must run before the checks, because the line limit below reads the recomputed
            // _Linea.
            _RecalcularContadores();

            lFilas = _Filas.Where(f => f._Seleccion).Select(f => (DatosIVAFactucert)f).ToList();
            // Once prepared, _CuentaEOS holds the concept key, so it can be compared directly with
            // the keys of _ConceptosConBien.
            lFilas = lFilas.Where(loFila => _ConceptosConBien.Keys.Contains(loFila._CuentaEOS) && string.IsNullOrEmpty(loFila._ClaveIdBiePartinve)).ToList();

            lRespuestas.AddRange(_CreateRespuestas(lFilas, $@"Existen líneas de gastos sin factura de alquileres, reparaciones o amortización que no tienen informada la clave identificación del bien. Debe informar el dato en gestión de asientos para estos gastos antes de realizar el envío."));

            lFilas = _Filas.Where(f => f._Seleccion && ((DatosIVAFactucert)f)._Linea > 99).Select(f => (DatosIVAFactucert)f).ToList();
            lRespuestas.AddRange(_CreateRespuestas(lFilas, $@"Se ha superado el número máximo de gastos (excede el permitido de línea) en envíos a la Administración. Póngase en contacto con la Diputación"));
            
            
            return lRespuestas;
        }

        /// <summary>
        /// Builds one error response per row, using the row's composite key as the invoice and the
        /// company CIF as the account.
        /// </summary>
        private IEnumerable<IRespuestaFactura> _CreateRespuestas(List<DatosIVAFactucert> loFilas, string tcError)
        {
            List<IRespuestaFactura> lRespuestas = new List<IRespuestaFactura>();
            foreach (DatosIVAFactucert lfRow in loFilas)
            {
                RespuestaFacturaBase lRespuesta = new RespuestaFacturaBase()
                {
                    _Libro = this,
                    _FechaExpedicion = Convert.ToDateTime(lfRow._FechaOperacion),
                    _Factura = lfRow._Factura,
                    _Cuenta = _cEnlaceCif
                };
                lRespuesta._Error._Descripcion = tcError;
                // Clearing the other rows of the entry keeps the whole-entry selection rule of
                // _OnCellValueChangedCopiarValores.
                _GetFilasByAsiento(lfRow).ForEach(f => f._Seleccion = false);
                lfRow._Seleccion = false;
                lRespuestas.Add(lRespuesta);
            }
            return lRespuestas;
        }
        #endregion

        #region  DESCARGA

        public override bool _DescargarDatos()
        {
            bool descargado = false;

            descargado = base._DescargarDatos();
            return descargado;
        }
        #endregion
        #region  Funciones

        private void _PrepareData(ILibroFila toFila, DataTable toContLinea)
        {
            if (toFila is DatosIVAFactucert)
            {
                string lcConcepto;
                DatosIVAFactucert loRow = (DatosIVAFactucert)toFila;
                loRow._Codigo = loRow._CuentaEOS;
                // When no concept matches, the key is an empty string and is used as such in the
                // counter lookup and in _Factura.
                GetDefaultValue(GetConcepto(loRow._Codigo), out lcConcepto);
                loRow._Orden = loRow._Linea;
                if (loRow._Linea == 0)
                {
                    loRow._Linea = _GetContador(toContLinea, Convert.ToDateTime(toFila._FechaAsiento), lcConcepto, loRow._Epigrafe);
                }
                loRow._Concepto = DescripcionConcepto(loRow._Codigo);
                loRow._CuentaEOS = lcConcepto;
                loRow._Factura = $"{_ToXML._Fecha(Convert.ToDateTime(toFila._FechaAsiento))}.{loRow._Epigrafe}.{lcConcepto}.{loRow._Linea}";
            }
        }

        /// <summary>
        /// Selected rows go back to their saved line (_Orden), which drops any number handed out at
        /// load time. Any row left at 0 then gets a new number from a freshly read LINEOS table,
        /// and its _Factura is rebuilt. Here _CuentaEOS already holds the concept key, so it is
        /// passed straight to _GetContador.
        /// </summary>
        private void _RecalcularContadores()
        {
            DataTable lDtDatosLinGastos = new DataTable();

            _Filas.Where(f => f._Seleccion).ToList().ForEach(f => ((DatosIVAFactucert)f)._Linea = f._Orden);
            List<DatosIVAFactucert> lSinLinea = _Filas.Where(f => ((DatosIVAFactucert)f)._Linea == 0).Select(f => (DatosIVAFactucert)f).ToList();
            if (lSinLinea.Count > 0)
            {
                lDtDatosLinGastos = _GetLinEOS();
                foreach (DatosIVAFactucert lRow in lSinLinea)
                {
                    lRow._Linea = _GetContador(lDtDatosLinGastos, Convert.ToDateTime(lRow._FechaAsiento), lRow._CuentaEOS, lRow._Epigrafe);
                    lRow._Factura = $"{_ToXML._Fecha(Convert.ToDateTime(lRow._FechaAsiento))}.{lRow._Epigrafe}.{lRow._CuentaEOS}.{lRow._Linea}";
                }
            }
        }

        /// <summary>
        /// Returns the line numbers already used in LINEOS for the current exercise, company and
        /// model with TIPO 0.
        /// </summary>
        private DataTable _GetLinEOS()
        {
            DataTable dt = new DataTable();
            DB.SQLExec($@"SELECT MODIAE, FECHA, CUENTAIG, LINEA FROM {DB.SQLDatabase("FACTUCERT", "LINEOS")} WHERE EJERCICIO = {DB.SQLString(DB.Ejercicio_EW)} AND EMPRESA = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))} AND MODELO = {DB.SQLString(_oModeloFiscalCert._Modelo)} AND TIPO = 0 ORDER BY MODIAE, FECHA, CUENTAIG ", ref dt);
            return dt;
        }

        /// <param name="toContLinea">Tabla de claves ya utlizadas de gasto sin factura</param>
        /// <param name="toDate">Fecha de la clave de gasto</param>
        /// <param name="tcKeyConcepto">Concepto de la clave de gasto</param>
        /// <param name="tcEpigrafe">Epígrafe de la clave de gasto</param>
        private int _GetContador(DataTable toContLinea, DateTime toDate, string tcKeyConcepto, string tcEpigrafe)
        {
            // Starts at 1 and counts up to the first number not yet in the table for the same
            // date, trimmed concept key and trimmed epigraph. It then adds that number to the
            // table so later calls with the same table skip it. Gaps are filled first: with 1 and
            // 3 used it returns 2, and the next call returns 4. Dates must match exactly,
            // including the time part.
            int lnCont = 1;
            DataRow loRow = null;
            while (loRow == null)
            {
                if (toContLinea.AsEnumerable().Where(loContRow => Convert.ToDateTime(loContRow["FECHA"]) == toDate
                                                               && Convert.ToString(loContRow["CUENTAIG"]).Trim() == tcKeyConcepto
                                                               && Convert.ToString(loContRow["MODIAE"]).Trim() == tcEpigrafe
                                                               && Convert.ToInt32(loContRow["LINEA"]) == lnCont).FirstOrDefault() == null)
                {
                    loRow = toContLinea.NewRow();
                    loRow["FECHA"] = toDate;
                    loRow["CUENTAIG"] = tcKeyConcepto;
                    loRow["MODIAE"] = tcEpigrafe;
                    loRow["LINEA"] = lnCont;
                    toContLinea.Rows.Add(loRow);
                }
                else
                {
                    lnCont += 1;
                }
            }
            return lnCont;
        }

        /// <summary>
        /// Adds any missing target columns and then fills each row. It changes and returns the same
        /// DataTable it is given.
        /// </summary>
        private DataTable ChangeData(DataTable toDatosEOS)
        {
            if (!toDatosEOS.Columns.Contains("bimpo"))
            {
                toDatosEOS.Columns.Add("bimpo", typeof(decimal));
            }
            if (!toDatosEOS.Columns.Contains("letra_pais"))
            {
                toDatosEOS.Columns.Add("letra_pais", typeof(string));
            }
            if (!toDatosEOS.Columns.Contains("cif"))
            {
                toDatosEOS.Columns.Add("cif", typeof(string));
            }
            if (!toDatosEOS.Columns.Contains("idfiscal"))
            {
                toDatosEOS.Columns.Add("idfiscal", typeof(int));
            }
            if (!toDatosEOS.Columns.Contains("nombre"))
            {
                toDatosEOS.Columns.Add("nombre", typeof(string));
            }
            if (!toDatosEOS.Columns.Contains("nombre2"))
            {
                toDatosEOS.Columns.Add("nombre2", typeof(string));
            }

            toDatosEOS.AsEnumerable().ToList().ForEach(f => ChangeData(f));
            return toDatosEOS;
        }


        /// <summary>
        /// Copies baseimpde to bimpo, lineaeos to linea and the trimmed eos_claveidbie to
        /// claveidbie_partinve, so these source columns must exist. Supplier data comes from the
        /// first supplier row whose NUMERO equals the row's entry number.
        /// </summary>
        private void ChangeData(DataRow toRow)
        {
            toRow["bimpo"] = toRow["baseimpde"];
            toRow["linea"] = toRow["lineaeos"];
            toRow["claveidbie_partinve"] = Convert.ToString(toRow["eos_claveidbie"]).Trim();

            DataRow loRow = _Proveedores.AsEnumerable().Where(loProvRow => Convert.ToInt32(loProvRow["NUMERO"]) == Convert.ToInt32(toRow["asiento"])).FirstOrDefault();
            if (loRow != null)
            {                
                toRow["letra_pais"] = loRow["letra_pais"];
                toRow["cif"] = FUNCTIONS._FormatoStringModelosNIF(Convert.ToString(loRow["cif"]));
                toRow["idfiscal"] = loRow["id_fiscal"];
                toRow["nombre"] = loRow["nombre"];
                toRow["nombre2"] = loRow["nombre2"];
            }
            else
            {
                // Without a supplier, cif is set to the company's own CIF, the value
                // _CreaGastoSinFactura compares against when deciding whether to add a
                // counterpart.
                toRow["cif"] = _cEnlaceCif;
            }
        }


        /// <summary>
        /// Returns the enum description of the matched concept, or an empty string when no prefix
        /// matches.
        /// </summary>
        private string DescripcionConcepto(string tcCodigo)
        {
            ConceptoGastos? leConcepto = GetConcepto(tcCodigo);

            if (!(leConcepto is ConceptoGastos))
            {
                return string.Empty;
            }
            return ((ConceptoGastos)leConcepto).__GetDescription();
        }

        /// <summary>
        /// Obtener el valor por defecto que se le ha asignado al enumerado
        /// </summary>
        private bool GetDefaultValue(ConceptoGastos? toConcepto, out string lcKey)
        {
            // Returns true only when the concept is not null and has a DefaultValue whose string
            // form is not empty. Otherwise the key is an empty string.
            DefaultValueAttribute lDefaultValue = null;
            lDefaultValue = toConcepto is ConceptoGastos ? ((ConceptoGastos)toConcepto).__GetAttribute<DefaultValueAttribute>() : null;
            lcKey = (lDefaultValue != null && !string.IsNullOrEmpty(Convert.ToString(lDefaultValue.Value)) ? Convert.ToString(lDefaultValue.Value) : string.Empty);

            return !string.IsNullOrEmpty(lcKey);
        }
        /// <summary>
        /// Tries prefixes of length 2, 3 and 5 in that order, and the first hit wins, so a
        /// 2-character key hides any longer key with the same start. For example, "6210" tries "62"
        /// and then "621", and skips 5 because the code is too short.
        /// </summary>
        private ConceptoGastos? GetConcepto(string tcCodigo)
        {
            return GetConcepto(tcCodigo, new List<int>() { 2, 3, 5 });
        }
        private ConceptoGastos? GetConcepto(string tcCodigo, List<int> toLongitudes)
        {
            string lcKey;

            foreach (int lnLong in toLongitudes)
            {
                if (tcCodigo.Length >= lnLong)
                {
                    lcKey = tcCodigo.Substring(0, lnLong);

                    if (_DescripcionesConcepto.ContainsKey(lcKey))
                    {
                        return _DescripcionesConcepto[lcKey];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Converts the matched concept through its integer value. When nothing matches,
        /// Convert.ToInt32(null) gives 0, so the result is the ConceptoEnum value 0.
        /// </summary>
        private ConceptoEnum _GetConceptoBatuz(string tcCodigo)
        {
            return (ConceptoEnum)Convert.ToInt32(GetConcepto(tcCodigo));
        }

        /// <summary>
        /// Returns null for a null row. Otherwise it builds the expense from the entry date,
        /// epigraph, concept, amount, asset key and line, with the collections-and-payments
        /// criterion fixed to S.
        /// </summary>
        private IGastoSinFacturaCom _CreaGastoSinFactura(DatosIVAFactucert toFila)
        {
            IGastoSinFacturaCom lGastoSinFactura = null;
            if (toFila != null)
            {
                lGastoSinFactura = new GastoSinFacturaCom()
                {
                    FechaOperacion = _ToXML._Fecha(Convert.ToDateTime(toFila._FechaAsiento)),
                    Renta = new RentaGastosLineaCom()
                    {
                        Epigrafe = toFila._Epigrafe,
                        Concepto = _GetConceptoBatuz(toFila._Codigo),
                        ImporteGastoIRPF = _ToXML._Importe(toFila._Importe),
                        ReferenciaBien = toFila._ClaveIdBiePartinve,
                        CriterioCobrosYPagos = SiNoEnum.S,
                        Linea = toFila._Linea
                    }
                };
                // A counterpart is added only when the NIF is not blank and differs from the
                // company CIF.
                if (!string.IsNullOrEmpty(toFila._NIF.Trim()) && toFila._NIF != _cEnlaceCif)
                {
                    var lContrapartes = new DocumentoPersonaCom()
                    {
                        ApellidosNombreRazonSocial = toFila._NombreRazonSocial,
                    };

                    // NIF and NIFIVA go into Item_NIF. Any other type goes into IDOtro, with the
                    // country from the row's letter and the id type from the enum's integer value.
                    switch (toFila._TipoIdentificacion)
                    {
                        case TipoIdentificacionFiscal.NIF:
                        case TipoIdentificacionFiscal.NIFIVA:
                            lContrapartes.Item_NIF = FUNCTIONS.NormalizarCaracteresNif(toFila._NIF);
                            break;

                        default:
                            lContrapartes.Item_IDOtro = new IDOtroCom()
                            {
                                CodigoPais = _Country(toFila._LetraPais),
                                CodigoPaisSpecified = true,
                                IDType = _TipoDocumentoIdentificativo(Convert.ToInt32(toFila._TipoIdentificacion)),
                                ID = FUNCTIONS.NormalizarCaracteresNif(toFila._NIF)
                            };
                            break;
                    }
                    lGastoSinFactura.ContraparteDeclaradaProveedora = lContrapartes;
                }
            }
            return lGastoSinFactura;
        }
        /// <summary>
        /// Identifies the expense by the same concept, epigraph, date and line used at
        /// registration, so those values must not change between the two sends.
        /// </summary>
        private IAnulacionGastoSinFacturaCom _CreaAnulacionGastoSinFactura(DatosIVAFactucert toFila)
        {
            IAnulacionGastoSinFacturaCom lGastoSinFactura = null;
            if (toFila != null)
            {
                lGastoSinFactura = new AnulacionGastoSinFacturaCom()
                {
                    IDGasto = new IDGastoSinFacturaCom()
                    {
                        Concepto = _GetConceptoBatuz(toFila._Codigo),
                        Epigrafe = toFila._Epigrafe,
                        FechaOperacion = _ToXML._Fecha(Convert.ToDateTime(toFila._FechaAsiento)),
                        Linea = toFila._Linea
                    }
                };
            }
            return lGastoSinFactura;
        }
        #endregion
    }
}
