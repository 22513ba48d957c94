/*
 * Turns rows of the capital-goods book into registration and annulment XML payloads and writes the
 * SQL that records each reply's state and history. Most shared work goes to a LibroFactucertBase
 * helper, which is created on first use and cached until _DescargarDatos drops it. For each send,
 * a header method creates the XML container and the matching rows method fills it. After a reply,
 * the state, delete and history methods only append T-SQL text to the StringBuilder they receive.
 * _AddBienesInversion merges annulled assets into the registered ones before the list is loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using brinoria.db;
using CallaBex.Batuz.Entities.ComModel._240.Invoice;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using CallaBex.Batuz.Entities.ComModel._240.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using brinoria.functions;
using brinoria.@global;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;


namespace CallaBex.S50.Modelos._240
{
  public class LibroBienesInversion : CallaBex.S50.Modelos.LibroBienesInversion
  {
    #region LibroFilas

    /// <summary>
    /// Clase gestora de libros factucert
    /// </summary>
    private LibroFactucertBase loLibroFactuCert = null;
    /// <summary>
    /// Creates the helper on first access with state table "ESTPARTIN" and custom colouring, then
    /// returns the same instance until _DescargarDatos nulls the field. The state and delete
    /// methods skip their work when the helper's _TablaEstado is empty, so changing that setting
    /// disables them.
    /// </summary>
    protected LibroFactucertBase _oLibroFactuCert
    {
      get
      {
        if (loLibroFactuCert == null)
        {
          loLibroFactuCert = new LibroFactucertBase(this)
          {
            _TablaEstado = "ESTPARTIN",
            _ColorPersonalizado = true
          };                    
        }
        return loLibroFactuCert;
      }
    }

    /// <summary>
    /// Propiedad de autorizaciones factucert
    /// </summary>
    protected override DataTable _dtAutorizaciones
    {
      get
      {
        // Reading this property creates the helper if it does not exist yet, so the authorizations
        // come from whichever helper instance is current.
        return _oLibroFactuCert._dtAutorizacionesFactucert;
      }
    }
    #endregion

    #region Variable
    /// <summary>
    /// Assigned only by the constructor that takes a model; _AddBienesInversion reads the
    /// annulled-asset data from it.
    /// </summary>
    private ModeloFiscalLibrosFactucertBase _oModeloFiscalCert = null;
    #endregion
    #region Constructor
    public LibroBienesInversion() : base()
    {
    }


    public LibroBienesInversion(CallaBex.S50.Modelos.Interficies.IModeloFiscalLibros toModeloFiscalLibros)
      : base(toModeloFiscalLibros)
    {
      // The model the base holds after its constructor runs is cast directly, so a model that is
      // not a ModeloFiscalLibrosFactucertBase makes construction throw InvalidCastException.
      _oModeloFiscalCert = (ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros;
    }

    #endregion

    #region Añadir fila

    /// <summary>
    /// An empty hook called by _AddBienesInversion after the merge and before _AddLista; a subclass
    /// can replace or edit the merged table through the ref parameter.
    /// </summary>
    protected virtual void _RevisarCamposBeforeAddLista(ref DataTable tdtDatos)
    {
    }

    #endregion

    #region Definición del libro

    protected override void _AddBoton(ILibroBoton toBoton)
    {
      // Buttons are registered through the helper instead of the base book.
      _oLibroFactuCert._AddBotonFactuCert(toBoton);
    }

    protected override void _DefinicionTablasHistorial()
    {
      // _GetHistorial always reads entry 0 of _lstTablasHistorial, so this HISANUAL table must be
      // the first one registered.
      _AddTablaHistorial(new LibroTabla() { _BD = "FACTUCERT", _Tabla = "HISANUAL" });
    }

    protected internal virtual void _AsignarProximoEnvio(DatosIVAFactucert toFila)
    {
      // For a _SIITeSig value of 3, the next send is that same number cast to TipoEnvioModelos.
      // Any other value uses the base rule.
      if (toFila._SIITeSig == 3)
      {
        toFila._ProximoEnvio = (TipoEnvioModelos)toFila._SIITeSig;
        return;
      }

      base._AsignarProximoEnvio(toFila);
    }

    protected override void _DefinicionLiteralesLibro()
    {
      _Titulo = "Bienes inversión";
      _Capitulo = "Capítulo de bienes de inversión";
      _Subcapitulo = "Capítulo de bienes de inversión";
    }

    #endregion

    #region Generación de cabecera
    /// <summary>
    /// Rellena la cabecera del fichero XML de altas del Libro
    /// </summary>
    protected override object _DatosXMLCabeceraAltas(CallaBex.S50.Modelos.enumerados.TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
    {
      // Returned as a plain object; _DatosXMLFilasAltas later accepts it only if it is an
      // IBienesCom.
      object loCapituloBienes = new BienesCom();

      // The helper maps the book's operation type to the XML OperacionEnum placed in the header.
      OperacionEnum loTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

      ((IBienesCom)loCapituloBienes).Cabecera = _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML, CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum.LibroBienesInversion, null, loTipoOperacion, tnEjercicio);

      return loCapituloBienes;
    }
    #endregion

    #region Generar líneas en fichero XML
    protected override bool _DatosXMLFilasAltas(ref object toDatosBienesInversion, List<CallaBex.S50.Modelos.Interficies.ILibroFila> tstFilas)
    {
      // A container of another type, such as the Bienes_AnulCom from the annulment header, makes
      // the method return false without adding any rows.
      if (!(toDatosBienesInversion is IBienesCom))
      {
        return false;
      }

      IBienesCom oBienesCom = (IBienesCom)toDatosBienesInversion;

      IBienInversionCom[] lstBienInversionCom = null;

      int lnContador = tstFilas.Count;
      int lnTotalCount = 0;

      // The array has exactly one slot per row and lnTotalCount fills the slots in list order, so
      // no entry stays null. An empty list produces an empty array and the method still returns
      // true.
      lstBienInversionCom = new BienInversionCom[lnContador];
      foreach (ILibroFila lrFila in tstFilas)
      {
        // Each row is cast to IDatosIVA to read the successor-entity fields, so every row must
        // implement both interfaces.
        IDatosIVA loDatosIVA = (IDatosIVA)lrFila;
        IBienInversionCom loBienInversionCom = new BienInversionCom();
        loBienInversionCom.IdentificacionBien = lrFila._IdentificacionBien.Trim();
        loBienInversionCom.FechaInicioUtilizacion = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(lrFila._FechaInicio));
        loBienInversionCom.ProrrataAnualDefinitiva = Convert.ToInt32(lrFila._ProrrataAnualDefinitiva);

        // A zero regularization is left out of the XML; any other amount is formatted with 2
        // decimals by the helper.
        if (lrFila._RegularizacionAnualDeduccion != 0)
        {
          loBienInversionCom.RegularizacionAnualDeduccion = _oLibroFactuCert._ToXML._Importe(lrFila._RegularizacionAnualDeduccion, 2);
        }

        // The delivery block is built only when a delivery invoice id is present. _FacturaVenta
        // returns the invoice number and passes the series back through the out parameter.
        if (!String.IsNullOrWhiteSpace(lrFila._IdentificacionEntrega))
        {
          string lcIdentificacionEntrega, lcSerieEntrega;
          lcIdentificacionEntrega = _oLibroFactuCert._ToXML._FacturaVenta(lrFila._IdentificacionEntrega, out lcSerieEntrega);


          loBienInversionCom.EntregaBienesInversionPeriodoRegularizacion = new EntregaBienesInversionPeriodoRegularizacionCom()
          {
            FacturaEntrega = new IDFacturaCom()
            {
              SerieFactura = lcSerieEntrega,
              NumFactura = lcIdentificacionEntrega,
              FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(lrFila._FechaEntregaBien))
            },
            RegularizacionDeduccionEfectuada = _oLibroFactuCert._ToXML._Importe(lrFila._RegularizacionDeduccionEfectuada, 2)
          };
        }

        // The extra-information block is created when an authorization or either successor field
        // is non-blank. ReferenciaExterna is always an empty string. When only successor data is
        // present, the authorization is still trimmed and sent as it is.
        if (!String.IsNullOrWhiteSpace(lrFila._Autorizacion) || !String.IsNullOrWhiteSpace(loDatosIVA._SIIRazSuc) || !String.IsNullOrWhiteSpace(loDatosIVA._SIINifSuc))
        {
          loBienInversionCom.OtraInformacionTrascendenciaTributaria = new OtraInfTrascendenciaTributariaCom()
          {
            NumRegistroAcuerdoFacturacion = lrFila._Autorizacion.Trim(),
            ReferenciaExterna = ""
          };

          // The successor entity is added only when its name or NIF is non-blank. The NIF is
          // trimmed and then normalized by FUNCTIONS.NormalizarCaracteresNif.
          if (!String.IsNullOrWhiteSpace(loDatosIVA._SIIRazSuc) || !String.IsNullOrWhiteSpace(loDatosIVA._SIINifSuc))
          {
            loBienInversionCom.OtraInformacionTrascendenciaTributaria.EntidadSucedida = new EntidadSucedidaCom()
            {
              NombreRazon = loDatosIVA._SIIRazSuc.Trim(),
              NIF = brinoria.functions.FUNCTIONS.NormalizarCaracteresNif(loDatosIVA._SIINifSuc.Trim())
            };
          }
        }

        lstBienInversionCom[lnTotalCount] = loBienInversionCom;
        lnTotalCount++;
      }

      // Replaces the container's asset list with this batch; nothing from an earlier assignment is
      // kept.
      oBienesCom.Bienes = lstBienInversionCom;

      return true;
    }


    #endregion

    #region Generación bajas

    protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
    {
      // Built the same way as the registration header but in the annulment container, with the
      // same chapter value.
      object loCapituloBienesBajas = new Bienes_AnulCom();

      OperacionEnum loTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

      ((IBienes_AnulCom)loCapituloBienesBajas).Cabecera = _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML, CapituloModelo240Enum.LibroBienesInversion, null, loTipoOperacion, tnEjercicio);

      return loCapituloBienesBajas;
    }

    protected override bool _DatosXMLFilasBajas(ref object toDatosBienesInversion, List<CallaBex.S50.Modelos.Interficies.ILibroFila> tlstFilas)
    {
      // Only an annulment container is filled; any other object returns false.
      if (!(toDatosBienesInversion is IBienes_AnulCom))
      {
        return false;
      }

      IBienes_AnulCom oBienesCom = (IBienes_AnulCom)toDatosBienesInversion;
      IAnulacionBienInversionCom[] lstBienAnulCom = null;

      int lnContador = tlstFilas.Count;
      int lnTotalCount = 0;

      lstBienAnulCom = new AnulacionBienInversionCom[lnContador];
      foreach (ILibroFila lrFila in tlstFilas)
      {

        /* Me creo los ids con su fecha fuera del objeto porque no puedo acceder desde la propiedad del objeto a la propiedad de otra prop.  */
        IIDBienInversionCom loIdFacturaDev_Anul = new IDBienInversionCom()
        {
          IdentificacionBien = lrFila._IdentificacionBien.Trim(),
          FechaInicioUtilizacion = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(lrFila._FechaInicio)),
        };

        // An annulment carries only the trimmed asset id and the formatted start date, the same
        // values the registration row sends.
        IAnulacionBienInversionCom roBienAnul = new AnulacionBienInversionCom()
        {
          IDBien = loIdFacturaDev_Anul
        };

        lstBienAnulCom[lnTotalCount] = roBienAnul;
        lnTotalCount++;
      }

      oBienesCom.Bienes = lstBienAnulCom;

      return true;
    }
    #endregion

    #region Actualización de estado
    /// <summary>
    /// For each matching row, appends an IF EXISTS / UPDATE / ELSE INSERT batch on the state table,
    /// keyed by company, model, fiscal year and id. The company comes from the global variable
    /// wc_empresa, and every value passes through DB.SQLString. Nothing is executed here.
    /// </summary>
    protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
    {
      if (String.IsNullOrEmpty(_oLibroFactuCert._TablaEstado))
      {
        return;
      }

      
      // Rows are found through _FilaIdentificadorFactura and cast to DatosIVAFactucert in the
      // loop, so a row of another type throws InvalidCastException.
      List<ILibroFila> loDatos = _FilaIdentificadorFactura(toResp, true);      
      if(loDatos!=null && loDatos.Count>0)
      {
        foreach (DatosIVAFactucert loFila in loDatos)
        {
          // Both the UPDATE and the INSERT take the id from AMORTIZA.PARTINVE, so no row changes
          // when the asset's GUID is missing there. The INSERT also stores the invoice period. The
          // UPDATE leaves the period alone and instead stamps modified with the current time.
          tcEstado.Append(@"
                    IF EXISTS(SELECT * FROM " + DB.SQLDatabase("FACTUCERT", _oLibroFactuCert._TablaEstado) + @" 
                              WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @"                           
                                    and ejercicio = " + DB.SQLString(loFila._Ejercicio) + @" and id = " + DB.SQLString(loFila._IdentificacionFactura) + @")
                    UPDATE " + DB.SQLDatabase("FACTUCERT", _oLibroFactuCert._TablaEstado) + @"
                    SET modestado = " + DB.SQLString((int)toResp._Estado) + @", modtipenv = " + DB.SQLString((int)toResp._Envio) + @", 
                        modautoriz = " + DB.SQLString(loFila._Autorizacion) + @", modiae = " + DB.SQLString(loFila._Epigrafe) + @", modified = " + DB.SQLString(DateTime.Now) + @"
                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @"                                      
                          and ejercicio = " + DB.SQLString(loFila._Ejercicio) + @" and 
                          id IN (
                            Select p.guid_id
                                FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + @" p                                 
                                WHERE p.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and p.GUID_ID = " + DB.SQLString(loFila._IdentificacionFactura) + @")  
                    ELSE
                    INSERT INTO " + DB.SQLDatabase("FACTUCERT", _oLibroFactuCert._TablaEstado) + @"
                    (empresa,modelo,ejercicio,id,modestado,modtipenv,modautoriz,modiae,modperiod)  
                    Select " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + "," + DB.SQLString(_oModeloFiscalLibros._Modelo) + "," + DB.SQLString(loFila._Ejercicio) + @",p2.guid_id,
                        " + DB.SQLString((int)toResp._Estado) + ", " + DB.SQLString((int)toResp._Envio) + ", " + DB.SQLString(loFila._Autorizacion) + ", " + DB.SQLString(loFila._Epigrafe) + ", " + DB.SQLString(loFila._PeriodoFactura) + @"
                    FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + @" p2
                    WHERE p2.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and p2.GUID_ID = " + DB.SQLString(loFila._IdentificacionFactura) + @"
                    ; ");
        }
      }
    }
    #endregion

    #region Actualización adicionales

    protected override void _DatosActualizarAdicionales(IRespuestaFactura toResp, ref StringBuilder tcEstado)
    {
      // Extra post-reply updates are built by the helper.
      _oLibroFactuCert._DatosActualizarAdicionalesFactucer(toResp, ref tcEstado);
    }

    #endregion

    #region Borrado de estado
    
    /// <summary>
    /// Devuelve la ruta donde guardar los ficheros de respuesta de las remesas de los modelos.
    /// </summary>
    protected override string _RutaGeneracionModelo()
    {

      // Joins the helper's XML folder, the trimmed book name ("Libro" when the name is blank) and
      // "respuesta". For example, a book named " Bienes " gives <folder>/Bienes/respuesta.
      return Path.Combine(_oLibroFactuCert._RutaFicheroXML, (String.IsNullOrWhiteSpace(_Libro) ? "Libro" : _Libro.Trim()), "respuesta");
    }

    protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
    {
      if (String.IsNullOrEmpty(_oLibroFactuCert._TablaEstado))
      {
        return;
      }

      // Unlike the state update, rows come from the reply's own book and are matched by comparing
      // the trimmed _IdentificacionFactura with the trimmed reply _Cuenta, so surrounding spaces
      // do not matter.
      List<ILibroFila> loDatos = toResp._Libro._Filas.Where(f => f._IdentificacionFactura.Trim() == toResp._Cuenta.Trim()).ToList();
      if (loDatos!=null && loDatos.Count>0)
      {
        foreach (DatosIVAFactucert loFila in loDatos)
        {
          // Deletes only state rows whose id is the asset's GUID in PARTINVE for the current
          // company.
          tcEstado.Append(@"                   
                        DELETE FROM " + DB.SQLDatabase("FACTUCERT", _oLibroFactuCert._TablaEstado) + @"                    
                        WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @"                                      
                              and ejercicio = " + DB.SQLString(loFila._Ejercicio) + @" and 
                              id IN (
                                Select p.guid_id
                                FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + @" p                                 
                                WHERE p.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and p.GUID_ID = " + DB.SQLString(loFila._IdentificacionFactura) + @")                    
                        ;");
        }
      }
    }
    #endregion

    #region Actualización historial
    /// <summary>
    /// Appends one history INSERT for the first row matching the reply. When no row matches,
    /// nothing is appended.
    /// </summary>
    protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
    {
      String lcLinea = string.Empty;
      // The user recorded in the history is the global wc_usuario with "_NET" added.
      String lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
      String lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
      DatosIVAFactucert loDatos = (DatosIVAFactucert)_FilaIdentificadorFactura(toResp, true).FirstOrDefault();

      if (loDatos != null)
      {
        lcLinea = @" 
                                (select coalesce(max(linea),0)+1 from " + DB.SQLDatabase("FACTUCERT", "HISANUAL") + @" 
                                where 
                                empresa = " + DB.SQLString(lcEmpresa) + @" and
                                periodo = " + DB.SQLString(loDatos._Ejercicio) + @" and
                                modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @" and
                                refbien = " + DB.SQLString(loDatos._ReferenciaPartinve) + @" and
                                cuenta = " + DB.SQLString(loDatos._CuentaPartinve) + ")";


        // The type "BIE" is the value _GetHistorial filters on. motivo stores the reply's error
        // description and xmlresp stores the reply file name.
        tcEstado.Append(@"
                    INSERT INTO " + DB.SQLDatabase("FACTUCERT", "HISANUAL") + @"
                    (modelo, usuario, empresa, tipo, cuenta, claveop, linea, fecha, estado, tipoenv, periodo, motivo, guid_id, refbien, xmlresp)  
                    Values(
                    " + DB.SQLString(_oModeloFiscalLibros._Modelo) + "," + DB.SQLString(lcUsuario) + ", " + DB.SQLString(lcEmpresa) + ", " + DB.SQLString("BIE") + @",                      
                    " + DB.SQLString(loDatos._CuentaPartinve) + ", " + DB.SQLString(loDatos._ClaveOperacion) + @", " + lcLinea + ", " + DB.SQLString(DateTime.Now) + @", 
                    " + DB.SQLString((int)toResp._Estado) + ", " + DB.SQLString((int)toResp._Envio) + ", " + DB.SQLString(loDatos._Ejercicio) + @",
                    " + DB.SQLString(toResp._Error._Descripcion) + ", " + DB.SQLString(loDatos._Guid_Hist) + "," + DB.SQLString(loDatos._ReferenciaPartinve) + @",
                    " + DB.SQLString(toResp._Fichero) + @")
                    ");
      }
      loDatos = null;
    }
    #endregion
    #region Guardar datos

    protected override bool _DatosSave(IDatosIVA toDatos, ref StringBuilder tcSave)
    {
      // Saving is delegated to the helper, which appends its statements to tcSave.
      return _oLibroFactuCert._DatosSaveFactucer(toDatos, ref tcSave);
    }
    #endregion

    #region Data
    /// <summary>
    /// Builds the book list from the registered assets, with annulled assets merged in by account
    /// and asset reference.
    /// </summary>
    protected override void _AddBienesInversion()
    {
      DataTable ldtBajasBienesInversion = new DataTable();
      DataTable ldtBienesInversion = new DataTable();

      // Annulled-asset data is used only when the table exists and has rows; otherwise a new empty
      // table stays in place.
      if (_oModeloFiscalCert._DatosBajasBienesInversion != null && _oModeloFiscalCert._DatosBajasBienesInversion.Rows.Count > 0)
      {
        ldtBajasBienesInversion = _oModeloFiscalCert._DatosBajasBienesInversion;
      }

      ModeloFiscalLibrosBase loModeloFiscalLibros = (ModeloFiscalLibrosBase)_oModeloFiscalLibros;

      // Without registered-asset rows, nothing is added to the list, even if annulled rows exist.
      if (loModeloFiscalLibros._DatosBienesInversion != null && loModeloFiscalLibros._DatosBienesInversion.Rows.Count > 0)
      {
        ldtBienesInversion = loModeloFiscalLibros._DatosBienesInversion;

        if (ldtBajasBienesInversion != null && ldtBajasBienesInversion.Rows.Count > 0)
        {
          // Both tables get the same two-column key, so Merge overwrites a registered row that
          // shares account and reference with an annulled row, and appends annulled rows that have
          // no match.
          ldtBajasBienesInversion.PrimaryKey = new DataColumn[2] { ldtBajasBienesInversion.Columns["cuenta_partinve"], ldtBajasBienesInversion.Columns["referencia_partinve"] };
          ldtBienesInversion.PrimaryKey = new DataColumn[2] { ldtBienesInversion.Columns["cuenta_partinve"], ldtBienesInversion.Columns["referencia_partinve"] };

          ldtBienesInversion.Merge(ldtBajasBienesInversion);
        }

        _RevisarCamposBeforeAddLista(ref ldtBienesInversion);
        // The merged table is loaded as the BienesInversion list.
        _AddLista(InformacionModelos.BienesInversion, ldtBienesInversion);
      }

      ldtBajasBienesInversion._DisposeDatatable();
      ldtBienesInversion._DisposeDatatable();
    }

    protected override bool _DatosLoad()
    {      
      return base._DatosLoad();
    }

    public override bool _DescargarDatos()
    {
      // Building a fresh helper on the next access also restores its "ESTPARTIN" table and colour
      // settings.
      loLibroFactuCert = null;//Se inicializa para que la siguiente vez que se esté en un libro factucert se vuelvan a pedir las autorizaciones

      return base._DescargarDatos();
    }


    public override List<IRespuestaFactura> _ValidarXML()
    {
      List<IRespuestaFactura> loListaResp = new List<IRespuestaFactura>();
      List<IRespuestaFactura> loRespuesta = new List<IRespuestaFactura>();

      // License validation always runs first, and its responses open the returned list.
      loRespuesta = _oLibroFactuCert._ValidarLicencia(this);
      loListaResp = base._ValidarXML();

      if (loListaResp != null && loListaResp.Count > 0)
      {        
        // The base XML validation responses are appended after the license responses, in the order
        // they came.
        loListaResp.AsEnumerable().ToList().ForEach(resp => loRespuesta.Add(resp));
      }
       

      return loRespuesta;
    }


    public override DataTable _GetHistorial(IDatosIVA toFila)
    {
      DataTable ldtDatos = new DataTable();
      StringBuilder lcSql = new StringBuilder();
      // One row per history entry for the asset, newest first. tipoenvdesc and estadodesc start as
      // single-space placeholders, and the raw tipoenvio and estado columns are kept for the
      // per-row conversion.
      lcSql.Append(@"
                    SELECT " + DB.SQLString(toFila._IdentificacionBien) + @" as idbien, fecha, tipoenv as tipoenvio, estado, ' ' as tipoenvdesc, ' ' as estadodesc, xmlresp as fichero
                    FROM " + DB.SQLDatabase(_lstTablasHistorial[0]._BD, _lstTablasHistorial[0]._Tabla) + @"                            
                    WHERE empresa = " + DB.SQLString(toFila._Empresa) + @"  
                        and periodo = " + DB.SQLString(toFila._Ejercicio) + @"
                        and modelo = " + DB.SQLString(_ModeloFiscalLibros._Modelo) + @"
                        and tipo = 'BIE'                            
                        and cuenta = " + DB.SQLString(toFila._CuentaPartinve) + @" 
                        and refbien = " + DB.SQLString(toFila._ReferenciaPartinve) + @" 
                    ORDER BY fecha DESC
                    ");


      // When the query returns no rows, the table comes back without captions and with the raw
      // columns still in it.
      DB.SQLExec(lcSql.ToString(), ref ldtDatos);
      if (ldtDatos != null && ldtDatos.Rows.Count > 0)
      {
        // Each row goes through _ConvertirEnumerablesHistorial while tipoenvio and estado still
        // exist; those two columns are removed only after the captions are set.
        ldtDatos.AsEnumerable().ToList().ForEach(l => _ConvertirEnumerablesHistorial(l));
        ldtDatos.Columns["idbien"].Caption = "Identificación bien";
        ldtDatos.Columns["fecha"].Caption = "Fecha";
        ldtDatos.Columns["tipoenvdesc"].Caption = "Tipo envío";
        ldtDatos.Columns["estadodesc"].Caption = "Estado";
        ldtDatos.Columns["fichero"].Caption = "Respuesta";

        ldtDatos.Columns.Remove("tipoenvio");
        ldtDatos.Columns.Remove("estado");
      }

      return ldtDatos;
    }

    public override bool _EsRojo(IDatosIVA toFila)
    {
      // A _SIIEstado of 3 paints the row red and returns true. Any other value leaves the colour
      // as it was and returns false.
      if (toFila._SIIEstado == 3)
      {
        toFila._Color = Color.Red;
        return true;
      }

      return false;
    }

    public override IDatosIVA _AddDatosIVABase(InformacionModelos teTipoLista, DataRow tdrIVA)
    {
      // Row objects are created by the helper, which determines the concrete row type the other
      // methods later cast to.
      return _oLibroFactuCert._AddDatosIVABase(teTipoLista, tdrIVA);
    }
    #endregion
  }
}
