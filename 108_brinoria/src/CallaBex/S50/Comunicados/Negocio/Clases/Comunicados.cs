/*
 * Maintains communication records stored in table c_comuni of the Gestion database, always scoped
 * to the company read from the global wc_empresa when the object is built. Most properties read
 * and write columns through _Campo and turn unknown enum codes into a default. Recipients live in
 * one of several lazily loaded collections keyed by the communication code: _SeleccionarManteTRel
 * picks the active one from the recipient type, and _Load, _Save and _Delete pass through to it
 * and to the attachments. _Save writes the listing configuration into CONFIG before the base save,
 * while _Save_Before validates that configuration and the images in the body. Other helpers import
 * recipients from an external-file group, using JSON maps of "name @@ index" column descriptors,
 * and pass the record to add-ons that implement _ExtensionComunicados.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Windows.Forms;


namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    /// <summary>
    /// Entity over one c_comuni row, identified by CODIGO within the current company; its cached
    /// child objects (configuration, attachments, recipient collections) are rebuilt or reloaded
    /// when the record or its code changes.
    /// </summary>
    public class Comunicados : ewMante, IEntidadConDestinatarios, IConfiguracionComunicadosListados
    {
        #region Propiedades sobreescritas
        /// <summary>
        /// Declared without override, so it hides the base member rather than replacing it; the
        /// getter reads the CODIGO column directly.
        /// </summary>
        public string _Codigo
        {
            get
            {
                return Convert.ToString(_Campo("CODIGO"));
            }
            set
            {
                // The setter keeps the base key and the CODIGO column in step and then stamps the
                // company, so a code set on a fresh object already belongs to _lcEmpresa.
                base._Codigo = value;
                _Campo("CODIGO", value);
                _Empresa = _lcEmpresa;
            }
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Both accessors write _lcEmpresa into EMPRESA: reading the property stamps the column as
        /// a side effect, and the value passed to the setter is not stored.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _Empresa
        {
            get
            {
                _Campo("EMPRESA", _lcEmpresa);
                return _lcEmpresa;
            }
            set { _Campo("EMPRESA", _lcEmpresa); }
        }

        /// <summary>
        /// Parsed listing configuration, null until first read through
        /// _ConfiguracionComunicadosListados; _Load and _DescargarDatos reset it and the _Config
        /// setter replaces it.
        /// </summary>
        private ConfiguracionExpresionesListados _oConfiguracionComunicadosListados = null;

        public ConfiguracionExpresionesListados _ConfiguracionComunicadosListados
        {
            get
            {
                // Built on demand from the CONFIG text and linked back to this record through
                // _Mante.
                if (_oConfiguracionComunicadosListados == null)
                {
                    _oConfiguracionComunicadosListados = ConfiguracionExpresionesListados._GetConfiguracion(Convert.ToString(this._Config));
                    _oConfiguracionComunicadosListados._Mante = this;
                }
                else if (_oConfiguracionComunicadosListados._Mante == null)
                {
                    // An object that came from the _Config setter or from _Duplicar has no _Mante
                    // yet, so the link is restored here on the next read.
                    _oConfiguracionComunicadosListados._Mante = this;
                }
                return _oConfiguracionComunicadosListados;
            }
        }

        /// <summary>
        /// Attachments cache; it is filled only through _FicherosAdjuntosComunicados, and _Save
        /// saves it only when it is not null.
        /// </summary>
        private FicherosAdjuntosComunicados _oFicherosAdjuntosComunicados = null;

        /// <summary>
        /// Cleared by _DescargarDatos together with the other per-record caches.
        /// </summary>
        public brinoria.ewbase.Clases.Imagenes _Imagenes;

        /// <summary>
        /// Read by _DescargarDatos: when true during an edit, the cached recipient collections are
        /// discarded along with the rest of the data.
        /// </summary>
        public bool _Cancelando;

        public string _Config
        {
            // Trimmed on read; this is the text that _ConfiguracionComunicadosListados parses.
            get { return Convert.ToString(_Campo("CONFIG")).Trim(); }
            set
            {
                _Campo("CONFIG", value);
                // Re-parses right away so the cached object always matches CONFIG; the new object
                // has no _Mante until the property getter links it.
                _oConfiguracionComunicadosListados = ConfiguracionExpresionesListados._GetConfiguracion(value);
            }
        }

        public TipoPlantillaComunicados _TipoPlantilla
        {
            get
            {
                // Any stored code that is not a defined TipoPlantillaComunicados member reads as
                // Personalizada, so _EsComunicadoRgpd never sees an unknown code.
                if (Enum.IsDefined(typeof(TipoPlantillaComunicados), Convert.ToInt32(_Campo("TIPO_PLAN"))))
                {
                    return (TipoPlantillaComunicados)Convert.ToInt16(_Campo("TIPO_PLAN"));
                }
                else
                {
                    return TipoPlantillaComunicados.Personalizada;
                }
            }
            set
            {
                // Undefined enum values are written as the Personalizada code, so TIPO_PLAN only
                // ever receives a defined member from this setter.
                _Campo("TIPO_PLAN", Enum.IsDefined(typeof(TipoPlantillaComunicados), value) ? Convert.ToInt16(value) : Convert.ToInt16(TipoPlantillaComunicados.Personalizada));
            }
        }

        public string _Asunto
        {
            get { return Convert.ToString(_Campo("ASUNTO")); }
            set { _Campo("ASUNTO", value); }
        }

        /// <summary>
        /// Devuelve o asigna la configuración de programación del comunicado.
        /// </summary>
        /// <remarks>
        /// Pertenece a una entidad que podrá tener tareas programadas para la ejecución del comunicado.
        /// </remarks>
        public string _TareaProgramacion
        {
            get
            {
                // When the loaded field set has no TAR_CONF column, the getter returns an empty
                // string instead of failing.
                if (!this._lisCampos.ContainsKey("TAR_CONF"))
                {
                    return "";
                }
                else
                {
                    // Reads _NewVal from the field list directly instead of going through _Campo.
                    return Convert.ToString(this._lisCampos["TAR_CONF"]._NewVal);
                }

            }
            set
            {
                if (this._lisCampos.ContainsKey("TAR_CONF"))
                {
                    this._lisCampos["TAR_CONF"]._NewVal = value;
                }
                // _Exportar_Null is called even when the TAR_CONF column is absent and nothing was
                // assigned.
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Devuelve o asigna si esta activa la ejecución programada del comunicado.
        /// </summary>
        /// <remarks>
        /// Pertenece a una entidad que podrá tener tareas programadas para la ejecución del comunicado.
        /// </remarks>
        public bool _TareaActiva
        {
            get
            {
                // A record without a TAR_ACT column reports the scheduled task as inactive.
                if (!this._lisCampos.ContainsKey("TAR_ACT"))
                {
                    return false;
                }
                else
                {
                    return Convert.ToBoolean(this._lisCampos["TAR_ACT"]._NewVal);
                }
            }
            set
            {
                if (this._lisCampos.ContainsKey("TAR_ACT"))
                {
                    this._lisCampos["TAR_ACT"]._NewVal = value;
                }
                // As with _TareaProgramacion, _Exportar_Null runs whether or not the column
                // exists.
                _Exportar_Null();
            }
        }

        [System.ComponentModel.DefaultValue(TipoEnvioComunicados.EMail)]
        public TipoEnvioComunicados _TipoEnvio
        {
            get
            {
                // Reading can change the record: an undefined stored number is rewritten as the
                // EMail code through _nTipoEnvio before the enum is returned.
                if (!Enum.IsDefined(typeof(TipoEnvioComunicados), _nTipoEnvio))
                {
                    _nTipoEnvio = Convert.ToInt32(TipoEnvioComunicados.EMail);
                }
                return (TipoEnvioComunicados)_nTipoEnvio;
            }
            set
            {
                _nTipoEnvio = Convert.ToInt32(value);
            }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int _nTipoEnvio
        {
            get
            {
                return Convert.ToInt32(_Campo("TIPO_ENVIO"));
            }
            set
            {
                int iTipo = value;
                // The write is skipped entirely when TIPO_ENVIO is not among the loaded fields,
                // and undefined numbers are stored as EMail; the 0 assigned in _DescargarDatos is
                // therefore stored as 0 only if 0 is a defined TipoEnvioComunicados member.
                if (this._lisCampos.ContainsKey("TIPO_ENVIO"))
                {
                    if (!Enum.IsDefined(typeof(TipoEnvioComunicados), value))
                    {
                        iTipo = Convert.ToInt32(TipoEnvioComunicados.EMail);
                    }
                    this._Campo("TIPO_ENVIO", iTipo);
                }
            }
        }

        [System.ComponentModel.DefaultValue(TipoDestinatarios.NoDefinido)]
        public TipoDestinatarios _TipoDestinatarios
        {
            get
            {
                // Like _TipoEnvio, reading rewrites an undefined stored number, here to
                // NoDefinido.
                if (!Enum.IsDefined(typeof(TipoDestinatarios), _nTipoDestinatarios))
                {
                    _nTipoDestinatarios = Convert.ToInt32(TipoDestinatarios.NoDefinido);
                }
                return (TipoDestinatarios)_nTipoDestinatarios;
            }
            set
            {
                _nTipoDestinatarios = Convert.ToInt32(value);
                // The group code in GRUPODEST only applies to external-file recipients (it is set
                // by _ImportarGrupoFicheroExterno), so any other type clears it; the comparison
                // uses the value read back after normalization.
                if (_nTipoDestinatarios != Convert.ToInt32(TipoDestinatarios.FicheroExterno))
                {
                    _GrupoDest = "";
                }
            }
        }
        [System.ComponentModel.DefaultValue(1)]
        public int _nTipoDestinatarios
        {
            get
            {
                return Convert.ToInt32(_Campo("DESTTARIOS"));
            }
            set
            {
                int iTipo = value;
                // Skipped when DESTTARIOS is not loaded; undefined numbers become NoDefinido,
                // which _SeleccionarManteTRel maps to no recipient collection.
                if (this._lisCampos.ContainsKey("DESTTARIOS"))
                {
                    if (!Enum.IsDefined(typeof(TipoDestinatarios), value))
                    {
                        iTipo = Convert.ToInt32(TipoDestinatarios.NoDefinido);
                    }
                    this._Campo("DESTTARIOS", iTipo);
                }
            }
        }
        [System.ComponentModel.DefaultValue(1)]
        public int _DestinoEnvio1
        {
            get
            {
                return Convert.ToInt32(_Campo("DESTINOS"));
            }
            set
            {
                // Stored as given, with no range check.
                _Campo("DESTINOS", value);
            }
        }

        /// <summary>
        /// Pertenece a la entidad maestra para destinatarios.
        /// </summary>
        [System.ComponentModel.DefaultValue(1)]
        public string _DestinoEnvio2
        {
            get
            {
                return Convert.ToString(_Campo("DEST_TIPO"));
            }
            set
            {
                _Campo("DEST_TIPO", value);
            }
        }

        /// <summary>
        /// Establece el total de copias que se mostraran por defecto para el listado siempre que sea distinto a -1.
        /// Si se incluye un valor Sage generara el comunicado con dicho numero de copias.
        /// Por defecto vale -1, la propiedad inicializa con el valor predefinido en el editor de listados de cada usuario.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int _Copias { get; set; } = -1;

        public DateTime _FechaCreacion
        {
            get
            {
                return Convert.ToDateTime(_Campo("F_CREAC"));
            }
            set
            {
                _Campo("F_CREAC", value);
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Plantilla
        {
            get { return Convert.ToString(_Campo("PLANTILLA")); }
            set { _Campo("PLANTILLA", value); }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _GrupoDest
        {
            get { return Convert.ToString(_Campo("GRUPODEST")); }
            set { _Campo("GRUPODEST", value); }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Observaciones
        {
            get { return Convert.ToString(_Campo("OBSERVACIO")); }
            set { _Campo("OBSERVACIO", value); }
        }
        [System.ComponentModel.DefaultValue(false)]
        public bool _Cerrado
        {
            get { return Convert.ToBoolean(_Campo("CERRADO")); }
            set { _Campo("CERRADO", value); }
        }

        [System.ComponentModel.DefaultValue(null)]
        public DateTime? _FechaCierre
        {
            get
            {
                // Both a null and a DBNull column value read as no close date; _Abrir and
                // _Duplicar clear it by assigning null.
                object oFechaCierre = _Campo("F_CIERRE");
                if (oFechaCierre == null || oFechaCierre == DBNull.Value)
                {
                    return null;
                }
                else
                {
                    return Convert.ToDateTime(_Campo("F_CIERRE"));
                }
            }
            set { _Campo("F_CIERRE", value); }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Cuerpo
        {
            get
            {
                // Trimmed on read; _Save_Before checks the images embedded in this text.
                return Convert.ToString(_Campo("CUERPO")).Trim();
            }
            set
            {
                _Campo("CUERPO", value);
            }
        }
        [System.ComponentModel.DefaultValue("")]
        public string _Impresora
        {
            get { return Convert.ToString(_Campo("IMP_SEL")).Trim(); }
            set { _Campo("IMP_SEL", value); }
        }


        /// <summary>
        /// Leer desde pantalla de mantenimiento, las opciones que están marcadas de: avisar  antes de enviar, para enviar uno a uno, guardar copia enviados
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool _EmailValidarUnoAUno
        {
            get { return Convert.ToBoolean(_Campo("EMAI_VALUN")); }
            set { _Campo("EMAI_VALUN", value); }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Imp_Fichero
        {
            // Copied from the recipient group by _ImportarGrupoFicheroExterno together with the
            // other IMP_* fields.
            get { return Convert.ToString(_Campo("IMP_FILE")).Trim(); }
            set { _Campo("IMP_FILE", value); }
        }
        [System.ComponentModel.DefaultValue("")]
        public string _Imp_TitulosColumnas
        {
            get { return Convert.ToString(_Campo("IMP_CAMPS")).Trim(); }
            set { _Campo("IMP_CAMPS", value); }
        }
        /// <summary>
        /// Retorna el código de línea que distingue a cada registro del fichero seleccionado.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _Imp_TituloCampoClave
        {
            get { return Convert.ToString(_Campo("IMP_CCLIBR")).Trim(); }
            set { _Campo("IMP_CCLIBR", value); }
        }
        /// <summary>
        /// Devuelve un objeto JSon con los campos necesarios según el tipo de envío y un código, identificativo de columna en la que se encuentra el dato.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _Imp_CamposEmailDireccion
        {
            // JSON object whose keys are email, direccion, cpostal, poblacion and provincia, with
            // values such as "Correo @@ 2": the column name, the separator " @@ " and a zero-based
            // column index.
            get { return Convert.ToString(_Campo("IMP_CDEST")).Trim(); }
            set { _Campo("IMP_CDEST", value); }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool _ExcluirClientesBaja
        {
            get { return Convert.ToBoolean(_Campo("FLT_EXCBAJ")); }
            set { _Campo("FLT_EXCBAJ", value); }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool _GenPDF
        {
            get { return Convert.ToBoolean(_Campo("GEN_PDF")); }
            set { _Campo("GEN_PDF", value); }
        }

        /// <summary>
        /// Ruta de la carpeta de guardado de los PDFs de los comunicados enviados en la última ejecución del comunicado
        /// </summary>
        public string _RutaGuardadoPDF
        {
            // Held only in memory in _cRutaGuardadoPDF and not written to any column.
            get { return _cRutaGuardadoPDF; }
            set { _cRutaGuardadoPDF = value; }
        }
        private string _cRutaGuardadoPDF = "";

        /// <summary>
        /// Indica si el comunicado es de tipo RGPD.
        /// </summary>
        public bool _EsComunicadoRgpd
        {
            // Derived from _TipoPlantilla, so an unknown TIPO_PLAN code (read as Personalizada) is
            // never treated as RGPD.
            get { return this._TipoPlantilla == TipoPlantillaComunicados.RGPDLOPDGDD; }
        }
        #endregion

        #region Entidades Relacionadas
        public FicherosAdjuntosComunicados _FicherosAdjuntosComunicados
        {
            get
            {
                // On first use the attachments are created for the current code, linked to this
                // record and loaded.
                if (_oFicherosAdjuntosComunicados == null)
                {
                    _oFicherosAdjuntosComunicados = new FicherosAdjuntosComunicados(_Codigo);
                    _oFicherosAdjuntosComunicados._ewMantePrincipal = this;
                    _oFicherosAdjuntosComunicados._Load();
                }
                else if (Convert.ToString(_oFicherosAdjuntosComunicados._Claves._Codigo._Valor) != _Codigo)
                {
                    _oFicherosAdjuntosComunicados._Claves._Empresa._Valor = _lcEmpresa;
                    _oFicherosAdjuntosComunicados._Claves._Codigo._Valor = _Codigo;
                    _oFicherosAdjuntosComunicados._Load();
                }
                return _oFicherosAdjuntosComunicados;
            }
        }
        #endregion

        #region Eventos
        public delegate void _Error_Message_LineaDestinatario_After_Handler(string tcMissatge);
        /// <summary>
        /// Raised by the _Error_Message_LineaDestinatario setter with the message text.
        /// </summary>
        public event _Error_Message_LineaDestinatario_After_Handler _Error_Message_LineaDestinatario_After;

        /// <summary>
        /// When true, messages are still stored in _Error_Message_LineaDestinatario but the event
        /// is not raised.
        /// </summary>
        public bool _DesactivarEvento_Error_Message_LineaDestinatario_After { get; set; }

        private string _cError_message_LineaDestinatario = "";
        public string _Error_Message_LineaDestinatario
        {
            get { return _cError_message_LineaDestinatario; }
            set
            {
                _cError_message_LineaDestinatario = value;
                // Blank or whitespace messages never raise the event, so assigning "" clears the
                // message without notifying listeners.
                if (!string.IsNullOrWhiteSpace(_cError_message_LineaDestinatario) && !_DesactivarEvento_Error_Message_LineaDestinatario_After)
                {
                    if (_Error_Message_LineaDestinatario_After != null)
                    {
                        _Error_Message_LineaDestinatario_After(_cError_message_LineaDestinatario);
                    }
                }
            }
        }

        #endregion

        #region Propiedades y manteniemintos genérico para destinatarios
        /// <summary>
        /// Defaults to Comunicado; the recipient collections below are built with
        /// TipoParentDestinatarios.Comunicado directly rather than with this property.
        /// </summary>
        public TipoParentDestinatarios _TipoParentDestinatarios { get; set; } = TipoParentDestinatarios.Comunicado;

        /// <summary>
        /// Active recipient collection, chosen by _SeleccionarManteTRel; _Load nulls it for a blank
        /// code, and _Save and _Delete act only on this collection.
        /// </summary>
        public IManteTRelDestinatarios _ManteTRelDestinatarios { get; set; }
        #endregion

        #region Entidades Relacionadas Destinatarios
        public DestinatariosClientes _DestinatariosClientes
        {
            get
            {
                // While _Duplicar runs, a collection that does not match the current recipient
                // type is returned as cached (possibly null), without creating or reloading it, so
                // only the active type's recipients are read during duplication.
                if (_IsDuplicar && this._nTipoDestinatarios != Convert.ToInt32(TipoDestinatarios.Clientes))
                {
                    return _oDestinatariosClientes;
                }

                // First access builds the collection for this code, links it to this record and
                // loads it.
                if (_oDestinatariosClientes == null)
                {
                    _oDestinatariosClientes = new DestinatariosClientes(TipoParentDestinatarios.Comunicado, _Codigo);
                    _oDestinatariosClientes._ewMantePrincipal = this;
                    _oDestinatariosClientes._Load();
                }
                else if (Convert.ToString(_oDestinatariosClientes._Claves._CodigoEntidad._Valor) != _Codigo)
                {
                    _oDestinatariosClientes._Claves._CodigoEntidad._Valor = _Codigo;
                    _oDestinatariosClientes._Load();
                }
                return _oDestinatariosClientes;
            }
        }
        private DestinatariosClientes _oDestinatariosClientes = null;

        public DestinatariosProveedores _DestinatariosProveedores
        {
            get
            {

                // Same duplication guard and lazy reload as _DestinatariosClientes, for the
                // supplier type.
                if (_IsDuplicar && this._nTipoDestinatarios != Convert.ToInt32(TipoDestinatarios.Proveedores))
                {
                    return _oDestinatariosProveedores;
                }

                if (_oDestinatariosProveedores == null)
                {
                    _oDestinatariosProveedores = new DestinatariosProveedores(TipoParentDestinatarios.Comunicado, _Codigo);
                    _oDestinatariosProveedores._ewMantePrincipal = this;
                    _oDestinatariosProveedores._Load();
                }
                else if (Convert.ToString(_oDestinatariosProveedores._Claves._CodigoEntidad._Valor) != _Codigo)
                {
                    _oDestinatariosProveedores._Claves._CodigoEntidad._Valor = _Codigo;
                    _oDestinatariosProveedores._Load();
                }
                return _oDestinatariosProveedores;
            }
        }
        private DestinatariosProveedores _oDestinatariosProveedores = null;

        public DestinatariosClientesPotenciales _DestinatariosClientesPotenciales
        {
            get
            {


                // Same pattern, for the ClientesPotenciales recipient type.
                if (_IsDuplicar && _nTipoDestinatarios != Convert.ToInt32(TipoDestinatarios.ClientesPotenciales))
                {
                    return _oDestinatariosClientesPotenciales;
                }

                if (_oDestinatariosClientesPotenciales == null)
                {
                    _oDestinatariosClientesPotenciales = new DestinatariosClientesPotenciales(TipoParentDestinatarios.Comunicado, _Codigo);
                    _oDestinatariosClientesPotenciales._ewMantePrincipal = this;
                    _oDestinatariosClientesPotenciales._Load();
                }
                else if (Convert.ToString(_oDestinatariosClientesPotenciales._Claves._CodigoEntidad._Valor) != _Codigo)
                {
                    _oDestinatariosClientesPotenciales._Claves._CodigoEntidad._Valor = _Codigo;
                    _oDestinatariosClientesPotenciales._Load();
                }
                return _oDestinatariosClientesPotenciales;
            }
        }
        private DestinatariosClientesPotenciales _oDestinatariosClientesPotenciales = null;

        public DestinatariosVendedores _DestinatariosVendedores
        {
            get
            {
                // Same pattern, for the Vendedores recipient type.
                if (_IsDuplicar && _nTipoDestinatarios != Convert.ToInt32(TipoDestinatarios.Vendedores))
                {
                    return _oDestinatariosVendedores;
                }

                if (_oDestinatariosVendedores == null)
                {
                    _oDestinatariosVendedores = new DestinatariosVendedores(TipoParentDestinatarios.Comunicado, _Codigo);
                    _oDestinatariosVendedores._ewMantePrincipal = this;
                    _oDestinatariosVendedores._Load();
                }
                else if (Convert.ToString(_oDestinatariosVendedores._Claves._CodigoEntidad._Valor) != _Codigo)
                {
                    _oDestinatariosVendedores._Claves._CodigoEntidad._Valor = _Codigo;
                    _oDestinatariosVendedores._Load();
                }
                return _oDestinatariosVendedores;
            }
        }
        private DestinatariosVendedores _oDestinatariosVendedores = null;

        public DestinatariosCuentas _DestinatariosCuentas
        {
            get
            {
                // Same pattern, for the CuentasContables recipient type.
                if (_IsDuplicar && _nTipoDestinatarios != Convert.ToInt32(TipoDestinatarios.CuentasContables))
                {
                    return _oDestinatariosCuentas;
                }

                if (_oDestinatariosCuentas == null)
                {
                    _oDestinatariosCuentas = new DestinatariosCuentas(TipoParentDestinatarios.Comunicado, _Codigo);
                    _oDestinatariosCuentas._ewMantePrincipal = this;
                    _oDestinatariosCuentas._Load();
                }
                else if (Convert.ToString(_oDestinatariosCuentas._Claves._CodigoEntidad._Valor) != _Codigo)
                {
                    _oDestinatariosCuentas._Claves._CodigoEntidad._Valor = _Codigo;
                    _oDestinatariosCuentas._Load();
                }
                return _oDestinatariosCuentas;
            }
        }
        private DestinatariosCuentas _oDestinatariosCuentas = null;
        #endregion

        #region Entidades Relacionadas Destinatarios - No Persistentes
        public DestinatariosUsuarios _DestinatariosUsuarios
        {
            get
            {
                // Same pattern, for the Usuarios recipient type.
                if (_IsDuplicar && _nTipoDestinatarios != Convert.ToInt32(TipoDestinatarios.Usuarios))
                {
                    return _oDestinatariosUsuarios;
                }

                if (_oDestinatariosUsuarios == null)
                {
                    _oDestinatariosUsuarios = new DestinatariosUsuarios(TipoParentDestinatarios.Comunicado, _Codigo);
                    _oDestinatariosUsuarios._ewMantePrincipal = this;
                    _oDestinatariosUsuarios._Load();
                }
                else if (Convert.ToString(_oDestinatariosUsuarios._Claves._CodigoEntidad._Valor) != _Codigo)
                {
                    _oDestinatariosUsuarios._Claves._CodigoEntidad._Valor = _Codigo;
                    _oDestinatariosUsuarios._Load();
                }
                return _oDestinatariosUsuarios;
            }
        }
        private DestinatariosUsuarios _oDestinatariosUsuarios = null;
        #endregion

        public DestinatariosFicheroExterno _DestinatariosFicheroExterno
        {
            get
            {
                // Same pattern, for the FicheroExterno recipient type;
                // _ImportarGrupoFicheroExterno fills this collection.
                if (_IsDuplicar && _nTipoDestinatarios != Convert.ToInt32(TipoDestinatarios.FicheroExterno))
                {
                    return _oDestinatariosFicheroExterno;
                }

                if (_oDestinatariosFicheroExterno == null)
                {
                    _oDestinatariosFicheroExterno = new DestinatariosFicheroExterno(TipoParentDestinatarios.Comunicado, _Codigo);
                    _oDestinatariosFicheroExterno._ewMantePrincipal = this;
                    _oDestinatariosFicheroExterno._Load();
                }
                else if (Convert.ToString(_oDestinatariosFicheroExterno._Claves._CodigoEntidad._Valor) != _Codigo)
                {
                    _oDestinatariosFicheroExterno._Claves._CodigoEntidad._Valor = _Codigo;
                    _oDestinatariosFicheroExterno._Load();
                }
                return _oDestinatariosFicheroExterno;
            }
        }
        private DestinatariosFicheroExterno _oDestinatariosFicheroExterno = null;

        public bool _ComunicadoProcExterno = false;
        public string _FicheroXmlRespuestaComunicadoProcExterno = "";
        public string _FicheroXmlEnlaceComunicadoProcExterno = "";

        #region Constructores
        public Comunicados()
        {
            // constructorVarios must run first so that table, key and company filter are set
            // before anything touches the fields.
            this.constructorVarios();
        }

        public Comunicados(string tcCodigo)
        {
            this.constructorVarios();
            // Assigning through the _Codigo setter also writes CODIGO and EMPRESA; the record is
            // not loaded here.
            _Codigo = tcCodigo;
        }
        #endregion
        /// <summary>
        /// Sets the base maintenance to the c_comuni table with key Codigo in the Gestion database
        /// and limits navigation and the browser to rows of _lcEmpresa.
        /// </summary>
        private void constructorVarios()
        {
            _lTodos = true;
            _Clave = "Codigo";
            _DataBase = "Gestion";
            _Tabla = "c_comuni";
            _GestionarCampoEmpresa = true;
            // _lcEmpresa is already set here because field initializers run before the constructor
            // body.
            Navegacion._Condicion = "EMPRESA = " + DB.SQLString(_lcEmpresa, 0, ' ');
            _Pantalla = "COMUNICA";
            _Browser_Titulos_Campos = "Código, Nombre";
            _Browser_Clave = "Código";
            _Browser_Condicion = "EMPRESA = " + DB.SQLString(_lcEmpresa, 0, ' ') + " ";

            //Obtenemos la sentencia con los tipos de destinatarios
            string lcExpresion = "";
            int indx = 1;
            int totalEnums = Enum.GetValues(typeof(TipoDestinatarios)).Length;
            string tcDescTipos = "";
            foreach (TipoDestinatarios tipo in Enum.GetValues(typeof(TipoDestinatarios)).Cast<TipoDestinatarios>().OrderByDescending(x => (int)x).ToList())//recorremos en orden descendente
            {
                tcDescTipos = FUNCTIONS._GetEnumDescription(tipo);
                if (indx == 1)
                {
                    lcExpresion = DB.SQLIif("c.tipo=" + Convert.ToString((int)tipo), "'" + tcDescTipos + "'", "SPACE(30)");
                }
                else
                {
                    lcExpresion = DB.SQLIif("c.tipo=" + Convert.ToString((int)tipo), "'" + tcDescTipos + "'", lcExpresion);
                }
                indx = indx + 1;
            }

            lcExpresion = ""; //No debemos añadir dichos tipos
            // The browser lists code and name of the current company's communications, ordered by
            // code.
            _Browser_Consulta_Personalizada = "SELECT c.codigo as Código, c.nombre as Nombre, " + lcExpresion + " from " + DB.SQLDatabase("gestion", "c_comuni") + " c " + " where empresa=" + DB.SQLString(_lcEmpresa, 0, ' ') + " order by c.codigo ";

            _Browser_Titulo = "Selección de comunicados";
            // UI types the base class uses for the browser button and the maintenance form.
            this._BrowserButtonType = typeof(CallaBex.S50.Comunicados.Visual.UserControls.btBrowComunicados);
            _TituloMantenimiento = "Mantenimiento de comunicados";
            _TituloCabecera = "Comunicados";
            _FormManteBaseType = typeof(CallaBex.S50.Comunicados.Visual.Forms.frmComunicados);
        }

        #region Metodos
        /// <summary>
        /// The order matters: caches are dropped before the base load, so no configuration or
        /// relation from the previous record survives, and the recipient collection is chosen only
        /// after the load, because it depends on the DESTTARIOS value just read.
        /// </summary>
        public override void _Load()
        {
            // _ListewManteTRel is cleared before every load; _DescargarDatos clears it too.
            _ListewManteTRel.Clear();
            _oConfiguracionComunicadosListados = null;

            if (string.IsNullOrWhiteSpace(this._Codigo))
            {
                // With no code there is nothing to relate recipients to, so the active collection
                // is dropped before the base load.
                _ManteTRelDestinatarios = null;
            }
            base._Load();
            //Comunicados
            _FicherosAdjuntosComunicados._Load();

            //Obtener la entidad mantetrel activa.
            this._SeleccionarManteTRel();
        }

        /// <summary>
        /// The code is captured before base._Delete because the base call may unload the record's
        /// data, and the clean-up below needs the old key.
        /// </summary>
        public override bool _Delete()
        {
            bool ldOk = true;
            string lcCodigo = _Codigo;
            ldOk = base._Delete();
            // Dependent data is removed only after the main row was deleted successfully: first
            // the company counter may step back, then the active recipients, the attachments and
            // the h_comuni history rows for this company and code.
            if (ldOk)
            {
                this._RetrocederContadorEmpresa(lcCodigo);
                if (this._ManteTRelDestinatarios != null)
                {
                    this._ManteTRelDestinatarios._Delete();
                }
                //Comunicados
                this._FicherosAdjuntosComunicados._Delete();
                //eliminamos correos enviados del codigo
                DB.SQLExec("delete from " + DB.SQLDatabase("gestion", "h_comuni") + " where empresa=" + DB.SQLString(_lcEmpresa, 0, ' ') + " and codigo=" + DB.SQLString(lcCodigo, 0, ' '));
            }
            return ldOk;
        }

        public override bool _Save()
        {
            // The in-memory configuration is serialized into CONFIG before the base save. When it
            // was never built, it is first parsed from the stored CONFIG. Assigning _Config also re-parses the
            // text and replaces the cached object.
            this._Config = _ConfiguracionComunicadosListados == null ? "" : this._ConfiguracionComunicadosListados.ToString();

            // Child objects are saved only when the main row saved successfully.
            bool ldOk = base._Save();

            if (ldOk)
            {
                // Tests the field rather than the property, so attachments that were never loaded
                // are not loaded just to be saved.
                if (this._oFicherosAdjuntosComunicados != null)
                {
                    this._oFicherosAdjuntosComunicados._Save();
                }
                if (this._ManteTRelDestinatarios != null)
                {
                    //Restauramos el ManteTRel de trabajo sobre el que guardar por si se ha duplicado una relación anterior.
                    _SeleccionarManteTRel();
                    this._ManteTRelDestinatarios._Save();
                }
            }
            return ldOk;
        }
        public override bool _Save_Before()
        {
            // The company is stamped before base validation so a new record always carries
            // _lcEmpresa.
            _Empresa = _lcEmpresa;
            bool ldOk = base._Save_Before();

            if (ldOk)
            {
                // Configuration and image checks run only when a record is being edited or
                // entered; other states pass the base result through.
                if (this._Estado != _EstadosMantenimiento.EditandoRegistro && this._Estado != _EstadosMantenimiento.EntrandoNuevo)
                {
                    return ldOk;
                }

                // Uses the cached field directly; _Save has already refreshed it by assigning
                // _Config before the base save.
                if (!this._oConfiguracionComunicadosListados._Validate())
                {
                    _Error_Message = this._oConfiguracionComunicadosListados._ErrorMessage;
                    ldOk = false;
                }
                // The image check only runs when the configuration passed, so at most one error
                // message is set; the size limit is passed to FunctionsComu._ControlImagenes as
                // given.
                if (ldOk && !FunctionsComu._ControlImagenes(this._Cuerpo, 1473500))
                {
                    _Error_Message = "No se puede guardar el comunicado porque el tamaño total de las imágenes incluidas es superior a 1 MB.";
                    ldOk = false;
                }
            }
            return ldOk;
        }

        /// <summary>
        /// Copies this communication under a new code. _IsDuplicar is set for the whole call so
        /// recipient getters do not load collections of other types, and it is reset on every path
        /// that returns normally.
        /// </summary>
        public override IResultadoDuplicacion _Duplicar(string tcCodigo)
        {
            _IsDuplicar = true;
            if (string.IsNullOrWhiteSpace(tcCodigo))
            {
                // A blank code takes the next value of the company counter, which
                // _ObtenerCodigoNuevo increments and commits right away.
                tcCodigo = _ObtenerCodigoNuevo();
            }

            // The code is zero-padded to the column width, e.g. width 6 and "42" gives "000042";
            // padding never shortens, so a code longer than the column fails the length check
            // below.
            tcCodigo = tcCodigo.Trim().PadLeft(DB.SQLAnchuraCampo("gestion", "c_comuni", "codigo"), '0');
            if (tcCodigo.Trim().Length != DB.SQLAnchuraCampo("gestion", "c_comuni", "codigo"))
            {
                _IsDuplicar = false;
                return ResultadoDuplicacion.Fallida("El código propuesto no tienen la longitud correcta.");
            }

            IResultadoDuplicacion ldOk = base._Duplicar(tcCodigo);
            if (ldOk.EjecucionCorrecta)
            {
                // The copy is reopened by its new code, marked not closed with no close date,
                // given a configuration parsed from its own CONFIG and saved again.
                Comunicados nuevoComunicado = new Comunicados(ldOk.CodigoDestino);
                nuevoComunicado._Cerrado = false;
                nuevoComunicado._FechaCierre = null;
                // The listing configuration is rebuilt from the copy's own CONFIG text. _Save
                // serializes this object back into CONFIG.
                nuevoComunicado._oConfiguracionComunicadosListados = ConfiguracionExpresionesListados._GetConfiguracion(nuevoComunicado._Config);
                nuevoComunicado._Save();
            }
            _IsDuplicar = false;
            return ldOk;
        }

        public void _ShowDialog()
        {
            // Sets the base flag _ForzarShowDialog so that the following _Show goes through the
            // dialog path.
            _ForzarShowDialog = true;
            _Show();
        }

        /// <summary>
        /// Unloads the record's data: types go back to 0 and 1 through their normalizing setters,
        /// and the attachment, image and configuration caches are dropped.
        /// </summary>
        protected override void _DescargarDatos()
        {
            base._DescargarDatos();
            _nTipoEnvio = 0;
            _nTipoDestinatarios = 1;
            //Comunicados
            _oFicherosAdjuntosComunicados = null;

            _Imagenes = null;
            _oConfiguracionComunicadosListados = null;

            // Recipient caches survive only while editing without cancelling, so recipients
            // changed during an edit are kept, while cancelling or any other state discards them.
            if (_Estado != _EstadosMantenimiento.EditandoRegistro || (_Estado == _EstadosMantenimiento.EditandoRegistro && _Cancelando))
            {
                _oDestinatariosClientes = null;
                _oDestinatariosProveedores = null;
                _oDestinatariosClientesPotenciales = null;
                _oDestinatariosFicheroExterno = null;
                _oDestinatariosCuentas = null;
                _oDestinatariosVendedores = null;
                _oDestinatariosUsuarios = null;
            }
            _ListewManteTRel.Clear();
        }

        /// <summary>
        /// Adds the company filter only when the base returns a condition; an empty base condition
        /// stays empty and no filter is added here.
        /// </summary>
        protected override string _Where()
        {
            string lcWhere = "";
            lcWhere = base._Where();
            if (!string.IsNullOrWhiteSpace(lcWhere))
            {
                lcWhere = lcWhere + " and empresa = " + DB.SQLString(_lcEmpresa, 0, ' ');
            }
            return lcWhere;
        }


        #endregion

        /// <summary>
        /// Read once per instance from the global variable and trimmed; later changes to the global
        /// do not affect an existing object.
        /// </summary>
        private string _lcEmpresa = brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

        /// <summary>
        /// Valida todas las columnas requeridas en el json del grupo de destinatario
        /// </summary>
        /// <param name="toGrupo"></param>
        /// <param name="tcMensajeError"></param>
        /// <returns></returns>
        protected bool validarImportarGrupoFicheroExterno(GrupoDestComunicados toGrupo, out string tcMensajeError)
        {
            // Descriptor values take the form "name @@ n": the text before the separator must be
            // non-empty and n must be zero or more, e.g. "Email @@ 0" gives name "Email" and
            // column 1.
            tcMensajeError = "";

            if (string.IsNullOrWhiteSpace(toGrupo._Imp_CamposEmailDireccion))
            {
                string lcTextoCamposRequeridos = "";
                // With no descriptor JSON, the message names the columns the current send type
                // needs.
                if (this._TipoEnvio == TipoEnvioComunicados.EMail)
                {
                    lcTextoCamposRequeridos = "No se ha detectado el campo que identifica la columna Email";
                }
                else
                {
                    lcTextoCamposRequeridos = "No se han detectado los campos que identifican las columnas Dirección, C.Postal, Población y Provincia";
                }
                tcMensajeError = lcTextoCamposRequeridos + " en los destinatarios del grupo seleccionado.";
                return false;
            }

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            Dictionary<string, string> dicDatosColumnasRequeridas = serializer.Deserialize<Dictionary<string, string>>(toGrupo._Imp_CamposEmailDireccion.Trim());
            string lcValor = "";
            int lnIndexOf = 0;
            int lnColumna = 0;
            bool lnDatosColumnasRequeridasOK = false;

            try
            {
                switch (this._TipoEnvio)
                {
                    case TipoEnvioComunicados.EMail:
                        // For email only the "email" key is checked; lnIndexOf != 0 rejects a
                        // value whose name part is empty.
                        if (dicDatosColumnasRequeridas.TryGetValue("email", out lcValor))
                        {
                            lnIndexOf = lcValor.IndexOf(" @@ ");
                            if (lnIndexOf != 0)
                            {
                                // The index after the separator is zero-based, hence + 1: "Email
                                // @@ 3" refers to column 4.
                                lnColumna = Convert.ToInt32(lcValor.Substring(lnIndexOf + 4).Trim()) + 1;
                                lcValor = lcValor.Substring(0, lnIndexOf);
                                if (!string.IsNullOrWhiteSpace(lcValor) && lnColumna >= 1)
                                {
                                    lnDatosColumnasRequeridasOK = true;
                                }
                            }
                        }
                        if (!lnDatosColumnasRequeridasOK)
                        {
                            tcMensajeError = "No se ha detectado el campo que identifica la columna Email en los destinatarios del grupo seleccionado." + Environment.NewLine + Environment.NewLine + "Imposible importar destinatarios del grupo.";
                            return false;
                        }
                        break;

                    // For printed sends all four keys must be valid; each step resets the flag and
                    // runs only if the previous one passed, so the first missing or bad key ends
                    // the chain.
                    case TipoEnvioComunicados.Impreso:
                        if (dicDatosColumnasRequeridas.TryGetValue("direccion", out lcValor))
                        {
                            lnIndexOf = lcValor.IndexOf(" @@ ");
                            if (lnIndexOf != 0)
                            {
                                lnColumna = Convert.ToInt32(lcValor.Substring(lnIndexOf + 4).Trim()) + 1;
                                lcValor = lcValor.Substring(0, lnIndexOf);
                                if (!string.IsNullOrWhiteSpace(lcValor) && lnColumna >= 1)
                                {
                                    lnDatosColumnasRequeridasOK = true;
                                }
                            }
                        }
                        if (lnDatosColumnasRequeridasOK)
                        {
                            lnDatosColumnasRequeridasOK = false;
                            if (dicDatosColumnasRequeridas.TryGetValue("cpostal", out lcValor))
                            {
                                lnIndexOf = lcValor.IndexOf(" @@ ");
                                if (lnIndexOf != 0)
                                {
                                    lnColumna = Convert.ToInt32(lcValor.Substring(lnIndexOf + 4).Trim()) + 1;
                                    lcValor = lcValor.Substring(0, lnIndexOf);
                                    if (!string.IsNullOrWhiteSpace(lcValor) && lnColumna >= 1)
                                    {
                                        lnDatosColumnasRequeridasOK = true;
                                    }
                                }
                            }
                        }
                        if (lnDatosColumnasRequeridasOK)
                        {
                            lnDatosColumnasRequeridasOK = false;
                            if (dicDatosColumnasRequeridas.TryGetValue("poblacion", out lcValor))
                            {
                                lnIndexOf = lcValor.IndexOf(" @@ ");
                                if (lnIndexOf != 0)
                                {
                                    lnColumna = Convert.ToInt32(lcValor.Substring(lnIndexOf + 4).Trim()) + 1;
                                    lcValor = lcValor.Substring(0, lnIndexOf);
                                    if (!string.IsNullOrWhiteSpace(lcValor) && lnColumna >= 1)
                                    {
                                        lnDatosColumnasRequeridasOK = true;
                                    }
                                }
                            }
                        }
                        if (lnDatosColumnasRequeridasOK)
                        {
                            lnDatosColumnasRequeridasOK = false;
                            if (dicDatosColumnasRequeridas.TryGetValue("provincia", out lcValor))
                            {
                                lnIndexOf = lcValor.IndexOf(" @@ ");
                                if (lnIndexOf != 0)
                                {
                                    lnColumna = Convert.ToInt32(lcValor.Substring(lnIndexOf + 4).Trim()) + 1;
                                    lcValor = lcValor.Substring(0, lnIndexOf);
                                    if (!string.IsNullOrWhiteSpace(lcValor) && lnColumna >= 1)
                                    {
                                        lnDatosColumnasRequeridasOK = true;
                                    }
                                }
                            }
                        }
                        if (!lnDatosColumnasRequeridasOK)
                        {
                            tcMensajeError = "No se han detectado los campos que identifican la dirección, c.postal, población y provincia en los destinatarios del grupo seleccionado." + Environment.NewLine + Environment.NewLine + "Imposible importar destinatarios del grupo.";
                            return false;
                        }
                        break;
                }
            }
            catch (Exception lexError)
            {
                tcMensajeError = "Se ha producido un error: " + lexError.Message;
                lnDatosColumnasRequeridasOK = false;
            }

            // A send type other than EMail or Impreso matches no case and returns false with an
            // empty message.
            return lnDatosColumnasRequeridasOK;
        }

        /// <summary>
        /// Asigna la columna según el dato obtenido en el json _Imp_CamposEmailDireccion
        /// </summary>
        /// <param name="tcJsonCamposEmailDireccion"></param>
        /// <param name="toPropertyInfo"></param>
        /// <param name="toDestinatarioGrupo"></param>
        /// <returns></returns>
        protected string obtenerValorColDestinoGrupoFicheroExterno(string tcJsonCamposEmailDireccion, PropertyInfo toPropertyInfo, DestinatariosFicheroExterno.DestinatarioFicheroExterno toDestinatarioGrupo)
        {
            string lcValor = "";

            if (string.IsNullOrWhiteSpace(tcJsonCamposEmailDireccion))
            {
                return lcValor;
            }

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            Dictionary<string, string> dicDatosColumnasRequeridas = serializer.Deserialize<Dictionary<string, string>>(tcJsonCamposEmailDireccion);
            Type loTypes = typeof(DestinatariosFicheroExterno.DestinatarioFicheroExterno);

            try
            {
                switch (this._TipoEnvio)
                {
                    case TipoEnvioComunicados.EMail:
                        string lcString = "";
                        int lnIndexOf = 0;
                        int lnColumna = 0;
                        if (dicDatosColumnasRequeridas.TryGetValue("email", out lcString))
                        {
                            if (!string.IsNullOrWhiteSpace(lcString) && lcString.IndexOf(" @@ ") > 0)
                            {
                                lnIndexOf = lcString.IndexOf(" @@ ");
                                lnColumna = Convert.ToInt32(lcString.Substring(lnIndexOf + 4).Trim()) + 1;
                                if (lnColumna >= 1)
                                {
                                    toPropertyInfo = loTypes.GetProperty("_Campo" + lnColumna.ToString().Trim());
                                    lcValor = Convert.ToString(toPropertyInfo.GetValue(toDestinatarioGrupo, null));
                                }
                            }
                        }
                        break;
                    case TipoEnvioComunicados.Impreso:
                        string lcStrDireccion = "";
                        string lcStrCPostal = "";
                        string lcStrPoblacion = "";
                        string lcStrProvincia = "";
                        string lcValorDireccion = "";
                        string lcValorCPostal = "";
                        string lcValorPoblacion = "";
                        string lcValorProvincia = "";
                        int lndwIndex = 0;

                        // Each address part is read independently; a missing or malformed key
                        // leaves only that part empty.
                        if (dicDatosColumnasRequeridas.TryGetValue("direccion", out lcStrDireccion))
                        {
                            if (!string.IsNullOrWhiteSpace(lcStrDireccion) && lcStrDireccion.IndexOf(" @@ ") > 0)
                            {
                                lnIndexOf = lcStrDireccion.IndexOf(" @@ ");
                                lndwIndex = Convert.ToInt32(lcStrDireccion.Substring(lnIndexOf + 4).Trim()) + 1;
                                if (lndwIndex >= 1)
                                {
                                    toPropertyInfo = loTypes.GetProperty("_Campo" + lndwIndex.ToString().Trim());
                                    lcValorDireccion = Convert.ToString(toPropertyInfo.GetValue(toDestinatarioGrupo, null));
                                }
                            }
                        }
                        if (dicDatosColumnasRequeridas.TryGetValue("cpostal", out lcStrCPostal))
                        {
                            if (!string.IsNullOrWhiteSpace(lcStrCPostal) && lcStrCPostal.IndexOf(" @@ ") > 0)
                            {
                                lnIndexOf = lcStrCPostal.IndexOf(" @@ ");
                                lndwIndex = Convert.ToInt32(lcStrCPostal.Substring(lnIndexOf + 4).Trim()) + 1;
                                if (lndwIndex >= 1)
                                {
                                    toPropertyInfo = loTypes.GetProperty("_Campo" + lndwIndex.ToString().Trim());
                                    lcValorCPostal = Convert.ToString(toPropertyInfo.GetValue(toDestinatarioGrupo, null));
                                }
                            }
                        }
                        if (dicDatosColumnasRequeridas.TryGetValue("poblacion", out lcStrPoblacion))
                        {
                            if (!string.IsNullOrWhiteSpace(lcStrPoblacion) && lcStrPoblacion.IndexOf(" @@ ") > 0)
                            {
                                lnIndexOf = lcStrPoblacion.IndexOf(" @@ ");
                                lndwIndex = Convert.ToInt32(lcStrPoblacion.Substring(lnIndexOf + 4).Trim()) + 1;
                                if (lndwIndex >= 1)
                                {
                                    toPropertyInfo = loTypes.GetProperty("_Campo" + lndwIndex.ToString().Trim());
                                    lcValorPoblacion = Convert.ToString(toPropertyInfo.GetValue(toDestinatarioGrupo, null));
                                }
                            }
                        }
                        if (dicDatosColumnasRequeridas.TryGetValue("provincia", out lcStrProvincia))
                        {
                            if (!string.IsNullOrWhiteSpace(lcStrProvincia) && lcStrProvincia.IndexOf(" @@ ") > 0)
                            {
                                lnIndexOf = lcStrProvincia.IndexOf(" @@ ");
                                lndwIndex = Convert.ToInt32(lcStrProvincia.Substring(lnIndexOf + 4).Trim()) + 1;
                                if (lndwIndex >= 1)
                                {
                                    toPropertyInfo = loTypes.GetProperty("_Campo" + lndwIndex.ToString().Trim());
                                    lcValorProvincia = Convert.ToString(toPropertyInfo.GetValue(toDestinatarioGrupo, null));
                                }
                            }
                        }
                        // The parts are joined with single spaces and only the address is trimmed,
                        // e.g. "Mayor 1", "28001", "Madrid", "Madrid" gives "Mayor 1 28001 Madrid
                        // Madrid".
                        lcValor = lcValorDireccion.Trim() + " " + lcValorCPostal + " " + lcValorPoblacion + " " + lcValorProvincia;
                        break;
                }
            }
            catch (Exception lexError)
            {
                // An index with no matching _CampoN property, or any other failure, shows a
                // message box and returns an empty string instead of throwing.
                FUNCTIONS._MessageBox("Se ha producido un error: " + lexError.Message, "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                lcValor = "";
            }

            return lcValor;
        }

        /// <summary>
        /// Gives every add-on that implements _ExtensionComunicados the chance to add files to the
        /// list passed in; add-ons of other types are skipped.
        /// </summary>
        public void _Addons_AdjuntarArchivosAdicionales(List<string> tlstArchivosAdjuntar)
        {
            foreach (KeyValuePair<string, object> loAddon in _Addons)
            {
                try
                {
                    if (loAddon.Value is brinoria.ewbase._ExtensionComunicados)
                    {
                        brinoria.ewbase._ExtensionComunicados loInterfaz = (brinoria.ewbase._ExtensionComunicados)loAddon.Value;
                        // _Comunicado is set before each call so the add-on can read this record.
                        loInterfaz._Comunicado = this;
                        loInterfaz._AdjuntarArchivosAdicionales(tlstArchivosAdjuntar);
                    }
                }
                catch (Exception loEx)
                {
                    DB.Registrar_Error(loEx);
                    _Addons_Messagebox(loAddon.Key, "AdjuntarArchivosAdicionales", loEx.Message);
                }
            }
            return;
        }
        /// <summary>
        /// Runs each communication add-on's generation hook; teBeforeAfter tells the add-on whether
        /// this call comes before or after generation.
        /// </summary>
        public void _Addons_GenerarComunicado(TipoExecute teBeforeAfter)
        {
            foreach (KeyValuePair<string, object> loAddon in _Addons)
            {
                try
                {
                    if (loAddon.Value is brinoria.ewbase._ExtensionComunicados)
                    {
                        brinoria.ewbase._ExtensionComunicados loInterfaz = (brinoria.ewbase._ExtensionComunicados)loAddon.Value;
                        loInterfaz._Comunicado = this;
                        loInterfaz._eBeforeAfter = teBeforeAfter;
                        loInterfaz._GenerarComunicado();
                    }
                }
                catch (Exception loEx)
                {
                    DB.Registrar_Error(loEx);
                    _Addons_Messagebox(loAddon.Key, "GenerarComunicado", loEx.Message);
                }
            }
            return;
        }
        /// <summary>
        /// Passes each send or print to the add-ons along with the mail object, body, code and
        /// outcome flag; errors are handled per add-on as in the other hooks.
        /// </summary>
        public void _Addons_EnviarEmailImprimir(TipoExecute teBeforeAfter, brinoria.ewbase.Clases.SendMail toSendMail, string tcCuerpo, string tcCodigo, bool tlEmailEnviadoImpresoOk)
        {
            foreach (KeyValuePair<string, object> loAddon in _Addons)
            {
                try
                {
                    if (loAddon.Value is brinoria.ewbase._ExtensionComunicados)
                    {
                        brinoria.ewbase._ExtensionComunicados loInterfaz = (brinoria.ewbase._ExtensionComunicados)loAddon.Value;
                        loInterfaz._Comunicado = this;
                        loInterfaz._eBeforeAfter = teBeforeAfter;
                        loInterfaz._EnviarEmailImprimir(toSendMail, tcCuerpo, tcCodigo, tlEmailEnviadoImpresoOk);
                    }
                }
                catch (Exception loEx)
                {
                    DB.Registrar_Error(loEx);
                    _Addons_Messagebox(loAddon.Key, "EnviarEmailImprimir", loEx.Message);
                }
            }
            return;
        }
        /// <summary>
        /// Merges the extra response data from all add-ons; when two add-ons return the same key,
        /// the first one enumerated in _Addons wins.
        /// </summary>
        public Dictionary<string, string> _Addons_ObtenerDatosAdicXmlRespuesta()
        {
            Dictionary<string, string> dicResukltado = new Dictionary<string, string>();
            Dictionary<string, string> dicInterfaz = new Dictionary<string, string>();

            foreach (KeyValuePair<string, object> loAddon in _Addons)
            {
                try
                {
                    if (loAddon.Value is brinoria.ewbase._ExtensionComunicados)
                    {
                        brinoria.ewbase._ExtensionComunicados loInterfaz = (brinoria.ewbase._ExtensionComunicados)loAddon.Value;
                        loInterfaz._Comunicado = this;
                        dicInterfaz = loInterfaz._ObtenerDatosAdicXmlRespuesta();
                        if (dicInterfaz.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> lkpCampoValor in dicInterfaz)
                            {
                                string lcValor = "";
                                // TryGetValue is used only to test for the key; later duplicates
                                // are ignored instead of throwing on Add.
                                if (!dicResukltado.TryGetValue(lkpCampoValor.Key, out lcValor))//si no existe ya la clave la añadimos
                                {
                                    dicResukltado.Add(lkpCampoValor.Key, lkpCampoValor.Value);
                                }
                            }
                        }
                    }
                }

                catch (Exception loEx)
                {
                    DB.Registrar_Error(loEx);
                    _Addons_Messagebox(loAddon.Key, "ObtenerDatosAdicXmlRespuesta", loEx.Message);
                }
            }
            return dicResukltado;
        }

        /// <summary>
        /// Reading each property triggers its lazy load, so choosing a type loads that collection
        /// for the current code; a stored number that matches no case leaves
        /// _ManteTRelDestinatarios unchanged.
        /// </summary>
        public void _SeleccionarManteTRel()
        {
            switch (_nTipoDestinatarios)
            {
                case (int)TipoDestinatarios.NoDefinido:
                    _ManteTRelDestinatarios = null;
                    break;
                case (int)TipoDestinatarios.Clientes:
                    _ManteTRelDestinatarios = this._DestinatariosClientes;
                    break;
                case (int)TipoDestinatarios.Proveedores:
                    _ManteTRelDestinatarios = this._DestinatariosProveedores;
                    break;
                case (int)TipoDestinatarios.ClientesPotenciales:
                    _ManteTRelDestinatarios = this._DestinatariosClientesPotenciales;
                    break;
                case (int)TipoDestinatarios.FicheroExterno:
                    _ManteTRelDestinatarios = this._DestinatariosFicheroExterno;
                    break;
                case (int)TipoDestinatarios.Vendedores:
                    _ManteTRelDestinatarios = this._DestinatariosVendedores;
                    break;
                case (int)TipoDestinatarios.CuentasContables:
                    _ManteTRelDestinatarios = this._DestinatariosCuentas;
                    break;
                case (int)TipoDestinatarios.Usuarios:
                    _ManteTRelDestinatarios = this._DestinatariosUsuarios;
                    break;
            }
        }

        /// <summary>
        /// Devuelve una cadena con los valores de las columnas configuradas en el grupo como Destino.
        /// </summary>
        /// <param name="loRowFicheroExterno">Datarow del fichero excel.</param>
        /// <param name="toDicCamposEmailDireccion">Columnas Email y Dirección con las que validar los correos no repetidos, para el caso de 'Correo' envíará el valor de Email.</param>
        /// <returns></returns>
        public string _ObtenerColumnaDestinoDataRowFicheroExterno(DataRow loRowFicheroExterno, Dictionary<string, string> toDicCamposEmailDireccion)
        {
            // An empty map returns an empty string before the send type is checked.
            if (toDicCamposEmailDireccion.Count == 0)
            {
                return String.Empty;
            }

            int lnPosicionIdentificador = 0;
            string lcValorCorreo = "";

            switch (this._TipoEnvio)
            {
                case TipoEnvioComunicados.EMail:
                    string lcNombreColumnaRealMail = "";
                    // When the "email" key is absent, lcNombreColumnaRealMail stays null and that
                    // null is returned.
                    toDicCamposEmailDireccion.TryGetValue("email", out lcNombreColumnaRealMail);//si no existe seguimos con el null también

                    //para saber la posicion donde aparece el nombre de la columna + nombre fichero + column width para el caso de que el usuario cambie el nombre de la columna mapeada. Situacion hipotetica perdida.
                    if (!string.IsNullOrWhiteSpace(lcNombreColumnaRealMail))
                    {
                        lnPosicionIdentificador = lcNombreColumnaRealMail.IndexOf(" @@ ");
                        if (lnPosicionIdentificador >= 0) //-1 es que no existe pero no deberia de darse este caso
                        {
                            lcNombreColumnaRealMail = lcNombreColumnaRealMail.Substring(0, lnPosicionIdentificador);
                        }
                        // Example: "Correo @@ 1" reads row["Correo"]; the index part is ignored
                        // here.
                        lcNombreColumnaRealMail = Convert.ToString(loRowFicheroExterno[lcNombreColumnaRealMail]);
                    }

                    lcValorCorreo = lcNombreColumnaRealMail;
                    break;
                case TipoEnvioComunicados.Impreso:
                    string lcNRealColDireccionm = "";
                    string lcNRealColCPostal = "";
                    string lcNRealColPoblacion = "";
                    string lcNRealColProvincia = "";

                    toDicCamposEmailDireccion.TryGetValue("direccion", out lcNRealColDireccionm);
                    //para saber la posicion donde aparece el nombre de la columna + nombre fichero + column width para el caso de que el usuario cambie el nombre de la columna mapeada. Situacion hipotetica perdida.
                    if (!string.IsNullOrWhiteSpace(lcNRealColDireccionm))
                    {
                        lnPosicionIdentificador = lcNRealColDireccionm.IndexOf(" @@ ");
                        if (lnPosicionIdentificador >= 0) //-1 es que no existe pero no deberia de darse este caso
                        {
                            lcNRealColDireccionm = lcNRealColDireccionm.Substring(0, lnPosicionIdentificador);
                        }
                        lcNRealColDireccionm = Convert.ToString(loRowFicheroExterno[lcNRealColDireccionm]);
                    }

                    toDicCamposEmailDireccion.TryGetValue("cpostal", out lcNRealColCPostal);
                    //para saber la posicion donde aparece el nombre de la columna + nombre fichero + column width para el caso de que el usuario cambie el nombre de la columna mapeada. Situacion hipotetica perdida.
                    if (!string.IsNullOrWhiteSpace(lcNRealColCPostal))
                    {
                        lnPosicionIdentificador = lcNRealColCPostal.IndexOf(" @@ ");
                        if (lnPosicionIdentificador >= 0) //-1 es que no existe pero no deberia de darse este caso
                        {
                            lcNRealColCPostal = lcNRealColCPostal.Substring(0, lnPosicionIdentificador);
                        }
                        lcNRealColCPostal = Convert.ToString(loRowFicheroExterno[lcNRealColCPostal]);
                    }

                    toDicCamposEmailDireccion.TryGetValue("poblacion", out lcNRealColPoblacion);
                    //para saber la posicion donde aparece el nombre de la columna + nombre fichero + column width para el caso de que el usuario cambie el nombre de la columna mapeada. Situacion hipotetica perdida.
                    if (!string.IsNullOrWhiteSpace(lcNRealColPoblacion))
                    {
                        lnPosicionIdentificador = lcNRealColPoblacion.IndexOf(" @@ ");
                        if (lnPosicionIdentificador >= 0) //-1 es que no existe pero no deberia de darse este caso
                        {
                            lcNRealColPoblacion = lcNRealColPoblacion.Substring(0, lnPosicionIdentificador);
                        }
                        lcNRealColPoblacion = Convert.ToString(loRowFicheroExterno[lcNRealColPoblacion]);
                    }

                    toDicCamposEmailDireccion.TryGetValue("provincia", out lcNRealColProvincia);
                    //para saber la posicion donde aparece el nombre de la columna + nombre fichero + column width para el caso de que el usuario cambie el nombre de la columna mapeada. Situacion hipotetica perdida.
                    if (!string.IsNullOrWhiteSpace(lcNRealColProvincia))
                    {
                        lnPosicionIdentificador = lcNRealColProvincia.IndexOf(" @@ ");
                        if (lnPosicionIdentificador >= 0) //-1 es que no existe pero no deberia de darse este caso
                        {
                            lcNRealColProvincia = lcNRealColProvincia.Substring(0, lnPosicionIdentificador);
                        }
                        lcNRealColProvincia = Convert.ToString(loRowFicheroExterno[lcNRealColProvincia]);
                    }

                    // Each part is trimmed and followed by a space, e.g. "Mayor 1 28001 Madrid
                    // Madrid " with a trailing space; a missing province adds nothing because
                    // concatenating null yields an empty string.
                    lcValorCorreo = (lcNRealColDireccionm ?? "").Trim() + " " + (lcNRealColCPostal ?? "").Trim() + " " + (lcNRealColPoblacion ?? "").Trim() + " " + lcNRealColProvincia + " "; ;
                    break;
            }
            return lcValorCorreo;
        }

        //porque se esta utilizando el correo recurrente, el codigo empresa no lo separa, para ese caso utilizarán el ewbase de este xsd
        /// <summary>
        /// Obtenemos un nuevo código con el Prefix primero y el valor del código empresa + 1
        /// </summary>
        /// <param name="tcPrefix"></param>
        /// <returns></returns>
        public string _ObtenerCodigoNuevo(string tcPrefix = "")
        {
            string lcNuevoCodigo = "";

            if (string.IsNullOrEmpty(tcPrefix))
            {
                lcNuevoCodigo = Convert.ToString(Convert.ToInt32(Convert.ToString(DB.SQLValor("EMPRESA", "codigo", _lcEmpresa, "Comunica", "GESTION"))) + 1);
                // The counter is written and committed right away, so the number is used up even
                // if the caller never saves a record with it.
                DB.SQLExec("update " + DB.SQLDatabase("GESTION", "EMPRESA") + " set Comunica = " + lcNuevoCodigo + " where codigo=" + DB.SQLString(_lcEmpresa, 0, ' '));
                DB.SQLCommit();
            }
            else
            {

                Int32 dnCodigo = 0;
                Int32 dnWidthCodigo = 0;
                Int32 dnWidthCodigoSinPrefix = 0;
                string lcWhere;
                string lcSelect;
                string lcWhereNumerico = string.Empty;
                DataTable ldtbCodigoNuevo = new DataTable();

                dnWidthCodigo = DB.SQLAnchuraCampo(this._DataBase, this._Tabla, this._Clave);
                dnWidthCodigoSinPrefix = dnWidthCodigo - tcPrefix.Length;

                // The numeric filter keeps only codes whose text after the prefix is numeric, so
                // other codes that start with the same prefix do not affect the maximum.
                if (dnWidthCodigo > tcPrefix.Trim().Length)
                {
                    lcWhereNumerico = string.Format(" and isnumeric(substring({0}, {1}, {2})) = {3}", this._Clave, tcPrefix.Trim().Length + 1, dnWidthCodigo, DB.SQLTrue());
                }


                lcSelect = "select top 1 " + this._Clave + " as codigo from " + DB.SQLDatabase(this._DataBase, this._Tabla) + " where ";
                // Ordering by code descending picks the highest value because codes share the
                // fixed column width.
                lcSelect += " codigo like " + DB.SQLString(tcPrefix + "%", 0, ' ') + " " + lcWhereNumerico + " order by codigo desc";


                DB.SQLExec(lcSelect, ref ldtbCodigoNuevo, 0, false);

                if (ldtbCodigoNuevo.Rows.Count == 0)
                {
                    // No match starts the sequence at 1, padded to the width left after the
                    // prefix: prefix "AB" with width 6 gives "AB0001".
                    lcNuevoCodigo = tcPrefix + new string('0', dnWidthCodigoSinPrefix - 1) + "1";
                }
                else
                {
                    string lcCodigoActual = Convert.ToString(ldtbCodigoNuevo.Rows[0]["codigo"]);
                    if (!string.IsNullOrEmpty(tcPrefix))
                    {
                        // Replace removes every occurrence of the prefix from the code before
                        // parsing.
                        lcCodigoActual = lcCodigoActual.Replace(tcPrefix, "");
                    }
                    if (int.TryParse(lcCodigoActual, out dnCodigo))
                    {

                        // Example: "AB0041" becomes 41, then 42, padded to "0042" and prefixed to
                        // "AB0042"; if the remainder does not parse, the result stays empty.
                        lcNuevoCodigo = (dnCodigo + 1).ToString().Trim().PadLeft(dnWidthCodigoSinPrefix, '0');
                        lcNuevoCodigo = tcPrefix + lcNuevoCodigo;
                    }
                }
                FUNCTIONS._DisposeDatatable(ldtbCodigoNuevo);
            }
            return lcNuevoCodigo;
        }

        /// <summary>
        /// En el caso de que lcValorContadorPantalla sea electo al valor actual del contador de empresa, le asignamos este valor menos uno y liberamos el valor en pantalla.
        /// De esta forma acortamos el márgen para situaciones de que la generación del código no sea secuencial, siendo en todo momento sea correlativo con el número de correos 
        /// </summary>
        /// <param name="lcValorContadorPantalla"></param>
        public void _RetrocederContadorEmpresa(string lcValorContadorPantalla)
        {
            if (string.IsNullOrWhiteSpace(lcValorContadorPantalla))
            {
                return;//pasamos
            }

            int lnContadorPantalla = 0;
            // Leading zeros parse without trouble; codes with letters are left alone.
            if (!Int32.TryParse(lcValorContadorPantalla, out lnContadorPantalla)) //Si no se puede pasar a numérico pasamos.
            {
                return;
            }
            int lnContedorActual = Convert.ToInt32(DB.SQLValor("EMPRESA", "codigo", _lcEmpresa, "Comunica", "GESTION"));
            // The counter never goes below zero.
            if (lnContadorPantalla == lnContedorActual && lnContedorActual > 0)
            {
                lnContedorActual -= 1;
                DB.SQLBegin();
                DB.SQLExec("update " + DB.SQLDatabase("GESTION", "EMPRESA") + " set Comunica = " + DB.SQLString(lnContedorActual, 0, ' ') + " where codigo=" + DB.SQLString(_lcEmpresa, 0, ' '));
                DB.SQLCommit();
            }
        }

        public bool _ExisteCodigo(string tcCodigo)
        {
            bool ldOk = false;
            // The returned value must equal tcCodigo exactly, including padding, for the code to
            // count as existing.
            string lcCampo = Convert.ToString(DB.SQLValor("c_comuni", "empresa=" + DB.SQLString(_lcEmpresa, 0, ' ') + " and codigo", tcCodigo, "codigo", "GESTION"));
            if (lcCampo == tcCodigo)
            {
                ldOk = true;
            }
            return ldOk;
        }

        /// <summary>
        /// Sets only the in-memory fields, with today's date as close date; the caller must call
        /// _Save to store them.
        /// </summary>
        public bool _Cerrar()
        {
            if (string.IsNullOrWhiteSpace(this._Codigo))
            {
                _Error_Message = "No está situado en un comunicado." + Environment.NewLine + Environment.NewLine + "Imposible realizar acción de cerrar comunicado.";
                return false;
            }
            this._Cerrado = true;
            this._FechaCierre = DateTime.Today;
            return true;
        }

        /// <summary>
        /// Reverses _Cerrar in memory only; nothing is saved here.
        /// </summary>
        public bool _Abrir()
        {
            if (string.IsNullOrWhiteSpace(this._Codigo))
            {
                _Error_Message = "No está situado en un comunicado." + Environment.NewLine + Environment.NewLine + "Imposible realizar acción de abrir comunicado.";
                return false;
            }
            this._Cerrado = false;
            this._FechaCierre = null;
            return true;
        }

        /// <summary>
        /// Replaces this communication's external-file recipients with the recipients of the given
        /// group and copies the group's import settings; nothing is saved here, so the caller must
        /// call _Save.
        /// </summary>
        public bool _ImportarGrupoFicheroExterno(string tcGrupo, out string tcMensajeError)
        {
            tcMensajeError = "";
            GrupoDestComunicados loGrupo = new GrupoDestComunicados(tcGrupo);
            // Validation uses this communication's _TipoEnvio, so the send type must be set before
            // importing.
            if (!validarImportarGrupoFicheroExterno(loGrupo, out tcMensajeError))
            {
                loGrupo = null;
                return false;
            }
            this._Imp_CamposEmailDireccion = loGrupo._Imp_CamposEmailDireccion;
            this._Imp_Fichero = loGrupo._Imp_Fichero;
            this._Imp_TituloCampoClave = loGrupo._Imp_TituloCampoClave;
            this._Imp_TitulosColumnas = loGrupo._Imp_TitulosColumnas;
            // Storing the group code only lasts while the recipient type is FicheroExterno, since
            // the _TipoDestinatarios setter clears it for any other type.
            this._GrupoDest = loGrupo._Codigo;
            //borramos todos los destinatarios que tiene el fichero externo del mante TRel
            this._DestinatariosFicheroExterno._Items.Clear();
            Type types = typeof(DestinatariosFicheroExterno.DestinatarioFicheroExterno);
            PropertyInfo propertyInfo = null;
            string lcString = "";
            string lcValor = "";
            foreach (DestinatariosFicheroExterno.DestinatarioFicheroExterno loDestinatario in loGrupo._DestinatariosFicheroExterno._Items)
            {
                DestinatariosFicheroExterno.DestinatarioFicheroExterno ldatarow = this._DestinatariosFicheroExterno._NewItem();
                ldatarow._Codigo = loDestinatario._Codigo;
                ldatarow._Destino = "";
                // Copies the fifty _CampoN values one by one by reflection, _Campo1 to _Campo50.
                for (int i = 1; i <= 50; i++)//campos_campo_i de 1 a 50
                {
                    string lacampo = "campo" + i.ToString().Trim();
                    propertyInfo = types.GetProperty("_Campo" + i.ToString().Trim());
                    lcString = Convert.ToString(propertyInfo.GetValue(loDestinatario, null));
                    propertyInfo.SetValue(ldatarow, lcString, null);
                }
                // The destination is computed from the group's descriptors against the source row,
                // so it follows the group's column mapping.
                lcValor = obtenerValorColDestinoGrupoFicheroExterno(loGrupo._Imp_CamposEmailDireccion, propertyInfo, loDestinatario);
                ldatarow._Destino = lcValor;
            }
            return true;
        }
    }
}
