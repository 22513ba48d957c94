/*
 * Fills an XBRL component with one company's annual accounts deposit, taking values from the
 * form's fields, its child collections and two database queries. FillUpXBRLData builds a new
 * datosXBRL and registers the current exercise, plus the previous one when _Ejerant is set. It
 * then sends every value through XBRL_AddDatosPortada, XBRL_AddDatosDeposito or
 * XBRL_AddDatosBalance, each keyed by a code string. The report type, the exercise year and
 * lGenerarPdf decide which keys are written and how previous-year keys are suffixed. Repeating
 * groups build their keys by adding a running index to numeric bases, several of them with a row
 * cap. Attached files and the fingerprint setting come last.
 */
using System;
using System.Data;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.tools;

namespace brinoria.contabilidad
{
  public partial class DepositoCuentas : ewManteExtended
  {
    /// <summary>
    /// Besides datosXBRL, the only state this method assigns directly is
    /// _DepositoCuentas_InsP._Modautoc. lGenerarPdf changes the key scheme. In PDF mode, exercise
    /// tags such as EjerAct are added, and previous-year keys use an X suffix or no suffix. Outside
    /// PDF mode those keys get a 9 appended instead.
    /// </summary>
    [ExcludeFromCodeCoverage]
    private void FillUpXBRLData(bool lGenerarPdf)
    {
      // A fresh component is built on every call, so nothing added to datosXBRL by an earlier
      // export carries into this one; InitXBRLComponent is called only after the new instance is
      // in place.
      this.datosXBRL = new Sage.XBRL.CCXBRL();
      InitXBRLComponent();
      // _lcAny must convert to a whole number, e.g. "2023" gives 2023. iEjercicioAnt stays -1
      // unless _Ejerant is set, and every later "iEjercicioAnt > 0" test reads that -1 as "no
      // previous exercise".
      int iEjercicio = Convert.ToInt32(this._lcAny);
      int iEjercicioAnt = -1;
      // The COVID window is half open: with a start of 2020 and an end of 2022, the test below
      // accepts only exercises 2020 and 2021.
      int iInicioCOVID = 2020;
      int iFinCOVID = 2022;
      // The current exercise is registered with its start and end dates before any value is added.
      // Later calls pass iEjercicio as the exercise of each current-year value.
      this.datosXBRL.Ejercicios.Add(iEjercicio, this._Fecha_Ini.Value, this._Fecha_Fin.Value);
      bool lVersionCOVID = false;
      // lcVersion is compared as text with string.Compare below, not parsed into a version number.
      string lcVersion = this.datosXBRL.ProductVersion();
      // From exercise 2022 on, the owner section near the end uses the ten-keys-per-person layout;
      // earlier years use the older layout with one key range per field.
      bool lTitularesReales = iEjercicio >= 2022;
      // Both conditions must hold. Exercise 2021 with a component version at or above the given
      // text turns lVersionCOVID on, while exercise 2022 never does, whatever the version.
      if (iEjercicio >= iInicioCOVID && iEjercicio < iFinCOVID && string.Compare(lcVersion, "12.3.0.0") >= 0)
      {
        // This single flag later drops key 8080826 and turns on the COVID block near the end, so
        // both depend on this one test.
        lVersionCOVID = true;
        this.datosXBRL.VersionCOVID = lVersionCOVID;
      }
      // In PDF mode the current year is also stored under EjerAct. The EjerAnt1 and EjerAnt2 tags
      // below follow the same PDF-only rule.
      if (lGenerarPdf)
        this.XBRL_AddDatosDeposito("EjerAct", iEjercicio);
      if (this._Ejerant)
      {
        // A blank _lcAnyAnt falls back to the year before the current one, so 2023 gives 2022.
        // Otherwise the typed year is used as it stands, even when it is not iEjercicio - 1.
        if (string.IsNullOrWhiteSpace(this._lcAnyAnt))
          iEjercicioAnt = iEjercicio - 1;
        else
          iEjercicioAnt = Convert.ToInt32(this._lcAnyAnt);
        // The previous exercise is registered with its own dates. The same _Fecha_Ini_A and
        // _Fecha_Fin_A, moved back a year, also date the third exercise that the equity-changes
        // section can add.
        this.datosXBRL.Ejercicios.Add(iEjercicioAnt, this._Fecha_Ini_A.Value, this._Fecha_Fin_A.Value);
        if (lGenerarPdf)
          this.XBRL_AddDatosDeposito("EjerAnt1", iEjercicioAnt);
      }
      // The report type sets both the balance type and the questionnaire text. Any other type
      // throws NotSupportedException before the company query and before any cover-sheet value is
      // sent.
      switch (this._TipoInforme)
      {
        case DepositoCuentas.TipoInforme.Normal:
          this.datosXBRL.DatosCabecera.TipoBalance = Sage.XBRL.Enums.TiposBalance.Normal;
          this.datosXBRL.DatosCabecera.TipoCuestionario = "Normal";
          break;
        case DepositoCuentas.TipoInforme.Abreviado:
          this.datosXBRL.DatosCabecera.TipoBalance = Sage.XBRL.Enums.TiposBalance.Abreviado;
          this.datosXBRL.DatosCabecera.TipoCuestionario = "Abreviado";
          break;
        case DepositoCuentas.TipoInforme.PYME:
          this.datosXBRL.DatosCabecera.TipoBalance = Sage.XBRL.Enums.TiposBalance.Pymes;
          this.datosXBRL.DatosCabecera.TipoCuestionario = "Pymes";
          break;
        default:
          throw new NotSupportedException("Tipo de informe no soportado en la exportación XBRL");
      }
      // Company name and NIF come from modconfi for _lcEmpresa. The company must have a row there,
      // because with an empty result Rows[0] throws.
      DataTable dtEmpresa = new DataTable();
      DB.SQLExec(" SELECT nombre, NIF " + " FROM " + DB.SQLDatabase("GESTION", "modconfi") + " WHERE empresa = " + DB.SQLString((object) this._lcEmpresa), ref dtEmpresa);
      // Column 0 is nombre and column 1 is NIF, following the order of the SELECT list; the NIF is
      // used again below for cover key 01010.
      this.datosXBRL.DatosCabecera.Empresa = dtEmpresa.Rows[0][0].ToString().Trim();
      // These header fields take fixed values whatever the form holds: an empty URI, digit "0",
      // Castellano as the questionnaire language and MemoriaNormalizada false.
      this.datosXBRL.DatosCabecera.URI = "";
      this.datosXBRL.DatosCabecera.RegistroMercantil = this._Registro.Trim();
      this.datosXBRL.DatosCabecera.Ejercicio = iEjercicio;
      this.datosXBRL.DatosCabecera.Digito = "0";
      this.datosXBRL.DatosCabecera.IdiomaCuestionario = "Castellano";
      this.datosXBRL.DatosCabecera.MemoriaNormalizada = false;
      // Cover-sheet entries are keyed by exercise and code. The LEI and company NIF go under the
      // current year only.
      this.XBRL_AddDatosPortada(iEjercicio, "01009", this._LEI.Trim());
      this.XBRL_AddDatosPortada(iEjercicio, "01010", dtEmpresa.Rows[0][1].ToString().Trim());
      // Exactly one of three legal-form keys is written. SA sets 01011 to "1", SL sets 01012 to
      // "1", and any other form sends the free text _FjuridicaOtros under 01013.
      if (this._TipoFjuridica == DepositoCuentas.TipoFjuridica.SA)
        this.XBRL_AddDatosPortada(iEjercicio, "01011", "1");
      else if (this._TipoFjuridica == DepositoCuentas.TipoFjuridica.SL)
        this.XBRL_AddDatosPortada(iEjercicio, "01012", "1");
      else
        this.XBRL_AddDatosPortada(iEjercicio, "01013", this._FjuridicaOtros.Trim());
      // Surname comes before given name, joined by one space. A blank part still leaves its
      // separator, so an empty given name yields a trailing space; the address below joins its six
      // parts the same way.
      this.XBRL_AddDatosPortada(iEjercicio, "01020", this._ApellidosTC.Trim() + " " + this._NombreTC.Trim());
      this.XBRL_AddDatosPortada(iEjercicio, "01022", this._SiglaTC.Trim() + " " + this._NombreViaTC.Trim() + " " + this._NumeroTC.Trim() + " " + this._EscaleraTC.Trim() + " " + this._PisoTC.Trim() + " " + this._PuertaTC.Trim());
      this.XBRL_AddDatosPortada(iEjercicio, "01023", this._MunicipioTC.Trim());
      this.XBRL_AddDatosPortada(iEjercicio, "01024", this._CodigoPostalTC.Trim());
      // Only the first two characters of the trimmed postal code go under 01025: "28001" gives
      // "28", while a code of two characters or fewer is sent whole.
      this.XBRL_AddDatosPortada(iEjercicio, "01025", this._CodigoPostalTC.Trim().Length <= 2 ? this._CodigoPostalTC.Trim() : this._CodigoPostalTC.Trim().Substring(0, 2));
      this.XBRL_AddDatosPortada(iEjercicio, "01031", this._TelefonoTC.Trim());
      // These four entries, read from _DepositoCuentas_DBI, are written for Normal and Abreviado
      // reports and never for PYME.
      if (this._TipoInforme != DepositoCuentas.TipoInforme.PYME)
      {
        this.XBRL_AddDatosPortada(iEjercicio, "01040", this._DepositoCuentas_DBI._NIFDirecta.Trim());
        this.XBRL_AddDatosPortada(iEjercicio, "01041", this._DepositoCuentas_DBI._SDDirecta.Trim());
        this.XBRL_AddDatosPortada(iEjercicio, "01060", this._DepositoCuentas_DBI._NIFSDUGrp.Trim());
        this.XBRL_AddDatosPortada(iEjercicio, "01061", this._DepositoCuentas_DBI._SDUGrp.Trim());
      }
      // The period start and end dates go out split into year, month and day, each under its own
      // deposit key.
      this.XBRL_AddDatosDeposito("011021", (object) this._Fecha_Ini.Value.Year);
      this.XBRL_AddDatosDeposito("011022", (object) this._Fecha_Ini.Value.Month);
      this.XBRL_AddDatosDeposito("011023", (object) this._Fecha_Ini.Value.Day);
      this.XBRL_AddDatosDeposito("011011", (object) this._Fecha_Fin.Value.Year);
      this.XBRL_AddDatosDeposito("011012", (object) this._Fecha_Fin.Value.Month);
      this.XBRL_AddDatosDeposito("011013", (object) this._Fecha_Fin.Value.Day);
      this.XBRL_AddDatosDeposito("01037", this._EmailTC.Trim());
      // Previous-period dates reuse the same key stems with a 9 inserted, and are sent only when a
      // previous exercise was set up above.
      if (iEjercicioAnt > 0)
      {
        this.XBRL_AddDatosDeposito("0110219", (object) this._Fecha_Ini_A.Value.Year);
        this.XBRL_AddDatosDeposito("0110229", (object) this._Fecha_Ini_A.Value.Month);
        this.XBRL_AddDatosDeposito("0110239", (object) this._Fecha_Ini_A.Value.Day);
        this.XBRL_AddDatosDeposito("0110119", (object) this._Fecha_Fin_A.Value.Year);
        this.XBRL_AddDatosDeposito("0110129", (object) this._Fecha_Fin_A.Value.Month);
        this.XBRL_AddDatosDeposito("0110139", (object) this._Fecha_Fin_A.Value.Day);
      }
      // _NPagDep passes through Convert.ToInt32 before ToString, so the text always carries a
      // whole number.
      this.XBRL_AddDatosPortada(iEjercicio, "01901", Convert.ToInt32(this._DepositoCuentas_DBI._NPagDep).ToString());
      // The micro-company flag, sent as "1" or "0", is written for PYME reports only.
      if (this._TipoInforme == DepositoCuentas.TipoInforme.PYME)
        this.XBRL_AddDatosPortada(iEjercicio, "01902", this._DepositoCuentas_DBI._Micro ? "1" : "0");
      this.XBRL_AddDatosPortada(iEjercicio, "01903", this._DepositoCuentas_DBI._Causa.Trim());
      // Activity code and its description go under the current exercise only; unlike the staffing
      // figures below, they have no previous-year counterpart.
      this.XBRL_AddDatosPortada(iEjercicio, "02014", this._CNAE.Trim());
      this.XBRL_AddDatosPortada(iEjercicio, "02009", this._CNAEDesc.Trim());
      // Staffing and board figures for the current exercise; they are passed to
      // XBRL_AddDatosPortada without trimming or conversion.
      this.XBRL_AddDatosPortada(iEjercicio, "04001", this._DepositoCuentas_DBI._Fijo);
      this.XBRL_AddDatosPortada(iEjercicio, "04002", this._DepositoCuentas_DBI._NoFijo);
      this.XBRL_AddDatosPortada(iEjercicio, "04010", this._DepositoCuentas_DBI._Discapac);
      this.XBRL_AddDatosPortada(iEjercicio, "04120", this._DepositoCuentas_DBI._FHombres);
      this.XBRL_AddDatosPortada(iEjercicio, "04121", this._DepositoCuentas_DBI._FMujeres);
      this.XBRL_AddDatosPortada(iEjercicio, "04122", this._DepositoCuentas_DBI._NFijoHom);
      this.XBRL_AddDatosPortada(iEjercicio, "04123", this._DepositoCuentas_DBI._NFijoMuj);
      this.XBRL_AddDatosPortada(iEjercicio, "04212", this._DepositoCuentas_DBI._NMujeresAdmin);
      this.XBRL_AddDatosPortada(iEjercicio, "04213", this._DepositoCuentas_DBI._NMiembrosAdmin);
      // The same codes are sent again under iEjercicioAnt with the previous-year fields (names
      // ending in a or Ant); the exercise argument, not the code, separates the two years.
      if (iEjercicioAnt > 0)
      {
        this.XBRL_AddDatosPortada(iEjercicioAnt, "04001", this._DepositoCuentas_DBI._Fijoa);
        this.XBRL_AddDatosPortada(iEjercicioAnt, "04002", this._DepositoCuentas_DBI._NoFijoa);
        this.XBRL_AddDatosPortada(iEjercicioAnt, "04010", this._DepositoCuentas_DBI._Discapaca);
        this.XBRL_AddDatosPortada(iEjercicioAnt, "04120", this._DepositoCuentas_DBI._FHombresa);
        this.XBRL_AddDatosPortada(iEjercicioAnt, "04121", this._DepositoCuentas_DBI._FMujeresa);
        this.XBRL_AddDatosPortada(iEjercicioAnt, "04122", this._DepositoCuentas_DBI._NFijoHoma);
        this.XBRL_AddDatosPortada(iEjercicioAnt, "04123", this._DepositoCuentas_DBI._NFijoMuja);
        this.XBRL_AddDatosPortada(iEjercicioAnt, "04212", this._DepositoCuentas_DBI._NMujeresAdminAnt);
        this.XBRL_AddDatosPortada(iEjercicioAnt, "04213", this._DepositoCuentas_DBI._NMiembrosAdminAnt);
      }
      // 09001 is always set to "1", whatever the report type.
      this.XBRL_AddDatosPortada(iEjercicio, "09001", "1");
      // The profit distribution block, codes 91000 to 91012 and 94705, is written only for PYME
      // and Abreviado reports; a Normal report skips it entirely.
      if (this._TipoInforme == DepositoCuentas.TipoInforme.PYME || this._TipoInforme == DepositoCuentas.TipoInforme.Abreviado)
      {
        this.XBRL_AddDatosDeposito("91000", (object) this._DepositoCuentas_DBII._SaldoPyGEjercicio);
        this.XBRL_AddDatosDeposito("91001", (object) this._DepositoCuentas_DBII._RemanenteEjercicio);
        this.XBRL_AddDatosDeposito("91002", (object) this._DepositoCuentas_DBII._ReservasVoluntariasEjercicio);
        this.XBRL_AddDatosDeposito("91003", (object) this._DepositoCuentas_DBII._OtrasReservasEjercicio);
        this.XBRL_AddDatosDeposito("91004", (object) this._DepositoCuentas_DBII._TotalBaseRepartoEjercicio);
        this.XBRL_AddDatosDeposito("91005", (object) this._DepositoCuentas_DBII._ReservaLegalEjercicio);
        this.XBRL_AddDatosDeposito("91007", (object) this._DepositoCuentas_DBII._ReservasEspecialesEjercicio);
        this.XBRL_AddDatosDeposito("91008", (object) this._DepositoCuentas_DBII._ReservasVoluntariasAplicacionEjercicio);
        this.XBRL_AddDatosDeposito("91009", (object) this._DepositoCuentas_DBII._DividendosEjercicio);
        this.XBRL_AddDatosDeposito("91010", (object) this._DepositoCuentas_DBII._RemanenteOtrosEjercicio);
        this.XBRL_AddDatosDeposito("91011", (object) this._DepositoCuentas_DBII._CompensacionEjeAntEjercicio);
        this.XBRL_AddDatosDeposito("91012", (object) this._DepositoCuentas_DBII._TotalAplicacionEjercicio);
        this.XBRL_AddDatosDeposito("94705", (object) this._DepositoCuentas_DBII._PeriodoMedioPagoEjercicio);
        if (iEjercicioAnt > 0)
        {
          // Previous-year distribution values reuse the same codes with a one-character suffix, X
          // in PDF mode and 9 otherwise, so 91000 becomes 91000X or 910009.
          this.XBRL_AddDatosDeposito("91000" + (lGenerarPdf ? "X" : "9"), (object) this._DepositoCuentas_DBII._SaldoPyGEjercicioAnt);
          this.XBRL_AddDatosDeposito("91001" + (lGenerarPdf ? "X" : "9"), (object) this._DepositoCuentas_DBII._RemanenteEjercicioAnt);
          this.XBRL_AddDatosDeposito("91002" + (lGenerarPdf ? "X" : "9"), (object) this._DepositoCuentas_DBII._ReservasVoluntariasEjercicioAnt);
          this.XBRL_AddDatosDeposito("91003" + (lGenerarPdf ? "X" : "9"), (object) this._DepositoCuentas_DBII._OtrasReservasEjercicioAnt);
          this.XBRL_AddDatosDeposito("91004" + (lGenerarPdf ? "X" : "9"), (object) this._DepositoCuentas_DBII._TotalBaseRepartoEjercicioAnt);
          this.XBRL_AddDatosDeposito("91005" + (lGenerarPdf ? "X" : "9"), (object) this._DepositoCuentas_DBII._ReservaLegalEjercicioAnt);
          this.XBRL_AddDatosDeposito("91007" + (lGenerarPdf ? "X" : "9"), (object) this._DepositoCuentas_DBII._ReservasEspecialesEjercicioAnt);
          this.XBRL_AddDatosDeposito("91008" + (lGenerarPdf ? "X" : "9"), (object) this._DepositoCuentas_DBII._ReservasVoluntariasAplicacionEjercicioAnt);
          this.XBRL_AddDatosDeposito("91009" + (lGenerarPdf ? "X" : "9"), (object) this._DepositoCuentas_DBII._DividendosEjercicioAnt);
          this.XBRL_AddDatosDeposito("91010" + (lGenerarPdf ? "X" : "9"), (object) this._DepositoCuentas_DBII._RemanenteOtrosEjercicioAnt);
          this.XBRL_AddDatosDeposito("91011" + (lGenerarPdf ? "X" : "9"), (object) this._DepositoCuentas_DBII._CompensacionEjeAntEjercicioAnt);
          this.XBRL_AddDatosDeposito("91012" + (lGenerarPdf ? "X" : "9"), (object) this._DepositoCuentas_DBII._TotalAplicacionEjercicioAnt);
          this.XBRL_AddDatosDeposito("94705" + (lGenerarPdf ? "X" : "9"), (object) this._DepositoCuentas_DBII._PeriodoMedioPagoEjercicioAnt);
        }
      }
      // Each statement section loops over its rows and skips any row whose code is blank. The
      // current balance is always sent under iEjercicio, together with the row's _Memoria text.
      if (this._DepositoCuentas_InsP._BalanceS)
      {
        string lcSeccion = "bal";
        foreach (DepositoCuentas_BS depositoCuentasSituacion in this._DepositoCuentasSituacion)
        {
          if (!string.IsNullOrWhiteSpace(depositoCuentasSituacion._CodigoDepositoCuentas))
          {
            this.XBRL_AddDatosBalance(lcSeccion, iEjercicio, depositoCuentasSituacion._CodigoDepositoCuentas.Trim(), Convert.ToDouble(depositoCuentasSituacion._SaldoActual), depositoCuentasSituacion._Memoria.Trim());
            // The previous balance is sent only when a previous exercise exists and the amount is
            // non-zero. Codes 10000 and 30000 are the exception and are sent even at zero. Outside
            // PDF mode the code gains a 9, so 10000 becomes 100009, and the memoria text is always
            // empty for the previous year.
            if (iEjercicioAnt > 0 && (depositoCuentasSituacion._SaldoAnterior != Decimal.Zero || depositoCuentasSituacion._CodigoDepositoCuentas.Trim() == "10000" || depositoCuentasSituacion._CodigoDepositoCuentas.Trim() == "30000"))
              this.XBRL_AddDatosBalance(lcSeccion, iEjercicioAnt, depositoCuentasSituacion._CodigoDepositoCuentas.Trim() + (lGenerarPdf ? "" : "9"), Convert.ToDouble(depositoCuentasSituacion._SaldoAnterior), "");
          }
        }
      }
      // Profit and loss rows follow the balance pattern, with no zero-value exceptions: a zero
      // previous amount is always left out.
      if (this._DepositoCuentas_InsP._PyG)
      {
        string lcSeccion = "pyg";
        foreach (DepositoCuentas_PYG depositoCuentasPerdidasGanancia in this._DepositoCuentasPerdidasGanancias)
        {
          if (!string.IsNullOrWhiteSpace(depositoCuentasPerdidasGanancia._CodigoDepositoCuentas))
          {
            // Current amounts are converted from decimal to double before being sent; the previous
            // amount below is converted the same way.
            this.XBRL_AddDatosBalance(lcSeccion, iEjercicio, depositoCuentasPerdidasGanancia._CodigoDepositoCuentas.Trim(), Convert.ToDouble(depositoCuentasPerdidasGanancia._SaldoActual), depositoCuentasPerdidasGanancia._Memoria.Trim());
            if (iEjercicioAnt > 0 && depositoCuentasPerdidasGanancia._SaldoAnterior != Decimal.Zero)
              this.XBRL_AddDatosBalance(lcSeccion, iEjercicioAnt, depositoCuentasPerdidasGanancia._CodigoDepositoCuentas.Trim() + (lGenerarPdf ? "" : "9"), Convert.ToDouble(depositoCuentasPerdidasGanancia._SaldoAnterior), "");
          }
        }
      }
      // The equity-changes statement has two parts. Part A uses the simple current/previous
      // pattern, and part B spreads each row over thirteen columns.
      if (this._DepositoCuentas_InsP._ECPN)
      {
        string lcSeccion = "patnetA";
        foreach (DepositoCuentas_ECPNA depositoCuentasecpnA in this._DepositoCuentasECPNA)
        {
          if (!string.IsNullOrWhiteSpace(depositoCuentasecpnA._CodigoDepositoCuentas))
          {
            this.XBRL_AddDatosBalance(lcSeccion, iEjercicio, depositoCuentasecpnA._CodigoDepositoCuentas.Trim(), Convert.ToDouble(depositoCuentasecpnA._SaldoActual), depositoCuentasecpnA._Memoria.Trim());
            if (iEjercicioAnt > 0 && depositoCuentasecpnA._SaldoAnterior != Decimal.Zero)
              this.XBRL_AddDatosBalance(lcSeccion, iEjercicioAnt, depositoCuentasecpnA._CodigoDepositoCuentas.Trim() + (lGenerarPdf ? "" : "9"), Convert.ToDouble(depositoCuentasecpnA._SaldoAnterior), "");
          }
        }
        // Part B rows may belong to different years, so each one works out its own exercise
        // instead of using iEjercicio directly.
        string lcSeccionB = "patnetB";
        foreach (DepositoCuentas_ECPNB depositoCuentasecpnB in this._DepositoCuentasECPNB)
        {
          if (!string.IsNullOrWhiteSpace(depositoCuentasecpnB._CodigoDepositoCuentas))
          {
            // iColumna runs from 0 to 12, which gives thirteen columns labelled 01 to 13 by the
            // padding below.
            for (int iColumna = 0; iColumna <= 12; ++iColumna)
            {
              int iSaldo;
              // For PYME the tenth column (iColumna 9, label 10) is skipped, and the later columns
              // read one saldo slot earlier: iColumna 10 reads saldo 9 and iColumna 11 reads saldo
              // 10. Other report types read saldo iColumna directly.
              if (this._TipoInforme == DepositoCuentas.TipoInforme.PYME)
              {
                if (iColumna < 9)
                  iSaldo = iColumna;
                else if (iColumna == 9)
                  continue;
                else
                  iSaldo = iColumna - 1;
              }
              else
                iSaldo = iColumna;
              // One-digit labels get a leading zero so every label is two characters: iColumna 0
              // gives "01" and iColumna 11 gives "12".
              string lcColumna = (iColumna + 1).ToString();
              if (lcColumna.Length == 1)
                lcColumna = "0" + lcColumna;
              // The last column (label 13) takes _SaldoTotal; every other column comes from
              // GetPropertiesSaldo at the slot chosen above.
              double nSaldo = iColumna >= 12 ? Convert.ToDouble(depositoCuentasecpnB._SaldoTotal) : Convert.ToDouble(depositoCuentasecpnB.GetPropertiesSaldo(iSaldo));
              // _ActivoPasivo picks the year a row belongs to. With iEjercicio 2023, a value of 1
              // gives 2023, 2 gives 2022 and 3 gives 2021.
              int iEjercicioFila = iEjercicio + 1 - Convert.ToInt32(depositoCuentasecpnB._ActivoPasivo);
              // Rows for the current year or later are always written; rows for earlier years are
              // written only when _Ejerant is set.
              if (iEjercicioFila >= iEjercicio || this._Ejerant)
              {
                // A row older than the previous exercise registers a third exercise the first time
                // it appears, dated with the previous exercise's dates moved back one year.
                // IndexOf stops the same year being added twice: with 2023 and a previous year of
                // 2022, a 2021 row adds 2021 once, and in PDF mode tags it as EjerAnt2.
                if (iEjercicioFila < iEjercicioAnt && this.datosXBRL.Ejercicios.IndexOf(iEjercicioFila) == -1)
                {
                  this.datosXBRL.Ejercicios.Add(iEjercicioFila, this._Fecha_Ini_A.Value.AddYears(-1), this._Fecha_Fin_A.Value.AddYears(-1));
                  if (lGenerarPdf)
                    this.XBRL_AddDatosDeposito("EjerAnt2", iEjercicioFila);
                }
                // Outside PDF mode, older years get a 9 after the column label. Codes 511, 512 and
                // 513 get it only for years before the previous exercise; every other code gets it
                // for any year before the current one. So code 511 with label 03 in 2022 stays
                // 51103, while another code in 2022 gets 039 after it.
                if (!lGenerarPdf)
                {
                  if (depositoCuentasecpnB._CodigoDepositoCuentas.Trim() == "511" || depositoCuentasecpnB._CodigoDepositoCuentas.Trim() == "512" || depositoCuentasecpnB._CodigoDepositoCuentas.Trim() == "513")
                  {
                    if (iEjercicioFila < iEjercicioAnt)
                      lcColumna += "9";
                  }
                  else if (iEjercicioFila < iEjercicio)
                    lcColumna += "9";
                }
                // The key joins code and column label, so 511 and 03 give 51103, and the value is
                // filed under the row's own exercise, iEjercicioFila.
                this.XBRL_AddDatosBalance(lcSeccionB, iEjercicioFila, depositoCuentasecpnB._CodigoDepositoCuentas.Trim() + lcColumna, nSaldo, depositoCuentasecpnB._Memoria.Trim());
              }
            }
          }
        }
      }
      // Cash flow rows follow the profit and loss pattern: the current amount is always sent, and
      // a previous amount only when it is non-zero.
      if (this._DepositoCuentas_InsP._EFE)
      {
        string lcSeccion = "flujefec";
        foreach (DepositoCuentas_EFE depositoCuentasefe in this._DepositoCuentasEFE)
        {
          if (!string.IsNullOrWhiteSpace(depositoCuentasefe._CodigoDepositoCuentas))
          {
            this.XBRL_AddDatosBalance(lcSeccion, iEjercicio, depositoCuentasefe._CodigoDepositoCuentas.Trim(), Convert.ToDouble(depositoCuentasefe._SaldoActual), depositoCuentasefe._Memoria.Trim());
            if (iEjercicioAnt > 0 && depositoCuentasefe._SaldoAnterior != Decimal.Zero)
              this.XBRL_AddDatosBalance(lcSeccion, iEjercicioAnt, depositoCuentasefe._CodigoDepositoCuentas.Trim() + (lGenerarPdf ? "" : "9"), Convert.ToDouble(depositoCuentasefe._SaldoAnterior), "");
          }
        }
      }
      // Exactly one of two keys is set to 1, chosen by whether _DeclambiS is NO.
      if (this._DepositoCuentas_InsP._DeclambiS == DepositoCuentas_InsP.DeclambiS.NO)
        this.XBRL_AddDatosDeposito("8099000", 1);
      else
        this.XBRL_AddDatosDeposito("8099010", 1);
      // The share records A1 to A7 are written only if _Modautoc is set at this point. Each group
      // moves every field key forward by one per row and stops at its cap.
      if (this._DepositoCuentas_InsP._Modautoc)
      {
        // Totals for the share records come first and are sent without conversion.
        this.XBRL_AddDatosDeposito("8009020", (object) this._DepositoCuentasA1._SaldoA);
        this.XBRL_AddDatosDeposito("8009010", (object) this._DepositoCuentasA1._Saldo);
        this.XBRL_AddDatosDeposito("8009040", (object) this._DepositoCuentasA1._AccionesA);
        this.XBRL_AddDatosDeposito("8009030", (object) this._DepositoCuentasA1._Acciones);
        // Each A1 row uses the same offset into eight key ranges a thousand apart, so the third
        // row writes 8001002, 8002002 and so on. The loop stops once the date key passes 8001055,
        // which allows at most 56 rows.
        int nA1Fecha = 8001000;
        int nA1Concepto = 8002000;
        int nA1FchAcuerdo = 8003000;
        int nA1Acciones = 8004000;
        int nA1Nominal = 8005000;
        int nA1Capital = 8006000;
        int nA1Precio = 8007000;
        int nA1Saldo = 8008000;
        foreach (DepositoCuentas.DepositoCuentasA1D.HojaA1 hojaA1 in this._DepositoCuentasA1D._Items)
        {
          this.XBRL_AddDatosDeposito(nA1Fecha.ToString(), hojaA1._Fecha);
          this.XBRL_AddDatosDeposito(nA1Concepto.ToString(), hojaA1._Concepto);
          this.XBRL_AddDatosDeposito(nA1FchAcuerdo.ToString(), hojaA1._Fchacuerdo);
          this.XBRL_AddDatosDeposito(nA1Acciones.ToString(), hojaA1._Nuacciones);
          this.XBRL_AddDatosDeposito(nA1Nominal.ToString(), hojaA1._Nominal);
          this.XBRL_AddDatosDeposito(nA1Capital.ToString(), hojaA1._Capital);
          this.XBRL_AddDatosDeposito(nA1Precio.ToString(), hojaA1._Precio);
          this.XBRL_AddDatosDeposito(nA1Saldo.ToString(), hojaA1._Saldo);
          ++nA1Fecha;
          ++nA1Concepto;
          ++nA1FchAcuerdo;
          ++nA1Acciones;
          ++nA1Nominal;
          ++nA1Capital;
          ++nA1Precio;
          ++nA1Saldo;
          if (nA1Fecha > 8001055)
            break;
        }
        // A2 to A7 use the same scheme with a cap at their first base plus 32, so each group takes
        // at most 33 rows; for example the A2 rows run from 8021000 to 8021032.
        int nA2Fecha = 8021000;
        int nA2Transcripcion = 8022000;
        foreach (DepositoCuentas.DepositoCuentasA2.HojaA2 hojaA2 in this._DepositoCuentasA2._Items)
        {
          this.XBRL_AddDatosDeposito(nA2Fecha.ToString(), hojaA2._Fecha);
          this.XBRL_AddDatosDeposito(nA2Transcripcion.ToString(), hojaA2._Transcripcion);
          ++nA2Fecha;
          ++nA2Transcripcion;
          if (nA2Fecha > 8021032)
            break;
        }
        int nA3Fecha = 8031000;
        int nA3Acciones = 8032000;
        int nA3Titulo = 8033000;
        int nA3Capital = 8034000;
        foreach (DepositoCuentas.DepositoCuentasA3.HojaA3 hojaA3 in this._DepositoCuentasA3._Items)
        {
          this.XBRL_AddDatosDeposito(nA3Fecha.ToString(), hojaA3._Fecha);
          this.XBRL_AddDatosDeposito(nA3Acciones.ToString(), hojaA3._Acciones);
          this.XBRL_AddDatosDeposito(nA3Titulo.ToString(), hojaA3._Titulo);
          this.XBRL_AddDatosDeposito(nA3Capital.ToString(), hojaA3._Capital);
          ++nA3Fecha;
          ++nA3Acciones;
          ++nA3Titulo;
          ++nA3Capital;
          if (nA3Fecha > 8031032)
            break;
        }
        int nA4Fecha = 8041000;
        int nA4Acciones = 8042000;
        int nA4CausaBaja = 8043000;
        int nA4Capital = 8044000;
        foreach (DepositoCuentas.DepositoCuentasA4.HojaA4 hojaA4 in this._DepositoCuentasA4._Items)
        {
          this.XBRL_AddDatosDeposito(nA4Fecha.ToString(), hojaA4._Fecha);
          this.XBRL_AddDatosDeposito(nA4Acciones.ToString(), hojaA4._Acciones);
          this.XBRL_AddDatosDeposito(nA4CausaBaja.ToString(), hojaA4._CausaBaja);
          this.XBRL_AddDatosDeposito(nA4Capital.ToString(), hojaA4._Capital);
          ++nA4Fecha;
          ++nA4Acciones;
          ++nA4CausaBaja;
          ++nA4Capital;
          if (nA4Fecha > 8041032)
            break;
        }
        int nA5Fecha = 8051000;
        int nA5Descripcion = 8052000;
        int nA5Acciones = 8053000;
        foreach (DepositoCuentas.DepositoCuentasA5.HojaA5 hojaA5 in this._DepositoCuentasA5._Items)
        {
          this.XBRL_AddDatosDeposito(nA5Fecha.ToString(), hojaA5._Fecha);
          this.XBRL_AddDatosDeposito(nA5Descripcion.ToString(), hojaA5._Descripcion);
          this.XBRL_AddDatosDeposito(nA5Acciones.ToString(), hojaA5._Acciones);
          ++nA5Fecha;
          ++nA5Descripcion;
          ++nA5Acciones;
          if (nA5Fecha > 8051032)
            break;
        }
        int nA6Fecha = 8061000;
        int nA6Descripcion = 8062000;
        int nA6Acciones = 8063000;
        foreach (DepositoCuentas.DepositoCuentasA6.HojaA6 hojaA6 in this._DepositoCuentasA6._Items)
        {
          this.XBRL_AddDatosDeposito(nA6Fecha.ToString(), hojaA6._Fecha);
          this.XBRL_AddDatosDeposito(nA6Descripcion.ToString(), hojaA6._Descripcion);
          this.XBRL_AddDatosDeposito(nA6Acciones.ToString(), hojaA6._Acciones);
          ++nA6Fecha;
          ++nA6Descripcion;
          ++nA6Acciones;
          if (nA6Fecha > 8061032)
            break;
        }
        // A7 has five ranges and tests its cap on the Sociedad counter, since it has no date range
        // first.
        int nA7Sociedad = 8071000;
        int nA7FechaCom = 8072000;
        int nA7Participa = 8073000;
        int nA7FechaRec = 8074000;
        int nA7Posterior = 8075000;
        foreach (DepositoCuentas.DepositoCuentasA7.HojaA7 hojaA7 in this._DepositoCuentasA7._Items)
        {
          this.XBRL_AddDatosDeposito(nA7Sociedad.ToString(), hojaA7._Sociedad);
          this.XBRL_AddDatosDeposito(nA7FechaCom.ToString(), hojaA7._FechaCom);
          this.XBRL_AddDatosDeposito(nA7Participa.ToString(), hojaA7._Participa);
          this.XBRL_AddDatosDeposito(nA7FechaRec.ToString(), hojaA7._FechaRec);
          this.XBRL_AddDatosDeposito(nA7Posterior.ToString(), hojaA7._Posterior);
          ++nA7Sociedad;
          ++nA7FechaCom;
          ++nA7Participa;
          ++nA7FechaRec;
          ++nA7Posterior;
          if (nA7Sociedad > 8071032)
            break;
        }
      }
      // _Docservic controls 8080831. When it is set, _PrestSev chooses between the full services
      // block, with 8080832 set to 1, and 8080832 set to 2 alone.
      if (this._DepositoCuentas_InsP._Docservic)
      {
        this.XBRL_AddDatosDeposito("8080831", 1);
        if (this._DepositoCuentas_ServTerceros._PrestSev)
        {
          this.XBRL_AddDatosDeposito("8080832", 1);
          // A territory of zero or less is sent as a single space instead of being left out; a
          // positive value goes out as a short integer. Resident services and single activity
          // below follow the same rule.
          if (this._DepositoCuentas_ServTerceros._Territorio > 0)
            this.XBRL_AddDatosDeposito("831001", Convert.ToInt16(this._DepositoCuentas_ServTerceros._Territorio));
          else
            this.XBRL_AddDatosDeposito("831001", " ");
          // Municipalities and provinces are left out entirely when blank, unlike the fields that
          // fall back to a space.
          if (!string.IsNullOrWhiteSpace(this._DepositoCuentas_ServTerceros._Municipios))
            this.XBRL_AddDatosDeposito("831002", this._DepositoCuentas_ServTerceros._Municipios);
          if (!string.IsNullOrWhiteSpace(this._DepositoCuentas_ServTerceros._Provincias))
            this.XBRL_AddDatosDeposito("831003", this._DepositoCuentas_ServTerceros._Provincias);
          if (this._DepositoCuentas_ServTerceros._Servnresid > 0)
            this.XBRL_AddDatosDeposito("831004", (object) this._DepositoCuentas_ServTerceros._Servnresid);
          else
            this.XBRL_AddDatosDeposito("831004", " ");
          // The six person counts are always sent, zero included.
          this.XBRL_AddDatosDeposito("831011", (object) this._DepositoCuentas_ServTerceros._NoPerServ);
          this.XBRL_AddDatosDeposito("831021", (object) this._DepositoCuentas_ServTerceros._NoPerPres);
          this.XBRL_AddDatosDeposito("831031", (object) this._DepositoCuentas_ServTerceros._NoPerSoci);
          this.XBRL_AddDatosDeposito("831041", (object) this._DepositoCuentas_ServTerceros._NoPerProv);
          this.XBRL_AddDatosDeposito("831051", (object) this._DepositoCuentas_ServTerceros._NoPerFidu);
          this.XBRL_AddDatosDeposito("831061", (object) this._DepositoCuentas_ServTerceros._NoPerAcc);
          this.XBRL_AddDatosDeposito("831005", this._DepositoCuentas_ServTerceros._Paises);
          if (this._DepositoCuentas_ServTerceros._ActividadUnica > 0)
            this.XBRL_AddDatosDeposito("831006", (int) this._DepositoCuentas_ServTerceros._ActividadUnica);
          else
            this.XBRL_AddDatosDeposito("831006", " ");
          // The previous billing volume goes under 8310709 with a 9 suffix whatever the output
          // mode, and the uncertainty flag is sent as 1 or 0.
          this.XBRL_AddDatosDeposito("831070", (object) this._DepositoCuentas_ServTerceros._VolFraAct);
          this.XBRL_AddDatosDeposito("8310709", (object) this._DepositoCuentas_ServTerceros._VolFraAnt);
          this.XBRL_AddDatosDeposito("831071", (object) (this._DepositoCuentas_ServTerceros._VolIncuant ? 1 : 0));
        }
        else
          this.XBRL_AddDatosDeposito("8080832", 2);
      }
      else
        this.XBRL_AddDatosDeposito("8080831", 0);
      // Up to ten administrator names, each under its own fixed key 8091001 to 8091010 and only if
      // not blank. A blank name leaves its key unused and does not move later names down.
      if (!string.IsNullOrWhiteSpace(this._DepositoCuentas_Administradores._Administrador1))
        this.XBRL_AddDatosDeposito("8091001", this._DepositoCuentas_Administradores._Administrador1.Trim());
      if (!string.IsNullOrWhiteSpace(this._DepositoCuentas_Administradores._Administrador2))
        this.XBRL_AddDatosDeposito("8091002", this._DepositoCuentas_Administradores._Administrador2.Trim());
      if (!string.IsNullOrWhiteSpace(this._DepositoCuentas_Administradores._Administrador3))
        this.XBRL_AddDatosDeposito("8091003", this._DepositoCuentas_Administradores._Administrador3.Trim());
      if (!string.IsNullOrWhiteSpace(this._DepositoCuentas_Administradores._Administrador4))
        this.XBRL_AddDatosDeposito("8091004", this._DepositoCuentas_Administradores._Administrador4.Trim());
      if (!string.IsNullOrWhiteSpace(this._DepositoCuentas_Administradores._Administrador5))
        this.XBRL_AddDatosDeposito("8091005", this._DepositoCuentas_Administradores._Administrador5.Trim());
      if (!string.IsNullOrWhiteSpace(this._DepositoCuentas_Administradores._Administrador6))
        this.XBRL_AddDatosDeposito("8091006", this._DepositoCuentas_Administradores._Administrador6.Trim());
      if (!string.IsNullOrWhiteSpace(this._DepositoCuentas_Administradores._Administrador7))
        this.XBRL_AddDatosDeposito("8091007", this._DepositoCuentas_Administradores._Administrador7.Trim());
      if (!string.IsNullOrWhiteSpace(this._DepositoCuentas_Administradores._Administrador8))
        this.XBRL_AddDatosDeposito("8091008", this._DepositoCuentas_Administradores._Administrador8.Trim());
      if (!string.IsNullOrWhiteSpace(this._DepositoCuentas_Administradores._Administrador9))
        this.XBRL_AddDatosDeposito("8091009", this._DepositoCuentas_Administradores._Administrador9.Trim());
      if (!string.IsNullOrWhiteSpace(this._DepositoCuentas_Administradores._Administrador10))
        this.XBRL_AddDatosDeposito("8091010", this._DepositoCuentas_Administradores._Administrador10.Trim());
      // Registry data: a blank tomo or folio becomes 0; otherwise each must parse as a whole
      // number.
      this.XBRL_AddDatosDeposito("8081001", this._Registro.Trim());
      this.XBRL_AddDatosDeposito("8081002", string.IsNullOrWhiteSpace(this._Tomo) ? 0 : Convert.ToInt32(this._Tomo.Trim()));
      this.XBRL_AddDatosDeposito("8081003", string.IsNullOrWhiteSpace(this._Folio) ? 0 : Convert.ToInt32(this._Folio.Trim()));
      this.XBRL_AddDatosDeposito("8081004", this._Hoja.Trim());
      // The period end date is sent again, split into day, month and year under these deposit
      // keys.
      this.XBRL_AddDatosDeposito("8080030", (object) this._Fecha_Fin.Value.Day);
      this.XBRL_AddDatosDeposito("8080020", (object) this._Fecha_Fin.Value.Month);
      this.XBRL_AddDatosDeposito("8080190", (object) this._Fecha_Fin.Value.Year);
      // Each report type has its own three keys for the balance, profit and loss and memoria
      // flags, each sent as 1 or 0. Any other type has already thrown at the first switch.
      switch (this._TipoInforme)
      {
        case DepositoCuentas.TipoInforme.Normal:
          this.XBRL_AddDatosDeposito("8080802", (object) (this._DepositoCuentas_InsP._BalanceS ? 1 : 0));
          this.XBRL_AddDatosDeposito("8080804", (object) (this._DepositoCuentas_InsP._PyG ? 1 : 0));
          this.XBRL_AddDatosDeposito("8080806", (object) (this._DepositoCuentas_InsP._Memoria ? 1 : 0));
          break;
        case DepositoCuentas.TipoInforme.Abreviado:
          this.XBRL_AddDatosDeposito("8080801", (object) (this._DepositoCuentas_InsP._BalanceS ? 1 : 0));
          this.XBRL_AddDatosDeposito("8080803", (object) (this._DepositoCuentas_InsP._PyG ? 1 : 0));
          this.XBRL_AddDatosDeposito("8080805", (object) (this._DepositoCuentas_InsP._Memoria ? 1 : 0));
          break;
        case DepositoCuentas.TipoInforme.PYME:
          this.XBRL_AddDatosDeposito("8080850", (object) (this._DepositoCuentas_InsP._BalanceS ? 1 : 0));
          this.XBRL_AddDatosDeposito("8080851", (object) (this._DepositoCuentas_InsP._PyG ? 1 : 0));
          this.XBRL_AddDatosDeposito("8080852", (object) (this._DepositoCuentas_InsP._Memoria ? 1 : 0));
          break;
        default:
          throw new NotSupportedException("Tipo de plan contable no implementado");
      }
      // The ECPN flag is sent for every report type; the EFE flag only for Normal.
      this.XBRL_AddDatosDeposito("8080853", (object) (this._DepositoCuentas_InsP._ECPN ? 1 : 0));
      if (this._TipoInforme == DepositoCuentas.TipoInforme.Normal)
        this.XBRL_AddDatosDeposito("8080856", (object) (this._DepositoCuentas_InsP._EFE ? 1 : 0));
      this.XBRL_AddDatosDeposito("8080800", (object) (this._DepositoCuentas_InsP._Hojaident ? 1 : 0));
      // 8080819 is always 1.
      this.XBRL_AddDatosDeposito("8080819", 1);
      this.XBRL_AddDatosDeposito("8080807", (object) (this._DepositoCuentas_InsP._Infgestion ? 1 : 0));
      this.XBRL_AddDatosDeposito("8080817", (object) (this._DepositoCuentas_InsP._Infauditor ? 1 : 0));
      // Auditor details are sent only when an audit report is flagged. A _VoluntarioObligatorio of
      // 2 sets 8080836 and clears 8080837; any other value does the opposite.
      if (this._DepositoCuentas_InsP._Infauditor)
      {
        if (this._DepositoCuentas_InsP._VoluntarioObligatorio == 2)
        {
          this.XBRL_AddDatosDeposito("8080836", 1);
          this.XBRL_AddDatosDeposito("8080837", 0);
        }
        else
        {
          this.XBRL_AddDatosDeposito("8080836", 0);
          this.XBRL_AddDatosDeposito("8080837", 1);
        }
        // The ROAC2 number is sent only when not blank, while the audit date is always sent inside
        // this branch.
        if (!string.IsNullOrWhiteSpace(this._DepositoCuentas_InsP._ROAC2))
          this.XBRL_AddDatosDeposito("8081330", this._DepositoCuentas_InsP._ROAC2.Trim());
        this.XBRL_AddDatosDeposito("8081340", (object) this._DepositoCuentas_InsP._FechaAuditoria);
      }
      this.XBRL_AddDatosDeposito("8080823", (object) (this._DepositoCuentas_InsP._Anconvoc ? 1 : 0));
      this.XBRL_AddDatosDeposito("8080821", (object) (this._DepositoCuentas_InsP._CertSICAV ? 1 : 0));
      this.XBRL_AddDatosDeposito("8080811", (object) (this._DepositoCuentas_InsP._Certacuerd ? 1 : 0));
      this.XBRL_AddDatosDeposito("8080812", (object) (this._DepositoCuentas_InsP._Otrosdoc ? 1 : 0));
      this.XBRL_AddDatosDeposito("8080825", (object) (this._DepositoCuentas_InsP._Infsepara ? 1 : 0));
      // Skipped for COVID exercises, where lVersionCOVID is true.
      if (!lVersionCOVID)
        this.XBRL_AddDatosDeposito("8080826", (object) (this._DepositoCuentas_InsP._Ingestion ? 1 : 0));
      // With _Decltitul set, both 8080827 and 8080828 become 1; without it they become 0 and 2.
      if (this._DepositoCuentas_InsP._Decltitul)
      {
        this.XBRL_AddDatosDeposito("8080827", 1);
        this.XBRL_AddDatosDeposito("8080828", 1);
      }
      else
      {
        this.XBRL_AddDatosDeposito("8080827", 0);
        this.XBRL_AddDatosDeposito("8080828", 2);
      }
      // This flag uses 1 for yes and 2 for no, not 0.
      this.XBRL_AddDatosDeposito("8080829", (object) (this._DepositoCuentas_InsP._DecltitulS ? 1 : 2));
      // Both of these keys are written only for Normal reports.
      if (this._TipoInforme == DepositoCuentas.TipoInforme.Normal)
      {
        this.XBRL_AddDatosDeposito("8080838", (object) (this._DepositoCuentas_InsP._ISPXP ? 1 : 0));
        this.XBRL_AddDatosDeposito("8080839", Convert.ToInt32(this._DepositoCuentas_InsP._PRESISPXP));
      }
      this.XBRL_AddDatosDeposito("8080814", (object) this._DepositoCuentas_InsP._Numero);
      // Attached file names take consecutive keys from 8081011, and the loop stops after 8081099,
      // so at most 89 files are listed. Any file of the Acciones type switches _Modautoc on, and
      // the flag sent right after the loop reports it.
      int nFichero = 8081011;
      foreach (DepositoCuentas_InstD depositoCuentasInstD in this._DepositoCuentas_InstD)
      {
        this.XBRL_AddDatosDeposito(nFichero.ToString(), depositoCuentasInstD._Fichero);
        if (depositoCuentasInstD._Tipo == Convert.ToInt32(DepositoCuentas_InstD.tipoFichero.Acciones))
          this._DepositoCuentas_InsP._Modautoc = true;
        ++nFichero;
        if (nFichero > 8081099)
          break;
      }
      this.XBRL_AddDatosDeposito("8080809", (object) (this._DepositoCuentas_InsP._Modautoc ? 1 : 0));
      // 8009050 is 1 when HayRegistrosEnDCs returns false, and 0 when it returns true.
      if (!this.HayRegistrosEnDCs())
        this.XBRL_AddDatosDeposito("8009050", 1);
      else
        this.XBRL_AddDatosDeposito("8009050", 0);
      // The contact name is given name then surname, cut to 50 characters; the street is also cut
      // to 50 characters and the municipality to 30.
      string lcContacto = this._NombreContactoTC.Trim() + " " + this._ApellidosContactoTC.Trim();
      if (lcContacto.Length > 50)
        lcContacto = lcContacto.Substring(0, 50);
      this.XBRL_AddDatosDeposito("8081201", lcContacto);
      this.XBRL_AddDatosDeposito("8081202", this._CifContactoTC.Trim());
      this.XBRL_AddDatosDeposito("8081203", this._NombreViaContactoTC.Trim().Length > 50 ? this._NombreViaContactoTC.Trim().Substring(0, 50) : this._NombreViaContactoTC.Trim());
      // The postal code is sent as a number, so leading zeros drop: "08001" becomes 8001, while
      // the two-character key below keeps "08" from the text.
      this.XBRL_AddDatosDeposito("8081205", string.IsNullOrWhiteSpace(this._CodigoPostalContactoTC) ? 0 : Convert.ToInt32(this._CodigoPostalContactoTC));
      this.XBRL_AddDatosDeposito("8081204", this._MunicipioContactoTC.Trim().Length > 30 ? this._MunicipioContactoTC.Trim().Substring(0, 30) : this._MunicipioContactoTC.Trim());
      this.XBRL_AddDatosDeposito("8081206", this._CodigoPostalContactoTC.Trim().Length > 2 ? this._CodigoPostalContactoTC.Trim().Substring(0, 2) : this._CodigoPostalContactoTC.Trim());
      // Blank phone and fax become 0; otherwise each must parse as an Int32.
      this.XBRL_AddDatosDeposito("8081208", string.IsNullOrWhiteSpace(this._TelefonoContactoTC) ? 0 : Convert.ToInt32(this._TelefonoContactoTC));
      this.XBRL_AddDatosDeposito("8081207", string.IsNullOrWhiteSpace(this._FaxContactoTC) ? 0 : Convert.ToInt32(this._FaxContactoTC));
      this.XBRL_AddDatosDeposito("8081209", this._EmailContactoTC.Trim());
      // _ROAC is turned into text and trimmed before sending.
      this.XBRL_AddDatosDeposito("8081320", this._DepositoCuentas_InsP._ROAC.ToString().Trim());
      // The LEI, already sent as cover key 01009, goes out again here as a deposit value, next to
      // _IRUS.
      this.XBRL_AddDatosDeposito("1009", this._LEI.Trim());
      this.XBRL_AddDatosDeposito("1008", this._IRUS.Trim());
      // This block runs only for COVID exercises. The yes/no flag 8080835 is always written there,
      // and the details only when _COVID is set.
      if (lVersionCOVID)
      {
        this.XBRL_AddDatosDeposito("8080835", (object) (this._DepositoCuentas_InsP._COVID ? 1 : 0));
        if (this._DepositoCuentas_InsP._COVID)
        {
          // ERTE is sent when positive. Only a value of exactly 1 adds the motive, staffing
          // figures and dates.
          if (this._DepositoCuentas_COVID._ERTE > 0)
            this.XBRL_AddDatosDeposito("8220000", (object) this._DepositoCuentas_COVID._ERTE);
          if (this._DepositoCuentas_COVID._ERTE == 1)
          {
            if (this._DepositoCuentas_COVID._Motivado > 0)
              this.XBRL_AddDatosDeposito("8220010", (object) this._DepositoCuentas_COVID._Motivado);
            if (this._DepositoCuentas_COVID._Determinado > 0)
              this.XBRL_AddDatosDeposito("8220020", (object) this._DepositoCuentas_COVID._Determinado);
            this.XBRL_AddDatosDeposito("8220030", (object) this._DepositoCuentas_COVID._Plantilla);
            this.XBRL_AddDatosDeposito("8220035", (object) this._DepositoCuentas_COVID._Trabajadores);
            this.XBRL_AddDatosDeposito("8220040", (object) this._DepositoCuentas_COVID._FechaInicio);
            this.XBRL_AddDatosDeposito("8220050", (object) this._DepositoCuentas_COVID._FechaFin);
          }
          // Percentages, duration, rents and amounts are always sent inside the COVID branch.
          // Counts such as lessors or financial entities are sent only when positive.
          this.XBRL_AddDatosDeposito("8220060", (object) this._DepositoCuentas_COVID._PorcentajePermiso);
          this.XBRL_AddDatosDeposito("8220065", (object) this._DepositoCuentas_COVID._DuracionPermiso);
          this.XBRL_AddDatosDeposito("8220070", (object) this._DepositoCuentas_COVID._PorcentajeBaja);
          this.XBRL_AddDatosDeposito("8220080", (object) this._DepositoCuentas_COVID._Alquileres);
          if (this._DepositoCuentas_COVID._Arrendadores > 0)
            this.XBRL_AddDatosDeposito("8220090", (object) this._DepositoCuentas_COVID._Arrendadores);
          if (this._DepositoCuentas_COVID._Financieras > 0)
            this.XBRL_AddDatosDeposito("8220100", (object) this._DepositoCuentas_COVID._Financieras);
          this.XBRL_AddDatosDeposito("8220110", (object) this._DepositoCuentas_COVID._Cantidad);
          this.XBRL_AddDatosDeposito("8220120", (object) this._DepositoCuentas_COVID._PorcentajeCantidad);
          // The public aid text is trimmed and cut to 500 characters.
          this.XBRL_AddDatosDeposito("8220130", this._DepositoCuentas_COVID._AyudasPublicas.Trim().Length > 500 ? this._DepositoCuentas_COVID._AyudasPublicas.Trim().Substring(0, 500) : this._DepositoCuentas_COVID._AyudasPublicas.Trim());
          if (this._DepositoCuentas_COVID._Moratoria > 0)
            this.XBRL_AddDatosDeposito("8220140", (object) this._DepositoCuentas_COVID._Moratoria);
          if (this._DepositoCuentas_COVID._NoHipotecaria > 0)
            this.XBRL_AddDatosDeposito("8220150", (object) this._DepositoCuentas_COVID._NoHipotecaria);
          if (this._DepositoCuentas_COVID._Suministros > 0)
            this.XBRL_AddDatosDeposito("8220160", (object) this._DepositoCuentas_COVID._Suministros);
          if (this._DepositoCuentas_COVID._Turismo > 0)
            this.XBRL_AddDatosDeposito("8220170", (object) this._DepositoCuentas_COVID._Turismo);
        }
      }
      // Owner data is sent only when _Decltitul is set; lTitularesReales picks the 2022 layout or
      // the older one.
      if (this._DepositoCuentas_InsP._Decltitul)
      {
        if (lTitularesReales)
        {
          // The update type goes out as text and the change date as a value, ahead of any owner
          // entry.
          this.XBRL_AddDatosDeposito("8234001", this._DepositoCuentas_InsP._TipoActualizacion.ToString());
          this.XBRL_AddDatosDeposito("8234002", (object) this._DepositoCuentas_InsP._FechaCambioDatos.Value);
          // Each owner takes a block of ten keys: field n of entry i goes to base + n + 10 * i,
          // with fields 0 to 8 in use. Entries with _Tipo 0 use base 8230001 and the rest use
          // 8230101, each with its own counter. So the third _Tipo 0 owner (i = 2) fills 8230021
          // to 8230029.
          long nBaseTitular = 8230001;
          long nBaseTitularOtro = 8230101;
          int iTitular = 0;
          int iTitularOtro = 0;
          foreach (DepositoCuentas.DepositoCuentasPF25.PersonaFisica25 personaFisica25 in this._DepositoCuentasPF25)
          {
            if (personaFisica25._Tipo == 0)
            {
              this.XBRL_AddDatosDeposito((nBaseTitular + (long) (10 * iTitular)).ToString(), personaFisica25._Nombre.Trim());
              // Document country, nationality and residence go through GetCodigoISOPais before
              // being sent, here and in every later group.
              this.XBRL_AddDatosDeposito((nBaseTitular + 1L + (long) (10 * iTitular)).ToString(), this.GetCodigoISOPais(personaFisica25._PDocumento.Trim()));
              this.XBRL_AddDatosDeposito((nBaseTitular + 2L + (long) (10 * iTitular)).ToString(), (object) personaFisica25._TipoDoc);
              this.XBRL_AddDatosDeposito((nBaseTitular + 3L + (long) (10 * iTitular)).ToString(), personaFisica25._NIF.Trim());
              this.XBRL_AddDatosDeposito((nBaseTitular + 4L + (long) (10 * iTitular)).ToString(), (object) personaFisica25._FechaNacimiento);
              this.XBRL_AddDatosDeposito((nBaseTitular + 5L + (long) (10 * iTitular)).ToString(), this.GetCodigoISOPais(personaFisica25._Nacional.Trim()));
              this.XBRL_AddDatosDeposito((nBaseTitular + 6L + (long) (10 * iTitular)).ToString(), this.GetCodigoISOPais(personaFisica25._PResiden.Trim()));
              this.XBRL_AddDatosDeposito((nBaseTitular + 7L + (long) (10 * iTitular)).ToString(), (object) personaFisica25._PorcenDirecta);
              this.XBRL_AddDatosDeposito((nBaseTitular + 8L + (long) (10 * iTitular)).ToString(), (object) personaFisica25._PorcenIndirecta);
              ++iTitular;
            }
            else
            {
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + (long) (10 * iTitularOtro)).ToString(), personaFisica25._Nombre.Trim());
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 1L + (long) (10 * iTitularOtro)).ToString(), this.GetCodigoISOPais(personaFisica25._PDocumento.Trim()));
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 2L + (long) (10 * iTitularOtro)).ToString(), (object) personaFisica25._TipoDoc);
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 3L + (long) (10 * iTitularOtro)).ToString(), personaFisica25._NIF.Trim());
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 4L + (long) (10 * iTitularOtro)).ToString(), (object) personaFisica25._FechaNacimiento);
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 5L + (long) (10 * iTitularOtro)).ToString(), this.GetCodigoISOPais(personaFisica25._Nacional.Trim()));
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 6L + (long) (10 * iTitularOtro)).ToString(), this.GetCodigoISOPais(personaFisica25._PResiden.Trim()));
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 7L + (long) (10 * iTitularOtro)).ToString(), (object) personaFisica25._PorcenDirecta);
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 8L + (long) (10 * iTitularOtro)).ToString(), (object) personaFisica25._PorcenIndirecta);
              ++iTitularOtro;
            }
          }
          // The voting list continues its counters after the ownership list above, so it writes to
          // the keys that follow them.
          int iTitularVoto = iTitular;
          int iTitularOtroVoto = iTitularOtro;
          // With two _Tipo 0 owners above, the first _Tipo 0 voting entry uses i = 2 and starts at
          // key 8230021.
          foreach (DepositoCuentas.DepositoCuentasPF25.PersonaFisica25 personaFisica25 in this._DepositoCuentasPF25Voto)
          {
            if (personaFisica25._Tipo == 0)
            {
              this.XBRL_AddDatosDeposito((nBaseTitular + (long) (10 * iTitularVoto)).ToString(), personaFisica25._Nombre.Trim());
              this.XBRL_AddDatosDeposito((nBaseTitular + 1L + (long) (10 * iTitularVoto)).ToString(), this.GetCodigoISOPais(personaFisica25._PDocumento.Trim()));
              this.XBRL_AddDatosDeposito((nBaseTitular + 2L + (long) (10 * iTitularVoto)).ToString(), (object) personaFisica25._TipoDoc);
              this.XBRL_AddDatosDeposito((nBaseTitular + 3L + (long) (10 * iTitularVoto)).ToString(), personaFisica25._NIF.Trim());
              this.XBRL_AddDatosDeposito((nBaseTitular + 4L + (long) (10 * iTitularVoto)).ToString(), (object) personaFisica25._FechaNacimiento);
              this.XBRL_AddDatosDeposito((nBaseTitular + 5L + (long) (10 * iTitularVoto)).ToString(), this.GetCodigoISOPais(personaFisica25._Nacional.Trim()));
              this.XBRL_AddDatosDeposito((nBaseTitular + 6L + (long) (10 * iTitularVoto)).ToString(), this.GetCodigoISOPais(personaFisica25._PResiden.Trim()));
              this.XBRL_AddDatosDeposito((nBaseTitular + 7L + (long) (10 * iTitularVoto)).ToString(), (object) personaFisica25._PorcenDirecta);
              this.XBRL_AddDatosDeposito((nBaseTitular + 8L + (long) (10 * iTitularVoto)).ToString(), (object) personaFisica25._PorcenIndirecta);
              ++iTitularVoto;
            }
            else
            {
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + (long) (10 * iTitularOtroVoto)).ToString(), personaFisica25._Nombre.Trim());
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 1L + (long) (10 * iTitularOtroVoto)).ToString(), this.GetCodigoISOPais(personaFisica25._PDocumento.Trim()));
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 2L + (long) (10 * iTitularOtroVoto)).ToString(), (object) personaFisica25._TipoDoc);
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 3L + (long) (10 * iTitularOtroVoto)).ToString(), personaFisica25._NIF.Trim());
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 4L + (long) (10 * iTitularOtroVoto)).ToString(), (object) personaFisica25._FechaNacimiento);
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 5L + (long) (10 * iTitularOtroVoto)).ToString(), this.GetCodigoISOPais(personaFisica25._Nacional.Trim()));
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 6L + (long) (10 * iTitularOtroVoto)).ToString(), this.GetCodigoISOPais(personaFisica25._PResiden.Trim()));
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 7L + (long) (10 * iTitularOtroVoto)).ToString(), (object) personaFisica25._PorcenDirecta);
              this.XBRL_AddDatosDeposito((nBaseTitularOtro + 8L + (long) (10 * iTitularOtroVoto)).ToString(), (object) personaFisica25._PorcenIndirecta);
              ++iTitularOtroVoto;
            }
          }
          // Assimilated persons use one key per field, with the fields 1000 apart: the fifth entry
          // (i = 4) sends its name under 8210009 and its NIF under 8211009. After ten entries the
          // index jumps from 10 to 95, so the eleventh name lands at 8210100 and the twelfth at
          // 8210101.
          long nBaseAsimilada = 8210005;
          int iAsimilada = 0;
          foreach (DepositoCuentas.DepositoCuentasPFAS.PersonaFisicaAsimilada personaFisicaAsimilada in this._DepositoCuentasPFAS)
          {
            this.XBRL_AddDatosDeposito((nBaseAsimilada + iAsimilada).ToString(), personaFisicaAsimilada._Nombre.Trim());
            this.XBRL_AddDatosDeposito((nBaseAsimilada + 1000L + iAsimilada).ToString(), personaFisicaAsimilada._NIF.Trim());
            this.XBRL_AddDatosDeposito((nBaseAsimilada + 2000L + iAsimilada).ToString(), personaFisicaAsimilada._FechaNacimiento);
            this.XBRL_AddDatosDeposito((nBaseAsimilada + 3000L + iAsimilada).ToString(), this.GetCodigoISOPais(personaFisicaAsimilada._Nacional.Trim()));
            this.XBRL_AddDatosDeposito((nBaseAsimilada + 4000L + iAsimilada).ToString(), this.GetCodigoISOPais(personaFisicaAsimilada._PResiden.Trim()));
            this.XBRL_AddDatosDeposito((nBaseAsimilada + 5000L + iAsimilada).ToString(), this.GetCodigoISOPais(personaFisicaAsimilada._PDocumento.Trim()));
            this.XBRL_AddDatosDeposito((nBaseAsimilada + 6000L + iAsimilada).ToString(), personaFisicaAsimilada._TipoDoc);
            ++iAsimilada;
            if (iAsimilada == 10)
              iAsimilada = 95;
          }
          // Indirect entries use the owners' ten-key block layout, with base 8230201 for _Tipo 0
          // and 8232001 for the rest; fields 0 to 8 of each block are filled.
          long nBaseIndirecta = 8230201;
          long nBaseIndirectaOtro = 8232001;
          int iIndirecta = 0;
          int iIndirectaOtro = 0;
          foreach (DepositoCuentas.DepositoCuentasPFInd.PersonaFisicaInd personaFisicaInd in this._DepositoCuentasPFInd)
          {
            if (personaFisicaInd._Tipo == 0)
            {
              this.XBRL_AddDatosDeposito((nBaseIndirecta + (long) (10 * iIndirecta)).ToString(), personaFisicaInd._Niffisica.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 1L + (long) (10 * iIndirecta)).ToString(), personaFisicaInd._Nivel.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 2L + (long) (10 * iIndirecta)).ToString(), personaFisicaInd._Densocial.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 3L + (long) (10 * iIndirecta)).ToString(), this.GetCodigoISOPais(personaFisicaInd._PDocumento.Trim()));
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 4L + (long) (10 * iIndirecta)).ToString(), (object) personaFisicaInd._TipoDoc);
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 5L + (long) (10 * iIndirecta)).ToString(), personaFisicaInd._Nifjurid.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 6L + (long) (10 * iIndirecta)).ToString(), this.GetCodigoISOPais(personaFisicaInd._Nacional.Trim()));
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 7L + (long) (10 * iIndirecta)).ToString(), personaFisicaInd._Domsocial.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 8L + (long) (10 * iIndirecta)).ToString(), personaFisicaInd._Lei.Trim());
              ++iIndirecta;
            }
            else
            {
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + (long) (10 * iIndirectaOtro)).ToString(), personaFisicaInd._Niffisica.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 1L + (long) (10 * iIndirectaOtro)).ToString(), personaFisicaInd._Nivel.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 2L + (long) (10 * iIndirectaOtro)).ToString(), personaFisicaInd._Densocial.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 3L + (long) (10 * iIndirectaOtro)).ToString(), this.GetCodigoISOPais(personaFisicaInd._PDocumento.Trim()));
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 4L + (long) (10 * iIndirectaOtro)).ToString(), (object) personaFisicaInd._TipoDoc);
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 5L + (long) (10 * iIndirectaOtro)).ToString(), personaFisicaInd._Nifjurid.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 6L + (long) (10 * iIndirectaOtro)).ToString(), this.GetCodigoISOPais(personaFisicaInd._Nacional.Trim()));
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 7L + (long) (10 * iIndirectaOtro)).ToString(), personaFisicaInd._Domsocial.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 8L + (long) (10 * iIndirectaOtro)).ToString(), personaFisicaInd._Lei.Trim());
              ++iIndirectaOtro;
            }
          }
          // Like the voting owners, indirect voting entries continue after the indirect ownership
          // entries.
          int iIndirectaVoto = iIndirecta;
          int iIndirectaOtroVoto = iIndirectaOtro;
          foreach (DepositoCuentas.DepositoCuentasPFInd.PersonaFisicaInd personaFisicaInd in this._DepositoCuentasPFIndVoto)
          {
            if (personaFisicaInd._Tipo == 0)
            {
              this.XBRL_AddDatosDeposito((nBaseIndirecta + (long) (10 * iIndirectaVoto)).ToString(), personaFisicaInd._Niffisica.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 1L + (long) (10 * iIndirectaVoto)).ToString(), personaFisicaInd._Nivel.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 2L + (long) (10 * iIndirectaVoto)).ToString(), personaFisicaInd._Densocial.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 3L + (long) (10 * iIndirectaVoto)).ToString(), this.GetCodigoISOPais(personaFisicaInd._PDocumento.Trim()));
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 4L + (long) (10 * iIndirectaVoto)).ToString(), (object) personaFisicaInd._TipoDoc);
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 5L + (long) (10 * iIndirectaVoto)).ToString(), personaFisicaInd._Nifjurid.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 6L + (long) (10 * iIndirectaVoto)).ToString(), this.GetCodigoISOPais(personaFisicaInd._Nacional.Trim()));
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 7L + (long) (10 * iIndirectaVoto)).ToString(), personaFisicaInd._Domsocial.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirecta + 8L + (long) (10 * iIndirectaVoto)).ToString(), personaFisicaInd._Lei.Trim());
              ++iIndirectaVoto;
            }
            else
            {
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + (long) (10 * iIndirectaOtroVoto)).ToString(), personaFisicaInd._Niffisica.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 1L + (long) (10 * iIndirectaOtroVoto)).ToString(), personaFisicaInd._Nivel.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 2L + (long) (10 * iIndirectaOtroVoto)).ToString(), personaFisicaInd._Densocial.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 3L + (long) (10 * iIndirectaOtroVoto)).ToString(), this.GetCodigoISOPais(personaFisicaInd._PDocumento.Trim()));
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 4L + (long) (10 * iIndirectaOtroVoto)).ToString(), (object) personaFisicaInd._TipoDoc);
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 5L + (long) (10 * iIndirectaOtroVoto)).ToString(), personaFisicaInd._Nifjurid.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 6L + (long) (10 * iIndirectaOtroVoto)).ToString(), this.GetCodigoISOPais(personaFisicaInd._Nacional.Trim()));
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 7L + (long) (10 * iIndirectaOtroVoto)).ToString(), personaFisicaInd._Domsocial.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndirectaOtro + 8L + (long) (10 * iIndirectaOtroVoto)).ToString(), personaFisicaInd._Lei.Trim());
              ++iIndirectaOtroVoto;
            }
          }
          // IndDe entries also step by ten, but fill only four keys per entry (offsets 0 to 3),
          // from bases 8231001 and 8233001.
          long nBaseIndDe = 8231001;
          long nBaseIndDeOtro = 8233001;
          int iIndDe = 0;
          int iIndDeOtro = 0;
          foreach (DepositoCuentas.DepositoCuentasPFIndDe.PersonaFisicaIndDe personaFisicaIndDe in this._DepositoCuentasPFIndDe)
          {
            if (personaFisicaIndDe._Tipo == 0)
            {
              this.XBRL_AddDatosDeposito((nBaseIndDe + (long) (10 * iIndDe)).ToString(), personaFisicaIndDe._Nif.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndDe + 1L + (long) (10 * iIndDe)).ToString(), personaFisicaIndDe._NifP.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndDe + 2L + (long) (10 * iIndDe)).ToString(), personaFisicaIndDe._NifD.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndDe + 3L + (long) (10 * iIndDe)).ToString(), (object) personaFisicaIndDe._PorcenPart);
              ++iIndDe;
            }
            else
            {
              this.XBRL_AddDatosDeposito((nBaseIndDeOtro + (long) (10 * iIndDeOtro)).ToString(), personaFisicaIndDe._Nif.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndDeOtro + 1L + (long) (10 * iIndDeOtro)).ToString(), personaFisicaIndDe._NifP.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndDeOtro + 2L + (long) (10 * iIndDeOtro)).ToString(), personaFisicaIndDe._NifD.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndDeOtro + 3L + (long) (10 * iIndDeOtro)).ToString(), (object) personaFisicaIndDe._PorcenPart);
              ++iIndDeOtro;
            }
          }
          // The IndDe voting entries likewise continue after the IndDe ownership entries.
          int iIndDeVoto = iIndDe;
          int iIndDeOtroVoto = iIndDeOtro;
          foreach (DepositoCuentas.DepositoCuentasPFIndDe.PersonaFisicaIndDe personaFisicaIndDe in this._DepositoCuentasPFIndDeVoto)
          {
            if (personaFisicaIndDe._Tipo == 0)
            {
              this.XBRL_AddDatosDeposito((nBaseIndDe + (long) (10 * iIndDeVoto)).ToString(), personaFisicaIndDe._Nif.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndDe + 1L + (long) (10 * iIndDeVoto)).ToString(), personaFisicaIndDe._NifP.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndDe + 2L + (long) (10 * iIndDeVoto)).ToString(), personaFisicaIndDe._NifD.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndDe + 3L + (long) (10 * iIndDeVoto)).ToString(), (object) personaFisicaIndDe._PorcenPart);
              ++iIndDeVoto;
            }
            else
            {
              this.XBRL_AddDatosDeposito((nBaseIndDeOtro + (long) (10 * iIndDeOtroVoto)).ToString(), personaFisicaIndDe._Nif.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndDeOtro + 1L + (long) (10 * iIndDeOtroVoto)).ToString(), personaFisicaIndDe._NifP.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndDeOtro + 2L + (long) (10 * iIndDeOtroVoto)).ToString(), personaFisicaIndDe._NifD.Trim());
              this.XBRL_AddDatosDeposito((nBaseIndDeOtro + 3L + (long) (10 * iIndDeOtroVoto)).ToString(), (object) personaFisicaIndDe._PorcenPart);
              ++iIndDeOtroVoto;
            }
          }
        }
        else
        {
          // The pre-2022 layout uses one key range per field, moving forward by one per person.
          // The owner list stops after 8210003, so at most four entries are sent. _Tipo and the
          // voting collections are not read in this branch.
          int nPF25Nombre = 8210000;
          int nPF25NIF = 8211000;
          int nPF25FechaNac = 8212000;
          int nPF25Nacional = 8213000;
          int nPF25Residencia = 8214000;
          int nPF25Directa = 8215000;
          int nPF25Indirecta = 8216000;
          foreach (DepositoCuentas.DepositoCuentasPF25.PersonaFisica25 personaFisica25 in this._DepositoCuentasPF25)
          {
            this.XBRL_AddDatosDeposito(nPF25Nombre.ToString(), personaFisica25._Nombre.Trim());
            this.XBRL_AddDatosDeposito(nPF25NIF.ToString(), personaFisica25._NIF.Trim());
            this.XBRL_AddDatosDeposito(nPF25FechaNac.ToString(), personaFisica25._FechaNacimiento);
            this.XBRL_AddDatosDeposito(nPF25Nacional.ToString(), this.GetCodigoISOPais(personaFisica25._Nacional.Trim()));
            this.XBRL_AddDatosDeposito(nPF25Residencia.ToString(), this.GetCodigoISOPais(personaFisica25._PResiden.Trim()));
            this.XBRL_AddDatosDeposito(nPF25Directa.ToString(), personaFisica25._PorcenDirecta);
            this.XBRL_AddDatosDeposito(nPF25Indirecta.ToString(), personaFisica25._PorcenIndirecta);
            ++nPF25Nombre;
            ++nPF25NIF;
            ++nPF25FechaNac;
            ++nPF25Nacional;
            ++nPF25Residencia;
            ++nPF25Directa;
            ++nPF25Indirecta;
            if (nPF25Nombre > 8210003)
              break;
          }
          // Assimilated persons start at offset 5 of the same ranges. Once the collection has more
          // than ten entries, the eleventh and later ones move to a second block at 8210100,
          // 8211100 and so on.
          int nPFASNombre = 8210005;
          int nPFASNIF = 8211005;
          int nPFASFechaNac = 8212005;
          int nPFASNacional = 8213005;
          int nPFASResidencia = 8214005;
          bool lSegundoBloque = false;
          int nPFASContador = 1;
          foreach (DepositoCuentas.DepositoCuentasPFAS.PersonaFisicaAsimilada personaFisicaAsimilada in this._DepositoCuentasPFAS)
          {
            if (this._DepositoCuentasPFAS._Items.Count > 10 && nPFASContador > 10 && !lSegundoBloque)
            {
              nPFASNombre = 8210100;
              nPFASNIF = 8211100;
              nPFASFechaNac = 8212100;
              nPFASNacional = 8213100;
              nPFASResidencia = 8214100;
              lSegundoBloque = true;
            }
            this.XBRL_AddDatosDeposito(nPFASNombre.ToString(), personaFisicaAsimilada._Nombre.Trim());
            this.XBRL_AddDatosDeposito(nPFASNIF.ToString(), personaFisicaAsimilada._NIF.Trim());
            this.XBRL_AddDatosDeposito(nPFASFechaNac.ToString(), personaFisicaAsimilada._FechaNacimiento);
            this.XBRL_AddDatosDeposito(nPFASNacional.ToString(), this.GetCodigoISOPais(personaFisicaAsimilada._Nacional.Trim()));
            this.XBRL_AddDatosDeposito(nPFASResidencia.ToString(), this.GetCodigoISOPais(personaFisicaAsimilada._PResiden.Trim()));
            ++nPFASNombre;
            ++nPFASNIF;
            ++nPFASFechaNac;
            ++nPFASNacional;
            ++nPFASResidencia;
            ++nPFASContador;
            if (nPFASNombre > 8214014)
            {
              if (nPFASNombre < 8210100)
                break;
              if (nPFASNombre > 8210119)
                break;
            }
          }
          // Indirect holders in the old layout come straight from the DC_PFInd table for this
          // company, limited to rows with a non-empty relacion. Their keys start at offset 20, and
          // the loop stops after 8210059, so at most 40 rows are sent.
          int nPFIndNif = 8210020;
          int nPFIndNivel = 8211020;
          int nPFIndDensocial = 8212020;
          int nPFIndNifJurid = 8213020;
          int nPFIndNacional = 8214020;
          int nPFIndDomsocial = 8215020;
          int nPFIndLei = 8216020;
          // The company code goes through DB.SQLString before being joined into the query text.
          string lcSql = "SELECT * FROM " + DB.SQLDatabase("GESTION", "DC_PFInd") + " WHERE codigo = " + DB.SQLString((object) this._lcEmpresa) + " AND relacion != ''";
          DataTable dtPFInd = new DataTable();
          DB.SQLExec(lcSql, ref dtPFInd);
          foreach (DataRow dataRow in dtPFInd.Rows)
          {
            this.XBRL_AddDatosDeposito(nPFIndNif.ToString(), dataRow["NIFFISICA"].ToString().Trim());
            this.XBRL_AddDatosDeposito(nPFIndNivel.ToString(), dataRow["NIVEL"].ToString().Trim());
            this.XBRL_AddDatosDeposito(nPFIndDensocial.ToString(), dataRow["DENSOCIAL"].ToString().Trim());
            this.XBRL_AddDatosDeposito(nPFIndNifJurid.ToString(), dataRow["NIFJURID"].ToString().Trim());
            this.XBRL_AddDatosDeposito(nPFIndNacional.ToString(), this.GetCodigoISOPais(dataRow["NACIONAL"].ToString().Trim()));
            this.XBRL_AddDatosDeposito(nPFIndDomsocial.ToString(), dataRow["DOMSOCIAL"].ToString().Trim());
            this.XBRL_AddDatosDeposito(nPFIndLei.ToString(), dataRow["LEI"].ToString().Trim());
            ++nPFIndNif;
            ++nPFIndNivel;
            ++nPFIndDensocial;
            ++nPFIndNifJurid;
            ++nPFIndNacional;
            ++nPFIndDomsocial;
            ++nPFIndLei;
            if (nPFIndNif > 8210059)
              break;
          }
        }
      }
      // Files are handed over after all values. Certification-of-agreement files go through
      // XBRL_PathCertificadoAcuerdo, ISInfoPaises files are added as type 9, and every other file
      // keeps its own _Tipo. Each path is the trimmed _Ruta combined with the trimmed _Fichero.
      foreach (DepositoCuentas_InstD depositoCuentasInstD in this._DepositoCuentas_InstD)
      {
        if (depositoCuentasInstD._Tipo == Convert.ToInt32(DepositoCuentas_InstD.tipoFichero.CertificacionAcuerdo))
          this.XBRL_PathCertificadoAcuerdo(Path.Combine(depositoCuentasInstD._Ruta.Trim(), depositoCuentasInstD._Fichero.Trim()));
        else if (depositoCuentasInstD._Tipo == Convert.ToInt32(DepositoCuentas_InstD.tipoFichero.ISInfoPaises))
          this.XBRL_AddFile(Path.Combine(depositoCuentasInstD._Ruta.Trim(), depositoCuentasInstD._Fichero.Trim()), 9);
        else
          this.XBRL_AddFile(Path.Combine(depositoCuentasInstD._Ruta.Trim(), depositoCuentasInstD._Fichero.Trim()), depositoCuentasInstD._Tipo);
      }
      // AdjuntarHuella is "NO" when _AcuerFirm is set and "SI" otherwise; it is the last setting
      // this method makes.
      this.datosXBRL.AdjuntarHuella = this._AcuerFirm ? "NO" : "SI";
    }
  }
}
