/*
 * Customer maintenance record (a partial class over ewMante) whose properties read and write
 * record columns through _Campo, most setters then calling _Exportar_Null.
 * _Obtener_Filtros_SageReports builds the report filter dictionary by layering values: first the
 * customer record, then a chosen shipping address, then cash-sale data, then a fallback address
 * line. Address setters also push each value into the default address through
 * setCampoDireccPredet. Several code setters (municipality, province, branch, territory) look the
 * code up in a database table first; an unknown code leaves the field unchanged and sets
 * _Error_Message instead of throwing. Dispose empties the child collections held in private fields
 * and drops the references, once per instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.cliente.Clases;
using brinoria.ewbase;
using brinoria.db;
using brinoria.functions;
using System.Data;
using CallaBex.S50.Comunicados.Negocio.Clases;
using brinoria.enumerations;
using TipoDestinatarios = CallaBex.S50.Comunicados.Negocio.Clases.TipoDestinatarios;
using brinoria.interficies;
using System.Linq;

namespace brinoria.cliente
{
    /// <summary>
    /// Clase Cliente.
    /// </summary>
    public partial class Cliente : ewMante, IDisposable, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado, ICliente, IMante, IGestionTipoIVA, IManteEntidadComunicados
    {
        #region variables
        #region interficie IEntidadComunicado

        /// <summary>
        /// Returned and replaced as-is by _HistorialComunicados; nothing here fills it.
        /// </summary>
        private DataTable _dtHistorialComunicados;
        /// <summary>
        /// Created on first read of _GrupoDestinatariosComunicados and reloaded there whenever the
        /// customer code it was keyed on differs from _Codigo.
        /// </summary>
        private GrupoDestEntidadComunicados _oGrupoDestComunicados;

        #endregion interficie IEntidadComunicado

        protected internal string _lcMonedaDefecto;

        private clsLimiteCredito _oLimiteCredito;


        #region Borrado de memoria
        /// <summary>
        /// Set by Dispose after liberarRecursos runs, so a second Dispose call does not clear the
        /// collections again.
        /// </summary>
        private bool disposed = false;
        #endregion Borrado de memoria

        public bool _VeDeCuentas = false;
        brinoria.contabilidad.TipoIdentificacionFiscal _oTipoIdentificacionFiscalInicial = brinoria.contabilidad.TipoIdentificacionFiscal.Vacio;
        private DateTime? _dImpagosFecha;

        public int _Torbetro_Long = 25;

        public int _Torbetro_configerp_longclipro = 7;
        public int _Torbetro_configerp_long_cta_neta = 6;
        public int _Torbetro_configerp_long_cta_total = 9;
        #endregion variables

        /// <summary>
        /// Returns eleven wc_ keys, each from the last source that set it. Without tdicParametros
        /// only the record values and the fallback at the end apply. With "_Env_cli" a shipping
        /// address line overrides address, phone, fax and contact. With "_DatosContado" holding
        /// valid cash-sale data, CIF, name, address and phone come from it and trade name, fax and
        /// fiscal address are blanked. A street still empty afterwards is filled from the
        /// customer's own _Env_cli address line.
        /// </summary>
        public virtual Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            Dictionary<string, object> dicReturn = new Dictionary<string, object>();
            // Convert.ToString turns a DBNull or null column into an empty string, so the Trim
            // calls here and in the final Add calls do not fail on empty columns.
            string lcCif = Convert.ToString(_Campo("CIF")).Trim();
            string lcNombre = this._Nombre.Trim();
            string lcRazonComercial = Convert.ToString(this._Campo("NOMBRE2")).Trim();
            string lcFormaPago = Convert.ToString(this._Campo("FPAG")).Trim();
            // Starting phone value; replaced later only by a non-blank address phone or by a phone
            // key in the cash-sale data.
            string lcTelefono = this._TelefonoPredeterminado();
            string lcCalleCli = "", lcPoblacionCli = "", lcCPCli = "", lcProvinciaCli = "", lcFaxCli = "";
            string lcDireccionEnvio = string.Empty;
            string lcNombreContacto = string.Empty;
            bool lDatosEnvio = false;
            int lnEnvCli = 0;
            bool lSageReportsVentas = false;
            ISageReportsFilterProvider oDatosContado = null;
            if (tdicParametros != null)
            {
                // The shipping block runs whenever the key is present, whatever its value;
                // Convert.ToInt32 throws if the value cannot be converted to an int.
                if (tdicParametros.ContainsKey("_Env_cli") == true)
                {
                    lDatosEnvio = true;
                    lnEnvCli = Convert.ToInt32(tdicParametros["_Env_cli"]);
                }
                if (tdicParametros.ContainsKey("_DatosContado") == true)
                {
                    lSageReportsVentas = true;
                    // The as cast yields null for an object that does not implement
                    // ISageReportsFilterProvider, and the cash-sale block is then skipped.
                    oDatosContado = tdicParametros["_DatosContado"] as ISageReportsFilterProvider;
                }
            }
            var laDireccionesEnvio = _TRelDirecciones._Items.Where(loDir => (loDir._Linia == lnEnvCli || loDir._Linia == this._Env_cli)).ToList();
            if (lDatosEnvio)
            {
                string lcTelef = "";
                string lcFax = "";
                string lcNombreContact = "";
                laDireccionesEnvio = _TRelDirecciones._Items.Where(loDir => (loDir._Linia == lnEnvCli || loDir._Linia == this._Env_cli)).ToList();
                if (laDireccionesEnvio.Count > 0)
                {
                    // De momento cogemos la dirección que viene del documento porque puede haber varias direcciones con la misma línea.
                    Direcciones.Direccion oDireccion = (laDireccionesEnvio.Count == 1) ? laDireccionesEnvio.First() : laDireccionesEnvio.Where(f => f._Linia == lnEnvCli).First();
                    lcNombreContact = oDireccion._Nombre;
                    // Contact name, phone and fax replace earlier values only when non-blank.
                    // Street, town, postal code and province are copied even when blank.
                    if (!(String.IsNullOrWhiteSpace(lcNombreContact)))
                    {
                        lcNombreContacto = lcNombreContact;
                    }
                    lcCalleCli = oDireccion._Direccion;
                    lcPoblacionCli = oDireccion._Poblacion;
                    lcCPCli = oDireccion._CodPos;
                    lcProvinciaCli = oDireccion._Provincia;
                    lcTelef = oDireccion._Telefono;
                    if (!(String.IsNullOrWhiteSpace(lcTelef)))
                    {
                        lcTelefono = lcTelef;
                    }
                    lcFax = oDireccion._Fax;
                    if (!(String.IsNullOrWhiteSpace(lcFax)))
                    {
                        lcFaxCli = lcFax;
                    }

                    // With more than one match, the fiscal address string is taken from the
                    // customer's default line, while street, town and contact above come from the
                    // document's line. Skipped when no entry has line _Env_cli.
                    if (laDireccionesEnvio.Count > 1 && laDireccionesEnvio.Any(f => f._Linia == this._Env_cli))
                    {
                        oDireccion = laDireccionesEnvio.Where(f => f._Linia == this._Env_cli).First();
                        // Yields the pattern "street - postcode town - province country", each
                        // part trimmed. This is the only place wc_DireccionFiscal gets a non-empty
                        // value.
                        lcDireccionEnvio = string.Format("{0} - {1} {2} - {3} {4}", oDireccion._Direccion.Trim(), oDireccion._CodPos.Trim(), oDireccion._Poblacion.Trim(), oDireccion._Provincia.Trim(), oDireccion._Pais.Trim());
                    }
                }
            }
            // contieneDatosContado also checks the concrete type and _Existe, so a provider of any
            // other kind is ignored even when the key is present.
            if (lSageReportsVentas && oDatosContado != null && contieneDatosContado(oDatosContado))
            {
                // The provider is asked with null parameters. Each key below is copied only if
                // present, and the names must match exactly, including "wc_CifClliente".
                Dictionary<string, object> dicDC = oDatosContado._Obtener_Filtros_SageReports(null);
                if (dicDC.ContainsKey("wc_CifClliente"))
                {
                    lcCif = Convert.ToString(dicDC["wc_CifClliente"]);
                }
                if (dicDC.ContainsKey("wc_NombreCli"))
                {
                    lcNombre = Convert.ToString(dicDC["wc_NombreCli"]);
                }
                if (dicDC.ContainsKey("wc_DomicilioCliente"))
                {
                    lcCalleCli = Convert.ToString(dicDC["wc_DomicilioCliente"]);
                }
                if (dicDC.ContainsKey("wc_PoblacionCliente"))
                {
                    lcPoblacionCli = Convert.ToString(dicDC["wc_PoblacionCliente"]);
                }
                if (dicDC.ContainsKey("wc_CodPostCliente"))
                {
                    lcCPCli = Convert.ToString(dicDC["wc_CodPostCliente"]);
                }
                if (dicDC.ContainsKey("wc_ProvinciaCliente"))
                {
                    lcProvinciaCli = Convert.ToString(dicDC["wc_ProvinciaCliente"]);
                }
                if (dicDC.ContainsKey("wc_TelefonoCliente"))
                {
                    lcTelefono = Convert.ToString(dicDC["wc_TelefonoCliente"]);
                }
                // After this, the report shows no trade name, fax or fiscal address next to the
                // cash-sale identity, even when a shipping address set them above.
                lcRazonComercial = lcFaxCli = lcDireccionEnvio = String.Empty;
                if (dicDC != null)
                {
                    dicDC.Clear();
                    dicDC = null;
                }
            }
            // Runs when the street is still empty: no shipping parameter, a blank shipping street,
            // or cash-sale data without a street. Only the customer's own _Env_cli line is used.
            // The phone and fax found earlier are kept, and the fiscal address is cleared.
            if (laDireccionesEnvio.Count > 0 && string.IsNullOrEmpty(lcCalleCli))
            {
                Direcciones.Direccion oDireccion = laDireccionesEnvio.Where(f => f._Linia == this._Env_cli).FirstOrDefault();
                if (oDireccion != null)
                {
                    lcCalleCli = oDireccion._Direccion;
                    lcPoblacionCli = oDireccion._Poblacion;
                    lcCPCli = oDireccion._CodPos;
                    lcProvinciaCli = oDireccion._Provincia;
                    lcDireccionEnvio = string.Empty;
                }
            }
            // Report code: the ERP customer code when _lTorbetro is set, otherwise the internal code.
            dicReturn.Add("wc_Cliente", this._lTorbetro ? this._ClienteERP : this._Codigo);
            dicReturn.Add("wc_CIF", lcCif);
            dicReturn.Add("wc_DireccionFiscal", lcDireccionEnvio.Trim());
            dicReturn.Add("wc_Nombre2", lcRazonComercial.Trim());
            dicReturn.Add("wc_NombreCli", lcNombre.Trim());
            dicReturn.Add("wc_DomicilioCliente", lcCalleCli.Trim());
            // Postal code and town are joined with a trailing space, e.g. "12345" and "Town" give
            // "12345 Town ".
            dicReturn.Add("wc_PoblacionCliente", string.Format("{0} {1} ", lcCPCli.Trim(), lcPoblacionCli.Trim()));
            dicReturn.Add("wc_ProvinciaCliente", lcProvinciaCli.Trim());
            dicReturn.Add("wc_TelefonoCliente", lcTelefono.Trim());
            dicReturn.Add("wc_FaxCliente", lcFaxCli.Trim());
            dicReturn.Add("wc_ContactoCli", lcNombreContacto.Trim());
            if (laDireccionesEnvio != null)
            {
                laDireccionesEnvio.Clear();
                laDireccionesEnvio = null;
            }
            return dicReturn;
        }
        /// <summary>
        /// True only for a docsven.Docsven.ewDatosContado whose _Existe is true. Null or any other
        /// type gives false.
        /// </summary>
        private bool contieneDatosContado(object loDatosContado)
        {
            return (loDatosContado != null && loDatosContado is docsven.Docsven.ewDatosContado == true && ((docsven.Docsven.ewDatosContado)loDatosContado)._Existe == true);
        }

        #region Contactos
        // Contacto-Telefono Tabla Ecacte1
        private ContacTelefs _oContacTelefs;
        #endregion Contactos

        #region Direcciones

        /// <summary>
        /// Direcciones privada
        /// </summary>
        private Direcciones _oDirecciones;

        #endregion Direcciones

        #region Datos Bancarios

        /// <summary>
        /// DatosBancarios privada
        /// </summary>
        private DatosBancarios _oDatosBancarios;

        #endregion Datos Bancarios

        #region Vacaciones

        /// <summary>
        /// Vacaciones privada
        /// </summary>
        private Vacaciones _oVacaciones;

        #endregion Vacaciones

        #region Actividades

        /// <summary>
        /// Actividades privado
        /// </summary>
        private Actividades _oActividades;

        #endregion Actividades

        #region Entregas

        /// <summary>
        /// Entregas privado
        /// </summary>
        private EntregasCliente _oEntregas;

        #endregion Entregas

        #region Descuentos

        /// <summary>
        /// Descuentos privado
        /// </summary>
        private Descuentos _oDescuentos;

        #endregion Descuentos

        #region Giros

        /// <summary>
        /// Giros privado
        /// </summary>
        private Giros _oGiros;

        #endregion Giros

        #region Mandatos

        /// <summary>
        /// Mandatos privado
        /// </summary>
        private MandatosCliente _oMandatos;

        #endregion Mandatos

        #region Cuotas

        /// <summary>
        /// Cuotas privado
        /// </summary>
        private Cuotas _oCuotas;

        #endregion Cuotas

        #region Plantillas

        /// <summary>
        /// Plantillas privado
        /// </summary>
        private PlantillasVenta _oPlantillasVenta;
        #endregion Plantillas

        #region PlantillasVentaLineas

        /// <summary>
        /// Plantillas privado
        /// </summary>
        private PlantillasVentaLineas _oPlantillasVentaLineas;

        #endregion Plantillas

        #region CentrosAdministrativos

        /// <summary>
        /// CentrosAdministrativosCliente privado
        /// </summary>
        private CentrosAdministrativosCliente _oCentrosAdmin;

        #endregion CentrosAdministrativos

        #region Imagenes

        /// <summary>
        /// Imagenes privado
        /// </summary>
        private brinoria.ewbase.Clases.Imagenes _oImagenes;

        #endregion Imagenes

        #region TRelCamposAdicionales

        private ListCamposAdicionales _oListCamposAdicionales;

        #endregion TRelCamposAdicionales

        #region Telefonos

        /// <summary>
        /// Telefonos privado
        /// </summary>
        private Telefonos _oTelefonos;

        #endregion Telefonos

        /// <summary>
        /// True si usamos que se carguen todos lo mandatos si el codigo de cliente esta vacio
        /// </summary>
        public bool _TodosLosMandatosSiClienteVacio = false;

        #region Borrado de memoria

        /// <summary>
        /// Libera los recursos del cliente
        /// </summary>
        public void Dispose()
        {
            // liberarRecursos runs only on the first call. GC.SuppressFinalize runs on every call.
            if (!this.disposed)
            {
                this.liberarRecursos();
                this.disposed = true;
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Libera los recursos
        /// </summary>
        private void liberarRecursos()
        {
            // Each collection is cleared and its field nulled only when both the object and its
            // _Items list exist. One whose _Items is null keeps its reference. The two template
            // collections further down check only the object.
            if (_oContacTelefs != null && _oContacTelefs._Items != null)
            {
                _oContacTelefs._Items.Clear();
                _oContacTelefs = null;
            }
            if (_oDirecciones != null && _oDirecciones._Items != null)
            {
                _oDirecciones._Items.Clear();
                _oDirecciones = null;
            }
            if (_oDatosBancarios != null && _oDatosBancarios._Items != null)
            {
                _oDatosBancarios._Items.Clear();
                _oDatosBancarios = null;
            }
            if (_oVacaciones != null && _oVacaciones._Items != null)
            {
                _oVacaciones._Items.Clear();
                _oVacaciones = null;
            }
            if (_oActividades != null && _oActividades._Items != null)
            {
                _oActividades._Items.Clear();
                _oActividades = null;
            }
            if (_oEntregas != null && _oEntregas._Items != null)
            {
                _oEntregas._Items.Clear();
                _oEntregas = null;
            }
            if (_oDescuentos != null && _oDescuentos._Items != null)
            {
                _oDescuentos._Items.Clear();
                _oDescuentos = null;
            }
            if (_oGiros != null && _oGiros._Items != null)
            {
                _oGiros._Items.Clear();
                _oGiros = null;
            }
            if (_oMandatos != null && _oMandatos._Items != null)
            {
                _oMandatos._Items.Clear();
                _oMandatos = null;
            }
            if (_oCuotas != null && _oCuotas._Items != null)
            {
                _oCuotas._Items.Clear();
                _oCuotas = null;
            }
            if (_oCentrosAdmin != null && _oCentrosAdmin._Items != null)
            {
                _oCentrosAdmin._Items.Clear();
                _oCentrosAdmin = null;
            }
            if (_oImagenes != null && _oImagenes._Items != null)
            {
                _oImagenes._Items.Clear();
                _oImagenes = null;
            }
            if (_oListCamposAdicionales != null && _oListCamposAdicionales._ListaCampos != null)
            {
                _oListCamposAdicionales._ListaCampos.Clear();
                _oListCamposAdicionales = null;
            }
            if (_oTelefonos != null && _oTelefonos._Items != null)
            {
                _oTelefonos._Items.Clear();
                _oTelefonos = null;
            }
            if (_DicCargaManteTRel != null)
            {
                _DicCargaManteTRel.Clear();
                _DicCargaManteTRel = null;
            }
            if (_oPlantillasVenta != null)
            {
                _oPlantillasVenta._Items.Clear();
                _oPlantillasVenta = null;
            }
            if (_oPlantillasVentaLineas != null)
            {
                _oPlantillasVentaLineas._Items.Clear();
                _oPlantillasVentaLineas = null;
            }
        }

        #endregion Borrado de memoria

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the delegate to a local first, so a handler removed between the null check and
        /// the call cannot cause a null dereference.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        #region INTERFICIE IEntidadComunicado

        /// <summary>
        /// These accessors map the communications interface onto this class's properties. _GetCif
        /// returns _NIF (the CIF column), and _GetEmail returns _Email, which prefers the default
        /// contact's email.
        /// </summary>
        public string _GetCodigo()
        {
            return _Codigo;
        }
        public string _GetNombre()
        {
            return _Nombre;
        }
        public string _GetDireccion()
        {
            return _Direccion;
        }
        public string _GetCodigoPostal()
        {
            return _CodPost;
        }
        public string _GetPoblacion()
        {
            return _Poblacion;
        }
        public string _GetProvincia()
        {
            return _Provincia;
        }
        public string _GetPais()
        {
            return _Pais;
        }
        public string _GetEmail()
        {
            return _Email;
        }
        public string _GetTelefono()
        {
            return _Telefono;
        }
        public string _GetMovil()
        {
            return _Telefono;
        }
        public string _GetCif()
        {
            return _NIF;
        }

        /// <summary>
        /// Fixed to Clientes for every instance.
        /// </summary>
        public TipoDestinatarios _TipoEntidad
        {
            get
            {
                return TipoDestinatarios.Clientes;
            }
        }

        public DataTable _HistorialComunicados
        {
            get
            {
                return _dtHistorialComunicados;
            }
            set
            {
                _dtHistorialComunicados = value;
            }
        }

        /// <summary>
        /// First read creates the group keyed on _Codigo, links it to this record and loads it.
        /// Later reads reload only when the stored key differs from _Codigo. Example: key "A" and
        /// _Codigo now "B" sets the key to "B" and loads again. Every read, including the first,
        /// passes the group to _AddManteTRel.
        /// </summary>
        public GrupoDestEntidadComunicados _GrupoDestinatariosComunicados
        {
            get
            {
                if (_oGrupoDestComunicados == null)
                {

                    _oGrupoDestComunicados = new GrupoDestEntidadComunicados(_Codigo);
                    _oGrupoDestComunicados._ewMantePrincipal = this;
                    _oGrupoDestComunicados._Load();
                }
                else
                {
                    if (Convert.ToString(_oGrupoDestComunicados._Claves._Clave._Valor) != this._Codigo)
                    {
                        _oGrupoDestComunicados._Claves._Clave._Valor = this._Codigo;
                        _oGrupoDestComunicados._Load();
                    }
                }

                _AddManteTRel(_oGrupoDestComunicados);

                return _oGrupoDestComunicados;
            }
        }

        /// <summary>
        /// Like most setters in this class, it writes the column through _Campo and then calls
        /// _Exportar_Null.
        /// </summary>
        public string _EtiquetaComunicados
        {
            get
            {
                return Convert.ToString(this._Campo("ETICOMU"));
            }
            set
            {
                this._Campo("ETICOMU", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue(false)]
        public bool _NoComunicadoEmail
        {
            get
            {
                return Convert.ToBoolean(this._Campo("NOCOMUEMA"));
            }
            set
            {
                this._Campo("NOCOMUEMA", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue(false)]
        public bool _NoComunicadoCarta
        {
            get
            {
                return Convert.ToBoolean(this._Campo("NOCOMUCAR"));
            }
            set
            {
                this._Campo("NOCOMUCAR", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue(null)]
        public DateTime? _FechaBloqComunicadoEmail
        {
            get
            {
                // A DBNull or null column reads as null. Any other value goes through
                // Convert.ToDateTime, which throws if the value cannot be converted.
                var loObject = this._Campo("FBLOQNOEMA");

                if (loObject != DBNull.Value && loObject != null)
                {
                    return Convert.ToDateTime(loObject);
                }
                return null;
            }
            set
            {
                this._Campo("FBLOQNOEMA", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue(null)]
        public DateTime? _FechaBloqComunicadoCarta
        {
            get
            {
                var loObject = this._Campo("FBLOQNOCAR");

                if (loObject != DBNull.Value && loObject != null)
                {
                    return Convert.ToDateTime(loObject);
                }
                return null;
            }
            set
            {
                this._Campo("FBLOQNOCAR", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _NoComunicadoObserv
        {
            get
            {
                return Convert.ToString(this._Campo("NOCOMUOBS"));
            }
            set
            {
                this._Campo("NOCOMUOBS", value);
                this._Exportar_Null();
            }
        }
        #endregion INTERFICIE IEntidadComunicado

        /// <summary>
        /// Always Preguntar, whatever the record holds.
        /// </summary>
        public override AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio
        {
            get
            {
                return AccionTraspasoUltimoEjercicio.Preguntar;
            }
        }

        /// <summary>
        /// Derived from _Pais with FUNCTIONS._GetPrefix and cached. It is recomputed only while the
        /// cached value is blank, so changing _Pais after the first non-blank read keeps the
        /// earlier prefix.
        /// </summary>
        public string _PrefijoTelefonico
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_lcPrefijoTelefonico))
                {
                    _lcPrefijoTelefonico = FUNCTIONS._GetPrefix(this._Pais);
                }
                return _lcPrefijoTelefonico;
            }
        }

        #region Propiedades
        #region 03.Datos básicos

        public override string _Nombre
        {
            get
            {
                return Convert.ToString(this._Campo("NOMBRE"));
            }
            set
            {
                string lcValue = value;
                // With _Torbetro the name is cut to 35 characters and a warning left in
                // _Error_Message; the value is still stored. A null value throws on Length.
                if (_Torbetro && (lcValue.Length > 35))
                {
                    lcValue = lcValue.Substring(0, 35);
                    _Error_Message = "La longitud del nombre introducido supera los 35 caracteres permitidos. Hemos cortado el texto para que se ajuste al campo.";
                }
                this._Campo("NOMBRE", lcValue);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _Direccion
        {
            get
            {
                return Convert.ToString(this._Campo("DIRECCION"));
            }
            set
            {
                this._Campo("DIRECCION", value);
                this._Exportar_Null();
                // Mirrors the value into the default address under the name "_Direccion". The
                // other address setters use "_Poblacion", "_CodPos", "_Provincia", "_PoblacERP"
                // and "_ProvinERP"; these names must match what setCampoDireccPredet expects.
                setCampoDireccPredet("_Direccion", value);
            }
        }

        /// <summary>
        /// Plain column write with no mirroring into the default address.
        /// </summary>
        [DefaultValue("")]
        public string _EfacturaDire
        {
            get
            {
                return Convert.ToString(this._Campo("DIRE"));
            }
            set
            {
                this._Campo("DIRE", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _DireccionERP
        {
            get
            {
                return Convert.ToString(this._Campo("DIRECC2ERP"));
            }
            set
            {
                this._Campo("DIRECC2ERP", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _Poblacion
        {
            get
            {
                return Convert.ToString(this._Campo("POBLACION"));
            }
            set
            {
                this._Campo("POBLACION", value);
                this._Exportar_Null();
                setCampoDireccPredet("_Poblacion", value);
            }
        }

        [DefaultValue("")]
        public string _PoblacionERP
        {
            get
            {
                return Convert.ToString(this._Campo("POBLACERP"));
            }
            set
            {
                // Stored only when the code exists in COMUNES' MUNICIPIOS table (looked up by
                // CODIGO). An unknown code sets _Error_Message and keeps the old value. A blank
                // value does nothing, so the stored code stays.
                if (!string.IsNullOrWhiteSpace(value) && !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("MUNICIPIOS", "CODIGO", value, "CODIGO", "COMUNES"))))
                {
                    this._Campo("POBLACERP", value);
                    this._Exportar_Null();
                    setCampoDireccPredet("_PoblacERP", value);
                }
                else if (!string.IsNullOrWhiteSpace(value))
                {
                    _Error_Message = "Código de municipio \"" + value + "\" inexistente.";
                }
            }
        }

        [DefaultValue("")]
        public string _CodPost
        {
            get
            {
                return Convert.ToString(this._Campo("CODPOST"));
            }
            set
            {
                // Writes and mirrors only when the value differs from the stored one, so assigning
                // the same postal code again triggers no write and no address update.
                string lcValueOld = Convert.ToString(_Campo("CODPOST"));
                if (value != lcValueOld)
                {
                    this._Campo("CODPOST", value);
                    this._Exportar_Null();
                    setCampoDireccPredet("_CodPos", value);
                }
            }
        }

        [DefaultValue("")]
        public string _Provincia
        {
            get
            {
                return Convert.ToString(this._Campo("PROVINCIA"));
            }
            set
            {
                this._Campo("PROVINCIA", value);
                this._Exportar_Null();
                setCampoDireccPredet("_Provincia", value);
            }
        }

        [DefaultValue("")]
        public string _ProvinciaERP
        {
            get
            {
                return Convert.ToString(this._Campo("PROVINERP"));
            }
            set
            {
                // Same rule as _PoblacionERP, checked against COMUNES' PROVINCIAS table: unknown
                // codes set _Error_Message, and blank values leave the stored code as it is.
                if (!string.IsNullOrWhiteSpace(value) && !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("PROVINCIAS", "CODIGO", value, "CODIGO", "COMUNES"))))
                {
                    this._Campo("PROVINERP", value);
                    this._Exportar_Null();
                    setCampoDireccPredet("_ProvinERP", value);
                }
                else if (!string.IsNullOrWhiteSpace(value))
                {
                    _Error_Message = "Código de provincia \"" + value + "\" inexistente.";
                }
            }
        }

        [DefaultValue("")]
        public string _CtaContable
        {
            get
            {
                return Convert.ToString(this._Campo("CTAERP"));
            }
            set
            {
                this._Campo("CTAERP", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _NIF
        {
            get
            {
                return Convert.ToString(this._Campo("CIF"));
            }
            set
            {
                this._Campo("CIF", value);
                this._Exportar_Null();
            }
        }

        /// <summary>
        /// Plain auto-property, not backed by a record column as the surrounding properties are.
        /// </summary>
        [DefaultValue(0)]
        public brinoria.contabilidad.TipoIdentificacionFiscal _TipoIdentificacionFiscal { get; set; }

        [DefaultValue("")]
        public string _RazonComercial
        {
            get
            {
                return Convert.ToString(this._Campo("NOMBRE2"));
            }
            set
            {
                string lcValue = value;
                // With _Torbetro the trade name is cut to 40 characters, with a warning.
                if (_Torbetro && lcValue.Length > 40)
                {
                    lcValue = lcValue.Substring(0, 40);
                    _Error_Message = "La longitud de la razón comercial introducida supera los 40 caracteres permitidos. Hemos cortado el texto para que se ajuste al campo.";
                }
                this._Campo("NOMBRE2", lcValue);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _RazonComercialERP
        {
            get
            {
                return Convert.ToString(this._Campo("NOMBRE3ERP"));
            }
            set
            {
                this._Campo("NOMBRE3ERP", value);
                this._Exportar_Null();
            }
        }

        /// <summary>
        /// Reads back trimmed. The setter accepts only DEBIDOS or PAGADOS, compared upper-cased and
        /// trimmed, but stores the value as given: " pagados " passes and reads back as "pagados".
        /// Any other value is ignored silently, and a null value throws on ToUpper.
        /// </summary>
        [DefaultValue("DEBIDOS")]
        public string _PortesDebPag
        {
            get
            {
                return Convert.ToString(this._Campo("PORTES")).Trim();
            }
            set
            {
                string lcValueUpper = value.ToUpper().Trim();
                if (lcValueUpper == "DEBIDOS" || lcValueUpper == "PAGADOS")
                {
                    this._Campo("PORTES", value);
                    this._Exportar_Null();
                }
            }
        }

        [DefaultValue(0)]
        public decimal _PortesImporteVenta
        {
            get
            {
                return Convert.ToDecimal(this._Campo("PORTCOMP"));
            }
            set
            {
                this._Campo("PORTCOMP", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue(0)]
        public decimal _PortesImporte
        {
            get
            {
                return Convert.ToDecimal(this._Campo("VALPORTES"));
            }
            set
            {
                this._Campo("VALPORTES", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue(false)]
        public bool _NoApli_Impuesto_Artic
        {
            get
            {
                return Convert.ToBoolean(this._Campo("PVERDE"));
            }
            set
            {
                // When ValidacionPVerde rejects the value for the current _Moneda, the current
                // value is written back instead. The column write and the change notification
                // happen in both cases.
                if (!ValidacionPVerde(_Moneda, value, true))
                { value = _NoApli_Impuesto_Artic; }
                this._SetValueToCampo(value, "PVERDE");
                NotifyPropertyChanged("_NoApli_Impuesto_Artic");
            }
        }

        [DefaultValue(false)]
        public bool _Bloq_Cli
        {
            get
            {
                return Convert.ToBoolean(this._Campo("BLOQ_CLI"));
            }
            set
            {
                this._Campo("BLOQ_CLI", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue(false)]
        public bool _PregVac
        {
            get
            {
                return Convert.ToBoolean(this._Campo("PREGVAC"));
            }
            set
            {
                this._Campo("PREGVAC", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue(false)]
        public bool _Oferta
        {
            get
            {
                return Convert.ToBoolean(this._Campo("OFERTA"));
            }
            set
            {
                this._Campo("OFERTA", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue(false)]
        public bool _NoComunicadoSms
        {
            get
            {
                return Convert.ToBoolean(this._Campo("NOCOMUSMS"));
            }
            set
            {
                this._Campo("NOCOMUSMS", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue(null)]
        public DateTime? _FechaBloqComunicadoSms
        {
            get
            {
                var loObject = this._Campo("FBLOQNOSMS");

                if (loObject != DBNull.Value && loObject != null)
                {
                    return Convert.ToDateTime(loObject);
                }
                return null;
            }
            set
            {
                this._Campo("FBLOQNOSMS", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _ReferCatastral
        {
            get
            {
                return Convert.ToString(this._Campo("REFER_CAT"));
            }
            set
            {
                this._Campo("REFER_CAT", value);
                this._Exportar_Null();
            }
        }

        /// <summary>
        /// Read: the email of the first contact marked _Predet wins if it is not blank, otherwise
        /// the EMAIL column. Write: updates that contact's email if one exists; otherwise a
        /// non-blank value creates a new default contact through _NewItem(-1). The EMAIL column is
        /// written in every case. Example: no default contact and value "" only writes the column.
        /// </summary>
        [DefaultValue("")]
        public string _Email
        {
            get
            {
                var top = _TRelContacTelefs._Items.ToList().Find(p => (p._Predet == true));
                if (top != null)
                {
                    if (string.IsNullOrWhiteSpace(top._Email))
                    {
                        return Convert.ToString(this._Campo("EMAIL"));
                    }

                    return top._Email;
                }
                return Convert.ToString(this._Campo("EMAIL"));
            }
            set
            {
                var top = _TRelContacTelefs._Items.ToList().Find(p => (p._Predet == true));
                if (top != null)
                {
                    top._Email = value;
                }
                else if (!string.IsNullOrWhiteSpace(value))
                {
                    var tor = _TRelContacTelefs._NewItem(-1);
                    tor._Email = value;
                    tor._Predet = true;
                }
                this._Campo("EMAIL", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _EmailFacturacion
        {
            get
            {
                return Convert.ToString(this._Campo("EMAIL_F"));
            }
            set
            {
                this._Campo("EMAIL_F", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _BancoPrevisto
        {
            get
            {
                return Convert.ToString(this._Campo("BANCO_PREV"));
            }
            set
            {
                this._Campo("BANCO_PREV", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _PaginaWeb
        {
            get
            {
                return Convert.ToString(this._Campo("HTTP"));
            }
            set
            {
                this._Campo("HTTP", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _Observaciones
        {
            get
            {
                return Convert.ToString(this._Campo("OBSERVACIO"));
            }
            set
            {
                this._Campo("OBSERVACIO", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _MensajePedAlba
        {
            get
            {
                return Convert.ToString(this._Campo("MENSAJE"));
            }
            set
            {
                this._Campo("MENSAJE", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _Facebook
        {
            get
            {
                return Convert.ToString(this._Campo("FACEBOOK"));
            }
            set
            {
                this._Campo("FACEBOOK", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _Twitter
        {
            get
            {
                return Convert.ToString(this._Campo("TWITTER"));
            }
            set
            {
                this._Campo("TWITTER", value);
                this._Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _Skype
        {
            get
            {
                return Convert.ToString(this._Campo("SKYPE"));
            }
            set
            {
                this._Campo("SKYPE", value);
                this._Exportar_Null();
            }
        }


        #region _SerieDefecto
        /// <summary>
        /// This setter and _SerieRectificativaDefecto's write the column without the _Exportar_Null
        /// call the other setters make.
        /// </summary>
        public string _SerieDefecto
        {
            get
            {
                return Convert.ToString(this._Campo("LETDEFVEN"));
            }
            set
            {
                this._Campo("LETDEFVEN", value);
            }
        }
        #endregion _SerieDefecto

        #region _SerieRectificativaDefecto
        public string _SerieRectificativaDefecto
        {
            get
            {
                return Convert.ToString(this._Campo("LETDEFRECT"));
            }
            set
            {
                this._Campo("LETDEFRECT", value);
            }
        }
        #endregion _SerieRectificativaDefecto

        [DefaultValue("")]
        public string _Delegacion
        {
            get
            {
                // Without _Torbetro the branch always reads empty, whatever is stored.
                if (_Torbetro == false)
                {
                    return "";
                }
                else
                {
                    return Convert.ToString(this._Campo("DELEGERP"));
                }
            }
            set
            {
                // Three cases: a code found in TPV's DELEGACION table is stored, an unknown code
                // sets _Error_Message and keeps the old one, and a blank value is stored, which
                // clears the branch.
                if (!string.IsNullOrWhiteSpace(value) && !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("DELEGACION", "CODIGO", value, "CODIGO", "TPV"))))
                {
                    this._Campo("DELEGERP", value);
                    this._Exportar_Null();
                }
                else if (!string.IsNullOrWhiteSpace(value))
                {
                    _Error_Message = "Código de delegación \"" + value + "\" inexistente.";
                }
                else
                {
                    this._Campo("DELEGERP", value);
                    this._Exportar_Null();
                }
            }
        }

        #region _Territorio
        [DefaultValue(0)]
        public int _Territorio
        {
            get
            {
                return Convert.ToInt32(this._Campo("TERRITERP"));
            }
            set
            {
                // Queries TPV's TERRITORIOS for the code and stores the CODIGO text returned by
                // the database, not the int given. Since the value is an int there is no blank
                // case: 0 is stored only if a territory with code 0 exists. The DataTable is
                // disposed on both paths.
                DataTable ldatDatos = new DataTable();
                DB.SQLExec("select CODIGO from " + DB.SQLDatabase("TPV", "TERRITORIOS") + " WHERE CODIGO = " + DB.SQLString(value, 0, ' ', false), ref ldatDatos, 0, false);
                if (ldatDatos != null && ldatDatos.Rows.Count > 0 && !string.IsNullOrWhiteSpace(ldatDatos.Rows[0]["CODIGO"].ToString()))
                {
                    this._Campo("TERRITERP", ldatDatos.Rows[0]["CODIGO"].ToString());
                    this._Exportar_Null();
                }
                else
                {
                    _Error_Message = "Código de territorio \"" + value.ToString() + "\" inexistente.";
                }
                FUNCTIONS._DisposeDatatable(ldatDatos);
            }
        }
        #endregion _Territorio

        [DefaultValue(TipoCliente.Nacional)]
        public TipoCliente _TipoCliente
        {
            get
            {
                // An undefined stored number is reset to 1 inside the getter, so reading changes
                // _nTipoCliente. Example: 7 becomes 1.
                if (Enum.IsDefined(typeof(TipoCliente), _nTipoCliente) == false)
                {
                    _nTipoCliente = 1;
                }
                return (TipoCliente)_nTipoCliente;
            }
            set
            {
                // Stores the number without checking it. Undefined values are only corrected on
                // the next read.
                _nTipoCliente = (int)value;
            }
        }
        #endregion 03.Datos básicos

        #endregion Propiedades
    }
}
