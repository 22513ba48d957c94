/*
 * Handles the lifecycle of an accounting entry held by Asientos: it prepares a new entry, loads an
 * existing one, saves it and generates payment or collection forecasts from its invoice VAT
 * records. _New resets state and locks the document for a fresh entry. _Load fetches every line of
 * an entry with its account, observation and IVA_EXEN data. _Save assigns a number and validates,
 * then fills the automatic movement type and counterpart accounts before writing the lines, so
 * those values are stored with them. It then chains EOS data and the after-save addons, and any
 * step that returns false stops the chain.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using brinoria.db;
using brinoria.empresa;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.contabilidad
{
  public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
  {
    /// <summary>
    /// Returns false when the entry cannot be created: evaluation version, read-only, a
    /// consolidated company (wl_normal false), an already existing number, or a before-addon
    /// refusing.
    /// </summary>
    public bool _New(string tcEmpresa, eTipoOrigenAsiento teOrigenAsiento = eTipoOrigenAsiento.Defecto)
    {
      if (this.Es_Version_Evaluacion())
      {
        this._Mensaje_Error = FUNCTIONS._Mensaje_Evaluacion;
        return false;
      }
      if (this._Solo_Lectura) return false;
      if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
      {
        this._Mensaje_Error = "En una empresa consolidada no se puede entrar asientos contables." + Environment.NewLine + Environment.NewLine + "Opción no disponible.";
        return false;
      }
      // Unloads any current content so the new entry does not inherit lines from a previous one.
      if (!this._Documento_Vacio())
        this._DescargarDatos();
      this._Empresa = tcEmpresa;
      this._eOrigen = teOrigenAsiento;
      // _Empresa and _eOrigen are already assigned at this point, so a refusal here still leaves
      // them changed.
      if (this._Numero > 0 && this._Existe(tcEmpresa, this._Numero, "GESTION")) return false;
      if (!this._Addons_New(TipoExecute.Before)) return false;
      this._Guid = Convert.ToString(Guid.NewGuid()).ToUpper();
      this._Divisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
      // With _llNumasiref set and _Numero 15, the reference becomes "15"; otherwise it is empty.
      this._cReferencia = this._llNumasiref ? this._Numero.ToString() : string.Empty;
      this._nTipo_mov = 0;
      this._nDTS = 0;
      this._lEsNuevo = true;
      this._lConversion = true;
      this._lErrorAsiento = false;
      this._lPropuestaAutomatica = EW_GLOBAL._Empresa._CuadreIvaRetencionAutomatico;
      // The document is locked before the after-addons run, so they see a locked entry.
      this._Bloquear_Documento(true);
      return this._Addons_New(TipoExecute.After);
    }

    public bool _Load() => this._Load(this._Empresa, this._Numero);

    [ExcludeFromCodeCoverage]
    public bool _Load(string tcAsi)
    {
      // Blank codes load nothing; longer codes are cut to 20 characters before being quoted into
      // the query.
      if (string.IsNullOrWhiteSpace(tcAsi))
        return false;
      if (tcAsi.Length > 20)
        tcAsi = tcAsi.Substring(0, 20);
      string lcJoinSecundaria = "";
      string lcCamposSecundaria = "";
      // Fills the extra column list and join text by reference; both are spliced into the query
      // below.
      this.ConsultaSecundaria(ref lcCamposSecundaria, ref lcJoinSecundaria, this._lcEmpresa, tcAsi, this._DataBase);
      // Yields a SQL boolean that is true when the line's account is marked S or T as secondary.
      string lcSecundaria = DB.SQLIif("coalesce(C.SECUNDARIA, '') = 'S' or coalesce(C.SECUNDARIA, '') = 'T'", DB.SQLTrue(), DB.SQLFalse());
      // The subquery picks every entry number in the company that has a line with this ASI, so all
      // lines of those entries are returned in line order, not only the matching line.
      string lcSql = "SELECT A.USUARIO, A.EMPRESA, A.NUMERO, A.CUENTA, A.FECHA, A.DEFINICION, A.DEBE, A.HABER, A.FACTURA, A.PROVEEDOR, A.INVOICEID, A.ASI, A.LINEA, A.IMPORTEDIV, " +
        "A.DIVISA, A.DEBEDIV, A.HABERDIV, A.CAMBIO, A.ARQUEO, A.GUID, A.TIPO, A.REFERENCIA, A.ARCHIVO, A.LIBRO, A.PUNTEO, A.SE_IMPORT, A.SE_REPID, " +
        DB.SQLNvl("O.OBSERVACIO", DB.SQLString("")) + " as OBSERVACION, A.OPERACION, A.CAPTURE, A.TIPO_MOV, A.ISV, A.EXPORTAR, A.CONCICONCEP, A.SUPLIDO, A.DTS, A.MANUAL, A.ENTRADAMAN, A.CONTRAPAR, " +
        "E.CUENTA as CUENTA_EXEN, E.FACTURA AS FACTURA_EXEN, E.ASI AS ASI_EXEN, E.IMPORTE AS IMPORTE_EXEN, E.TIPO AS TIPO_EXEN, E.FECHA AS FECHA_EXEN, E.TIPO_IVA AS TIPO_IVA_EXEN, " +
        "E.PORCEN_IVA AS PORCEN_IVA_EXEN, E.IVA AS IVA_EXEN, E.PORCEN_REC AS PORCEN_REC_EXEN, E.RECARGO AS RECARGO_EXEN, " +
        "E.SIIORITIP, E.SIIORICAN, E.SIIORIFRA, E.SIIORIFEC, E.SIIORIFOP, E.SIIORIEJE, " +
        "E.SIIORIBAS, E.SIIORIIVA, E.SIIORIREC, E.SIIORIMOT, E.SIIESTADO, E.SIITERCERO, E.TBTERCERO, E.SIINUMINI, E.SIINUMFIN, E.IMPORTEDIV AS IMPORTEDIV_EXEN, E.SIITRANSF, " +
        "E.SIIDESCOPE, E.FEORIRAZCO, E.FEORIRAZDE, E.FEORITIPDE, E.FEULTFRA, E.SIIF1NOID, E.SIIF2, E.SIIF2ID, E.SIIGAS, E.SIIPREVIO, E.SIINIFSUC, E.SIIRAZSUC, E.SIIEXENTA, " +
        "E.SIIDUAORI, E.SIIDUAFRE, E.SIINUMDER, E.SII25PAGO, E.SII25TBIEN, E.SII25TDOC, E.SII25PROT, E.SII25NOTA, E.SIIRECM, E.SII412JUS, E.SII412FEC, E.SII424JUS, E.SII424FEC, " +
        "E.SIIDUA599, E.SIIDUACLC, E.SIIDUALC, E.siifregis as FECHAREGIS, E.FECHAOPER, E.TIPOC, E.SIIDEVFRA, E.SIIDEVFEC, E.SIIDEVFOP, E.SIIDEVEJE, E.SIIDEVBAS, E.SIIDEVTPC, E.SIIDEVCUO, " +
        "E.SIIDEVREC, E.SIIPERIOD, E.SIIFRAMOD, E.SIICASUEX, E.SIICASECA, E.SIICANOSU, E.SIIDOIOPE, E.SIIDOIDEC, E.SIIDOIPLA, E.SIIDOIDES, E.SIIDOIDOC, " +
        "E.TRASEJANT, E.ASIEJEPOST, " +
        "E.SIITIPENV, E.SIIAUTORIZ, E.SIIRECTDAT, E.GUID_ID AS GUID_ID_EXEN, E.EJER_LIQ AS EJER_LIQ_EXEN, E.LIQUIDACIO AS LIQUIDACIO_EXEN, E.EJERLIQ_OP AS EJERLIQ_OP_EXEN, E.LIQ_OP AS LIQ_OP_EXEN, " +
        lcSecundaria + " as SECUNDARIA, " + lcCamposSecundaria + ", " +
        "E.SIICUOTAAIEM, E.SIICAC, E.SIICUOTACAC, E.SIIEXENCAC, E.SIIREGSUSCAC, E.SIIENCADEP " +
        "FROM " + DB.SQLDatabase(this._DataBase, this._Tabla) + " A " +
        "LEFT JOIN " + DB.SQLDatabase(this._DataBase, "CUENTAS") + " C ON C.CODIGO = A.CUENTA " +
        "LEFT JOIN " + DB.SQLDatabase("GESTION", "OBSERASI") + " O ON O.ASI = A.ASI " +
        "LEFT JOIN " + DB.SQLDatabase(this._DataBase, "IVA_EXEN") + " E ON E.ASI = A.ASI " +
        lcJoinSecundaria +
        " WHERE A.EMPRESA = " + DB.SQLString(this._lcEmpresa) + " AND A.NUMERO IN (SELECT B.numero FROM " + DB.SQLDatabase(this._DataBase, this._Tabla) + " B " +
        "WHERE B.empresa = " + DB.SQLString(this._lcEmpresa) + " AND B.asi = " + DB.SQLString(tcAsi) + ") " +
        "ORDER BY A.LINEA ";
      return this.Load(lcSql);
    }

    /// <summary>
    /// Two-argument calls bind to this overload rather than the one with an optional database, and
    /// both end in the same database.
    /// </summary>
    public bool _Load(string tcEmpresa, int tnNumero) => this.Load(tcEmpresa, tnNumero, "GESTION");

    public bool _Load(string tcEmpresa, int tnNumero, string tcDataBase = "GESTION") => this.Load(tcEmpresa, tnNumero, tcDataBase);

    public bool _Save()
    {
      bool flag = false;
      this._lErrorAsiento = false;
      if (this.Es_Version_Evaluacion())
      {
        this._Mensaje_Error = FUNCTIONS._Mensaje_Evaluacion;
        DB.Escribir_En_Log_Analisis(this._Mensaje_Error);
        return false;
      }
      this._ofrmProgreso?._PerformStep();
      // A read-only entry opened from a form is not written, yet true is returned with the message
      // set, unless its SII data is allowed to change.
      if (this._oForm != null && this._Solo_Lectura && !this._Asiento_SoloLectura_Modificable)
      {
        this._Mensaje_Error = "El asiento es de solo lectura";
        DB.Escribir_En_Log_Analisis(this._Mensaje_Error);
        return true;
      }
      if (!this.FechaAsientoValida())
      {
        DB.Escribir_En_Log_Analisis(this._Mensaje_Error);
        return false;
      }
      // An entry without a number receives the next one; if none can be obtained the save stops
      // before anything is written.
      if (this._Numero <= 0)
      {
        this._lEsNuevo = true;
        int num = this._ObtenerNumeroAsiento();
        if (num > 0) this._Numero = num;
        else
          return false;
      }
      // Entries typed on the entry screen first rebuild their lines.
      if (this._eOrigen == eTipoOrigenAsiento.EntradaAsientos)
        this.Lineas_Asiento();
      // An entry with no content is deleted instead of saved, and the delete result becomes the
      // result.
      if (!this._Documento_Vacio())
      {
        this._ofrmProgreso?._PerformStep();
        if (this.ValidacionesAsiento())
        {
          if (!this._Addons_Save(TipoExecute.Before)) return false;
          // Both automatic fills run before the lines are written so their values are saved with
          // them.
          this.ActualizarAutTipoMov();
          this.ActualizarContrapartidaAsiento();
          this._ofrmProgreso?._PerformStep();
          // A read-only entry that may still be modified only has its SII line data saved.
          flag = this._Solo_Lectura && this._Asiento_SoloLectura_Modificable ? this.Save_Asiento_Lineas_SII() : this.Save_Asiento_Lineas();
          this._ofrmProgreso?._PerformStep();
          if (flag) flag = this.GenerarEOS();
          if (flag) flag = this._Addons_Save(TipoExecute.After);
        }
        else
        {
          // On failed validation the error flag is raised except for business entry types, and
          // RestaNumero(true) is called on the number taken above; the method then returns false.
          if (!this._lEsTipoEntradaAsientosNegocio)
            this._lErrorAsiento = true;
          DB.Escribir_En_Log_Analisis(this._Mensaje_Error);
          this.RestaNumero(true);
        }
      }
      else
        flag = this._Delete();
      // Cleared on every path that reaches the end.
      this._lSoloLecturaDisabled = false;
      return flag;
    }

    /// <summary>
    /// Does nothing when the company does not use EOS or EOS data already exists. Otherwise it
    /// collects income and expense lines into _DatosEOS and saves each. Because &amp;= does not
    /// short-circuit, every record is saved even after one fails, and the result is false if any
    /// failed.
    /// </summary>
    private bool GenerarEOS(string tcClaveIdBien = "")
    {
      bool flag = true;
      if (!EW_GLOBAL._Empresa._TrabajaEOS)
        return true;
      if (this._DatosEOS != null && this._DatosEOS.Count > 0)
        return true;
      this._LineasEOS(eTipoCuenta.IngresosEOS);
      this._LineasEOS(eTipoCuenta.GastosEOS);
      foreach (IAsientosDatosEOS asientosDatosEos in this._DatosEOS)
      {
        if (!string.IsNullOrWhiteSpace(tcClaveIdBien))
          asientosDatosEos._ClaveIdentificacionBien = tcClaveIdBien;
        flag &= asientosDatosEos._Save();
      }
      return flag;
    }

    private void ActualizarContrapartidaAsiento()
    {
      // Counterparts are filled only for entries with at most one invoice record and one of the
      // five listed movement types.
      if (this._Facturas.Count > 1 || !new List<eTipoMovimientoAsiento>() { eTipoMovimientoAsiento.Normal, eTipoMovimientoAsiento.FacturaVentaEntregaCuenta, eTipoMovimientoAsiento.FacturaCompraEntregaCuenta, eTipoMovimientoAsiento.DiferenciasCambioClientesCobros, eTipoMovimientoAsiento.DiferenciasCambioProveedoresPagos }.Contains(this._TipoMovimientoAsiento))
        return;
      if (this._Lineas.Count == 2 && this._TotalDebe == this._TotalHaber && this._Facturas.Count == 0 && this._Lineas.Where<IAsientosLinea>((Func<IAsientosLinea, bool>) (l => !string.IsNullOrWhiteSpace(l._ContrapartidaAsiento) || !((AsientosLinea) l)._lContrapartidaAsientoAutomatica)).Count<IAsientosLinea>() == 0)
      {
        this._Lineas.First<IAsientosLinea>()._ContrapartidaAsiento = this._Lineas.Last<IAsientosLinea>()._Cuenta;
        this._Lineas.Last<IAsientosLinea>()._ContrapartidaAsiento = this._Lineas.First<IAsientosLinea>()._Cuenta;
      }
      else
      {
        // Beyond the two-line case, only entries from the purchase or sales generators or invoice
        // repetition are filled.
        if (!new List<eTipoOrigenAsiento>() { eTipoOrigenAsiento.GeneradorCompras, eTipoOrigenAsiento.GeneradorVentas, eTipoOrigenAsiento.RepeticionFactura }.Contains(this._eOrigen))
          return;
        // Any line with a counterpart already set or entered manually leaves the whole entry
        // untouched.
        IEnumerable<IAsientosLinea> source = this._Lineas.Where<IAsientosLinea> (l => !string.IsNullOrWhiteSpace(l._ContrapartidaAsiento) || l._EntradaMan);
        if (source == null || source.Count<IAsientosLinea>() != 0)
          return;
        // Without a preset counterpart account, the first supplier, customer or worker line
        // supplies it.
        if (this._CuentaContrapartidaAsiento == null)
        {
          IEnumerable<IAsientosLinea> list = this._Lineas.Where<IAsientosLinea> (l => CONTABILIDAD._EsProveedor(l._Cuenta) || CONTABILIDAD._EsCliente(l._Cuenta) || CONTABILIDAD._EsTrabajador(l._Cuenta)).ToList<IAsientosLinea>();
          if (list != null && list.Count<IAsientosLinea>() != 0)
            this._CuentaContrapartidaAsiento = list.FirstOrDefault<IAsientosLinea>()._Cuenta;
        }
        if (this._CuentaContrapartidaAsiento == null)
          return;
        // Every line whose account differs from the chosen one receives it as counterpart, and the
        // chosen line itself is left empty.
        this._Lineas.Where<IAsientosLinea> (l => l._Cuenta != this._CuentaContrapartidaAsiento).ToList<IAsientosLinea>().ForEach (l => l._ContrapartidaAsiento = this._CuentaContrapartidaAsiento);
      }
    }

    private void ActualizarAutTipoMov()
    {
      // Only normal movements typed on the entry screen, with both _Tipo_mov and _Tipo at the
      // normal value, are reclassified.
      if (this._OrigenAsiento != eTipoOrigenAsiento.EntradaAsientos || this._Tipo_mov != Convert.ToInt32(eTipoMovimientoAsiento.Normal) || !(this._Tipo == Convert.ToInt16(eTipoMovimientoAsiento.Normal).ToString()))
        return;
      if (Empresa._NewEmpresa(this._Empresa)._AutoMarcadoDiferenciasCambio && this.sePuedeMarcarComoDiferenciaCambio())
      {
        // Lines with accounts shorter than three characters, or whose three-character prefix is in
        // the exchange-difference list, take no part.
        IEnumerable<IAsientosLinea> source = this._Lineas.Where<IAsientosLinea> (loLin => !string.IsNullOrEmpty(loLin._Cuenta) && loLin._Cuenta.Length >= 3 && !this._ListaCuentasDiferenciasCambio.Contains(loLin._Cuenta.Substring(0, 3)));
        // The first match wins: a foreign-currency bank or cash account sets 33, else a customer
        // 23, else a supplier 24; with none the type stays unchanged.
        if (source.Any<IAsientosLinea> (f => CONTABILIDAD._EsBancoCajaDivisa(f._Cuenta.Substring(0, 3))))
          this._Tipo_mov = 33;
        else if (source.Any<IAsientosLinea> (f => CONTABILIDAD._EsCliente(f._Cuenta)))
          this._Tipo_mov = 23;
        else
        {
          if (!source.Any<IAsientosLinea> (f => CONTABILIDAD._EsProveedor(f._Cuenta)))
            return;
          this._Tipo_mov = 24;
        }
      }
      else
        this._Mensaje_Error = "";
    }

    /// <summary>
    /// Each invoice record on a supplier, creditor, worker or customer account produces forecasts.
    /// Type "V" gives collections and any other type gives payments. Records on other accounts are
    /// skipped, and the result is false if any generation failed.
    /// </summary>
    public bool _GenerarPrevisiones()
    {
      this._Mensaje_Error = string.Empty;
      if (this._Facturas.Count == 0)
      {
        string str = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
        // The message takes the tax name from the wc_iva global variable.
        this._Mensaje_Error = "No se ha detectado registro de " + str + " en la factura, no se generarán previsiones.";
        return false;
      }
      bool flag = true;
      foreach (IAsientosBaseDatosIva facture in this._Facturas)
      {
        if (this._EsProveedor(facture._Cuenta) || this._EsAcreedor(facture._Cuenta) || this._EsTrabajador(facture._Cuenta) || this._EsCliente(facture._Cuenta))
          flag &= this._GenerarPrevisiones(facture._Factura, facture._Cuenta, facture._Tipo == "V" ? eTipoAsiento.AsientoFacturaVenta : eTipoAsiento.AsientoFacturaCompra);
      }
      return flag;
    }

    /// <summary>
    /// Asiento types other than sale or purchase invoices generate nothing and return true.
    /// </summary>
    public bool _GenerarPrevisiones(string tcFactura, string tcCuenta, eTipoAsiento teTipoAsiento)
    {
      bool flag = true;
      switch (teTipoAsiento)
      {
        case eTipoAsiento.AsientoFacturaVenta:
          flag = this.GenerarPrevisionesCobro(tcFactura, tcCuenta);
          break;
        case eTipoAsiento.AsientoFacturaCompra:
          flag = this.GenerarPrevisionesPago(tcFactura, tcCuenta);
          break;
      }
      return flag;
    }

    /// <summary>
    /// The generator receives this entry and does the work in the shared GenerarPrevisiones.
    /// </summary>
    private bool GenerarPrevisionesCobro(string tcFactura, string tcCuenta) => this.GenerarPrevisiones(new GeneradorPrevisionesCobro(this), tcFactura, tcCuenta);

    private bool GenerarPrevisionesPago(string tcFactura, string tcCuenta) => this.GenerarPrevisiones(new GeneradorPrevisionesPago(this), tcFactura, tcCuenta);
  }
}
