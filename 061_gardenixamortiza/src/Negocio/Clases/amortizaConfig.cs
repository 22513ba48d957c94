/*
 * Stores a per-company prefix and counter as module configuration attached to the company
 * maintenance screen. After the company form loads, it reads the values for that company through
 * an IamortizaConfigDA; after the form saves, it updates the stored values, or inserts them when
 * none exist. The parameterless constructor uses the concrete amortizaConfigDA, and the other
 * constructor takes any implementation.
 */
using System;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.global;
using brinoria.interficies;
using gardenix.amortiza.Visual;
using gardenix.amortiza.DataAccess.Interfaz;
using gardenix.amortiza.DataAccess.Clases;
using UserControlamortizaConfig = gardenix.amortiza.Visual.UserControls.amortizaConfig;

namespace gardenix.amortiza.Negocio.Clases
{
  public class amortizaConfig : ConfigModulo
  {
    /// <summary>
    /// Company code used for saving; it starts from the global company variable and is replaced by
    /// the form's company code whenever that code is non-blank.
    /// </summary>
    private String _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
    /// <summary>
    /// Backing value of _Empresa; load and save do not read it.
    /// </summary>
    private String _privateEmpresa = "";

    private String _cPrefijo = String.Empty;
    private int _nContador = 0;


    public UserControlamortizaConfig userControlConfig;

    [System.ComponentModel.DefaultValue("")]
    [FieldName("EMPRESA")]
    public string _Empresa
    {
      get
      {
        return this._privateEmpresa;
      }
      set
      {
        this._privateEmpresa = value;
      }
    }

    [FieldName("PREFIJO")]
    [System.ComponentModel.DisplayName("Prefijo")]
    [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
    public string _Prefijo
    {
      get
      {
        return this._cPrefijo;
      }
      set
      {
        this._cPrefijo = value;
      }
    }

    [System.ComponentModel.DisplayName("Contador")]
    [FieldName("CONTADOR")]
    public int _Contador
    {
      get
      {
        return this._nContador;
      }
      set
      {
        this._nContador = value;
      }
    }

   
    public amortizaConfig()
      :this(new amortizaConfigDA())
    {
    }

    private IamortizaConfigDA _configDA;
    public amortizaConfig(IamortizaConfigDA configDA)
    {
      this._configDA = configDA;
      // Fixed database name for this module's configuration.
      this._DataBase = "amortiza";
    }

    /// <summary>
    /// Se Carga cuando se inicia el visualizador
    /// </summary>
    public override bool _Init()
    {
      // The base initialisation runs first; the attached control then prepares its controls, and
      // the base result is returned.
      bool lbResult = base._Init();

      if (this.usercontrolTabManteBase != null)
      {
        ((UserControlamortizaConfig)this.usercontrolTabManteBase)._PrepararControles();
      }
      return lbResult;
    }
    /// <summary>
    /// Se Ejecuta Cuando Se Carga El Mante
    /// </summary>
    public override bool _Load()
    {
      bool lbResult = true;
      Empresa oMante;

      // Work is done only in the After phase, once the base load has run for the company form.
      if (this._eBeforeAfter == TipoExecute.After)
      {
        oMante = (Empresa)this._Mante;

        lbResult = base._Load();


        // The query uses the form's company code as is, even when it is blank.
        var dt = this._configDA.ObtenerConfiguracion(oMante._Codigo);
         
        if(!string.IsNullOrWhiteSpace(oMante._Codigo))
        {
            _cEmpresa = oMante._Codigo;
        }

        // Values are taken only when exactly one row comes back; no row or several rows reset the
        // prefix to empty and the counter to 0.
        if (dt != null && dt.Rows.Count == 1)
            {
               this._Prefijo = Convert.ToString(dt.Rows[0]["PREFI_BIEN"]);
               this._Contador = Convert.ToInt32(dt.Rows[0]["CONT_BIEN"]); 
            }else
            {
                this._Prefijo = "";
                this._Contador = 0;
            }


        if (this.usercontrolTabManteBase != null)
        {
                // Rebinding makes the control show the values just loaded.
                this.usercontrolTabManteBase._Binding();
            
        }
      }

      return lbResult;
    }

    /// <summary>
    /// Se Ejecuta Cuando Se Salva Un Mante
    /// </summary>
    public override bool _Save()
    {
      // The base save result is ignored and the method always returns true.
      base._Save();

      if (this._eBeforeAfter == TipoExecute.After)
      {
         
        Empresa oEmpresa;
        oEmpresa = (Empresa)this._Mante;
        
          // A blank company code on the form falls back to the global company variable.
          _cEmpresa = !String.IsNullOrWhiteSpace(oEmpresa._Codigo) ? oEmpresa._Codigo : Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        

        // Update when a configuration row already exists for the company, otherwise insert one.
        var dt = this._configDA.ExisteConfiguracion(this._cEmpresa);
        if(dt != null && dt.Rows.Count > 0)
        {
            this._configDA.ActualizarConfiguracion(this._cEmpresa, this._Prefijo, this._Contador);
        }else
        {
            this._configDA.InsertarConfiguracion(this._cEmpresa, this._Prefijo, this._Contador);
        }
      }

      return true;
    }
  }
}
