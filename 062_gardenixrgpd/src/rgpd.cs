/*
 * Defines the RGPD add-on module and a static accessor that finds it by name through the add-on
 * manager. The module passes extension and form-binding requests to a state object, which is
 * active by default and switched off for point-of-sale and supervision processes. It caches entity
 * lookups per company and clears them on a company change. On install and update it makes sure
 * rows exist in the RGPD variable table, copies communication templates into the gestion database,
 * and sets up access records and working folders. Declaring entities and sensitive fields is
 * passed on to the Negocio classes.
 */
using brinoria.ewbase;
using System;
using System.Collections.Generic;
using brinoria.interficies;
using brinoria.formul;
using brinoria.txtbox.UserControls;
using CallaBex.S50.Addons;
using brinoria.nortatro;
using gardenix.rgpd.Negocio.Clases;
using brinoria.db;
using System.Data;

namespace gardenix.rgpd
{
    /// <summary>
    /// Propiedades que permiten al resto de modulos conocer que está activo el RGPD y recuperar las herramientas necesarias para usarlo
    /// </summary>
    public static class RGPD
    {
        /// <summary>
        /// Name passed to GetAddon to locate this module.
        /// </summary>
        public static string _NombreAddOn = "RGPD/LOPDGDD";
        public static string _ArticuloAddon = "ASF50RGPD";

        public static rgpd _Get_Objeto_Rgpd()
        {
            rgpd loRgpd = null;
            object loAddON = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(_NombreAddOn);

            if (loAddON != null)
            {
                // A direct cast: if the add-on registered under this name is not an rgpd, this
                // throws InvalidCastException instead of returning null.
                loRgpd = (rgpd)loAddON;
            }

            return loRgpd;
        }
    }

    /// <summary>
    /// ADDon para la gestión del RGPD
    /// ASF5_OB_RGPDAddon
    /// </summary>
    public class rgpd : Modulo, IRgpdOperationsProvider
    {
        #region Atributos
        gardenix.rgpd.Negocio.Mantes.ExtensionMantenimientoEmpresa _oConfiguracion;

        public override string Firma { get; set; }
        /// <summary>
        /// Keys already looked up, whether or not an entity was found, so lookups that came back
        /// null are not repeated.
        /// </summary>
        private List<string> lisEntidadesConsultadas = new List<string>();
        /// <summary>
        /// Found entities by key; only non-null results are stored.
        /// </summary>
        private Dictionary<string, EntidadInfo> dicEntidadesRecuperadas = new Dictionary<string, EntidadInfo>();
        #endregion

        #region Propiedades

        public gardenix.rgpd.Negocio.Mantes.ExtensionMantenimientoEmpresa _Configuracion
        {
            get
            {
                if (_oConfiguracion == null)
                {
                    _oConfiguracion = new gardenix.rgpd.Negocio.Mantes.ExtensionMantenimientoEmpresa();
                }
                return _oConfiguracion;
            }
        }

        #endregion

        #region Propiedades


        EstadoRGPD _oEstado = null;
        internal EstadoRGPD Estado
        {
            get
            {
                // Defaults to the active state until OnTipoProcesoChanged chooses one.
                if (_oEstado == null)
                    _oEstado = new EstadoRGPDActivo(this);
                return _oEstado;
            }

            set
            {
                _oEstado = value;
            }
        }


        #endregion


        public rgpd()
            : base()
        {
            UserControlConfigType = typeof(gardenix.rgpd.Visual.UserControls.rgpdConfig);
            this.ModuloConfigType = typeof(gardenix.rgpd.Negocio.Clases.rgpdConfig);
        }

        /// <summary>
        /// Refrescar el estado del sys cada vez que se cambia de empresa
        /// </summary>
        /// <param name="tcEmpresaAnt"></param>
        /// <param name="tcEmpresaActual"></param>
        public override void _CambioEmpresa(string tcEmpresaAnt, string tcEmpresaActual)
        {
            base._CambioEmpresa(tcEmpresaAnt, tcEmpresaActual);
            //CLimpiar la lista de entidades encontradas
            dicEntidadesRecuperadas = new Dictionary<string, EntidadInfo>();
            // The key list must be cleared together with the dictionary. Otherwise keys looked up
            // under the previous company would keep returning null from the cache without a new
            // query.
            lisEntidadesConsultadas.Clear();
        }



        public override object _Extension(string tcKey)
        {
            return Estado._Extension(tcKey);
        }

        public override object _Extension(string _key, IMante _mantePrincipal)
        {
            // The base result is discarded; only the state's answer is returned.
            base._Extension(_key, _mantePrincipal);
            return Estado._Extension(_key, _mantePrincipal);
        }

        public override void _BindForm(string _nombreForm, IFormBase _formBase)
        {
            // The cast throws if the form is an IFormBase that is not a FormBase.
            Estado._BindForm(_nombreForm, (FormBase)_formBase);
        }


        public override bool _Load()
        {
            return base._Load();
        }

        public override bool _Unload()
        {
            return base._Unload();
        }

        public override bool _Instalar(TipoExecute tcExecute)
        {            
            // For this one execute type, installation does nothing and reports success. Note that,
            // unlike _Update, installation never creates the MostrarDisclaimer row.
            if(tcExecute == TipoExecute.Sage50)
            {
                return true;
            }
            else
            {
                GarantizarExistenciaRegistrosPlantillasRgpd();
                RgpdConfig.crearRegistrosParaGestionAccesos();
                RgpdConfig.garantizarCarpetasDeTrabajoRgpd(RgpdConfig.getGestdocOperationProvider());

                return true;
            }
        }

        public override bool _Update()
        {
            // Each step can run again: the disclaimer row is inserted only if it is missing, and
            // templates are copied only for codes not already in gestion.
            GarantizarExistenciaRegistroMostrarDisclaimer();
            GarantizarExistenciaRegistrosPlantillasRgpd();
            RgpdConfig.crearRegistrosParaGestionAccesos();
            RgpdConfig.garantizarCarpetasDeTrabajoRgpd(RgpdConfig.getGestdocOperationProvider());
            return base._Update();
        }

        /// <summary>
        /// Muestra si la entidad está gestionada por el RGPD.
        /// En el caso de estarlo devuelve una estructura con toda la información de la entidad asociada
        /// para poder manipularla
        /// </summary>
        internal EntidadInfo BuscarInformacionAsociadaEntidad(string tcClave, bool tlBuscarPorPantalla = false)
        {
            // A key seen before returns the cached entity, or null, without a new query; a key
            // that found nothing keeps returning null until the company changes. The key ignores
            // tlBuscarPorPantalla, so screen and form lookups for the same key share one result.
            if (this.lisEntidadesConsultadas.Contains(tcClave))
            {
                if (this.dicEntidadesRecuperadas.ContainsKey(tcClave))
                {
                    return this.dicEntidadesRecuperadas[tcClave];
                }
                return null;
            }
            else
            {
                // Recorded before the query, so a lookup that finds nothing is not retried.
                this.lisEntidadesConsultadas.Add(tcClave);
            }
            EntidadInfo entidad;

            if (tlBuscarPorPantalla)
                entidad = EntidadInfo.ExisteEntidadAsociadaParaLaPantalla(tcClave);
            else
                entidad = EntidadInfo.ExisteFiltroAsociadoAlFormulario(tcClave);

            if (entidad != null)
            {
                if (!this.dicEntidadesRecuperadas.ContainsKey(tcClave))
                {
                    this.dicEntidadesRecuperadas.Add(tcClave, entidad);
                }
            }

            return entidad;
        }

        public override void _ShowOnDesktopLoad(object toSender)
        {
        }

        #region virtual
        protected override void OnTipoProcesoChanged()
        {
            base.OnTipoProcesoChanged();
            // Point-of-sale and supervision processes get the switched-off state; every other
            // process gets a new active state.
            if (_TipoProceso == ProcesosEnEjecucion.PuntoDeVenta || _TipoProceso == ProcesosEnEjecucion.Supervision)
                Estado = new EstadoRGPDApagado(this);
            else
                Estado = new EstadoRGPDActivo(this);
        }
        #endregion


        #region Variables Generales
        internal static bool HayQueMostrarDisclaimer()
        {
            var sql = $"SELECT VALOR FROM {DB.SQLDatabase("RGPD", "VARIABLE")} WHERE NOMBRE = 'MostrarDisclaimer'";
            var ds = new DataTable();
            // The disclaimer is shown when the query fails, returns no row, or VALOR converts to
            // true; e.g. VALOR "False" hides it. Convert.ToBoolean throws for values it cannot
            // convert.
            var lbMostrar = (!(DB.SQLExec(sql, ref ds) && ds.Rows.Count > 0) || (Convert.ToBoolean(ds.Rows[0]["VALOR"])));

            return lbMostrar;
        }

        internal static bool ActualizarValorMostrarDisclaimer(bool tlValor)
        {
            // bool.ToString gives "True" or "False", the text HayQueMostrarDisclaimer converts
            // back.
            return ActualizarValorVariable("MostrarDisclaimer", tlValor.ToString());
        }

        internal static bool GarantizarExistenciaRegistroMostrarDisclaimer()
        {
            var sql = $"SELECT COUNT(CODIGO) AS CONTA FROM {DB.SQLDatabase("RGPD", "VARIABLE")} WHERE NOMBRE = 'MostrarDisclaimer'";
            var ds = new DataTable();
            // Returns true without writing when the row already exists; otherwise it inserts the
            // row with code "01" and value "True".
            if (DB.SQLExec(sql, ref ds) && ds.Rows.Count > 0 && Convert.ToInt32(ds.Rows[0]["CONTA"]) > 0)
            {
                return true;
            }

            return DB.SQLExec($"INSERT INTO {DB.SQLDatabase("RGPD", "VARIABLE")} (Codigo, Nombre, valor, tipo) VALUES ('01', 'MostrarDisclaimer', 'True', 'L')");
        }

        internal static bool GarantizarExistenciaRegistrosPlantillasRgpd()
        {
          // Copies template rows from the RGPD database into gestion, skipping codes that are
          // already there. Repeated runs therefore add only missing templates and never overwrite
          // existing ones.
          return DB.SQLExec($"INSERT into {DB.SQLDatabase("gestion", "pltcomu")} " +
                            $"(codigo, nombre, tipo_envio, asunto, remitente, cuerpo, tipo_plan, desttarios, grupodest, config) " +
                            $"SELECT codigo,nombre, tipo_envio, asunto, remitente, cuerpo, tipo_plan, desttarios, grupodest, config from {DB.SQLDatabase("rgpd", "pltcomu")} " +
                            $"WHERE CODIGO NOT IN (SELECT CODIGO FROM {DB.SQLDatabase("gestion", "pltcomu")})");



        }

        internal static bool ActualizarValorVariable(string tcNombreVariable, string tcValor)
        {
            // Updates every row with that name. If no row exists, nothing is written, which is why
            // the MostrarDisclaimer row is created before it is updated.
            return DB.SQLExec("UPDATE " + DB.SQLDatabase("RGPD", "VARIABLE") + " SET VALOR = " + DB.SQLString(tcValor.TrimEnd()) + "  WHERE NOMBRE = " + DB.SQLString(tcNombreVariable.TrimEnd()));
        }
        #endregion


        #region IRgpdOperationsProvider Members

        public IMante _DeclararEntidad(brinoria.interficies.IModulo toModuloOrigen, IRgpdEntidadNueva toDatosEntidad, bool tlMarcarComoRegistroDeSistema = true)
        {
            // The module name is right-padded with '0' to the prefix length; e.g. "ABC" with a
            // length of 6 gives "ABC000". Names that are already longer are left unchanged.
            return gardenix.rgpd.Negocio.Mantes.entidad_c.BuscarCrearEntidad(toModuloOrigen._Nombre.PadRight(RgpdConfig._LongitudPrefijoEntidad, '0'), toDatosEntidad, tlMarcarComoRegistroDeSistema);
        }

        public bool _DeclararCampoSensible(IRgpdCampoSensible toCampoSensible, bool tlMarcarComoRegistroDeSistema = true)
        {
            // Returns true only when the lookup-or-create call returns a field.
            return gardenix.rgpd.Negocio.Clases.entidad_d.BuscarCrearCampoSensible(toCampoSensible, tlMarcarComoRegistroDeSistema) != null;
        }
        #endregion
    }
}
