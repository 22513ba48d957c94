/*
 * Holds one cadastral-reference line tied to an accounting entry's invoice and stores it in the
 * MOD347I table of the GESTION database. Values come from a DataRow through Load, from another
 * instance through _Clonar, or through setters that check the account against the chart of
 * accounts and the code against MODREFEC. A rejected value is reported through the owning entry's
 * or document's message box, and the field keeps its previous value. _Save counts the existing
 * rows for company, invoice and line, then inserts, updates or deletes. _Delete removes that row
 * and resets the fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using brinoria.interficies;
using brinoria.functions;
using brinoria.db;
using brinoria.@global;
using brinoria.contabilidad;
using brinoria.ewbase;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
  public class AsientosDatosReferenciaCatastral : IAsientosDatosReferenciaCatastral
  {
    #region PROPIEDADES

    /// <summary>
    /// Recomputed on every read: the owning entry's company if there is an entry, otherwise the
    /// session variable wc_empresa. The result is also cached in _cEmpresa; _Clonar can overwrite
    /// that cache, but the next read replaces it.
    /// </summary>
    public string _Empresa
    {
      get
      {
        if (_oAsiento != null)
          _cEmpresa = _oAsiento._Empresa;
        else
          _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        return _cEmpresa;
      }
    }

    public string _Cuenta
    {
      get
      {
        // A null current value is turned into an empty string, so the getter never returns null.
        if (_ewCampoCuenta._NewVal == null) { _ewCampoCuenta._NewVal = ""; }
        return Convert.ToString(_ewCampoCuenta._NewVal);
      }
      set
      {
        // A blank result skips validation entirely, which lets the account be cleared.
        string xcAux = FUNCTIONS._Punto_Por_Ceros(value, 0);
        if (!string.IsNullOrWhiteSpace(xcAux))
        {
          // The && short-circuits, so a value whose trimmed length differs from the configured
          // wn_digitos count is rejected without a chart-of-accounts lookup.
          bool xbisCuenta = (xcAux.Trim().Length == Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos)) && CONTABILIDAD._Cuenta_Existe(xcAux));
          if (!xbisCuenta)
          {
            Mensaje_Errror("La cuenta " + xcAux.Trim() + " no existe en cuentas contables.");
            // On rejection the previous account stays, and the caller learns of the failure only
            // through the message box.
            return;
          }
        }
        if (_ewCampoCuenta._NewVal == null) { _ewCampoCuenta._NewVal = string.Empty; }
        // The prior value is kept in _OldVal before the new one is stored.
        _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal;
        _ewCampoCuenta._NewVal = xcAux;
      }
    }

    public string _Factura
    {
      get
      {
        if (_oAsiento != null) { return _oAsiento._Factura; }
        return "";
      }
    }
    public string _Asi
    {
      get
      {
        return _cAsi;
      }
    }

    public string _Codigo
    {
      get { return _cCodigo; }
      set
      {
        value = FUNCTIONS._NoNullValue(value, null);
        // Assigning the same code, ignoring surrounding spaces, does nothing, so the reference is
        // neither reloaded nor re-validated.
        if (_cCodigo.Trim() == value.Trim()) { return; }
        string lcReferencia = ""; 
        // A blank code skips the lookup and clears both the code and the reference.
        if (!string.IsNullOrWhiteSpace(value))
        {
          string[] laCampos = { "CODIGO", "REFERENCIA", "SITUACION", "TERRITORIO" };
          string[] laCamposComparar = { "CODIGO" };
          string[] laValores = { value };
          Dictionary<string, object> lrwRefeCata = DB.SQLValor("MODREFEC ", laCamposComparar, laValores, laCampos, "COMUNES");
          string lcCodigoERE = Convert.ToString(lrwRefeCata["codigo"]);
          int lnSituacionERE = Convert.ToInt16(lrwRefeCata["situacion"]);
          int lnTerritorioERE = Convert.ToInt16(lrwRefeCata["territorio"]);          
          lcReferencia = Convert.ToString(lrwRefeCata["referencia"]);
          // An empty returned code means no matching row exists, and the old code and reference
          // are kept.
          if (string.IsNullOrWhiteSpace(lcCodigoERE))
          {
            Mensaje_Errror("El código " + value.Trim() + " no existe en referencias catastrales.");
            return;
          }
          // Si no hay datos de referencia se lanza un mensaje de error según el territorio y la situación:
          if (string.IsNullOrWhiteSpace(lcReferencia))
          {
            // && binds tighter than ||. A blank reference is refused when the territory is not 5
            // and the situation is neither 3 nor 4, or when the territory is 5 and the situation
            // is 1 or 3. Examples: territory 1 with situation 2 is refused, territory 1 with
            // situation 3 passes, territory 5 with situation 2 passes, territory 5 with situation
            // 3 is refused.
            if (lnTerritorioERE != 5 && lnSituacionERE != 3 && lnSituacionERE != 4 || lnTerritorioERE == 5 && (lnSituacionERE == 1 || lnSituacionERE == 3))
            {
              Mensaje_Errror("No es posible seleccionar una referencia catastral sin referencia.");
              return;
            }
          }
        }          
        // Code and reference are stored together, so the reference always belongs to the last
        // accepted code.
        _cCodigo = value;
        _cReferencia = lcReferencia; 
      }
    }

    public string _Referencia
    {
      get
      {
        return _cReferencia;
      }
      // Unlike _Codigo, this setter stores any value without a lookup.
      set
      {
        _cReferencia = value;
      }
    }

    public int _Linea
    {
      get { return _nLinea; }
      set { _nLinea = value; }
    }

    public decimal _Importe
    {
      get { return _nImporte; }
      set { _nImporte = value; }
    }

    public string _Tipo
    {
      get { return _cTipo; }
      set { _cTipo = value; }
    }

    public bool _Retencion
    {
      get { return _lRetencion; }
      set { _lRetencion = value; }
    }

    public string _AsiRet
    {
      get { return _cAsiRet; }
      set { _cAsiRet = value; }
    }

    public bool _DeleteRef
    {
      get { return _lDeleteRef; }
      set { _lDeleteRef = value; }
    }

    public decimal _BImpo
    {
      get { return _nBImpo; }
      // Rounded on every assignment to the number of decimals in wn_decimales; _Importe and _Iva
      // are stored as given. Load and _Clonar write the field directly and skip this rounding.
      set { _nBImpo = FUNCTIONS._Round(value, Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"))); }
    }
    public decimal _Iva
    {
      get { return _nIva; }
      set { _nIva = value; }
    }
    #endregion PROPIEDADES

    #region Variables privadas

    private string _cEmpresa = String.Empty;
    private string _cAsi = String.Empty;
    private string _cCodigo = String.Empty;
    private string _cReferencia = String.Empty;
    private int _nLinea = 1;
    private decimal _nImporte;
    private ewCampo _ewCampoCuenta = new ewCampo();
    /// <summary>
    /// "R" is the only type RevisarCuentaCliente acts on; DescargarDatos restores this default and
    /// the line default of 1.
    /// </summary>
    private string _cTipo = "R";
    private bool _lRetencion;
    private string _cAsiRet = String.Empty;
    private bool _lDeleteRef;
    private decimal _nBImpo;
    private decimal _nIva;
    #endregion Variables privadas

    private IAsientos _oAsiento;
    /// <summary>
    /// Used only to show messages when no entry is attached; its _MessageBox is resolved at run
    /// time.
    /// </summary>
    private dynamic _oDocumento;
    #region Constructores

    public AsientosDatosReferenciaCatastral(IAsientos toAsiento)
    {
      this._oAsiento = toAsiento;
    }

    /// <summary>
    /// With a null row this behaves like the single-argument constructor; a one-argument call binds
    /// to that constructor.
    /// </summary>
    public AsientosDatosReferenciaCatastral(IAsientos toAsiento, DataRow tdrRefCat = null)
    {
      this._oAsiento = toAsiento;
      if (tdrRefCat != null) { this.Load(tdrRefCat); }
    }

    public AsientosDatosReferenciaCatastral()
    {
    }
    public AsientosDatosReferenciaCatastral(object toDocumento)
    {
      this._oDocumento = toDocumento;
    }
    #endregion Constructores

    #region Metodos Privados

    /// <summary>
    /// Columns are read by name, and a DBNull in the numeric or boolean columns makes the
    /// conversion throw. The account is written to both old and new values, so it loads as
    /// unchanged. _lDeleteRef is not read from the row.
    /// </summary>
    private void Load(DataRow tdrRefCat)
    {
      _cAsi = Convert.ToString(tdrRefCat["asi"]);
      _cCodigo = Convert.ToString(tdrRefCat["codigo"]);
      _cReferencia = Convert.ToString(tdrRefCat["referencia"]);
      _nLinea = Convert.ToInt32(tdrRefCat["linea"]);
      _nImporte = Convert.ToDecimal(tdrRefCat["importe"]);
      _cTipo = Convert.ToString(tdrRefCat["tipo"]);
      _lRetencion = Convert.ToBoolean(tdrRefCat["retencion"]);
      _cAsiRet = Convert.ToString(tdrRefCat["asiret"]);
      _nBImpo = Convert.ToDecimal(tdrRefCat["bimpo"]);
      _nIva = Convert.ToDecimal(tdrRefCat["iva"]);
      _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal = Convert.ToString(tdrRefCat["cuenta"]);
    }

    /// <summary>
    /// Restores the field defaults but leaves _lDeleteRef and the cached company untouched.
    /// </summary>
    private void DescargarDatos()
    {
      _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal = string.Empty;
      _cAsi = string.Empty;
      _cCodigo = string.Empty;
      _cReferencia = string.Empty;
      _nLinea = 1;
      _nImporte = 0;
      _cTipo = "R";
      _lRetencion = false;
      _cAsiRet = string.Empty;
      _nBImpo = 0;
      _nIva = 0;
    }

    /// <summary>
    /// An owning entry takes priority over a document; with neither attached, the message is not
    /// shown.
    /// </summary>
    private void Mensaje_Errror(string tcMessagebox)
    {
      if (_oAsiento != null)
      {
        ((Asientos)this._oAsiento)._MessageBox(tcMessagebox,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button1,
                                    DialogResult.OK);
      }
      else
      {
        if (this._oDocumento != null)
        {
          this._oDocumento._MessageBox(tcMessagebox,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button1,
                                    DialogResult.OK);
        }
      }
    }
    #endregion

    #region Métodos Privados

    /// <summary>
    /// Fields are copied directly, bypassing the setters' lookups and the rounding of _BImpo. The
    /// company comes from the source's getter, so it reflects the source's entry or the session.
    /// </summary>
    public void _Clonar(IAsientosDatosReferenciaCatastral toIRefCat)
    {
      _cEmpresa = toIRefCat._Empresa;
      _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal = toIRefCat._Cuenta;
      _cAsi = toIRefCat._Asi;
      _cCodigo = toIRefCat._Codigo;
      _cReferencia = toIRefCat._Referencia;
      _nLinea = toIRefCat._Linea;
      _nImporte = toIRefCat._Importe;
      _cTipo = toIRefCat._Tipo;
      _lRetencion = toIRefCat._Retencion;
      _cAsiRet = toIRefCat._AsiRet;
      _lDeleteRef = toIRefCat._DeleteRef;
      _nBImpo = toIRefCat._BImpo;
      _nIva = toIRefCat._Iva;
    }

    /// <summary>
    /// Acts only on type "R" lines not marked for deletion and takes the customer account at index
    /// 0 of the entry. A blank customer account leaves the line's account as it is. Assigning
    /// through _Cuenta runs the account validation again.
    /// </summary>
    private void RevisarCuentaCliente()
    {
      if (this._DeleteRef || this._Tipo != "R") { return; }
      string xcCcu = this._oAsiento._Cuenta_Cliente(0);
      if ((xcCcu != this._Cuenta) && (!string.IsNullOrWhiteSpace(xcCcu))) { this._Cuenta = xcCcu; }
    }
    #endregion Métodos Privados

    public bool _Save()
    {

      // With no invoice or no code there is nothing to store, and this counts as success without
      // any database access.
      if (string.IsNullOrWhiteSpace(this._Factura) || string.IsNullOrWhiteSpace(this._Codigo)) { return true; }

      // The user stamp joins the application user, machine name and OS user with "#".
      string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" + Environment.MachineName.Trim().ToUpper() + "#" + Environment.UserName.Trim();

      // The entry number is refreshed from the entry's first line on every save.
      this._cAsi = ((Asientos)this._oAsiento)._Asi_Primera_Linea();

      if (string.IsNullOrWhiteSpace(_Cuenta)) { RevisarCuentaCliente();  }

      string lcSQlSelect = "MOD347I";
      string[] laCampos = { "EMPRESA", "NUMFRA", "LINEA" };
      object[] laValoresComparar = { this._Empresa, this._Factura, DB.SQLString(_Linea, 0) };
      // A count of 0 means the company/invoice/line row does not exist yet.
      int lnCount = Convert.ToInt16(DB.SQLValor(lcSQlSelect, laCampos, laValoresComparar, "LINEA", "GESTION"));
      // Deleting a line that was never stored succeeds without running any statement.
      if (this._DeleteRef && lnCount == 0) { return true; }
      
      string lcSQL;

      if (lnCount == 0)
      {
        lcSQL = "Insert Into " + DB.SQLDatabase("GESTION", "MOD347I") + "(USUARIO, EMPRESA, NUMFRA, ASI, CODIGO, LINEA, IMPORTE, CUENTA, TIPO, RETENCION, ASIRET, BIMPO, IVA) " + "Values(" + DB.SQLString(lcUsuario) + ", " + DB.SQLString(_Empresa) + ", " + DB.SQLString(_Factura) + ", " + DB.SQLString(_Asi) + ", " + DB.SQLString(_Codigo) + ", " + DB.SQLString(_Linea) + ", " + DB.SQLString(_Importe) + ", " + DB.SQLString(_Cuenta) + ", " + DB.SQLString(_Tipo) + ", " + DB.SQLString(_Retencion) + ", " + DB.SQLString(_AsiRet) + ", " + DB.SQLString(_BImpo) + ", " + DB.SQLString(_Iva) + ")";
      }
      else
      {
        if (!this._DeleteRef)
        {          
          // The update also stamps MODIFIED with the local time; the key columns are rewritten
          // with the same values used in the WHERE clause.
          lcSQL = "UPDATE " + DB.SQLDatabase("GESTION", "MOD347I") + "  SET USUARIO = " + DB.SQLString(lcUsuario) + ", NUMFRA = " + DB.SQLString(_Factura) + ", ASI = " + DB.SQLString(_Asi) + ", CODIGO = " + DB.SQLString(_Codigo) + ", LINEA = " + DB.SQLString(_Linea) + ", IMPORTE = " + DB.SQLString(_Importe) +", CUENTA = " + DB.SQLString(_Cuenta) + ", TIPO = " + DB.SQLString(_Tipo) + ", RETENCION = " + DB.SQLString(_Retencion) + ", ASIRET = " + DB.SQLString(_AsiRet) + ", BIMPO = " + DB.SQLString(_BImpo) + ", IVA = " + DB.SQLString(_Iva) + ", MODIFIED = " + DB.SQLString(DateTime.Now) + "  WHERE EMPRESA = " + DB.SQLString(_Empresa) + "  AND NUMFRA = " + DB.SQLString(_Factura) + " AND LINEA = " + DB.SQLString(_Linea);
        }
        else
        {
          lcSQL = "DELETE FROM " + DB.SQLDatabase("GESTION", "MOD347I") +" WHERE EMPRESA = " + DB.SQLString(_Empresa) + "  AND NUMFRA = " + DB.SQLString(_Factura) + " AND LINEA = " + DB.SQLString(_Linea);
        }
      }
      // The customer/supplier revision runs only after the statement succeeds, using the line's
      // account and invoice.
      bool result = DB.SQLExec(lcSQL);
      if (result)
      {
        ((Asientos)this._oAsiento)._RevisionClienteProveedor(this._Cuenta, this._Factura, 0);
      }
      return result;
    }


    public bool _Delete()
    {
      // Instead of showing a box, the refusal is reported through the entry's _Mensaje_Error. The
      // row is left in place.
      if (this._oAsiento != null && this._oAsiento._Solo_Lectura)
      {
        this._oAsiento._Mensaje_Error = "El asiento es de solo lectura.";
        return false;
      }
      
      bool result = DB.SQLExec("Delete from " + DB.SQLDatabase("GESTION", "MOD347I") + " WHERE EMPRESA = " + DB.SQLString(_Empresa) + "  AND NUMFRA = " + DB.SQLString(_Factura) + " AND LINEA = " + DB.SQLString(_Linea));
      if (result)
      {
        // The in-memory fields are cleared only on success, so after a failure the object still
        // describes the line.
        DescargarDatos();
        return true;
      }
      else
      { return false; }
    }
  }
}
