using brinoria.db;
using brinoria.interficies;
using Sage.FileDialog;
using System;

namespace brinoria.empresa
{
  public partial class Empresa : brinoria.ewbase.Clases.ewManteExtended, brinoria.interficies.ISageReportsFilterProvider, IEmpresa, IMante, IGestionTipoIVA
  {
    public string _Password { get  // Acceso get: si hay contraseña retornamos 4 caracteres con paswordchar
      {
        // The stored text is never returned, only a fixed four-character mask or an empty string,
        // so a form bound to this property cannot show the stored value.
        if (_lisCampos.ContainsKey("PASWORD") && !string.IsNullOrWhiteSpace(_lisCampos["PASWORD"]._NewVal.ToString()))
          return "****";
        else
          return "";
      }
      // Assigning the mask "****" is ignored, so a form that writes back the mask it read leaves
      // the stored password unchanged. For example, the getter returns "****", the user edits
      // nothing, the setter receives "****" and no field is touched.
      set
      {
        if (value != "****" && _lisCampos.ContainsKey("PASWORD"))
        {
          // A blank or whitespace value skips the duplicate check and clears the field to an empty
          // string.
          if (!string.IsNullOrWhiteSpace(value))
          {
            // When _ExistPassword reports a clash, the setter only sets _Error_Message and
            // returns, so the previous _NewVal stays in place and callers must check the message
            // to see the rejection.
            if(_ExistPassword(value))
            {
              _Error_Message = "Esta contraseña esta definida en otra empresa. Debe definir una contraseña diferente.";
              return;
            }

            // What is stored is the result of usuario.Usuario._This.TrataPassword, not the text
            // the caller passed in.
            _lisCampos["PASWORD"]._NewVal = usuario.Usuario._This.TrataPassword(value);
          }
          else
            _lisCampos["PASWORD"]._NewVal = "";
        }
      }
    }
    /// <summary>
    /// Plain string pass-through to TXTFACTU1 in _lisCampos; a missing key reads as an empty string
    /// and makes writes no-ops.
    /// </summary>
    public string _Mensaje_Factura_1
    { 
      get
      {
        if (_lisCampos.ContainsKey("TXTFACTU1")) return _lisCampos["TXTFACTU1"]._NewVal.ToString();
        return string.Empty;
      }
      set { if (_lisCampos.ContainsKey("TXTFACTU1")) _lisCampos["TXTFACTU1"]._NewVal = value; }
    }
    /// <summary>
    /// Same pattern as _Mensaje_Factura_1, over TXTFACTU2.
    /// </summary>
    public string _Mensaje_Factura_2
    {
      get
      {
        if (_lisCampos.ContainsKey("TXTFACTU2")) return _lisCampos["TXTFACTU2"]._NewVal.ToString();
        return string.Empty;
      }
      set { if (_lisCampos.ContainsKey("TXTFACTU2")) _lisCampos["TXTFACTU2"]._NewVal = value; }
    }
    /// <summary>
    /// Same pattern, over TXTEFACTU1 in _lisCampos.
    /// </summary>
    public string _Mensaje_FactElec_Asunto
    {
        get
        {
            if (_lisCampos.ContainsKey("TXTEFACTU1")) return _lisCampos["TXTEFACTU1"]._NewVal.ToString();
            return string.Empty;
        }
        set { if (_lisCampos.ContainsKey("TXTEFACTU1")) _lisCampos["TXTEFACTU1"]._NewVal = value; }
    }
    /// <summary>
    /// Same pattern, over TXTEFACTU2 in _lisCampos.
    /// </summary>
    public string _Mensaje_FactElec_Cuerpo
    {
        get
        {
            if (_lisCampos.ContainsKey("TXTEFACTU2")) return _lisCampos["TXTEFACTU2"]._NewVal.ToString();
            return string.Empty;
        }
        set { if (_lisCampos.ContainsKey("TXTEFACTU2")) _lisCampos["TXTEFACTU2"]._NewVal = value; }
    }
    /// <summary>
    /// Integer getters use Convert.ToInt32 on the raw _NewVal. A null entry reads as 0, numeric
    /// text is parsed, and non-numeric text throws rather than falling back to the default.
    /// </summary>
    public int _Traspaso
    {
      get
      {
        if (_lisCampos.ContainsKey("TRASPASO"))
          return Convert.ToInt32(_lisCampos["TRASPASO"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("TRASPASO")) _lisCampos["TRASPASO"]._NewVal = value; }
    }
    public int _Regulariza
    {
      get
      {
        if (_lisCampos.ContainsKey("REGULARIZA"))
          return Convert.ToInt32(_lisCampos["REGULARIZA"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("REGULARIZA")) _lisCampos["REGULARIZA"]._NewVal = value; }
    }
    /// <summary>
    /// FACTUVEN lives in _lisCampos, like TRASPASO and REGULARIZA above.
    /// </summary>
    public int _ContadorFactura
    {
      get
      {
        if (_lisCampos.ContainsKey("FACTUVEN"))
          return Convert.ToInt32(_lisCampos["FACTUVEN"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("FACTUVEN")) _lisCampos["FACTUVEN"]._NewVal = value; }
    }
    public int _StCoef_Ent
    {
      get
      {
        if (_lisCampos.ContainsKey("STCOEF_ENT"))
          return Convert.ToInt32(_lisCampos["STCOEF_ENT"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("STCOEF_ENT")) _lisCampos["STCOEF_ENT"]._NewVal = value; }
    }
    public int _StCoef_Sor
    {
      get
      {
        if (_lisCampos.ContainsKey("STCOEF_SOR"))
          return Convert.ToInt32(_lisCampos["STCOEF_SOR"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("STCOEF_SOR")) _lisCampos["STCOEF_SOR"]._NewVal = value; }
    }
    /// <summary>
    /// From here some counters come from _lisCamposCONTADORES instead of _lisCampos. A new counter
    /// must use the dictionary that actually holds its column, or its getter will always read 0 and
    /// its setter will do nothing.
    /// </summary>
    public int _Transform
    {
      get
      {
        if (_lisCamposCONTADORES.ContainsKey("TRANSFORM"))
          return Convert.ToInt32(_lisCamposCONTADORES["TRANSFORM"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCamposCONTADORES.ContainsKey("TRANSFORM")) _lisCamposCONTADORES["TRANSFORM"]._NewVal = value; }
    }
    public int _ParteCoste
    {
      get
      {
        if (_lisCamposCONTADORES.ContainsKey("PARTECOSTE"))
          return Convert.ToInt32(_lisCamposCONTADORES["PARTECOSTE"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCamposCONTADORES.ContainsKey("PARTECOSTE")) _lisCamposCONTADORES["PARTECOSTE"]._NewVal = value; }
    }
    public int _ContadorPresuven
    {
      get
      {
        if (_lisCamposCONTADORES.ContainsKey("PRESUVEN"))
          return Convert.ToInt32(_lisCamposCONTADORES["PRESUVEN"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCamposCONTADORES.ContainsKey("PRESUVEN")) _lisCamposCONTADORES["PRESUVEN"]._NewVal = value; }
    }
    /// <summary>
    /// Unlike the other counters, this one is not staged in a field entry: every get queries the
    /// database and every set runs an UPDATE immediately.
    /// </summary>
    public int _ContadorPlantilla
    {
      get
      {
        // Reads PLANTILLAS from COMUNES through DB.SQLValor on each access, so nothing is cached
        // and two reads can differ if another process changes the row.
        return Convert.ToInt32(DB.SQLValor("CODCOM", "", "", "PLANTILLAS", "COMUNES"));
      }
      set {
        // The UPDATE has no WHERE clause, so it writes the value into the plantillas column of
        // every row in that table.
        DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES","CODCOM") + " SET plantillas = " + DB.SQLString(value));
      }
    }
    /// <summary>
    /// CUOTAS and ETIQUETA are read from _lisCamposCONTADORES, as PRESUVEN is.
    /// </summary>
    public int _ContadorCoutas
    {
      get
      {
        if (_lisCamposCONTADORES.ContainsKey("CUOTAS"))
          return Convert.ToInt32(_lisCamposCONTADORES["CUOTAS"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCamposCONTADORES.ContainsKey("CUOTAS")) _lisCamposCONTADORES["CUOTAS"]._NewVal = value; }
    }
    public int _ContadorEtiqueta
    {
      get
      {
        if (_lisCamposCONTADORES.ContainsKey("ETIQUETA"))
          return Convert.ToInt32(_lisCamposCONTADORES["ETIQUETA"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCamposCONTADORES.ContainsKey("ETIQUETA")) _lisCamposCONTADORES["ETIQUETA"]._NewVal = value; }
    }
    /// <summary>
    /// The purchase-side counters PRECOM, PEDICOM, DEPCOM and FACTUCOM are back in _lisCampos.
    /// </summary>
    public int _ContadorPrecom
    {
      get
      {
        if (_lisCampos.ContainsKey("PRECOM"))
          return Convert.ToInt32(_lisCampos["PRECOM"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("PRECOM")) _lisCampos["PRECOM"]._NewVal = value; }
    }
    public int _ContadorPedicom
    {
      get
      {
        if (_lisCampos.ContainsKey("PEDICOM"))
          return Convert.ToInt32(_lisCampos["PEDICOM"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("PEDICOM")) _lisCampos["PEDICOM"]._NewVal = value; }
    }
    public int _ContadorDepcom
    {
      get
      {
        if (_lisCampos.ContainsKey("DEPCOM"))
          return Convert.ToInt32(_lisCampos["DEPCOM"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("DEPCOM")) _lisCampos["DEPCOM"]._NewVal = value; }
    }
    /// <summary>
    /// This FACTUCOM key in _lisCampos holds an integer. The FACTUCOM key in _lisCamposFLAGS below
    /// is a separate entry holding a boolean, and the two are never synchronised.
    /// </summary>
    public int _ContadorFactucom
    {
      get
      {
        if (_lisCampos.ContainsKey("FACTUCOM"))
          return Convert.ToInt32(_lisCampos["FACTUCOM"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("FACTUCOM")) _lisCampos["FACTUCOM"]._NewVal = value; }
    }

    /// <summary>
    /// Boolean getters use Convert.ToBoolean. A null entry reads as false, "True"/"False" text is
    /// parsed, numeric values are true when non-zero, and other text throws.
    /// </summary>
    public bool _FlagFactuCom
    {
      get
      {
        if (_lisCamposFLAGS.ContainsKey("FACTUCOM"))
          return Convert.ToBoolean(_lisCamposFLAGS["FACTUCOM"]._NewVal);
        else
          return false;
      }
      set { if (_lisCamposFLAGS.ContainsKey("FACTUCOM")) _lisCamposFLAGS["FACTUCOM"]._NewVal = value; }
    }
    /// <summary>
    /// FRACEE, ASIENTO, REMESA, REMESAPA, REFUNDIR, REFUNDIRP and ORDEN all follow the same
    /// _lisCampos integer pattern with default 0.
    /// </summary>
    public int _ContadorFracee
    {
      get
      {
        if (_lisCampos.ContainsKey("FRACEE"))
          return Convert.ToInt32(_lisCampos["FRACEE"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("FRACEE")) _lisCampos["FRACEE"]._NewVal = value; }
    }
    public int _ContadorAsiento
    {
      get
      {
        if (_lisCampos.ContainsKey("ASIENTO"))
          return Convert.ToInt32(_lisCampos["ASIENTO"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("ASIENTO")) _lisCampos["ASIENTO"]._NewVal = value; }
    }
    public int _ContadorRemesa
    {
      get
      {
        if (_lisCampos.ContainsKey("REMESA"))
          return Convert.ToInt32(_lisCampos["REMESA"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("REMESA")) _lisCampos["REMESA"]._NewVal = value; }
    }
    public int _ContadorRemesaPago
    {
      get
      {
        if (_lisCampos.ContainsKey("REMESAPA"))
          return Convert.ToInt32(_lisCampos["REMESAPA"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("REMESAPA")) _lisCampos["REMESAPA"]._NewVal = value; }
    }
    public int _ContadorRefundir
    {
      get
      {
        if (_lisCampos.ContainsKey("REFUNDIR"))
          return Convert.ToInt32(_lisCampos["REFUNDIR"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("REFUNDIR")) _lisCampos["REFUNDIR"]._NewVal = value; }
    }
    public int _ContadorRefundirPago
    {
      get
      {
        if (_lisCampos.ContainsKey("REFUNDIRP"))
          return Convert.ToInt32(_lisCampos["REFUNDIRP"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("REFUNDIRP")) _lisCampos["REFUNDIRP"]._NewVal = value; }
    }
    public int _Orden
    {
      get
      {
        if (_lisCampos.ContainsKey("ORDEN"))
          return Convert.ToInt32(_lisCampos["ORDEN"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCampos.ContainsKey("ORDEN")) _lisCampos["ORDEN"]._NewVal = value; }
    }
    /// <summary>
    /// String settings from _lisCamposFACTUCNF start here; Convert.ToString turns a null entry into
    /// an empty string.
    /// </summary>
    public string _TCP 
    {
      get
      {
        if (_lisCamposFACTUCNF.ContainsKey("TCP"))
          return Convert.ToString(_lisCamposFACTUCNF["TCP"]._NewVal);
        else
          return string.Empty;
      }
      set { if (_lisCamposFACTUCNF.ContainsKey("TCP")) _lisCamposFACTUCNF["TCP"]._NewVal = value; }
    }
    public decimal _MargenTCP
    {
      get
      {
        // The blank-text guard is needed because Convert.ToDecimal throws on an empty string.
        // Empty or whitespace therefore reads as 0, while other text is parsed with the current
        // culture.
        if (_lisCamposFACTUCNF.ContainsKey("MARGEN_TCP") && !string.IsNullOrWhiteSpace(_lisCamposFACTUCNF["MARGEN_TCP"]._NewVal.ToString()))
          return Convert.ToDecimal(_lisCamposFACTUCNF["MARGEN_TCP"]._NewVal);
        else
          return 0;
      }
      set { if (_lisCamposFACTUCNF.ContainsKey("MARGEN_TCP")) _lisCamposFACTUCNF["MARGEN_TCP"]._NewVal = value; }
    }
    public bool _TraspasarTodoVentas
    {
        get
        {
            // Reads false whenever _HayLotes is true, whatever is stored. The setter still writes
            // TRASPVEN, so a stored true shows again once _HayLotes becomes false.
            if (_lisCamposFACTUCNF.ContainsKey("TRASPVEN") && !_HayLotes)
                return Convert.ToBoolean(_lisCamposFACTUCNF["TRASPVEN"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposFACTUCNF.ContainsKey("TRASPVEN")) _lisCamposFACTUCNF["TRASPVEN"]._NewVal = value; }
    }
    public bool _TraspasarPortes
    {
        get
        {
            if (_lisCamposFACTUCNF.ContainsKey("TRAS_POR"))
                return Convert.ToBoolean(_lisCamposFACTUCNF["TRAS_POR"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposFACTUCNF.ContainsKey("TRAS_POR")) _lisCamposFACTUCNF["TRAS_POR"]._NewVal = value; }
    }
    public string _BabelRutaFicheros
    {
        get
        {
            // Babel string getters trim the stored text, so surrounding spaces never reach
            // callers.
            if (_lisCamposCFGBABEL.ContainsKey("RUTAFICHEROS"))
                return Convert.ToString(_lisCamposCFGBABEL["RUTAFICHEROS"]._NewVal).Trim();
            else
                return string.Empty;
        }
        set
        {
            if (_lisCamposCFGBABEL.ContainsKey("RUTAFICHEROS"))
            {
                // The comparison must run before the overwrite on the next line, because it
                // compares against the old value. The flag is recomputed on every set. Example:
                // stored "X", set "Y" gives true; setting "Y" again gives false; setting "" gives
                // false. The comparison is untrimmed, so stored "X " with new "X" also counts as a
                // change.
                _lInstalarVisorBabel = (!string.IsNullOrWhiteSpace(value) && Convert.ToString(_lisCamposCFGBABEL["RUTAFICHEROS"]._NewVal) != value);
                _lisCamposCFGBABEL["RUTAFICHEROS"]._NewVal = value;
            }
        }
    }
    public string _BabelMail
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("EMAIL"))
                return Convert.ToString(_lisCamposCFGBABEL["EMAIL"]._NewVal).Trim();
            else
                return string.Empty;
        }
        set
        {
            // Same untrimmed write as the other Babel strings; trimming happens only on read.
            if (_lisCamposCFGBABEL.ContainsKey("EMAIL")) _lisCamposCFGBABEL["EMAIL"]._NewVal = value;
        }
    }
    public string _BabelAsunto
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("ASUNTO"))
                return Convert.ToString(_lisCamposCFGBABEL["ASUNTO"]._NewVal).Trim();
            else
                return string.Empty;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("ASUNTO")) _lisCamposCFGBABEL["ASUNTO"]._NewVal = value; }
    }
    public int _BabelExpTipoUsuario
    {
        get
        {
            // A missing key, zero or a negative value reads as 1. For example, stored 0 reads 1
            // and stored 3 reads 3, so writing 0 through the setter still reads back 1.
            if (_lisCamposCFGBABEL.ContainsKey("EXP_USER") && Convert.ToInt32(_lisCamposCFGBABEL["EXP_USER"]._NewVal) > 0)
                return Convert.ToInt32(_lisCamposCFGBABEL["EXP_USER"]._NewVal);
            else
                return 1;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("EXP_USER")) _lisCamposCFGBABEL["EXP_USER"]._NewVal = value; }
    }
    public bool _BabelExpPlanCuentas
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("EXP_PLANCTA"))
                return Convert.ToBoolean(_lisCamposCFGBABEL["EXP_PLANCTA"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("EXP_PLANCTA")) _lisCamposCFGBABEL["EXP_PLANCTA"]._NewVal = value; }
    }
    public bool _BabelExpAsientos
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("EXP_ASIENTO"))
                return Convert.ToBoolean(_lisCamposCFGBABEL["EXP_ASIENTO"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("EXP_ASIENTO")) _lisCamposCFGBABEL["EXP_ASIENTO"]._NewVal = value; }
    }
    public bool _BabelExpAsientosBorrados
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("EXP_ASIBORRADO"))
                return Convert.ToBoolean(_lisCamposCFGBABEL["EXP_ASIBORRADO"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("EXP_ASIBORRADO")) _lisCamposCFGBABEL["EXP_ASIBORRADO"]._NewVal = value; }
    }
    public bool _BabelExpPunteos
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("EXP_PUNTEOS"))
                return Convert.ToBoolean(_lisCamposCFGBABEL["EXP_PUNTEOS"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("EXP_PUNTEOS")) _lisCamposCFGBABEL["EXP_PUNTEOS"]._NewVal = value; }
    }
    public bool _BabelExpNoTras
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("EXP_NOTRASPAS"))
                return Convert.ToBoolean(_lisCamposCFGBABEL["EXP_NOTRASPAS"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("EXP_NOTRASPAS")) _lisCamposCFGBABEL["EXP_NOTRASPAS"]._NewVal = value; }
    }
    /// <summary>
    /// Defaults to 1 only when the key is missing. A stored 0 reads as 0 here, unlike EXP_USER.
    /// </summary>
    public int _BabelImpDatosEmpresa
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("IMP_DATEMP"))
                return Convert.ToInt32(_lisCamposCFGBABEL["IMP_DATEMP"]._NewVal);
            else
                return 1;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("IMP_DATEMP")) _lisCamposCFGBABEL["IMP_DATEMP"]._NewVal = value; }
    }
    public bool _BabelImpArbolContable
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("IMP_ARBOLC"))
                return Convert.ToBoolean(_lisCamposCFGBABEL["IMP_ARBOLC"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("IMP_ARBOLC")) _lisCamposCFGBABEL["IMP_ARBOLC"]._NewVal = value; }
    }
    /// <summary>
    /// IMP_ASIENTO is an integer, not a boolean like the other IMP_ and EXP_ switches near it, and
    /// defaults to 0.
    /// </summary>
    public int _BabelImpAsientos
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("IMP_ASIENTO"))
                return Convert.ToInt32(_lisCamposCFGBABEL["IMP_ASIENTO"]._NewVal);
            else
                return 0;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("IMP_ASIENTO")) _lisCamposCFGBABEL["IMP_ASIENTO"]._NewVal = value; }
    }
    public bool _BabelImpAsientosBorrados
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("IMP_ASIBORRADO"))
                return Convert.ToBoolean(_lisCamposCFGBABEL["IMP_ASIBORRADO"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("IMP_ASIBORRADO")) _lisCamposCFGBABEL["IMP_ASIBORRADO"]._NewVal = value; }
    }
    public bool _BabelImpPunteos
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("IMP_PUNTEOS"))
                return Convert.ToBoolean(_lisCamposCFGBABEL["IMP_PUNTEOS"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("IMP_PUNTEOS")) _lisCamposCFGBABEL["IMP_PUNTEOS"]._NewVal = value; }
    }
    public bool _BabelContabilidadPresupuestariaExport
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("EXP_PRESUP"))
                return Convert.ToBoolean(_lisCamposCFGBABEL["EXP_PRESUP"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("EXP_PRESUP")) _lisCamposCFGBABEL["EXP_PRESUP"]._NewVal = value; }
    }
    /// <summary>
    /// IMP_PRESUP is an integer while its export counterpart EXP_PRESUP is a boolean.
    /// </summary>
    public int _BabelContabilidadPresupuestariaImport
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("IMP_PRESUP"))
                return Convert.ToInt32(_lisCamposCFGBABEL["IMP_PRESUP"]._NewVal);
            else
                return 0;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("IMP_PRESUP")) _lisCamposCFGBABEL["IMP_PRESUP"]._NewVal = value; }
    }
    /// <summary>
    /// IMP_CTASEC in the Babel dictionary is independent of SECUNDAR in _lisCamposCONTACNF, read by
    /// _UtilizarCuentasSecundarias.
    /// </summary>
    public int _BabelCuentasSecundarias
    {
        get
        {
            if (_lisCamposCFGBABEL.ContainsKey("IMP_CTASEC"))
                return Convert.ToInt32(_lisCamposCFGBABEL["IMP_CTASEC"]._NewVal);
            else
                return 0;
        }
        set { if (_lisCamposCFGBABEL.ContainsKey("IMP_CTASEC")) _lisCamposCFGBABEL["IMP_CTASEC"]._NewVal = value; }
    }
    public bool _TraspasarTodoCompras
    {
        get
        {
            // Same _HayLotes gating as _TraspasarTodoVentas: it reads false while _HayLotes is
            // true, but writes still reach TRASPCOM.
            if (_lisCamposFACTUCNF.ContainsKey("TRASPCOM") && !_HayLotes)
                return Convert.ToBoolean(_lisCamposFACTUCNF["TRASPCOM"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposFACTUCNF.ContainsKey("TRASPCOM")) _lisCamposFACTUCNF["TRASPCOM"]._NewVal = value; }
    }
    /// <summary>
    /// Boolean switches from _lisCamposFLAGS, each defaulting to false when its key is missing.
    /// </summary>
    public bool _FlagsPrecios
    {
        get
        {
            if (_lisCamposFLAGS.ContainsKey("PRECIOS"))
                return Convert.ToBoolean(_lisCamposFLAGS["PRECIOS"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposFLAGS.ContainsKey("PRECIOS")) _lisCamposFLAGS["PRECIOS"]._NewVal = value; }
    }
    public bool _FlagsFormaPagoArticulos
    {
        get
        {
            if (_lisCamposFLAGS.ContainsKey("TR_FPAG"))
                return Convert.ToBoolean(_lisCamposFLAGS["TR_FPAG"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposFLAGS.ContainsKey("TR_FPAG")) _lisCamposFLAGS["TR_FPAG"]._NewVal = value; }
    }
    public bool _FlagsCostesDeposito
    {
        get
        {
            if (_lisCamposFLAGS.ContainsKey("ALBCOSTE"))
                return Convert.ToBoolean(_lisCamposFLAGS["ALBCOSTE"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposFLAGS.ContainsKey("ALBCOSTE")) _lisCamposFLAGS["ALBCOSTE"]._NewVal = value; }
    }
    public bool _FlagsCobradoresVendedoresPrevisiones
    {
        get
        {
            if (_lisCamposFLAGS.ContainsKey("VENCOB"))
                return Convert.ToBoolean(_lisCamposFLAGS["VENCOB"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposFLAGS.ContainsKey("VENCOB")) _lisCamposFLAGS["VENCOB"]._NewVal = value; }
    }
    /// <summary>
    /// Accounting settings start here and are read from _lisCamposCONTACNF.
    /// </summary>
    public bool _UtilizarCuentasSecundarias
    {
        get
        {
            if (_lisCamposCONTACNF.ContainsKey("SECUNDAR"))
                return Convert.ToBoolean(_lisCamposCONTACNF["SECUNDAR"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposCONTACNF.ContainsKey("SECUNDAR")) _lisCamposCONTACNF["SECUNDAR"]._NewVal = value; }
    }
    public bool _AutoMarcadoDiferenciasCambio
    {
        get
        {
            if (_lisCamposCONTACNF.ContainsKey("AUTODIFCAM"))
                return Convert.ToBoolean(_lisCamposCONTACNF["AUTODIFCAM"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposCONTACNF.ContainsKey("AUTODIFCAM")) _lisCamposCONTACNF["AUTODIFCAM"]._NewVal = value; }
    }
    /// <summary>
    /// DIAS_RIESGO reads 0 when missing; null reads as 0 through Convert.ToInt32.
    /// </summary>
    public int _ContabilidadDiasRiesgo
    {
        get
        {
            if (_lisCamposCONTACNF.ContainsKey("DIAS_RIESGO"))
                return Convert.ToInt32(_lisCamposCONTACNF["DIAS_RIESGO"]._NewVal);
            else
                return 0;
        }
        set { if (_lisCamposCONTACNF.ContainsKey("DIAS_RIESGO")) _lisCamposCONTACNF["DIAS_RIESGO"]._NewVal = value; }
    }
    public string _ContabilidadBancoDefecto
    {
        get
        {
            if (_lisCamposCONTACNF.ContainsKey("COBROEFEC"))
                return Convert.ToString(_lisCamposCONTACNF["COBROEFEC"]._NewVal);
            else
                return string.Empty;
        }
        set { if (_lisCamposCONTACNF.ContainsKey("COBROEFEC")) _lisCamposCONTACNF["COBROEFEC"]._NewVal = value; }
    }
    public string _ContabilidadRutaCartas
    {
        get
        {
            if (_lisCamposCONTACNF.ContainsKey("CARTAS"))
                return Convert.ToString(_lisCamposCONTACNF["CARTAS"]._NewVal);
            else
                return string.Empty;
        }
        set { if (_lisCamposCONTACNF.ContainsKey("CARTAS")) _lisCamposCONTACNF["CARTAS"]._NewVal = value; }
    }
    public string _ContabilidadRutaPagares
    {
        get
        {
            if (_lisCamposCONTACNF.ContainsKey("DIRPAGA"))
                return Convert.ToString(_lisCamposCONTACNF["DIRPAGA"]._NewVal);
            else
                return string.Empty;
        }
        set { if (_lisCamposCONTACNF.ContainsKey("DIRPAGA")) _lisCamposCONTACNF["DIRPAGA"]._NewVal = (value); }
    }
    public string _Ruta_SEPA
    {
        get
        {
            if (_lisCamposCONTACNF.ContainsKey("RUTA_SEPA"))
                return Convert.ToString(_lisCamposCONTACNF["RUTA_SEPA"]._NewVal);
            else
                return string.Empty;
        }
        set { if (_lisCamposCONTACNF.ContainsKey("RUTA_SEPA")) _lisCamposCONTACNF["RUTA_SEPA"]._NewVal = value; }
    }

    /// <summary>
    /// Read-only view of the same RUTA_SEPA entry as _Ruta_SEPA, but through _OldVal instead of
    /// _NewVal, so callers can compare the two to see whether the path was edited.
    /// </summary>
    public string _Ruta_SEPA_Ant
    {
        get
        {
            if (_lisCamposCONTACNF.ContainsKey("RUTA_SEPA"))
                return Convert.ToString(_lisCamposCONTACNF["RUTA_SEPA"]._OldVal);
            else
                return "";
        }
    }
    public string _ContabilidadTipoIVAGastos
    {
        get
        {
            if (_lisCamposCONTACNF.ContainsKey("IVAGASDEV"))
                return Convert.ToString(_lisCamposCONTACNF["IVAGASDEV"]._NewVal);
            else
                return string.Empty;
        }
        set { if (_lisCamposCONTACNF.ContainsKey("IVAGASDEV")) _lisCamposCONTACNF["IVAGASDEV"]._NewVal = value; }
    }
    /// <summary>
    /// Goes through _nTipoFechaRegistro and parses the integer's text with Enum.Parse. A number
    /// that matches no member does not throw; it comes back as an undefined enum value.
    /// </summary>
    public TipoFechaRegistro _TipoFechaRegistro
    {
      get { return (TipoFechaRegistro)Enum.Parse(typeof(TipoFechaRegistro), Convert.ToString(_nTipoFechaRegistro)); }
      set { _nTipoFechaRegistro = Convert.ToInt32(value); }
    }
    /// <summary>
    /// Defaults to 1 when TIPFREGIS is missing, so _TipoFechaRegistro then holds whatever the enum
    /// value 1 is.
    /// </summary>
    private int _nTipoFechaRegistro
    {
        get
        {
            if (_lisCamposCONTACNF.ContainsKey("TIPFREGIS"))
                return Convert.ToInt32(_lisCamposCONTACNF["TIPFREGIS"]._NewVal);
            else
                return 1;
        }
        set { if (_lisCamposCONTACNF.ContainsKey("TIPFREGIS")) _lisCamposCONTACNF["TIPFREGIS"]._NewVal = value; }
    }

    /// <summary>
    /// Same integer-to-enum round trip as _TipoFechaRegistro, backed by _Plan_Conta.
    /// </summary>
    public TipoPlanContable _PlanContable
    {
        get { return (TipoPlanContable)Enum.Parse(typeof(TipoPlanContable), Convert.ToString(_Plan_Conta)); }
        set { _Plan_Conta = Convert.ToInt32(value); }
    }

    /// <summary>
    /// Defaults to 2 when PLAN_CONTA is missing; writes from _PlanContable store the enum's numeric
    /// value.
    /// </summary>
    private int _Plan_Conta
    {
        get
        {
            if (_lisCamposCONTACNF.ContainsKey("PLAN_CONTA"))
                return Convert.ToInt32(_lisCamposCONTACNF["PLAN_CONTA"]._NewVal);
            else
                return 2;
        }
        set { if (_lisCamposCONTACNF.ContainsKey("PLAN_CONTA")) _lisCamposCONTACNF["PLAN_CONTA"]._NewVal = value; }
    }

    /// <summary>
    /// GR_EMPRESA reads false when missing or null, following the boolean pattern above.
    /// </summary>
    public bool _GranEmpresa
    {
        get
        {
            if (_lisCamposCONTACNF.ContainsKey("GR_EMPRESA"))
                return Convert.ToBoolean(_lisCamposCONTACNF["GR_EMPRESA"]._NewVal);
            else
                return false;
        }
        set { if (_lisCamposCONTACNF.ContainsKey("GR_EMPRESA")) _lisCamposCONTACNF["GR_EMPRESA"]._NewVal = value; }
    }
  }
}
