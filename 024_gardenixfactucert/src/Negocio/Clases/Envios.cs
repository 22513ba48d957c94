/*
 * Keeps a shipment document: a header row in table C_ENVNVER of database FACTUCERT, keyed by
 * company and number, whose detail lines in D_ENVNVER each point to a registration record by GUID.
 * Header values live in the base class's _lisCampos dictionary and are read and written through
 * typed properties. Lines are EnviosDetalle.Linia objects added by _ImportarEnvios from a
 * selection table. On load, EnviosDetalle._Load takes its key from the header's _GuidId and calls
 * back into LoadDetalle, which fills each line's display columns through ICertificationDA. Saving
 * first recomputes the first and last registration dates, and the report providers add header
 * parameters and a bold totals row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;
using System.ComponentModel;

using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.objetos;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.db;
using brinoria.usuario;

using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Visual.Forms;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Negocio.Clases
{
  /// <summary>
  /// The header document. It also serves as the printable document and as both filter and data
  /// provider for the report viewer.
  /// </summary>
  public class Envios : DocumentoBase, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
  {
    #region Variables

    /// <summary>
    /// Every database query goes through this data access object. The default constructor creates a
    /// CertificationDA, and the other constructor accepts any ICertificationDA.
    /// </summary>
    private ICertificationDA _enviosFactuCertDA;
    /// <summary>
    /// These field initializers run once per instance, so the company, year and user stay fixed
    /// after construction even if the global variables change later.
    /// </summary>
    private string wc_empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
    private string wc_any = EW_GLOBAL._GetVariable("wc_any").ToString();
    /// <summary>
    /// The user name stored on the header and on imported lines is the global user with "_NET"
    /// appended, so user "ANA" is stored as "ANA_NET".
    /// </summary>
    private string wc_usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
    /// <summary>
    /// The machine name is the default terminal. AsignarValoresClave writes it into _Terminal, and
    /// it is added to the terminal list if absent.
    /// </summary>
    private string _TerminalBase = Environment.MachineName;
    /// <summary>
    /// Filled by _ImportarEnvios and read through _MsgError. Each import call clears it first.
    /// </summary>
    private string _cMsgError = string.Empty;
    /// <summary>
    /// Cache for _dtTerminales. It is reloaded whenever it is null or has no rows.
    /// </summary>
    private DataTable _ldtTerminales;

    /// <summary>
    /// The base class holds the detail as _Detalle. This cast gives typed access and throws
    /// InvalidCastException if _Detalle is some other type.
    /// </summary>
    private EnviosDetalle _EnviosDetalle
    {
      get
      {
        return (EnviosDetalle)_Detalle;
      }
    }

    #endregion

    #region Constructores

    public Envios()
    {
      _enviosFactuCertDA = new CertificationDA();
    }

    public Envios(ICertificationDA enviosFactucertDA)
    {
      _enviosFactuCertDA = enviosFactucertDA;
    }

    #endregion

    #region Propiedades

    public string _TituloMante
    {
      get
      {
        // The title is "Envíos " followed by the description of EstadoSistema.NOVERIFACTU.
        // Inicializar uses it for the maintenance title, and the report filters use it as
        // "Titulo".
        return "Envíos " + EstadoSistema.NOVERIFACTU.__GetDescription();
      }
    }

    public string _EstadoTexto
    {
      get
      {
        // Casts the stored integer state to EstadoEnvioFactuCert and returns that enum's
        // description. Detail lines show their state with EstadoEnvioNoVeriFactu instead.
        return Convert.ToString(((EstadoEnvioFactuCert)_EstadoEnvio)._GetEnumDescription());
      }
    }

    public string _MsgError
    {
      get
      {
        // Holds the message from the last _ImportarEnvios call. It can be set even when the import
        // returns true, for example when the table is empty.
        return _cMsgError;
      }
    }

    string IDocumentoImprimible._Nombre
    {
      get
      {
        // Builds the print name from the number. Because the _Numero getter shows a stored 0 as
        // blank, number 7 gives "ENVIO7" and an unnumbered document gives just "ENVIO".
        return string.Format("ENVIO{0}", _Numero.Trim());
      }
    }

    public DataTable _dtTerminales
    {
      get
      {
        // An empty cached table counts as not loaded, so every read retries the query until it
        // returns rows.
        if (_ldtTerminales == null || _ldtTerminales.Rows.Count == 0)
        {
          _ldtTerminales = _enviosFactuCertDA.GetTerminales();
          // After each reload the current machine is appended if it is missing, so the terminal
          // list always contains the default terminal.
          CheckTerminal(_TerminalBase);
        }

        return _ldtTerminales;
      }
    }

    #endregion

    #region Campos envío
    /// <summary>
    /// The header properties below all follow one pattern. They read and write _NewVal of the
    /// matching upper-case _lisCampos entry, return a default when the key is absent, and ignore
    /// writes to an absent key.
    /// </summary>
    [FieldName("Empresa"), DisplayName("EMPRESA")]
    [DefaultValue(""), DataType(DataType.Text)]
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
    [FieldName("Usuario"), DisplayName("USUARIO")]
    [DefaultValue(""), DataType(DataType.Text)]
    public string _Usuario
    {
      get
      {
        if (_lisCampos.ContainsKey("USUARIO"))
        {
          return Convert.ToString(_lisCampos["USUARIO"]._NewVal);
        }

        return string.Empty;
      }
      set
      {
        if (_lisCampos.ContainsKey("USUARIO"))
        {
          _lisCampos["USUARIO"]._NewVal = value;
        }
      }
    }

    /// <summary>
    /// Unlike the other header properties, this one is backed by the private _privateFecha field
    /// and not by _lisCampos.
    /// </summary>
    [FieldName("Fecha"), DisplayName("Fecha")]
    public DateTime _Fecha
    {
      get
      {
        return _privateFecha;
      }
      set
      {
        _privateFecha = value;
      }
    }

    [FieldName("Numero"), DisplayName("Número:")]
    [DefaultValue(""), DataType(DataType.Text)]
    public string _Numero
    {
      get
      {
        if (_lisCampos.ContainsKey("NUMERO"))
        {
          // The field holds an integer, and a stored 0 is shown as blank. This makes an unnumbered
          // document read as having no number.
          string lvValue = Convert.ToString(_lisCampos["NUMERO"]._NewVal);

          if (lvValue.Trim() == "0")
          {
            lvValue = "";
          }

          return lvValue;
        }
        else
        {
          return string.Empty;
        }
      }
      set
      {
        // Fills in the default company and terminal before the number is stored, so a numbered
        // header always has both key parts and a terminal.
        AsignarValoresClave();
        // Convert.ToInt32 accepts leading spaces, so "12" padded to "        12" becomes 12. An
        // empty value pads to ten spaces, which passes the whitespace test and stores 0.
        value = value.PadLeft(10);

        if (_lisCampos.ContainsKey("NUMERO"))
        {
          int lValue = string.IsNullOrWhiteSpace(value) ? 0 : Convert.ToInt32(value);
          _lisCampos["NUMERO"]._NewVal = lValue;
        }
      }
    }

    [FieldName("Terminal"), DisplayName("TERMINAL")]
    [DefaultValue(""), DataType(DataType.Text)]
    public string _Terminal
    {
      get
      {
        if (_lisCampos.ContainsKey("TERMINAL"))
        {
          return Convert.ToString(_lisCampos["TERMINAL"]._NewVal);
        }

        return string.Empty;
      }
      set
      {
        if (_lisCampos.ContainsKey("TERMINAL"))
        {
          _lisCampos["TERMINAL"]._NewVal = value;
        }
      }
    }

    [FieldName("Requerimie"), DisplayName("REQUERIMIENTO")]
    [DefaultValue(""), DataType(DataType.Text)]
    public string _Requerimiento
    {
      get
      {
        if (_lisCampos.ContainsKey("REQUERIMIE"))
        {
          return Convert.ToString(_lisCampos["REQUERIMIE"]._NewVal);
        }

        return string.Empty;
      }
      set
      {
        if (_lisCampos.ContainsKey("REQUERIMIE"))
        {
          _lisCampos["REQUERIMIE"]._NewVal = value;
        }
      }
    }
    [FieldName("Fechaen"), DisplayName("Fecha envío")]
    [DefaultValue(null), DataType(DataType.DateTime)]
    public DateTime? _FechaEnvio
    {
      get
      {
        // Both null and DBNull in the field are returned as null. Any other value goes through
        // Convert.ToDateTime.
        if (_lisCampos.ContainsKey("FECHAEN") && _lisCampos["FECHAEN"]._NewVal != null && _lisCampos["FECHAEN"]._NewVal != DBNull.Value)
        {
          return Convert.ToDateTime(_lisCampos["FECHAEN"]._NewVal);
        }

        return null;
      }
      set
      {
        if (_lisCampos.ContainsKey("FECHAEN"))
        {
          _lisCampos["FECHAEN"]._NewVal = value;
        }
      }
    }

    [FieldName("DFECHAREG"), DisplayName("Fecha primer registro enviado")]
    [DefaultValue(null), DataType(DataType.DateTime)]
    public DateTime? _FechaRegPrimero
    {
      get
      {
        if (_lisCampos.ContainsKey("DFECHAREG") && _lisCampos["DFECHAREG"]._NewVal != null && _lisCampos["DFECHAREG"]._NewVal != DBNull.Value)
        {
          // Like _FechaEnvio, both null and DBNull are returned as null.
          return Convert.ToDateTime(_lisCampos["DFECHAREG"]._NewVal);
        }

        return null;
      }
      set
      {
        if (_lisCampos.ContainsKey("DFECHAREG"))
        {
          _lisCampos["DFECHAREG"]._NewVal = value;
        }
      }
    }

    [FieldName("HFECHAREG"), DisplayName("Fecha último registro enviado")]
    [DefaultValue(null), DataType(DataType.DateTime)]
    public DateTime? _FechaRegUltimo
    {
      get
      {
        if (_lisCampos.ContainsKey("HFECHAREG") && _lisCampos["HFECHAREG"]._NewVal != null && _lisCampos["HFECHAREG"]._NewVal != DBNull.Value)
        {
          return Convert.ToDateTime(_lisCampos["HFECHAREG"]._NewVal);
        }

        return null;
      }
      set
      {
        if (_lisCampos.ContainsKey("HFECHAREG"))
        {
          _lisCampos["HFECHAREG"]._NewVal = value;
        }
      }
    }

    [FieldName("NRegistros"), DisplayName("Registros")]
    [DefaultValue(0), DataType(DataType.Text)]
    public int _NumRegistros
    {
      get
      {
        if (_lisCampos.ContainsKey("NREGISTROS"))
        {
          // The stored value is converted with Convert.ToInt16 and then widened to int.
          return Convert.ToInt16(_lisCampos["NREGISTROS"]._NewVal);
        }

        return 0;
      }
      set
      {
        if (_lisCampos.ContainsKey("NREGISTROS"))
        {
          _lisCampos["NREGISTROS"]._NewVal = value;
        }
      }
    }

    [FieldName("Estado"), DisplayName("Estado envío")]
    [DefaultValue(0), DataType(DataType.Text)]
    public int _EstadoEnvio
    {
      get
      {
        if (_lisCampos.ContainsKey("ESTADO"))
        {
          // The integer stored here is what _EstadoTexto casts to EstadoEnvioFactuCert.
          return Convert.ToInt16(_lisCampos["ESTADO"]._NewVal);
        }

        return 0;
      }
      set
      {
        if (_lisCampos.ContainsKey("ESTADO"))
        {
          _lisCampos["ESTADO"]._NewVal = value;
        }
      }
    }

    [FieldName("INCIDENCIA"), DisplayName("INCIDENCIA")]
    [DefaultValue(""), DataType(DataType.Text)]
    public string _Incidencia
    {
      get
      {
        if (_lisCampos.ContainsKey("INCIDENCIA"))
        {
          return Convert.ToString(_lisCampos["INCIDENCIA"]._NewVal);
        }

        return string.Empty;
      }
      set
      {
        if (_lisCampos.ContainsKey("INCIDENCIA"))
        {
          _lisCampos["INCIDENCIA"]._NewVal = value;
        }
      }
    }

    [FieldName("GUID_ID"), DisplayName("GUID_ID")]
    [DefaultValue(""), DataType(DataType.Text)]
    public string _GuidId
    {
      get
      {
        if (_lisCampos.ContainsKey("GUID_ID"))
        {
          return Convert.ToString(_lisCampos["GUID_ID"]._NewVal);
        }

        return string.Empty;
      }
      set
      {
        if (_lisCampos.ContainsKey("GUID_ID"))
        {
          _lisCampos["GUID_ID"]._NewVal = value;
        }
      }
    }
    #endregion

    #region IDocumentoImprimible
    public override IDocPrint _DocPrint
    {
      get
      {
        // Created on first use through Activator, with this document passed as the constructor
        // argument. Later reads return the same instance until the setter replaces it.
        if (xok == null)
        {
          xok = (DocPrintEnvio)Activator.CreateInstance(typeof(DocPrintEnvio), this);
        }

        return (DocPrintEnvio)xok;
      }
      set
      {
        xok = value;
      }
    }

    public override Dictionary<string, string> _Keys
    {
      get
      {
        // Every read returns a new empty dictionary, so entries added by a caller are not kept.
        return new Dictionary<string, string>();
      }
    }

    #endregion


    #region Métodos Base

    public override bool _MultiClave_Completa()
    {
      // Reads the raw field values through _Campo, not through the typed properties. The check
      // therefore works on stored data, where the number is an integer.
      string sEmpresa = Convert.ToString(_Campo(GetFieldName(nameof(_Empresa))));
      int iNumero = Convert.ToInt32(_Campo(GetFieldName(nameof(_Numero))));

      // The key counts as complete only when the company is non-blank and the number is not 0. For
      // example, company "01" with number 0 is incomplete.
      return !string.IsNullOrWhiteSpace(sEmpresa) && iNumero != 0;
    }

    protected override void Inicializar()
    {
      // The key fields and the browser filter come from the global company, so the browser lists
      // only shipments of the current company.
      _Clave = "Empresa,Numero";
      _DataBase = "FACTUCERT";
      _Tabla = "C_ENVNVER";
      _Browser_Condicion = "empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"));
      _TituloMantenimiento = _TituloMante;
      _Pantalla = "Envios";
      _FormManteBaseType = typeof(frmEnviosFactuCert);

      // The detail type and its line type are registered here. The base class uses them to create
      // EnviosDetalle and its Linia rows.
      _DetalleDocumentoType = typeof(EnviosDetalle);
      _TypeLinea = typeof(EnviosDetalle.Linia);
      /*Configura los datos del visor del report*/
      _ReportTitlePreview = "Envios";
      _ReportBase = "enviosNoVeri";
      // _NombreAddon is later passed as the print path in _Show_Print.
      _NombreAddon = FACTUCERT._NombreAddOn;

      /*Event de inicalización*/
      _Error_Message_After += Envios__Error_Message_After;
    }

    /// <summary>
    /// Runs after an error message is shown. It only acts while the maintenance form is visible and
    /// a record is being edited or entered.
    /// </summary>
    void Envios__Error_Message_After(string tcMissatge)
    {
      if (_FormMante != null && _FormMante.Visible && (_Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _Estado == ewMante._EstadosMantenimiento.EntrandoNuevo))
      {
        // Only the evaluation of the _LinkForm getter matters here; its result is discarded.
        _ = _LinkForm;
      }
    }

    /// <summary>
    /// Called from the _Numero setter. It fills in missing key defaults and never overwrites values
    /// that are already set.
    /// </summary>
    protected override void AsignarValoresClave()
    {
      // A blank company is replaced by the global company read at call time, not by the wc_empresa
      // field.
      if (string.IsNullOrWhiteSpace(_Empresa))
      {
        _Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
      }

      // The terminal uses IsNullOrEmpty, unlike the company check, so a terminal made only of
      // spaces is kept.
      if (string.IsNullOrEmpty(_Terminal))
      {
        // CheckTerminal only acts once the terminal table is cached. Before _dtTerminales has been
        // read, this call does nothing.
        CheckTerminal(_TerminalBase);
        _Terminal = _TerminalBase;
      }


    }

    public override void _New(string tcCodigo = "")
    {
      base._New(tcCodigo);

      // The header user is set after the base creates the new record, so the base's defaults
      // cannot overwrite it.
      _Usuario = wc_usuario;
    }

    public override string Vaciar_Codigo()
    {
      /*Codigo de vaciar el documento...*/

      this._Campo("empresa", "");
      // Clears the two key fields. The number is reset to the integer 0 that the _Numero getter
      // shows as blank.
      this._Campo("numero", 0);

      return "";
    }

    /// <summary>
    /// Re-entrancy flag. While base._Load runs it is true, so nested _Load calls return at once and
    /// _Save refuses to save.
    /// </summary>
    bool nofercodibase = false;
    public override void _Load()
    {
      if (nofercodibase)
      {
        return;
      }
      nofercodibase = true;

      // _IsLoading is raised around the base load, which lets other code tell loading apart from
      // user edits.
      _IsLoading = true;
      base._Load();
      nofercodibase = false;
      _IsLoading = false;
    }

    public override bool _Save()
    {
      // The plain save never writes an empty document.
      return _Save(false);
    }

    public bool _Save(bool grabarSiDocumento_Vacio)
    {

      // A new or edited record with a blank _Requerimiento returns true without saving, so callers
      // see success even though nothing was written. The same happens for an empty document when
      // grabarSiDocumento_Vacio is false.
      if (_Estado == ewMante._EstadosMantenimiento.EntrandoNuevo || _Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
      {
        if (string.IsNullOrWhiteSpace(_Requerimiento) || (!grabarSiDocumento_Vacio && _Documento_Vacio()))
        {
          return true;
        }
      }

      // A save requested during a load (flag set in _Load) fails.
      if (nofercodibase)
        return false;


      // The first and last registration dates are recalculated from the current lines right before
      // the base save, so the stored header matches the lines.
      SaveFechaReg();

      return base._Save();
    }

    public override string _Suma_Numero(string clave = "")
    {
      // The clave argument is ignored. The next number always comes from Suma_Numero for the
      // company captured at construction.
      return Suma_Numero();
    }

    public override bool _Comprobar_Existe_Documento(string numero)
    {
      // The existence check uses wc_empresa captured at construction, not the document's _Empresa
      // field.
      return _enviosFactuCertDA.EnviosExisteDocumento(wc_empresa, numero);
    }

    public override bool _Delete()
    {
      // The GUID is read before base._Delete runs, so the cleanup uses the value the header had
      // before deletion.
      string sIdenv = Convert.ToString(_GuidId);
      bool bDeleteCorrectly = base._Delete();

      // Borra otros datos asoaciados a la base de datos.
      if (bDeleteCorrectly)
      {
        // Extra data tied to the GUID is removed only when the base delete reports success.
        _enviosFactuCertDA.EnviosDeleteAdicional(sIdenv);
      }

      return bDeleteCorrectly;
    }

    public override bool _Abandonar_Documento()
    {
      // Returns the base result unchanged: false when the base refuses, true otherwise.
      if (!base._Abandonar_Documento())
      {
        return false;
      }

      return true;
    }

    public void _Set_FormMante(object formMante)
    {
      // Lets the form attach itself. Envios__Error_Message_After checks this form's visibility.
      _FormMante = formMante;
    }

    public void _UpdateReg()
    {
      // Copies the current line count into _NumRegistros. The field is written only when the count
      // differs, so an unchanged document gets no field change.
      int regEnvios = _EnviosDetalle._Items.Count;

      if (regEnvios != _NumRegistros)
      {
        _NumRegistros = regEnvios;
      }
    }

    /// <summary>
    /// Adds each selected row whose GUID is not already a line. It returns false on a wrong table
    /// structure or when some selected rows were not added, and reports details in _MsgError.
    /// </summary>
    public bool _ImportarEnvios(DataTable ldtEnvios)
    {
      _cMsgError = string.Empty;

      // A null or empty table is not an error. The method returns true with an explanatory
      // message.
      if (ldtEnvios == null || ldtEnvios.Rows.Count == 0)
      {
        _cMsgError = "No hay registros para importar.";
        return true;
      }

      // Only the "sel" and "ev_guid_id" columns are checked up front. The other columns read below
      // (cliente, idtiporeg, letra, numero, numfraexp, fecha, hora, nombre, divisa, totaldoc,
      // totaldiv) must also exist, or the indexer throws.
      if (!ldtEnvios.Columns.Contains("sel") || !ldtEnvios.Columns.Contains("ev_guid_id"))
      {
        _cMsgError = "Estructura de los registros incorrecto.";
        return false;
      }

      // The count before the import is kept so _NumRegistros is written only if lines were
      // actually added.
      int regEnvios = _EnviosDetalle._Items.Count;
      int iCountSel = 0;
      int iCountAdd = 0;

      foreach (var item in ldtEnvios.Rows)
      {
        DataRow drEnvios = (DataRow)item;

        if (Convert.ToBoolean(drEnvios["sel"]))
        {
          iCountSel++;
          string sGuidId = Convert.ToString(drEnvios["ev_guid_id"]);

          // Duplicates are matched by exact GUID string against existing lines, so a GUID that is
          // already present is counted as selected but not added.
          if (!ExisteGuidId(sGuidId))
          {
            string sCli = Convert.ToString(drEnvios["cliente"]);
            // The displayed invoice number is built by GetFactura from the registration type,
            // letter and number.
            string sNum = GetFactura(Convert.ToInt16(drEnvios["idtiporeg"]), Convert.ToString(drEnvios["letra"]), Convert.ToString(drEnvios["numero"]));

            try
            {
              // _NewItem creates and registers the line before its fields are filled in. iCountAdd
              // is only incremented if all of the assignments succeed.
              EnviosDetalle.Linia loClaves = _EnviosDetalle._NewItem();
              loClaves._IdReg = Convert.ToString(drEnvios["ev_guid_id"]);
              loClaves._Estado = 0;
              loClaves._Incidencia = "";
              loClaves._TipoRegistro = Convert.ToInt16(drEnvios["idtiporeg"]);
              loClaves._Factura = sNum;
              loClaves._FraExpedicion = Convert.ToString(drEnvios["numfraexp"]);
              loClaves._FechaReg = Convert.ToDateTime(drEnvios["fecha"]);
              loClaves._HoraReg = Convert.ToString(drEnvios["hora"]);
              loClaves._CodigoCliente = sCli;
              loClaves._NombreCliente = Convert.ToString(drEnvios["nombre"]);
              loClaves._Divisa = Convert.ToString(drEnvios["divisa"]);
              loClaves._Importe = Convert.ToDecimal(drEnvios["totaldoc"]);
              loClaves._ImporteDivisa = Convert.ToDecimal(drEnvios["totaldiv"]);
              loClaves._Usuario = wc_usuario;
              iCountAdd++;
            }
            catch (Exception ex)
            {
              // A conversion failure on one row is logged and the loop carries on with the next
              // row. That row is counted as selected but not added.
              DB.Registrar_Error(new Exception(ex.Message));
            }
          }
        }
      }

      // Actualiza el número de registros.
      int regEnviosLast = _EnviosDetalle._Items.Count;
      if (regEnvios != regEnviosLast)
      {
        _NumRegistros = regEnviosLast;
      }

      // Any gap between selected and added rows makes the import return false. For example, 5
      // selected with 2 already present gives "Se han añadido 3 registros de los 5 seleccionados."
      if (iCountSel != iCountAdd)
      {
        _cMsgError = string.Format("Se han añadido {0} registros de los {1} seleccionados.", iCountAdd, iCountSel) + Environment.NewLine;
        _cMsgError += "Los registros no añadidos ya existen en el envío.";

        return false;
      }

      return true;
    }

    /// <summary>
    /// Called from EnviosDetalle.LoadData after the lines are loaded. It fills each line's
    /// display-only fields from the registration records of this company and GUID.
    /// </summary>
    protected bool LoadDetalle()
    {
      // Obtiene datos
      List<EstvericerDTO> ldtData = _enviosFactuCertDA.EnviosLoadDetalle(_Empresa, _GuidId);

      // With no records returned it leaves the lines as loaded and returns false.
      if (ldtData == null || ldtData.Count == 0)
      {
        return false;
      }

      string lcGuid = string.Empty;

      foreach (EnviosDetalle.Linia item in _EnviosDetalle._Items)
      {
        // The line's GUID is trimmed before matching. ExisteGuidId, by contrast, compares without
        // trimming.
        lcGuid = item._IdReg.Trim();

        // This is a linear search per line, so the cost grows with lines times records. Lines
        // without a matching record keep their current values.
        var Registro = ldtData.AsEnumerable().Where(x => x.Guid_Id == lcGuid).FirstOrDefault();

        if (Registro != null)
        {
          item._TipoRegistro = Registro.TipoReg;
          item._Factura = GetFactura(item._TipoRegistro, Registro.Letra, Registro.Numero);
          item._FraExpedicion = Registro.Siiframod;
          // The registration timestamp is split in two: the date goes to _FechaReg and the time
          // plus time-zone text goes to _HoraReg.
          item._FechaReg = GetFecha(Registro.Fechareg);
          item._HoraReg = GetHoraUso(Registro.Fechareg, Registro.Husohora);
          item._CodigoCliente = Registro.Codigo_cli;
          item._NombreCliente = Registro.Nombre_cli;
          item._Importe = Registro.Totaldoc;
          item._Divisa = Registro.Divisa;
          item._ImporteDivisa = Registro.Totaldiv;
          item._Id_fc = Registro.Id_fc;
          item._Huella = Registro.Huella;
          item._Territorio = Registro.Territorio;
          item._Numero = Registro.Numero;
          item._Letra = Registro.Letra;
        }
      }

      return true;
    }

    /// <summary>
    /// Builds the displayed invoice number. For any type other than 4 the number is just trimmed.
    /// </summary>
    private string GetFactura(int tnTipo, string tnLetra, string tnNumero)
    {
      string valor = string.Empty;
      if (tnTipo != 4)
      {
        valor = tnNumero.Trim();
      }
      else
      {
        valor = tnNumero;
        // For type 4, if the number is longer than two characters and starts with whitespace, its
        // first two characters are dropped. Then letter and number are joined with a space, so
        // letter "A " and number "  123" give "A 123".
        valor = (valor.Length > 2 && string.IsNullOrWhiteSpace(valor.Substring(0, 1)) ? valor.Substring(2) : valor);
        valor = tnLetra.Trim() + " " + valor;
      }

      return valor;
    }

    /// <summary>
    /// Appends a row with the given code as both codigo and nombre when no existing codigo matches.
    /// The comparison trims and upper-cases both sides, so "pc01 " matches "PC01".
    /// </summary>
    private void CheckTerminal(string tcTerminal)
    {
      if (_ldtTerminales != null)
      {
        // Field<string> on a DBNull codigo returns null, and calling Trim on it throws.
        if ((from x in _ldtTerminales.AsEnumerable().ToList()
             where x.Field<string>("codigo").Trim().ToUpper() == tcTerminal.Trim().ToUpper()
             select x).Count() == 0)
        {
          DataRow row = _ldtTerminales.NewRow();
          row["codigo"] = tcTerminal;
          row["nombre"] = tcTerminal;
          _ldtTerminales.Rows.Add(row);
        }
      }
    }

    private string Suma_Numero()
    {
      string lcNum = "";

      // The data access fills lcNum through ref. If it reports failure, any partial value is
      // discarded and a blank number is returned.
      if (!_enviosFactuCertDA.EnviosSumaNumero(wc_empresa, ref lcNum))
      {
        lcNum = "";
      }

      return lcNum;
    }

    private DateTime? GetFecha(DateTime dtDateTime)
    {
      DateTime? fecha = null;
      try
      {
        // Keeps only the date part of the timestamp.
        fecha = dtDateTime.Date;
      }
      catch
      {
      }

      return fecha;
    }

    private string GetHoraUso(DateTime dtDateTime, string tcUso)
    {
      string hora = null;

      try
      {
        // Formats the time as 24-hour HH:mm:ss followed by a space and the time-zone text, for
        // example "14:05:09 " followed by tcUso. The escaped colons make the separator literal,
        // whatever the culture.
        hora = dtDateTime.ToString(@"HH\:mm\:ss") + " " + tcUso;
      }
      catch
      {
      }

      return hora;
    }


    /// <summary>
    /// Exact, case-sensitive match of the GUID against the line's _IdReg. An empty or missing
    /// detail means no match.
    /// </summary>
    private bool ExisteGuidId(string tcGuidId)
    {
      if (_EnviosDetalle == null || _EnviosDetalle.Count() == 0)
      {
        return false;
      }

      if (_EnviosDetalle.AsEnumerable().Where(x => ((EnviosDetalle.Linia)x)._IdReg == tcGuidId).ToList().Count() > 0)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Resets both header dates and then sets them to the date part of the earliest and latest line
    /// _FechaReg. With no lines both stay null.
    /// </summary>
    private void SaveFechaReg()
    {
      _FechaRegPrimero = null;
      _FechaRegUltimo = null;

      if (_EnviosDetalle == null || _EnviosDetalle.Count() == 0)
      {
        return;
      }

      // Nullable dates sort with null first. If any line has no _FechaReg this picks that line,
      // and _FechaRegPrimero stays null.
      var item = (EnviosDetalle.Linia)_EnviosDetalle.AsEnumerable().OrderBy(x => ((EnviosDetalle.Linia)x)._FechaReg).FirstOrDefault();

      if (item._FechaReg != null)
      {
        DateTime dPrimero = Convert.ToDateTime(item._FechaReg);
        _FechaRegPrimero = dPrimero.Date;
      }

      item = null;

      // In descending order nulls come last, so the latest date is found as long as at least one
      // line has a date.
      item = (EnviosDetalle.Linia)_EnviosDetalle.AsEnumerable().OrderByDescending(x => ((EnviosDetalle.Linia)x)._FechaReg).FirstOrDefault();

      if (item._FechaReg != null)
      {
        DateTime dUltimo = Convert.ToDateTime(item._FechaReg);
        _FechaRegUltimo = dUltimo.Date;
      }
    }

    /// <summary>
    /// Shows the print options dialog, pre-filled from DocPrintEnvio. Only when the user confirms
    /// are the chosen options copied back, and only then does the method return true.
    /// </summary>
    public override bool _Show_Print(int tnAbrirEn = 1)
    {
      frmReportAction loOrigen;

      DocPrintEnvio loDocPrint = (DocPrintEnvio)_DocPrint;
      // The add-on name set in Inicializar becomes the report path.
      loDocPrint._Path = _NombreAddon;

      Usuario lousuario = Usuario._This;
      loOrigen = new frmReportAction();
      loOrigen._UserControlAdicional = loDocPrint._UserControlAdicional;
      loOrigen._ReportBase = _ReportBase;
      loOrigen._Nombre = ((IDocumentoImprimible)this)._Nombre;
      loOrigen._PrinterCopies = Convert.ToInt16(loDocPrint._Numero_Copias);
      // CSV export and the colour option are hidden in this dialog, while edit mode is offered.
      loOrigen._MostrarExportacionCSV = false;
      loOrigen._MostrarOpcionColores = false;
      loOrigen._Printer = loDocPrint._Printer;
      loOrigen._ShowEditMode = true;
      loOrigen._ShowDialog();

      if (loOrigen.DialogResult == DialogResult.OK)
      {
        // The user's choices are written back onto the shared DocPrintEnvio, so they apply to the
        // print that follows and to later reads of _DocPrint.
        loDocPrint._Vista_Preliminar = loOrigen._VistaPreliminar;
        loDocPrint._Ruta_Fichero = loOrigen._FilePath;
        loDocPrint._Numero_Copias = loOrigen._PrinterCopies;
        loDocPrint._Printer = loOrigen._Printer;
        loDocPrint._Exportar = loOrigen._Exportar;
        loDocPrint._EditMode = loOrigen._EditMode;
        loDocPrint._FieldRandomBackColor = loOrigen._FieldRandomBackColor;
        loDocPrint._Formato_exportacion = loOrigen._FormatoExportacion;

        return true;
      }

      return false;
    }
    #endregion

    #region Métodos Report Providers

    /// <summary>
    /// Adds the header values as report parameters on top of the base parameters.
    /// </summary>
    public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
    {
      Dictionary<string, object> ldicParametros = base._Obtener_Filtros_SageReports(tdicParametros);

      // When certified invoicing is not considered active, only the base parameters are returned.
      if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
      {
        return ldicParametros;
      }

      // Añadirá todos los campos que necesitemos de la cabecera para imprimir
      ldicParametros.Add("wc_NumeroEnvio", Convert.ToString(_Numero));
      // Dictionary.Add throws ArgumentException if the base has already added any of these keys.
      ldicParametros.Add("wc_Requerimiento", Convert.ToString(_Requerimiento));
      ldicParametros.Add("wc_Terminal", Convert.ToString(_Terminal));
      // A null _FechaEnvio converts to an empty string.
      ldicParametros.Add("wc_FechaEnvio", Convert.ToString(_FechaEnvio));
      ldicParametros.Add("wc_TotalEnvios", Convert.ToString(_NumRegistros));
      ldicParametros.Add("wc_Estado", _EstadoTexto);
      ldicParametros.Add("Titulo", _TituloMante);

      return ldicParametros;
    }

    /// <summary>
    /// Takes the base report rows, attaches the currency mask to the amount columns, and appends a
    /// bold totals row.
    /// </summary>
    public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
    {
      DataTable ldtDatos = new DataTable();

      ldtDatos = base._Obtener_Datos_SageReports(tdicParametros);

      // The mask is stored as the "Mascara" extended property of the column.
      // ExtendedProperties.Add throws if the key is already present.
      if (ldtDatos.Columns.Contains("IMPORTE"))
        ldtDatos.Columns["IMPORTE"].ExtendedProperties.Add("Mascara", ((DocPrintEnvio)_DocPrint)._Mascara_Importes._Mascara_Net);

      if (ldtDatos.Columns.Contains("IMPORTE DIVISA"))
        ldtDatos.Columns["IMPORTE DIVISA"].ExtendedProperties.Add("Mascara", ((DocPrintEnvio)_DocPrint)._Mascara_Importes._Mascara_Net);


      // The totals row and the "bold" column are added only when there is data, so an empty report
      // gets neither.
      if (ldtDatos.Rows.Count > 0)
      {
        // The new column is null for data rows and true only for the totals row.
        ldtDatos.Columns.Add("bold", typeof(bool));

        // Añadimos el registro Total
        decimal loTotal;

        DataRow loRowTotal = ldtDatos.NewRow();
        loRowTotal["bold"] = true;

        loRowTotal["NOMBRE CLIENTE"] = "Total ...";

        // Total Importe
        loTotal = ldtDatos.AsEnumerable().Select(loRow => Convert.ToDecimal(loRow["IMPORTE"])).Sum();
        loRowTotal["IMPORTE"] = loTotal;

        // Total Importe Divisa
        loTotal = ldtDatos.AsEnumerable().Select(loRow => Convert.ToDecimal(loRow["IMPORTE DIVISA"])).Sum();
        loRowTotal["IMPORTE DIVISA"] = loTotal;

        // The totals row is appended last, after all data rows.
        ldtDatos.Rows.Add(loRowTotal);
      }

      return ldtDatos;
    }

    #endregion




    /// <summary>
    /// Detail of the shipment. It defines the grid columns and the line and key types, and on load
    /// delegates field filling to the owning Envios document.
    /// </summary>
    public class EnviosDetalle : ewManteTRel<EnviosDetalle.Linia, EnviosDetalle.Clave>
    {
      /// <summary>
      /// Set at the start of _Load from _ewMantePrincipal. LoadData uses it.
      /// </summary>
      private Envios _documento;
      /// <summary>
      /// Currency mask of the company's currency. Both amount columns use it.
      /// </summary>
      protected ewMascara mascaraGranTotal;
      private string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
      /// <summary>
      /// Cache from currency code to display text, filled once by GetDivisas.
      /// </summary>
      private Dictionary<string, string> _listDivisas = new Dictionary<string, string>();

      public EnviosDetalle()
      {
        CrearEstructura();
      }

      /// <summary>
      /// Builds the same structure as the parameterless constructor.
      /// </summary>
      public EnviosDetalle(string codigo)
      {
        CrearEstructura();
      }

      private void CrearEstructura()
      {
        // Validation errors from the base are forwarded through
        // EnviosDetalle__Error_Validar_Valor.
        _Error_Validar_Valor += new _Error_Validar_Valor_Handler(EnviosDetalle__Error_Validar_Valor);

        // The mask is taken from the global company currency at construction.
        Divisa ldivisa = new Divisa(_lcMonedaEmpresa);
        mascaraGranTotal = ldivisa._MascaraImporte;

        _DataBase = "FACTUCERT";
        _Tabla = "D_ENVNVER";

        // Título que daremos a la ventana de busqueda.
        _Titulo_Browser = "Buscar ENVIO";

        // CAMPOS DE TRABAJO
        ewCampoTRel lField = _AddCampoTRel("_IdEnv", "Id_env", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
        lField._AnchoColumna = 6;
        lField._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
        lField._Editable = true;
        lField._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        lField._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        lField._ExpandirPunto = false;
        lField._FormatString = "";
        lField._PermiteDuplicados = true;
        lField._TipoColumna = gridColumnsTypes.Texto;
        lField._Titulo = "GUID_ENV";
        lField._Updatable = true;
        lField._Validar_Asignar_Cargando = false;
        lField._Validar_Dato_BaseDatos = "";
        lField._Validar_Dato_Campos = "";
        lField._Validar_Dato_CampoTRel_Asignar = "";
        lField._Validar_Dato_Clave = "";
        lField._Validar_Dato_Tabla = "";
        lField._Visible = false;

        // Key column holding each registration's GUID. It is hidden and matches Clave._IdReg.
        ewCampoTRel lField1 = _AddCampoTRel("_IdReg", "Id_reg", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
        lField1._AnchoColumna = 7;
        lField1._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
        lField1._Editable = true;
        lField1._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        lField1._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        lField1._ExpandirPunto = false;
        lField1._FormatString = "";
        lField1._PermiteDuplicados = true;
        lField1._TipoColumna = gridColumnsTypes.Texto;
        lField1._Titulo = "GUID_REG";
        lField1._Updatable = true;
        lField1._Validar_Asignar_Cargando = false;
        lField1._Validar_Dato_BaseDatos = "";
        lField1._Validar_Dato_Campos = "";
        lField1._Validar_Dato_CampoTRel_Asignar = "";
        lField1._Validar_Dato_Clave = "";
        lField1._Validar_Dato_Tabla = "";
        lField1._Visible = false;

        ewCampoTRel lField16 = _AddCampoTRel("_Usuario", "Usuario", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
        lField16._AnchoColumna = 7;
        lField16._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
        lField16._Editable = true;
        lField16._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        lField16._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        lField16._ExpandirPunto = false;
        lField16._FormatString = "";
        lField16._PermiteDuplicados = true;
        lField16._TipoColumna = gridColumnsTypes.Texto;
        lField16._Titulo = "USUARIO";
        lField16._Updatable = true;
        lField16._Validar_Asignar_Cargando = false;
        lField16._Validar_Dato_BaseDatos = "";
        lField16._Validar_Dato_Campos = "";
        lField16._Validar_Dato_CampoTRel_Asignar = "";
        lField16._Validar_Dato_Clave = "";
        lField16._Validar_Dato_Tabla = "";
        lField16._Visible = false;

        // The numeric state is stored but hidden. The grid shows _EstadoCombo, the enum
        // description, in its place.
        ewCampoTRel lField2 = _AddCampoTRel("_Estado", "Estado", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
        lField2._AnchoColumna = 6;
        lField2._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
        lField2._Editable = false;
        lField2._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        lField2._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        lField2._ExpandirPunto = false;
        lField2._FormatString = "";
        lField2._PermiteDuplicados = true;
        lField2._TipoColumna = gridColumnsTypes.Texto;
        lField2._Titulo = "Estado";
        lField2._Updatable = true;
        lField2._Validar_Asignar_Cargando = false;
        lField2._Validar_Dato_BaseDatos = "";
        lField2._Validar_Dato_Campos = "";
        lField2._Validar_Dato_CampoTRel_Asignar = "";
        lField2._Validar_Dato_Clave = "";
        lField2._Validar_Dato_Tabla = "";
        lField2._Visible = false;

        // Display-only columns like this one are passed Visible, Updatable and Editable as enum
        // values, not as booleans.
        ewCampoTRel lField4 = _AddCampoTRel("_EstadoCombo", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Estado", gridColumnsTypes.Texto, null, 0, null, "");
        lField4._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
        lField4._AnchoColumna = 6;

        ewCampoTRel lField3 = _AddCampoTRel("_Incidencia", "Incidencia", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
        lField3._AnchoColumna = 7;
        lField3._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
        lField3._Editable = false;
        lField3._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        lField3._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        lField3._ExpandirPunto = false;
        lField3._FormatString = "";
        lField3._PermiteDuplicados = true;
        lField3._TipoColumna = gridColumnsTypes.Texto;
        lField3._Titulo = "Incidencia";
        lField3._Updatable = true;
        lField3._Validar_Asignar_Cargando = false;
        lField3._Validar_Dato_BaseDatos = "";
        lField3._Validar_Dato_Campos = "";
        lField3._Validar_Dato_CampoTRel_Asignar = "";
        lField3._Validar_Dato_Clave = "";
        lField3._Validar_Dato_Tabla = "";
        lField3._Visible = true;


        // The numeric type is hidden. _TipoRegistroCombo shows its description.
        ewCampoTRel lField7 = _AddCampoTRel("_TipoRegistro", "", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Tipo registro", gridColumnsTypes.Texto, null, 20);
        lField7._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;

        ewCampoTRel lField5 = _AddCampoTRel("_TipoRegistroCombo", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Tipo registro", gridColumnsTypes.Texto, null, 0, null, "");
        lField5._AnchoColumna = 8;
        lField5._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;

        ewCampoTRel lField6 = _AddCampoTRel("_Factura", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Número", gridColumnsTypes.Texto, null, 7);
        lField6._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;

        ewCampoTRel lField9 = _AddCampoTRel("_FraExpedicion", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Fra expedición", gridColumnsTypes.Texto, null, 8);
        lField9._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;

        // The date column uses the date column type and is not updatable.
        ewCampoTRel lField8 = _AddCampoTRel("_FechaReg", "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
        lField8._AnchoColumna = 8;
        lField8._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
        lField8._Editable = false;
        lField8._Error_Duplicados = "";
        lField8._Error_Validar_Dato = "";
        lField8._ExpandirPunto = false;
        lField8._FormatString = "";
        lField8._PermiteDuplicados = true;
        lField8._TipoColumna = gridColumnsTypes.Fecha;
        lField8._Titulo = "Fecha registro";
        lField8._Updatable = false;
        lField8._Validar_Asignar_Cargando = false;
        lField8._Validar_Dato_BaseDatos = "";
        lField8._Validar_Dato_Campos = "";
        lField8._Validar_Dato_CampoTRel_Asignar = "";
        lField8._Validar_Dato_Clave = "";
        lField8._Validar_Dato_Tabla = "";
        lField8._Visible = true;

        ewCampoTRel lField10 = _AddCampoTRel("_HoraReg", "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
        lField10._AnchoColumna = 6;
        lField10._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
        lField10._Editable = false;
        lField10._Error_Duplicados = "";
        lField10._Error_Validar_Dato = "";
        lField10._ExpandirPunto = false;
        lField10._FormatString = "";
        lField10._PermiteDuplicados = true;
        lField10._TipoColumna = gridColumnsTypes.Texto;
        lField10._Titulo = "Hora";
        lField10._Updatable = false;
        lField10._Validar_Asignar_Cargando = false;
        lField10._Validar_Dato_BaseDatos = "";
        lField10._Validar_Dato_Campos = "";
        lField10._Validar_Dato_CampoTRel_Asignar = "";
        lField10._Validar_Dato_Clave = "";
        lField10._Validar_Dato_Tabla = "";
        lField10._Visible = true;

        ewCampoTRel lField11 = _AddCampoTRel("_CodigoCliente", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Código", gridColumnsTypes.Texto, null, 5);
        lField11._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;

        // The client name column has width 0 and Fill mode, so it takes the grid width left over
        // after the fixed columns.
        ewCampoTRel lField12 = _AddCampoTRel("_NombreCliente", "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
        lField12._AnchoColumna = 0;
        lField12._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
        lField12._Editable = false;
        lField12._Error_Duplicados = "";
        lField12._Error_Validar_Dato = "";
        lField12._ExpandirPunto = false;
        lField12._FormatString = "";
        lField12._PermiteDuplicados = true;
        lField12._TipoColumna = gridColumnsTypes.Texto;
        lField12._Titulo = "Nombre";
        lField12._Updatable = false;
        lField12._Validar_Asignar_Cargando = false;
        lField12._Validar_Dato_BaseDatos = "";
        lField12._Validar_Dato_Campos = "";
        lField12._Validar_Dato_CampoTRel_Asignar = "";
        lField12._Validar_Dato_Clave = "";
        lField12._Validar_Dato_Tabla = "";
        lField12._Visible = true;

        // Amount columns use the numeric column type and the company-currency mask.
        ewCampoTRel lField13 = _AddCampoTRel("_Importe", "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
        lField13._AnchoColumna = 6;
        lField13._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
        lField13._Editable = false;
        lField13._Error_Duplicados = "";
        lField13._Error_Validar_Dato = "";
        lField13._ExpandirPunto = false;
        lField13._FormatString = "";
        lField13._PermiteDuplicados = true;
        lField13._TipoColumna = gridColumnsTypes.Número;
        lField13._Titulo = "Importe";
        lField13._Updatable = false;
        lField13._Validar_Asignar_Cargando = false;
        lField13._Validar_Dato_BaseDatos = "";
        lField13._Validar_Dato_Campos = "";
        lField13._Validar_Dato_CampoTRel_Asignar = "";
        lField13._Validar_Dato_Clave = "";
        lField13._Validar_Dato_Tabla = "";
        lField13._Visible = true;
        lField13._Mascara = mascaraGranTotal;

        // The currency code is hidden. _DivisaTexto shows the name and symbol from GetDivisa.
        ewCampoTRel lField18 = _AddCampoTRel("_Divisa", "", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Divisa", gridColumnsTypes.Texto, null, 7);
        lField18._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;

        ewCampoTRel lField17 = _AddCampoTRel("_DivisaTexto", "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
        lField17._AnchoColumna = 4;
        lField17._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
        lField17._Editable = false;
        lField17._Error_Duplicados = "";
        lField17._Error_Validar_Dato = "";
        lField17._ExpandirPunto = false;
        lField17._FormatString = "";
        lField17._PermiteDuplicados = true;
        lField17._TipoColumna = gridColumnsTypes.Texto;
        lField17._Titulo = "Divisa";
        lField17._Updatable = false;
        lField17._Validar_Asignar_Cargando = false;
        lField17._Validar_Dato_BaseDatos = "";
        lField17._Validar_Dato_Campos = "";
        lField17._Validar_Dato_CampoTRel_Asignar = "";
        lField17._Validar_Dato_Clave = "";
        lField17._Validar_Dato_Tabla = "";
        lField17._Visible = true;

        ewCampoTRel lField14 = _AddCampoTRel("_ImporteDivisa", "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
        lField14._AnchoColumna = 8;
        lField14._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
        lField14._Editable = false;
        lField14._Error_Duplicados = "";
        lField14._Error_Validar_Dato = "";
        lField14._ExpandirPunto = false;
        lField14._FormatString = "";
        lField14._PermiteDuplicados = true;
        lField14._TipoColumna = gridColumnsTypes.Número;
        lField14._Titulo = "Importe Divisa";
        lField14._Updatable = false;
        lField14._Validar_Asignar_Cargando = false;
        lField14._Validar_Dato_BaseDatos = "";
        lField14._Validar_Dato_Campos = "";
        lField14._Validar_Dato_CampoTRel_Asignar = "";
        lField14._Validar_Dato_Clave = "";
        lField14._Validar_Dato_Tabla = "";
        lField14._Visible = true;
        lField14._Mascara = mascaraGranTotal;
      }

      public override bool _DeleteItem(Linia toItem)
      {
        return base._DeleteItem(toItem);
      }

      /// <summary>
      /// After the base setup, the date column is centred when present. Without a grid it does
      /// nothing.
      /// </summary>
      protected override void _Configurar_Grid()
      {
        base._Configurar_Grid();

        if (_ManteGrid == null)
        {
          return;
        }

        if (_ManteGrid._Grid.Columns.Contains("_FechaReg"))
        {
          _ManteGrid._Grid.Columns["_FechaReg"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        }
      }



      /// <summary>
      /// Forwards a validation error to subscribers of _Error_Validar_EnviosDetalle and refreshes.
      /// With no subscribers, nothing happens.
      /// </summary>
      void EnviosDetalle__Error_Validar_Valor(string errorMessage)
      {
        if (_Error_Validar_EnviosDetalle != null)
        {
          _Error_Validar_EnviosDetalle(errorMessage);
          _Refresh("");
        }
      }

      /// <summary>
      /// Returns the cached display text for a currency code, or the code itself when it is
      /// unknown.
      /// </summary>
      private string GetDivisa(string tcCodigo)
      {
        GetDivisas();

        string valor = tcCodigo;

        if (_listDivisas.ContainsKey(tcCodigo))
        {
          valor = _listDivisas[tcCodigo];
        }

        return valor;
      }

      private void GetDivisas()
      {
        // Reloads only while the cache is empty, so one currency query serves every later lookup.
        if (_listDivisas != null && _listDivisas.Any())
        {
          return;
        }

        DataTable dtTabla = Divisa._Monedas();

        if (dtTabla != null && dtTabla.Rows.Count > 0)
        {
          foreach (DataRow item in dtTabla.Rows)
          {
            // The text is the name followed by the symbol in brackets, or the abbreviation when
            // the symbol is blank. For example, name "Euro" with symbol "€" gives "Euro (€)". A
            // repeated codigo makes Dictionary.Add throw.
            _listDivisas.Add(Convert.ToString(item["codigo"]).Trim(), Convert.ToString(item["nombre"]).Trim() + " (" + (!string.IsNullOrWhiteSpace(Convert.ToString(item["simbolo"])) ? Convert.ToString(item["simbolo"]).Trim() : Convert.ToString(item["abrev"]).Trim()) + ")");
          }
        }

        FUNCTIONS._DisposeDatatable(dtTabla);
      }

      /// <summary>
      /// Lists the description of every EstadoEnvioNoVeriFactu value in declaration order.
      /// </summary>
      private List<object> GetEstados()
      {
        List<object> list = new List<object>();

        foreach (EstadoEnvioNoVeriFactu valor in Enum.GetValues(typeof(EstadoEnvioNoVeriFactu)).Cast<EstadoEnvioNoVeriFactu>())
        {
          list.Add(valor._GetEnumDescription());
        }

        return list;
      }

      /// <summary>
      /// Lists the description of every TipoRegistroFactuCert value in declaration order.
      /// </summary>
      private List<object> GetTipoRegistros()
      {
        List<object> list = new List<object>();

        foreach (TipoRegistroFactuCert valor in Enum.GetValues(typeof(TipoRegistroFactuCert)).Cast<TipoRegistroFactuCert>())
        {
          list.Add(valor._GetEnumDescription());
        }

        return list;
      }

      public override void _Load()
      {
        /*Omplenem la columna corresponent a la clau principal del Detail amb l'idConf del document amb que estem treballant ara*/
        _documento = (Envios)_ewMantePrincipal;
        // The key is set before base._Load, so the load can filter lines by the header's GUID.
        _Claves._IdEnv._Valor = _documento._GuidId;

        base._Load();

        // Display fields are filled in and the lines sorted only after the base has loaded them.
        LoadData();
      }

      private void LoadData()
      {
        // The loading flag stays raised while LoadDetalle assigns the line fields.
        _bIsLoading = true;

        _documento.LoadDetalle();

        // Lines are reordered by date and then by the hour string. Because the hour is zero-padded
        // 24-hour text, "09:00:00" sorts before "14:05:09". The sorted list replaces _Items with a
        // new BindingList.
        _Items = new BindingList<Linia>(_Items.OrderBy(l => l._FechaReg).ThenBy(l => l._HoraReg).ToList());
        // Since _Items is now a new list, the grid is rebound to it. Otherwise it would keep
        // showing the old order.
        if (_ManteGrid != null)
          _ManteGrid._Grid.DataSource = _Items;

        _bIsLoading = false;
      }

      #region Classe Clave

      /// <summary>
      /// Key of a detail line: the shipment GUID and the registration GUID.
      /// </summary>
      public class Clave : IClaves
      {
        public ClaveTRel _IdEnv { get; set; }
        public ClaveTRel _IdReg { get; set; }

        public Clave()
        {
          /*En aquest procediment cal instaciar i parametritzar els objetes declarats anteriorment com a variables de
						* clau. Aquesta feina es fa pero cal repetirla per a cada Fila del detail. Aquest seria el constructor
						* de la Fila.*/
          _IdEnv = new ClaveTRel();
          // Only the shipment GUID acts as a filter. The registration GUID is neither a filter nor
          // a line field.
          _IdEnv._EsFiltro = true;

          _IdReg = new ClaveTRel();
          _IdReg._EsFiltro = false;
          _IdReg._EsCampoLinea = false;
        }

      }

      #endregion

      #region Classe Linia

      /// <summary>
      /// One registration in the shipment. Most setters ask the parent's CamposTRel_Validar_Valor,
      /// and when it returns true the old value is kept.
      /// </summary>
      public class Linia : ILinTRel
      {
        /// <summary>
        /// Set through _Parent. While it is null, the setters skip validation.
        /// </summary>
        private EnviosDetalle loParent;

        private string _privateIdEnv = "";
        public string _IdEnv
        {
          get
          {
            return _privateIdEnv;
          }
          set
          {
            _privateIdEnv = value;
          }

        }

        private string _privateIdReg = "";
        public string _IdReg
        {
          get
          {
            return _privateIdReg;
          }
          set
          {
            _privateIdReg = value;
          }

        }

        private string _privateUsuario = "";
        public string _Usuario
        {
          get
          {
            return _privateUsuario;
          }
          set
          {
            // Changes that only differ in surrounding spaces are ignored. When the parent's
            // validation returns true, the previous value is restored.
            if (_privateUsuario.Trim() != value.Trim() && loParent != null && loParent.CamposTRel_Validar_Valor("_Usuario", value, this))
            {
              value = _privateUsuario;
            }

            if (_privateUsuario.Trim() != value.Trim())
            {
              _privateUsuario = value;
            }
          }
        }

        private int _privateEstado = 0;
        public int _Estado
        {
          get
          {
            return _privateEstado;
          }
          set
          {
            // Validation is asked only when the value actually changes, and a true result keeps
            // the old state.
            if (_privateEstado != value && loParent != null && loParent.CamposTRel_Validar_Valor("_Estado", value, this))
            {
              value = _privateEstado;
            }

            if (_privateEstado != value)
            {
              _privateEstado = value;
            }
          }
        }

        [DocumentoBase.ReportProperty("Estado", "", "Estado")]
        public string _EstadoCombo
        {
          get
          {
            // Undefined state values show as an empty text.
            if (Enum.IsDefined(typeof(EstadoEnvioNoVeriFactu), _privateEstado))
            {
              return ((EstadoEnvioNoVeriFactu)_privateEstado)._GetEnumDescription();
            }

            return "";
          }
        }

        private string _privateIncidencia = "";
        [DocumentoBase.ReportProperty("Incidencia", "", "Incidencia")]
        public string _Incidencia
        {
          get
          {
            return _privateIncidencia;
          }
          set
          {
            // Same rule as _Usuario: a change is detected after trimming, and a true validation
            // result keeps the old text.
            if (_privateIncidencia.Trim() != value.Trim() && loParent != null && loParent.CamposTRel_Validar_Valor("_Incidencia", value, this))
            {
              value = _privateIncidencia;
            }

            if (_privateIncidencia.Trim() != value.Trim())
            {
              _privateIncidencia = value;
            }
          }
        }

        private int _privateTipoRegistro;
        public int _TipoRegistro
        {
          get
          {
            return _privateTipoRegistro;
          }
          set
          {
            if (_privateTipoRegistro != value && loParent != null && loParent.CamposTRel_Validar_Valor("_TipoRegistro", value, this))
            {
              value = _privateTipoRegistro;
            }

            if (_privateTipoRegistro != value)
            {
              _privateTipoRegistro = value;
            }
          }
        }

        [DocumentoBase.ReportProperty("Tipo registro", "", "Tipo registro")]
        public string _TipoRegistroCombo
        {
          get
          {
            // Undefined type values show as an empty text.
            if (Enum.IsDefined(typeof(TipoRegistroFactuCert), _privateTipoRegistro))
            {
              return ((TipoRegistroFactuCert)_privateTipoRegistro)._GetEnumDescription();
            }

            return "";
          }
        }

        private string _privateNumero = "";
        [DocumentoBase.ReportProperty("Factura", "", "Factura")]
        public string _Factura
        {
          get
          {
            return _privateNumero;
          }
          set
          {
            // Stores the displayed invoice number built by GetFactura. The raw number is kept
            // separately in _Numero.
            if (_privateNumero != value && loParent != null && loParent.CamposTRel_Validar_Valor("_Factura", value, this))
            {
              value = _privateNumero;
            }

            if (_privateNumero != value)
            {
              _privateNumero = value;
            }
          }
        }

        private string _privateFraExpedicion = "";
        [DocumentoBase.ReportProperty("FraExpedición", "", "FraExpedición")]
        public string _FraExpedicion
        {
          get
          {
            return _privateFraExpedicion;
          }
          set
          {
            if (_privateFraExpedicion != value && loParent != null && loParent.CamposTRel_Validar_Valor("_FraExpedicion", value, this))
            {
              value = _privateFraExpedicion;
            }

            if (_privateFraExpedicion != value)
            {
              _privateFraExpedicion = value;
            }
          }
        }

        private DateTime? _privateFechaReg;
        [DocumentoBase.ReportProperty("FechaReg", "", "FechaReg")]
        public DateTime? _FechaReg
        {
          get
          {
            return _privateFechaReg;
          }
          set
          {
            // Nullable comparison: a change from null to a date, or back, counts as a change.
            if (_privateFechaReg != value && loParent != null && loParent.CamposTRel_Validar_Valor("_FechaReg", value, this))
            {
              value = _privateFechaReg;
            }

            if (_privateFechaReg != value)
            {
              _privateFechaReg = value;
            }
          }
        }

        private string _privateHora = "";
        [DocumentoBase.ReportProperty("HoraReg", "", "HoraReg")]
        public string _HoraReg
        {
          get
          {
            return _privateHora;
          }
          set
          {
            // Holds the time plus time-zone text from GetHoraUso. LoadData sorts on it as a
            // string.
            if (_privateHora != value && loParent != null && loParent.CamposTRel_Validar_Valor("_HoraReg", value, this))
            {
              value = _privateHora;
            }

            if (_privateHora != value)
            {
              _privateHora = value;
            }
          }
        }

        private string _privateCodigoCliente = "";
        [DocumentoBase.ReportProperty("Código cliente", "", "Código")]
        public string _CodigoCliente
        {
          get
          {
            return _privateCodigoCliente;
          }
          set
          {
            // The field name passed to validation is "_Codigo_Cli", not the property name.
            if (_privateCodigoCliente != value && loParent != null && loParent.CamposTRel_Validar_Valor("_Codigo_Cli", value, this))
            {
              value = _privateCodigoCliente;
            }

            if (_privateCodigoCliente != value)
            {
              _privateCodigoCliente = value;
            }
          }
        }

        private string _privateNombreCliente = "";
        [DocumentoBase.ReportProperty("Nombre cliente", "", "Nombre")]
        public string _NombreCliente
        {
          get
          {
            return _privateNombreCliente;
          }
          set
          {
            // The field name passed to validation is "_Nombre_Cli", not the property name.
            if (_privateNombreCliente != value && loParent != null && loParent.CamposTRel_Validar_Valor("_Nombre_Cli", value, this))
            {
              value = _privateNombreCliente;
            }

            if (_privateNombreCliente != value)
            {
              _privateNombreCliente = value;
            }
          }
        }

        private decimal _privateImporte = 0;
        [DocumentoBase.ReportProperty("Importe", "", "Importe")]
        public decimal _Importe
        {
          get
          {
            return _privateImporte;
          }
          set
          {
            if (_privateImporte != value && loParent != null && loParent.CamposTRel_Validar_Valor("_Importe", value, this))
            {
              value = _privateImporte;
            }

            if (_privateImporte != value)
            {
              _privateImporte = value;
            }
          }
        }

        private string _privateDivisa = "";
        public string _Divisa
        {
          get
          {
            return _privateDivisa;
          }
          set
          {
            if (_privateDivisa != value && loParent != null && loParent.CamposTRel_Validar_Valor("_Divisa", value, this))
            {
              value = _privateDivisa;
            }

            if (_privateDivisa != value)
            {
              _privateDivisa = value;
            }
          }
        }

        [DocumentoBase.ReportProperty("DivTexto", "", "DivTexto")]
        public string _DivisaTexto
        {
          get
          {
            // Resolved through the parent's cached currency table, so it needs _Parent to be set.
            return loParent.GetDivisa(_privateDivisa);
          }
        }

        private decimal _privateImporteDivisa = 0;
        [DocumentoBase.ReportProperty("Importe divisa", "", "Importe divisa")]
        public decimal _ImporteDivisa
        {
          get
          {
            return _privateImporteDivisa;
          }
          set
          {
            if (_privateImporteDivisa != value && loParent != null && loParent.CamposTRel_Validar_Valor("_ImporteDivisa", value, this))
            {
              value = _privateImporteDivisa;
            }

            if (_privateImporteDivisa != value)
            {
              _privateImporteDivisa = value;
            }
          }
        }

        private string _privateId_fc = "";
        [DocumentoBase.ReportProperty("Id_fc", "", "Id_fc")]
        public string _Id_fc
        {
          get
          {
            return _privateId_fc;
          }
          set
          {
            // Changes are compared after trimming, as in _Usuario.
            if (_privateId_fc.Trim() != value.Trim() && loParent != null && loParent.CamposTRel_Validar_Valor("_Id_fc", value, this))
            {
              value = _privateId_fc;
            }

            if (_privateId_fc.Trim() != value.Trim())
            {
              _privateId_fc = value;
            }
          }
        }

        private string _privateHuella = "";
        [DocumentoBase.ReportProperty("Huella", "", "Huella")]
        public string _Huella
        {
          get
          {
            return _privateHuella;
          }
          set
          {
            // Changes are compared after trimming, as in _Usuario.
            if (_privateHuella.Trim() != value.Trim() && loParent != null && loParent.CamposTRel_Validar_Valor("_Huella", value, this))
            {
              value = _privateHuella;
            }

            if (_privateHuella.Trim() != value.Trim())
            {
              _privateHuella = value;
            }
          }
        }

        private int _privateTerritorio = 0;
        public int _Territorio
        {
          get
          {
            return _privateTerritorio;
          }
          set
          {
            if (_privateTerritorio != value && loParent != null && loParent.CamposTRel_Validar_Valor("_Territorio", value, this))
            {
              value = _privateTerritorio;
            }

            if (_privateTerritorio != value)
            {
              _privateTerritorio = value;
            }
          }
        }

        private string _privateRealNumero = "";
        [DocumentoBase.ReportProperty("Numero", "", "Numero")]
        public string _Numero
        {
          get
          {
            return _privateRealNumero;
          }
          set
          {
            // The raw registration number as received. _Factura holds the formatted form.
            if (_privateRealNumero != value && loParent != null && loParent.CamposTRel_Validar_Valor("_Numero", value, this))
            {
              value = _privateRealNumero;
            }

            if (_privateRealNumero != value)
            {
              _privateRealNumero = value;
            }
          }
        }

        private string _privateLetra = "";
        [DocumentoBase.ReportProperty("Letra", "", "Letra")]
        public string _Letra
        {
          get
          {
            return _privateLetra;
          }
          set
          {
            if (_privateLetra != value && loParent != null && loParent.CamposTRel_Validar_Valor("_Letra", value, this))
            {
              value = _privateLetra;
            }

            if (_privateLetra != value)
            {
              _privateLetra = value;
            }
          }
        }

        public object _Parent
        {
          get
          {
            return loParent;
          }
          set
          {
            // Casts the framework-supplied parent. Any object other than EnviosDetalle throws
            // InvalidCastException.
            loParent = (EnviosDetalle)value;
          }
        }

        public Linia()
        {
        }

        public bool Fila_Plena()
        {
          // Every line counts as complete.
          return true;
        }

        private void ActualizarLinea(int tipo)
        {
          if (loParent._ewMantePrincipal._IsLoading)
            return;
        }
      }
      #endregion

      //UPR_PROGRAMACION_INI, Eventos visuales
      public event _Error_Validar_EnviosDetalle_Handler _Error_Validar_EnviosDetalle;

      /// <summary>
      /// Signature of the event raised when detail validation fails; it receives the error message.
      /// </summary>
      public delegate void _Error_Validar_EnviosDetalle_Handler(string tcErrorMessage);
      //UPR_PROGRAMACION_FIN
    }
    #region Eventos
    #endregion

    #region Interfaz IDocumentoImprimible

    private string _privateEmpresa = "";
    /// <summary>
    /// Backing field of the header's _Fecha property.
    /// </summary>
    private DateTime _privateFecha = DateTime.MinValue;
    private string _privateNumero = "";
    private string _privateTerminal = "";

    #endregion
  }
}
