/*
 * Holds the per-company settings of the entry import module, kept as one row per company in the
 * cfg_isv table of the imexasi database. The company code is read once from the global variable
 * wc_empresa when the object is built, and both _Load and _Save use that captured code, so an
 * existing instance does not see a later change of company. _Load fills the fields from the row,
 * and _Save writes them back, updating the row or inserting it when none exists.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.@global;
using System;
using System.Data;

namespace gardenix.imexasi.Negocio.Clases
{
  public class imexasiConfig : ConfigModulo
  {
    /// <summary>
    /// Captured at construction; _Empresa is set from this value only by a _Load that finds a row.
    /// </summary>
    private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
    private string _cEmpresa = string.Empty;
    private string _cRutaISV = string.Empty;
    private string _cImpCta = string.Empty;
    private string _cImpAsi = string.Empty;
    private string _cImpObs = string.Empty;
    private string _cLetraDef = string.Empty;
    private string _cLetraRectiDef = string.Empty;
    /// <summary>
    /// Stays true until a stored row gives another value.
    /// </summary>
    private bool _lAdap_AsiC = true;

    public string _Empresa { get => _cEmpresa; set => _cEmpresa = value; }
    public string _RutaISV { get => _cRutaISV; set => _cRutaISV = value; }
    public string _ImpCta { get => _cImpCta; set => _cImpCta = value; }
    public string _ImpAsi { get => _cImpAsi; set => _cImpAsi = value; }
    public string _ImpObs { get => _cImpObs; set => _cImpObs = value; }
    public string _LetraDef { get => _cLetraDef; set => _cLetraDef = value; }
    public string _LetraRectiDef { get => _cLetraRectiDef; set => _cLetraRectiDef = value; }
    public bool _Adap_AsiC { get => _lAdap_AsiC; set => _lAdap_AsiC = value; }

    public imexasiConfig() : base()
    {
      _DataBase = "imexasi";
      _Tabla = "cfg_isv";
    }

    public override bool _Load()
    {
      DataTable loTabla = new DataTable();
      // The base load runs first, and its result is what this method returns, whether or not a row
      // for the company is found.
      bool lResult = base._Load();
      DB.SQLExec($@"SELECT * FROM " +
        $@"{DB.SQLDatabase(_DataBase, _Tabla)} WHERE empresa = {_lcEmpresa.SQLString()}",
        ref loTabla);
      if (loTabla != null && loTabla.Rows.Count > 0)
      {
        _cEmpresa = _lcEmpresa;
        _cRutaISV = Convert.ToString(loTabla.Rows[0]["RUTA_ISV"]);
        _cImpCta = Convert.ToString(loTabla.Rows[0]["IMP_CTA"]);
        _cImpAsi = Convert.ToString(loTabla.Rows[0]["IMP_ASI"]);
        _cImpObs = Convert.ToString(loTabla.Rows[0]["IMP_OBS"]);
        _cLetraDef = Convert.ToString(loTabla.Rows[0]["LETRADEF"]);
        // A non-blank letter code is looked up by codigo in the letras table of COMUNES, and the
        // value read back replaces the stored one.
        if (!string.IsNullOrWhiteSpace(_cLetraDef))
          _cLetraDef = DB.SQLValor("letras", "codigo", _cLetraDef, "codigo", "COMUNES").ToString();
        _cLetraRectiDef = Convert.ToString(loTabla.Rows[0]["LETRAREDEF"]);
        if (!string.IsNullOrWhiteSpace(_cLetraRectiDef))
          _cLetraRectiDef = DB.SQLValor("letras", "codigo", _cLetraRectiDef, "codigo", "COMUNES").ToString();
        _lAdap_AsiC = Convert.ToBoolean(loTabla.Rows[0]["ADAP_ASIC"]);
        return lResult;
      }
      // With no row for the company, these fields are emptied before the base result is returned.
      _cEmpresa = _cRutaISV = _cImpCta = _cImpAsi = _cImpObs = _cLetraRectiDef = "";
      return lResult;
    }

    public override bool _Save()
    {
      bool lResult = false;
      int liCont = 0;
      // The UPDATE reports the affected row count in liCont, and each string is trimmed before it
      // is quoted.
      lResult = DB.SQLExec($"UPDATE {DB.SQLDatabase(_DataBase, _Tabla)} SET " +
        $"RUTA_ISV = {_cRutaISV.Trim().SQLString()}, " +
        $"IMP_CTA  = {_cImpCta.Trim().SQLString()}, " +
        $"IMP_ASI  = {_cImpAsi.Trim().SQLString()}, " +
        $"IMP_OBS  = {_cImpObs.Trim().SQLString()}, " +
        $"LETRADEF = {_cLetraDef.Trim().SQLString()}, " +
        $"LETRAREDEF = {_cLetraRectiDef.Trim().SQLString()}, " +
        $"ADAP_ASIC = {_lAdap_AsiC.SQLString()} " +
        $" WHERE  EMPRESA = {_lcEmpresa.SQLString()} ", out liCont);
      // A new row is inserted only when the UPDATE succeeded but touched no row, meaning the
      // company has no settings yet; a failed UPDATE is returned as it is.
      if (lResult && liCont <= 0)
      {
        lResult = DB.SQLExec($"INSERT INTO {DB.SQLDatabase(_DataBase, _Tabla)} (EMPRESA, RUTA_ISV, IMP_CTA, IMP_ASI, IMP_OBS, LETRADEF, LETRAREDEF,ADAP_ASIC) " +
        $"VALUES (" +
        $"{_lcEmpresa.SQLString()}, " +
        $"{_cRutaISV.Trim().SQLString()}, " +
        $"{_cImpCta.Trim().SQLString()}, " +
        $"{_cImpAsi.Trim().SQLString()}, " +
        $"{_cImpObs.Trim().SQLString()}, " +
        $"{_cLetraDef.Trim().SQLString()}, " +
        $"{_cLetraRectiDef.Trim().SQLString()}, " +
        $"{_lAdap_AsiC.SQLString()}  " +
        $" )", out liCont);
      }
      return lResult;
    }
  }
}
