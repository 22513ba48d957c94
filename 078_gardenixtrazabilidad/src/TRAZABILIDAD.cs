/*
 * Lot-traceability add-on module for the host application. The static helper finds the running
 * add-on instance by its registered name and exposes the phytosanitary switch stored in a global
 * variable. The module class answers the host's lifecycle calls. _Load copies the lot settings
 * into boolean globals, _Extension hands out extension objects, _BindForm adds a settings tab,
 * _Update runs SQL maintenance, _Apertura processes year opening, and the report methods fill
 * filter sets. _Extension("empresa") must run before _Configuracion is first read, because the
 * property reads _oExtensionManteEmpresa.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using CallaBex.S50.Addons;
using gardenix.trazabilidad.Negocio.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.trazabilidad
{
  /// <summary>
  /// Definicion de clase
  /// </summary>
  /// <remarks>
  /// NO MODIFIQUE ESTA PARTE
  /// </remarks>
  public static class TRAZABILIDAD
  {
    /// <summary>
    /// Name the add-on is registered and licensed under; both the add-on lookup and the
    /// subscription check in _Load use it.
    /// </summary>
    public static string _NombreAddOn = "LOTES";

    /// <summary>
    /// Obtiene el objerto del Addon que se está ejecutando
    /// </summary>
    public static trazabilidad _Get_Objeto_Trazabilidad()
    {
      trazabilidad toAddon = null;
      // The manager returns null when no add-on is registered under this name, and this method
      // then returns null too.
      object value = AddonsController.Instance.AddonsManager.GetAddon(_NombreAddOn);
      if (value != null)
      {
        // The cast throws if the object registered under this name is not a trazabilidad instance.
        toAddon = (trazabilidad)value;
      }
      return toAddon;
    }

    public static bool _FitoSanitario
    {
      get
      {
        // The global is set in trazabilidad._Load; Convert.ToBoolean turns a null (never set)
        // variable into false.
        return Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_LotFito"));
      }
    }
  }

  /// <summary>
  ///  Clase heredadas solo en el caso de que necesitemos extender base
  /// </summary>
  public class trazabilidad : brinoria.nortatro.Modulo, IModuloTrazabilidad
  {
    #region -- Variables

    /// <summary>
    /// Created lazily by _Configuracion and kept for the life of the module.
    /// </summary>
    private gardenix.trazabilidad.Negocio.Clases.Configtrazabilidad _oConfiguracion;
    /// <summary>
    /// Set in _Load from the license check for _NombreAddOn.
    /// </summary>
    public bool _BajaSuscripcion = false;
    private _ExtensionMante _oExtensionManteEmpresa = null;  // Esta extension se crea en la funcion _Extension(key == empresa), para evitar que un cliente de TPV, llame a esta funcion
    public Dictionary<string, object> _dicClipBoard = new Dictionary<string, object>();

    #endregion

    #region -- Propiedades

    /// <summary>
    /// Lazy getter: the first read builds the configuration, binds it to the company maintenance
    /// and loads it.
    /// </summary>
    public gardenix.trazabilidad.Negocio.Clases.Configtrazabilidad _Configuracion
    {
      get
      {
        if (_oConfiguracion == null)
        {
          // Assigning the field before calling _Load means the inner _Configuracion read returns
          // this same instance instead of recursing.
          _oConfiguracion = new gardenix.trazabilidad.Negocio.Clases.Configtrazabilidad();
          // Needs _oExtensionManteEmpresa, which is only set when _Extension is called with
          // "empresa".
          _oConfiguracion._ewMante = (ewMante)_oExtensionManteEmpresa._Mante;

          //Si el load devuelve false
          if (!_Configuracion._Load())
          {
            ////Informamos al log de la clase
            _Error_Message = _oConfiguracion._Error_Message;
          }
        }
        // A failed load still caches the instance, so later reads do not retry the load; only
        // _Error_Message records the failure.
        return _oConfiguracion;
      }
    }

    #endregion

    #region -- Constructores y Destructores

    public trazabilidad()
    {
      //Propiedades de la clase heredada de MODULOS (padre)
      _Error_Message = "";
      _UrlAyudaAddon = "https://help.example/addons/trazabilidad/guia-uso-addon-trazabilidad.htm";
    }

    #endregion

    #region -- Overrides

    public override object _Extension(string tcKey)
    {
      object oRetorno = null;
      // Lower-casing and trimming make " Empresa " match "empresa"; a null key throws here.
      tcKey = tcKey.ToLower().Trim();

      // Any key not listed returns null, meaning the module adds no extension there.
      switch (tcKey)  // switch habilita todas las opciones que el cliente puede añadir por código
      {
        case "empresa":
          oRetorno = new Negocio.Clases.ManteExtEmpresa_Trazabilidad();  // Instancia de la clase que contiene la implementación
          // Kept so _Configuracion and _BindForm can reach the maintenance object of the company
          // extension.
          _oExtensionManteEmpresa = (_ExtensionMante)oRetorno;
          break;
        case "albaranventa":
          // With the phytosanitary option off, "albaranventa" also returns null.
          if (TRAZABILIDAD._FitoSanitario)
          {
            oRetorno = new Negocio.Clases.ExtDocVentaTpv();
          }
          break;
      };

      return oRetorno;
    }

    public override void _BindForm(string tcNombreForm, IFormBase toForm)
    {
      tcNombreForm = tcNombreForm.ToLower().Trim();

      switch (tcNombreForm)
      {
        case "frmempresa":
          try
          {
            // If the form has no control with this name, nothing is added and no error is raised.
            ewtabcontrol toTabControl = (ewtabcontrol)toForm._FindControl("ewtabcontrolModulos");
            if (toTabControl != null)
            {
              //Creamos la nueva pagina para la pestañas
              ewTabPage loTabPage = new ewTabPage();
              loTabPage.Text = _Nombre2.Trim();
              // Re-bound on every bind, so the cached configuration uses the maintenance of the
              // latest company extension, not the one present when it was first created.
              _Configuracion._ewMante = (ewMante)_oExtensionManteEmpresa._Mante;
              _Configuracion._Visible = true;

              //Añadimos el User Control de la clase Configuración
              loTabPage.Font = new System.Drawing.Font("Arial", 8F);
              // Reading _Configuracion here can trigger its first creation and load.
              loTabPage.Controls.Add(_Configuracion._Visual);
              loTabPage.AutoScroll = true;
              toTabControl.TabPages.Add(loTabPage);
            }
          }
          catch (Exception ex)
          {
            // Errors are logged and swallowed, so the company form still opens, only without the
            // module tab.
            DB.Registrar_Error(ex);
          }
          break;
      }
    }

    public override bool _Load()
    {
      _BajaSuscripcion = LICENCIAS._BajaSuscripcion(TRAZABILIDAD._NombreAddOn);

      // The cast throws if the global holds an object that is not a LotesConfig.
      LotesConfig loLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");

      // Without a lot configuration every lot flag is forced to false, so code reading them, such
      // as TRAZABILIDAD._FitoSanitario, sees the options as off.
      if (loLotesConfig != null)
      {
        EW_GLOBAL.ValorEnClave_VarGlob("wl_modlotes", true);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_AutoTransform", loLotesConfig._Transformacion_Automatica);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_Lot_mult_pro", loLotesConfig._Produccion_Multiple);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_Lcoste_lote", loLotesConfig._Coste_Lote);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_proform", loLotesConfig._Utilizar_Formulas);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_lotes_ean128", loLotesConfig._Ean128);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_sinCaducidad", loLotesConfig._Sin_Caducidad);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_Lot_Imp_Agru", loLotesConfig._Impresion_Agrupada);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_LotFito", loLotesConfig._FitoSanitario);
      }
      else
      {
        EW_GLOBAL.ValorEnClave_VarGlob("wl_modlotes", false);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_AutoTransform", false);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_Lot_mult_pro", false);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_Lcoste_lote", false);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_proform", false);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_lotes_ean128", false);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_sinCaducidad", false);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_Lot_Imp_Agru", false);
        EW_GLOBAL.ValorEnClave_VarGlob("wl_LotFito", false);
      }
      // The base result is returned whatever the global assignments did.
      return base._Load();
    }

    public override bool _Unload()
    {
      return base._Unload();
    }

    public override bool _Update()
    {
      // The result of UpdateDiscontinuidadIncidencias is ignored; only the base update decides the
      // return value.
      UpdateFlags();
      UpdateDiscontinuidadIncidencias();
      return base._Update();
    }

    private static void UpdateFlags()
    {
      string sSql = string.Empty;

      // Copies uni_previs = 1 into the flags row of every company whose LOTES configuration has it
      // set; other companies' flags stay unchanged.
      sSql = " UPDATE fl SET fl.uni_previs = conf.uni_previs" +
             " FROM " + DB.SQLDatabase("GESTION", "flags") + " AS fl" +
             " INNER JOIN " + DB.SQLDatabase("LOTES", "configura") + " AS conf ON fl.empresa = conf.empresa AND conf.uni_previs = 1 ";
      DB.SQLExec(sSql);

      // The reset must run after the copy: reversed, the join would find no rows with 1 and
      // nothing would be carried over. After it, later updates copy nothing until a row is set to
      // 1 again.
      sSql = " UPDATE " + DB.SQLDatabase("LOTES", "configura") + " SET UNI_PREVIS = 0 ";
      DB.SQLExec(sSql);
    }

    private bool UpdateDiscontinuidadIncidencias()
    {
      // Starts false, so an exception before the first delete finishes makes the method return
      // false.
      bool lbOk = false;

      try
      {
        string tcStatus = string.Empty;

        /* Eliminamos los módulos correspondientes a incidencias */

        lbOk = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("LOTES", "modulos") + @"                         
                                  WHERE nombre = " + DB.SQLString("GES_INCID") + " OR nombre = " + DB.SQLString("LINCID"));

        // The deletes are chained: each runs only if the previous one succeeded, and the first
        // failure stops the rest.
        if (lbOk)
        {
          /* Eliminamos posibles accesos de usuarios anteriores */
          lbOk = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "accesos") + @"                         
                                  WHERE modulo = " + DB.SQLString("LINCID") + " OR modulo = " + DB.SQLString("GES_INCID"));
        }

        if (lbOk)
        {
          /* Eliminamos los módulos de incidencias en GESTION */
          lbOk = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "modulos") + @"                         
                                  WHERE nombre = " + DB.SQLString("LINCID") + " OR nombre = " + DB.SQLString("GES_INCID"));
        }

      }
      catch (Exception ex)
      {
        DB.Registrar_Error(ex);
      }

      return lbOk;
    }

    /// <summary>
    /// Funcion lanzada en el SQLEXEC
    /// </summary>
    /// <param name="tcSQL">query ejecutada</param>
    /// <param name="tlOk">Falso si puede funcionar la ejecución</param>
    public override void _SQLEXEC_Before(ref string tcSQL, ref bool tlOk)
    {
      // Pass-through to the base hook; tcSQL and tlOk come back as the base leaves them.
      base._SQLEXEC_Before(ref tcSQL, ref tlOk);
    }

    /// <summary>
    /// Funcion lanzada en el SQLEXEC cuando ha terminado
    /// </summary>
    /// <param name="tdtResult">Resultado de la ejecución</param>
    public override void _SQLEXEC_After(ref DataTable tdtResult)
    {
      // Pass-through; the result table is not touched here.
      base._SQLEXEC_After(ref tdtResult);
    }

    public override bool _Apertura(string tcEjerAnt, string tcEjerActual)
    {
      // The lot data is processed only when the base opening succeeds.
      bool lbOk = base._Apertura(tcEjerAnt, tcEjerActual);

      if (lbOk)
      {
        // Works on the common database with the previous and current year codes as given.
        gardenix.trazabilidad.Negocio.Clases.Apertura oApertura = new Negocio.Clases.Apertura(DB.DbComunes, tcEjerAnt, tcEjerActual);
        lbOk = oApertura.ProcesarDatosApertura();
      }
      return lbOk;
    }

    public override bool _Instalar(TipoExecute tcExecute)
    {
      return base._Instalar(tcExecute);
    }

    public override List<IOpcFlag> _OpcFlags()
    {
      // An empty list is returned when no lot configuration is loaded.
      List<IOpcFlag> loOrigenEmpresaOpcFlags = new List<IOpcFlag>();
      LotesConfig loLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
      if (loLotesConfig != null)
      {
        IOpcFlag loFlag = new OpcFlag();
        loFlag.Codigo = "Lotes_Formulas";
        // Convert.ToInt32 turns each setting into the integer stored in Valor, one OpcFlag per
        // code, four in all.
        loFlag.Valor = Convert.ToInt32(loLotesConfig._Utilizar_Formulas);
        loOrigenEmpresaOpcFlags.Add(loFlag);
        loFlag = new OpcFlag();
        loFlag.Codigo = "Lotes_Multiproduccion";
        loFlag.Valor = Convert.ToInt32(loLotesConfig._Produccion_Multiple);
        loOrigenEmpresaOpcFlags.Add(loFlag);
        loFlag = new OpcFlag();
        loFlag.Codigo = "Lotes_Mermas";
        loFlag.Valor = Convert.ToInt32(loLotesConfig._Mermas);
        loOrigenEmpresaOpcFlags.Add(loFlag);
        loFlag = new OpcFlag();
        loFlag.Codigo = "Lotes_Costes";
        loFlag.Valor = Convert.ToInt32(loLotesConfig._Coste_Lote);
        loOrigenEmpresaOpcFlags.Add(loFlag);
      }
      return loOrigenEmpresaOpcFlags;
    }
    #endregion

    #region Listados

    public brinoria.listados.Clases.IListados LanzarInformeLotesHistoricoMovimientos(IFiltroInforme filtro)
    {
      var informe = new Negocio.Listados.LotesHistoricoMovimientos();

      // Clearing first starts from an empty filter set, whatever the report constructor placed
      // there.
      informe._Filtros.Clear();

      // Blank or null text filters are left out, so the report is not limited on that field.
      if (!string.IsNullOrWhiteSpace(filtro.Codigo))
      {
        informe._Filtros.Add("ArticuloUnico", filtro.Codigo);
      }

      if (!string.IsNullOrWhiteSpace(filtro.Lote))
      {
        informe._Filtros.Add("LoteUnico", filtro.Lote);
      }

      if (!string.IsNullOrWhiteSpace(filtro.Talla))
      {
        informe._Filtros.Add("TallaUnico", filtro.Talla);
      }

      if (!string.IsNullOrWhiteSpace(filtro.Color))
      {
        informe._Filtros.Add("ColorUnico", filtro.Color);
      }

      // The end date is always added, even when it is DateTime.MinValue.
      informe._Filtros.Add("FechaHasta", filtro.FechaFin);

      return informe;
    }

    public brinoria.listados.Clases.IListados LanzarInformeLotesArticuloDetalle(IFiltroInformeArticuloDetalle filtro)
    {
      var informe = new Negocio.Listados.LotesArticuloDetalle();

      informe._Filtros.Clear();

      // Warehouse, item and lot are added even when empty, unlike the dates and the size/colour
      // pair.
      informe._Filtros.Add("AlmacenUnico", filtro.Almacen);
      informe._Filtros.Add("ArticuloUnico", filtro.Articulo);

      // DateTime.MinValue marks an unset date, and that bound is then left out.
      if (filtro.FechaDesde != DateTime.MinValue)
      {
        informe._Filtros.Add("FechaDesde", filtro.FechaDesde);
      }

      if (filtro.FechaHasta != DateTime.MinValue)
      {
        informe._Filtros.Add("FechaHasta", filtro.FechaHasta);
      }

      informe._Filtros.Add("LoteUnico", filtro.Lote);

      // Size and colour filters only apply when the global "wl_color" is true.
      if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
      {
        if (!string.IsNullOrWhiteSpace(filtro.Talla))
        {
          informe._Filtros.Add("TallaUnico", filtro.Talla);
        }
        if (!string.IsNullOrWhiteSpace(filtro.Color))
        {
          informe._Filtros.Add("ColorUnico", filtro.Color);
        }
      }

      return informe;
    }

    public brinoria.listados.Clases.IListados LanzarInformeLotesArticuloAgrupado(IFiltroInformeArticuloAgrupado filtro)
    {
      var informe = new Negocio.Listados.LotesArticuloAgrupado();

      informe._Filtros.Clear();

      informe._Filtros.Add("AlmacenUnico", filtro.Almacen);
      informe._Filtros.Add("ArticuloUnico", filtro.Articulo);
      // Goes into _Opciones rather than _Filtros; the value is passed through unchecked.
      informe._Opciones.Add("nConStockStock0Todos", filtro.ConStockStock0Todos);

      return informe;
    }

    #endregion métodos

    #region Metodos

    private bool ActivarOpcflag(string tcVariable, string tcEmpresa, bool tlValor)
    {
      DataTable ldtOpcflag = new DataTable();
      bool lRetorno = false;
      //Consultamos lla OPCFLAG
      DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " WHERE upper(VARIABLE) = " + DB.SQLString(tcVariable.ToUpper()) + " ", ref ldtOpcflag);
      // An option variable not found in OPCFLAG returns false without touching any company.
      if (ldtOpcflag == null || ldtOpcflag.Rows.Count == 0)
      {
        return false;
      }
      // Only the first matching row is used; Convert.ToInt16 throws if codigo does not fit in a
      // short.
      int nCodigo = Convert.ToInt16(ldtOpcflag.Rows[0]["codigo"]);

      List<string> lcEnteros = new List<string>();

      // A given company restricts the change to it; an empty or null one applies it to every
      // company in GESTION.EMPRESA, with trimmed codes.
      if (!string.IsNullOrEmpty(tcEmpresa))
      {
        lcEnteros.Add(tcEmpresa);
      }
      else
      {
        //Consultamos las empresas
        DataTable ldtEmpresas = new DataTable();
        DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " ", ref ldtEmpresas);

        if (ldtEmpresas != null && ldtEmpresas.Rows.Count > 0)
        {
          // Field<string> throws on a DBNull codigo; with no companies the loop does nothing and
          // the method returns false.
          lcEnteros = ldtEmpresas.AsEnumerable().Select(dr => dr.Field<string>("codigo").Trim()).ToList();
        }
      }

      foreach (string lcEmpresa in lcEnteros)
      {
        // Deleting before inserting leaves exactly one OPCEMP row per company and option; for
        // example, companies "01" and "02" each end with one row for nCodigo holding tlValor.
        DB.SQLExec("DELETE FROM " + DB.SQLDatabase("COMUNES", "OPCEMP") + " WHERE empresa = " + DB.SQLString(lcEmpresa) + " AND tipo_opc = " + DB.SQLString(nCodigo) + " ");
        lRetorno = DB.SQLExec("Insert into " + DB.SQLDatabase("COMUNES", "OPCEMP") + " (empresa, tipo_opc, estado) Values(" + DB.SQLString(lcEmpresa) + ", " + DB.SQLString(nCodigo) + ", " + (tlValor ? DB.SQLTrue() : DB.SQLFalse()) + ")");
      }
      // Only the last insert's result is returned; an earlier failed insert is not reflected.
      return lRetorno;
    }
    #endregion
  }


}
