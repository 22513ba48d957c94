/*
 * Uses a state pattern for the rgpd module, which holds a reference to a state object. The active
 * state maps lowercase, trimmed keys and form names to extension objects or form hooks. The off
 * state returns null for every extension and binds nothing. In both states, an unmatched key
 * yields null or no action. Callers must therefore treat a null extension as "no RGPD behaviour".
 */
namespace gardenix.rgpd
{
  using brinoria.db;
  using brinoria.formul.Forms;
  using brinoria.interficies;
  using brinoria.objetos;
  using Negocio.Clases;
  using Negocio.Mantes;
  using System;
  using System.Drawing;
  using System.Windows.Forms;

  abstract class EstadoRGPD
  {
    /// <summary>
    /// Shared module; the active state reads its configuration, its _Nombre2 and its entity lookup
    /// through this reference.
    /// </summary>
    protected readonly rgpd _oRgpd;

    public EstadoRGPD(rgpd toRgpd)
    {
      this._oRgpd = toRgpd;
    }

    public abstract object _Extension(string tcKey);
    public abstract object _Extension(string _key, IMante _mantePrincipal);
    public abstract void _BindForm(string _nombreForm, brinoria.formul.FormBase _formBase);
  }

  class EstadoRGPDActivo : EstadoRGPD
  {
    internal EstadoRGPDActivo(rgpd toModulo) : base(toModulo)
    {
    }

    public override object _Extension(string tcKey)
    {
      object loRetorno = null;

      // Normalising first makes matching case- and space-insensitive: " FacturaVenta " hits the
      // "facturaventa" case. A null key throws here.
      tcKey = tcKey.ToLower().Trim();

      switch (tcKey)
      {
        case "albaranventa":
        case "facturaventa":
        case "pedidoventa":
        case "presupuestoventa":
        case "depositoventa":
          loRetorno = new ExtDocVentaRgpd();
          break;

        case "pedidocompra":
        case "albarancompra":
        case "facturacompra":
        case "propuestacompra":
        case "depositocompra":
          loRetorno = new ExtDocCompraRgpd();
          break;
      }

      return loRetorno;
    }

    public override object _Extension(string _key, IMante _mantePrincipal)
    {
      object loRetorno = null;

      _key = _key.ToLower().Trim();

      switch (_key)
      {
        case "comunica":
          loRetorno = new ExtensionComunicados();
          break;

        case "empresa":
          // The configuration object is shared. Each "empresa" call overwrites its _Mante before
          // handing back the same instance.
          this._oRgpd._Configuracion._Mante = _mantePrincipal;
          loRetorno = _oRgpd._Configuracion;
          break;
        case "rgpdentidades":
          loRetorno = new ManteExtEntidadesrgpd(_mantePrincipal);
          break;

        default:

          // Any other key is tried as an entity name with the flag set to true. If no entity info
          // is found, the result stays null.
          EntidadInfo loInformacionEntidad = _oRgpd.BuscarInformacionAsociadaEntidad(_key, true);

          if (loInformacionEntidad != null)
          {
            ManteExtEntidades loExtEntidades = new ManteExtEntidades(_mantePrincipal);
            loExtEntidades._EntidadInfo = loInformacionEntidad;
            loRetorno = loExtEntidades;
          }

          break;
      }

      return loRetorno;
    }

    public override void _BindForm(string _nombreForm, brinoria.formul.FormBase _formBase)
    {
      _nombreForm = _nombreForm.ToLower().Trim();
      //Por razones implícitas en la creación, el flujo no va pasando de FormMante a Frm* si
      //los atributos de cada FormMante no han sido seteados. En consecuencia, la única manera de setearlos
      //es con un doble paso. Primero en FormMante
      if (_nombreForm == "formmante")
      {
        // A generic FormMante is resolved to its screen name. A FormMante whose _Pantalla is
        // "FrmEmpresa" then takes the "frmempresa" branch below.
        _nombreForm = _formBase._Pantalla.ToLower().Trim();
      }

      switch (_nombreForm)
      {
        case "frmempresa":
          try
          {
            // A control of another type makes the cast throw. That error is logged by the catch
            // below, and a missing control just skips the tab.
            ewtabcontrol loTabControl = (ewtabcontrol)_formBase._FindControl("ewtabcontrolModulos");

            if (loTabControl != null)
            {
              ewTabPage loTabPagina = new ewTabPage();


              loTabPagina.Text = this._oRgpd._Nombre2.Trim();
              // The configuration is loaded and made visible before its visual is placed on the
              // new tab page.
              _oRgpd._Configuracion._Load();
              _oRgpd._Configuracion._Visible = true;
              loTabPagina.Font = new Font("Segoe UI", 9F);
              loTabPagina.Controls.Add(_oRgpd._Configuracion._Visual);
              loTabPagina.AutoScroll = true;
              loTabControl.TabPages.Add(loTabPagina);
            }
          }
          catch (Exception loError)
          {
            DB.Registrar_Error(loError);
          }

          break;

        case "frmentidad_c":
        case "rgpdentidades":
          // The object is created only for what its constructor does to the form. A form that is
          // not a FormMante throws here, outside any catch.
          new FormManteExtEntidadesrgpd((FormMante)_formBase, _oRgpd);
          return;

        default:
          // Unlike _Extension, the lookup passes false. When no entity matches, the form is left
          // unchanged.
          EntidadInfo loInformacionEntidad = _oRgpd.BuscarInformacionAsociadaEntidad(_nombreForm, false);

          if (loInformacionEntidad != null)
          {
            FormManteExtEntidadesRgpd._New((FormMante)_formBase, _oRgpd, loInformacionEntidad);
          }
          break;
      }
    }
  }

  /// <summary>
  /// Used while the module is off: every member returns null or does nothing.
  /// </summary>
  class EstadoRGPDApagado : EstadoRGPD
  {
    internal EstadoRGPDApagado(rgpd toModulo) : base(toModulo)
    {
    }

    public override object _Extension(string tcKey)
    {
      return null;
    }

    public override object _Extension(string _key, IMante _mantePrincipal)
    {
      return null;
    }

    public override void _BindForm(string _nombreForm, brinoria.formul.FormBase _formBase)
    {
    }
  }
}
