namespace brinoria.usuario.UserControls
{
  using brinoria.ewbase;
  using brinoria.global;
  using brinoria.images.Properties;
  using System;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// Context menu for the user list. It does not carry out any operation itself: every item only
  /// raises OpcionSeleccionada with the matching CentroUsuarios.OperacionUsuario value.
  /// </summary>
  public class ewMenuStripUsuarios : ContextMenuStrip
  {
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Both flags are read once at construction, so later changes to wl_torbetro or WL_DASH_ASP are not
    /// seen by this instance; wl_sage50, by contrast, is read again on every evaluation.
    /// </summary>
    private readonly bool _Torbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
    private readonly bool _lDashboardEmp = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_DASH_ASP"));

    public ewMenuStripUsuarios()
    {
      InitializeComponent();
      Definir_Menu_Contextual();
    }

    private bool CloudIdActivo()
    {
      return Usuario._This.CloudIdActivo();
    }

    private void Definir_Menu_Contextual()
    {
      // Nuevo usuario.
      var oNuevoUsuario = new ToolStripMenuItem
      {
        Name = "NuevoUsuario",
        Text = "Nuevo usuario",
        Tag = "NuevoUsuario",
        ToolTipText = "Crea un nuevo usuario a partir del seleccionado",
        Image = Resources.user_allowed_16,
      };
      oNuevoUsuario.Click += (a, b) =>
      {
        Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.NuevoUsuario);
      };

      // Restablece la contraseña al defecto del usuario.
      var oRestablecerPassword = new ToolStripMenuItem
      {
        Name = "RestablecerPassword",
        Text = "Restablecer contraseña de usuario",
        Tag = "RestablecerPassword",
        ToolTipText = "Restablece la contraseña del usuario",
        Image = Resources.user_password_16,
      };
      oRestablecerPassword.Click += (a, b) =>
      {
        Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.RestablecerPassword);
      };

      // Imprime un listado de los usuarios seleccionados.
      var oListadoAccesosUsuario = new ToolStripMenuItem
      {
        Name = "ListadoAccesosUsuario",
        Text = "Listado accesos por usuario",
        Tag = "ListadoAccesosUsuario",
        ToolTipText = "Muestra el listado de accesos por usuario",
        Image = Resources.user_list_access_16,
      };
      oListadoAccesosUsuario.Click += (a, b) =>
      {
        Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.ListadoAccesosUsuario);
      };

      // Permitir configurar los indicadores en el escritorio de Sage
      var oIndicadoresSage = new ToolStripMenuItem
      {
        Name = "IndicadoresSage",
        Text = "Accesos indicadores escritorio Sage",
        Tag = "IndicadoresSage",
        ToolTipText = "Accesos indicadores escritorio Sage",
        Image = Resources.user_gauge_16,
      };
      oIndicadoresSage.Click += (a, b) =>
      {
        Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.IndicadoresSage);
      };

      // Accesos de usuario considerados especiales.
      var oAccesoEspecial = new ToolStripMenuItem
      {
        Name = "AccesosEspeciales",
        Text = "Accesos especiales",
        Tag = "AccesosEspeciales",
        ToolTipText = "Gestión de accesos especiales",
        Image = Resources.user_special_access_16
      };
      oAccesoEspecial.Click += (a, b) =>
      {
        Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.AccesosEspeciales);
      };
      
      // Accesos de usuario a menús.
      var oAccesoMenu = new ToolStripMenuItem
      {
        Name = "PermisosMenus",
        Text = "Accesos a menús",
        Tag = "PermisosMenus",
        ToolTipText = "Gestión de accesos a menús",
        Image = Resources.user_menu_access_16,
      };
      oAccesoMenu.Click += (a, b) =>
      {
        Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.PermisosMenus);
      };

      // Accesos de usuario a pantallas.
      var oAccesoPantalla = new ToolStripMenuItem
      {
        Name = "PermisosPantallas",
        Text = "Accesos a pantallas",
        Tag = "PermisosPantallas",
        ToolTipText = "Gestión de accesos a pantallas",
        Image = Resources.user_screen_access_16,
      };
      oAccesoPantalla.Click += (a, b) =>
      {
        Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.PermisosPantallas);
      };

      // Accesos de usuario a escritorios.
      var oAccesoEscritorio = new ToolStripMenuItem
      {
        Name = "PermisosEscritorios",
        Text = "Accesos a escritorios",
        Tag = "PermisosEscritorios",
        ToolTipText = "Gestión de accesos a escritorios",
        Image = Resources.user_screen_desktop_16,
      };
      oAccesoEscritorio.Click += (a, b) =>
      {
        Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.PermisosEscritorios);
      };

      // Copiar niveles de acceso de un usuario a otro.
      var oCopiarNivelesUsuario = new ToolStripMenuItem
      {
        Name = "CopiarUsuarios",
        Text = "Copiar accesos entre usuarios",
        Tag = "CopiarUsuarios",
        ToolTipText = "Copia los accesos de un usuario a otro",
        Image = Resources.user_copy_access_16,
      };
      oCopiarNivelesUsuario.Click += (a, b) =>
      {
        Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.CopiarAccesosUsuarios);
      };

      // Items are looked up later by Name through Items["..."]; renaming one here without updating
      // the evaluators makes the lookup return null and throw.
      var oDenegarEmpresa = new ToolStripMenuItem
      {
        Name = "DenegarEmpresa",
        Text = "Denegar acceso a la empresa",
        Tag = "DenegarEmpresa",
        ToolTipText = "Denegar al usuario el acceso a la empresa",
        Image = Resources.mant_delete_16,
      };
      oDenegarEmpresa.Click += (a, b) =>
      {
        Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.DenegarEmpresa);
      };

      var oTotalEmpresa = new ToolStripMenuItem
      {
        Name = "TotalEmpresa",
        Text = "Conceder acceso a la empresa",
        Tag = "TotalEmpresa",
        ToolTipText = "Conceder al usuario el acceso a la empresa",
        Image = Resources.mant_accept_16,
      };
      oTotalEmpresa.Click += (a, b) =>
      {
        Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.ConcederEmpresa);
      };

      var oBorrarUsuario = new ToolStripMenuItem
      {
        Name = "BorrarUsuario",
        Text = "Borrar usuario",
        Tag = "BorrarUsuario",
        ToolTipText = "Borra el usuario de todas las empresas",
        Image = Resources.user_delete_16,
      };
      oBorrarUsuario.Click += (a, b) =>
      {
        Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.BorrarUsuario);
      };

      // The Permitir item uses the delete icon and Denegar the accept icon, the reverse of
      // DenegarEmpresa/TotalEmpresa.
      var oEscritorioSagePermitir = new ToolStripMenuItem
      {
        Name    = "EscritorioSagePermitir",
        Text    = "Presentar indicadores en el escritorio Sage",
        Tag     = "EscritorioSagePermitir",
        ToolTipText = "Presentar los indicadores en el escritorio Sage",
        Image   = Resources.mant_delete_16,
      };
      oEscritorioSagePermitir.Click += (a, b) =>
      {
        Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.EscritorioSagePermitir);
      };   

      var oEscritorioSageDenegar = new ToolStripMenuItem
      {
        Name = "EscritorioSageDenegar",
        Text = "No presentar indicadores en el escritorio Sage",
        Tag = "EscritorioSageDenegar",
        ToolTipText = "No presentar los indicadores en el escritorio Sage",
        Image = Resources.mant_accept_16,
      };
      oEscritorioSageDenegar.Click += (a, b) =>
      {
        Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.EscritorioSageDenegar);
      };

      // Cloud-identity mode is read once here, so the item set is fixed for the menu's lifetime;
      // OpcionesDisponibles checks it again on every call and must pick the evaluator matching the
      // items added now, or Items["..."] lookups return null.
      if (CloudIdActivo())
      {
        // En el caso de tener CloudId activo, estas son las opciones que aparecen...
        Items.Add(oCopiarNivelesUsuario);
        // Password reset is left out in CloudId mode when this subscription check returns true for
        // "STUDENT"; EvaluarOpcionesDisponiblesParaCloudId never indexes "RestablecerPassword", so
        // its absence is harmless.
        if (!LICENCIAS._BajaSuscripcion("STUDENT"))
        {
          Items.Add(oRestablecerPassword);
        }
        Items.Add(oBorrarUsuario);
      }
      else
      {
        // ...y en el caso de no tenerlo activo, todas.
        Items.Add(oNuevoUsuario);
        Items.Add(oRestablecerPassword);
        Items.Add(new ToolStripSeparator());
        Items.Add(oAccesoEspecial);
        Items.Add(oAccesoMenu);
        Items.Add(oAccesoPantalla);
        Items.Add(oAccesoEscritorio);
        Items.Add(oCopiarNivelesUsuario);
        Items.Add(new ToolStripSeparator());
        Items.Add(oListadoAccesosUsuario);
        // The three indicator items exist only when wl_sage50 is false; every access to them in
        // EvaluarOpcionesDisponibles is guarded by the same check, and any new access must be too.
        if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
        {
          Items.Add(oEscritorioSagePermitir);
          Items.Add(oEscritorioSageDenegar);
          Items.Add(oIndicadoresSage);
        }
        Items.Add(new ToolStripSeparator());
        Items.Add(oDenegarEmpresa);
        Items.Add(oTotalEmpresa);
        Items.Add(new ToolStripSeparator());
        Items.Add(oBorrarUsuario);

        // Hidden rather than left out, so Items["PermisosMenus"] still resolves for the Enabled
        // assignments in EvaluarOpcionesDisponibles.
        if (_Torbetro)
        {
          Items["PermisosMenus"].Visible = false;
        }
      }
    }

    public delegate void EventoOpcionSeleccionadaHandler(object sender,
      CentroUsuarios.OperacionUsuario teOperacion);

    public event EventoOpcionSeleccionadaHandler OpcionSeleccionada;

    private void Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario teOperacionUsuario)
    {
      // Clicks are dropped silently when no handler is subscribed.
      if (OpcionSeleccionada != null)
      {
        OpcionSeleccionada(this, teOperacionUsuario);
      }
    }

    // Activa o desactiva opciones dependiendo del usuario y teniendo en cuenta que
    // el usuario supervisor sólo puede ser consultado y tiene restringidas las
    // posibilidades de modificación, de eliminación y de tener denegada la empresa.
    // Los usuarios principales de las empresas no pueden ser denegados.
    // lDashboardEmp - Está activo el escritorio de Sage
    // lDashboard    - El usuario tiene activos los Indicadores
    private void EvaluarOpcionesDisponibles(string tcUsuario,
      bool tlPrincipal, bool tlDashboard)
    {
      // Elementos que no deben estar disponibles si es una actividad TORBETRO ...
      if (_Torbetro)
      {
        // Repeats the hiding done at construction, so the item stays hidden on every evaluation
        // even if visibility was changed elsewhere.
        Items["PermisosMenus"].Visible = false;
      }

      // Exact, case-sensitive comparison: "supervisor" in lower case gets the ordinary-user rules.
      if (tcUsuario == "SUPERVISOR")
      {
        Items["AccesosEspeciales"].Enabled = false;
        Items["PermisosMenus"].Enabled = false;
        Items["PermisosPantallas"].Enabled = false;
        Items["PermisosEscritorios"].Enabled = false;
        // Without this guard Items["IndicadoresSage"] would be null when wl_sage50 is true and the
        // assignment would throw.
        if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
        {
          Items["IndicadoresSage"].Enabled = false;
        }
        Items["DenegarEmpresa"].Enabled = false;
        Items["TotalEmpresa"].Enabled = false;
        Items["BorrarUsuario"].Enabled = false;
      }
      else
      {
        Items["AccesosEspeciales"].Enabled = true;
        Items["PermisosMenus"].Enabled = true;
        Items["PermisosPantallas"].Enabled = true;
        Items["PermisosEscritorios"].Enabled = true;
        if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
        {
          // Both conditions are required: e.g. company dashboard on (true) but user indicators off
          // (false) gives false.
          Items["IndicadoresSage"].Enabled = _lDashboardEmp & tlDashboard;
        }
        // A company's principal user can neither be denied nor granted company access; both items
        // follow the same flag.
        Items["DenegarEmpresa"].Enabled = !tlPrincipal;
        Items["TotalEmpresa"].Enabled = !tlPrincipal;
        Items["BorrarUsuario"].Enabled = true;
      }

      if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
      {
        // El usuario no tiene el indicador configurado
        Items["EscritorioSagePermitir"].Visible = !tlDashboard;

        // El usuario tiene el indicador configurado
        Items["EscritorioSageDenegar"].Visible = tlDashboard;

        // Tiene acces al dashboard
        Items["EscritorioSagePermitir"].Enabled = _lDashboardEmp;
        Items["EscritorioSageDenegar"].Enabled = _lDashboardEmp;
      }
    }

    /// <summary>
    /// Only "BorrarUsuario" is touched; tlPrincipal and tlDashboard are accepted to keep the same
    /// signature as EvaluarOpcionesDisponibles but have no effect here.
    /// </summary>
    private void EvaluarOpcionesDisponiblesParaCloudId(string tcUsuario,
      bool tlPrincipal, bool tlDashboard)
    {
      // En el caso de CloudId, lo único que varía es que para el supervisor no
      // aparece la opción de borrar el usuario.

      if (tcUsuario == "SUPERVISOR")
      {
        Items["BorrarUsuario"].Visible = false;
      }
      else
      {
        Items["BorrarUsuario"].Visible = true;
      }
    }

    /// <summary>
    /// Must be called whenever the selected user changes; until then every item keeps its default
    /// Enabled state. tlDashboard defaults to false, which shows "EscritorioSagePermitir" and
    /// disables "IndicadoresSage" for non-supervisors.
    /// </summary>
    public void OpcionesDisponibles(string tcUsuario, bool tlPrincipal,
      bool tlDashboard = false)
    {
      // This branch must agree with the one in Definir_Menu_Contextual: the non-CloudId evaluator
      // indexes items such as "AccesosEspeciales" that are only added when CloudId is off.
      if (CloudIdActivo())
      {
        // Se activan los accesos a las opciones necesarias o no dependiendo de
        // los accesos.
        EvaluarOpcionesDisponiblesParaCloudId(tcUsuario, tlPrincipal, tlDashboard);
      }
      else
      {
        // Se activan los accesos a las opciones necesarias o no dependiendo de
        // los accesos.
        EvaluarOpcionesDisponibles(tcUsuario, tlPrincipal, tlDashboard);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }
  }
}
