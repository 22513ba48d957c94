/*
 * Produces the rows of a balance listing split into asset and liability sides, and picks the
 * report layout that prints them. _DataTable reads the selected account levels, the account range
 * and the date range from the options and filters, and clamps the dates to the management period.
 * It then groups balances at the deepest selected level and merges in the coarser selected levels.
 * Inventory situation rows are folded in, empty prefixes and situations are purged, and rows
 * without a code become bold totals. The DataTable fields are shared state that each step reads
 * and replaces in turn, so the order of calls matters.
 */
#pragma warning disable 162, 219, 414, 105

namespace brinoria.contabilidad
{
  using System;
  using System.Linq;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using System.Data;
  using System.Data.SqlClient;
  using System.Data.SqlTypes;
  using brinoria.objetos;
  using brinoria.txtbox;
  using brinoria.txtbox.UserControls;
  using brinoria.functions;
  using txtbox;
  using brinoria.@global;
  using brinoria.listados.Clases;
  using brinoria.listados;
  using Sage;

  public partial class BalanceSituacion : Listados
  {
    /// <summary>
    /// Reads company and global settings once per instance: digits per account level, account
    /// length, whether secondary data may be used, and the period bounds that serve as default
    /// dates.
    /// </summary>
    public BalanceSituacion()
    {
      // True only when the company's ImputarPor setting is 0.
      _lImputarpor = EW_GLOBAL._Empresa._ImputarPor == 0;
      this.sFechaIni = string.Empty;
      this.sFechaFin = string.Empty;
      this.cPerIni = string.Empty;
      this.cFechaApertura = string.Empty;
      this.cFechaCierre = string.Empty;
      this.numDigitosNivel1 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito1"));
      this.numDigitosNivel2 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito2"));
      this.numDigitosNivel3 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito3"));
      this.numDigitosNivel4 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito4"));
      // One less than the configured length of the account digits field; numDigitosCuenta on the
      // next line keeps the full length.
      this.numDigitosNivelVariable = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos)) - 1;
      this.numDigitosCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
      this.lisNivelesSeleccionados = new List<int>();
      // Secondary data is allowed only when wl_secundar is true and wn_TipoProd is above 0; a
      // missing wn_TipoProd counts as 0.
      this._lUsarSecundariasFlag = (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"))) && (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd", 0)) > 0);
      this.activopasivo = ActivoPasivo.ActivoPasivo;
      // -99 marks the working digit count as unset until _DataTable copies the selected level into
      // it.
      this.numDigitosDeTrabajo = -99;
      this._cWhere = string.Empty;
      // Falls back to today when the period variables are unset; the formatted strings below have
      // no such fallback.
      this._Desde = (DateTime) EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today);
      this._Hasta = (DateTime) EW_GLOBAL._GetVariable("wd_periodofin", DateTime.Today);
      this._Imprimir_CambiarFecha = true;
      this._Imprimir_CambiarNumPagina = true;
      this.cPerIni = string.Format("{0:dd/MM/yyyy}", EW_GLOBAL._GetVariable("wd_periodoini"));
      this.cFechaApertura = string.Format("{0:dd/MM/yyyy}", EW_GLOBAL._GetVariable("wd_periodoini"));
      this.cFechaCierre = string.Format("{0:dd/MM/yyyy}", EW_GLOBAL._GetVariable("wd_periodofin"));
      this.VerImportes0 = true;
    }

    /// <summary>
    /// The vertical flag is read from the options each time this property is read.
    /// </summary>
    public override string _ReportFile 
    {
      get 
		{
        
		// Seleccionamos el fichero de salida en función de la opción ImprimirEnVertical.
        this.imprimirVertical = this._Opcion_Logico("lImprimirenvertical", false);

        string nameReport = string.Empty;  
        // Runs before _incluirSecundarias and _tipoAgrupacion are read below.
        this.OpcionesListado();
        
        if (_incluirSecundarias)
        {
          // Any grouping value not listed here leaves the name empty.
          switch (_tipoAgrupacion)
          {
            case TipoAgrupacion.Grupo_analitico:
            case TipoAgrupacion.Tipo_de_coste:
            case TipoAgrupacion.Seccion:
            case TipoAgrupacion.Proyecto:
              nameReport = "balancesituacionOCC.report";
              break;
            case TipoAgrupacion.Codigo_analitico:
              nameReport = "balancesituacionOCC_CA.report";
              break;
          }
        }
        else
        {
          nameReport = this.imprimirVertical ? "balancesituacion_vertical.report" : "balancesituacion.report";
        }

        return nameReport;
      }
    }//ReportFile

    /// <summary>
    /// Work tables are recreated first, so a second run starts from empty data. The returned table
    /// has only its base columns when the date range lies wholly outside the period, or when
    /// curInventar or curNivel ends up null.
    /// </summary>
    public override DataTable _DataTable()
    {
      this.curInventar = new DataTable();
      this.curSituaCom = new DataTable();
      this.curSituaVen = new DataTable();
      this.curExist = new DataTable();
      this.curSecund = new DataTable();

      this.curSituNivel = new DataTable();
      this.curSituNivelAux = new DataTable();
      this.curCierre89 = new DataTable();
      this.curCtasitua89 = new DataTable();
      
      this.OpcionesListado();      

      // Checklist indices are zero-based, so each one is stored plus one as a level. The last
      // index listed becomes nivelSeleccionado, the level grouped first; "0,2" gives levels 1 and
      // 3 with nivelSeleccionado 3.
      if (this._Opciones.ContainsKey("ewchklistListaselecc"))
      {
        // Indices arrive either as a comma-separated string or as a List<int>; both branches fill
        // the list the same way.
        if (this._Opciones["ewchklistListaseleccindices"].GetType() == typeof(string))
        {
          List<string> indices = Convert.ToString(this._Opciones["ewchklistListaseleccindices"]).Split(',').ToList();
          this.lisNivelesSeleccionados.Clear(); //añadido para dos ctrl R
          foreach (string indice in indices)
          {
            this.lisNivelesSeleccionados.Add((Convert.ToInt32(indice) + 1));
            this.nivelSeleccionado = (Convert.ToInt32(indice) + 1);
          }
        }
        else
        {
          this.lisNivelesSeleccionados.Clear(); //añadido para dos ctrl R
          foreach (int indice in (List<int>)this._Opciones["ewchklistListaseleccindices"])
          {
            this.lisNivelesSeleccionados.Add((Convert.ToInt32(indice) + 1));
            this.nivelSeleccionado = (Convert.ToInt32(indice) + 1);
          }
        }
      }
      else
      {
        // Without the checklist option, the levels default to 3 plus the full account length, and
        // grouping starts at the full length.
        this.lisNivelesSeleccionados.Add(3);
        this.lisNivelesSeleccionados.Add(this.numDigitosCuenta);
        this.nivelSeleccionado = this.numDigitosCuenta;
      }

      // Subtotals by group are produced only when more than one level is selected.
      this.bSubtotalesporgrupo = lisNivelesSeleccionados.Count > 1;

      this.numDigitosDeTrabajo = this.nivelSeleccionado;

      DataTable ldtResul = new DataTable();
      ldtResul.Columns.Add(new DataColumn("codigo", typeof(string)));
      ldtResul.Columns.Add(new DataColumn("nombre", typeof(string)));
      ldtResul.Columns.Add(new DataColumn("acpas", typeof(string)));
      ldtResul.Columns.Add(new DataColumn("orden", typeof(Int32)));
      ldtResul.Columns.Add(new DataColumn("debe", typeof(Decimal)));
      ldtResul.Columns.Add(new DataColumn("haber", typeof(Decimal)));
      ldtResul.Columns.Add(new DataColumn("ctasitua", typeof(string)));
      ldtResul.Columns.Add(new DataColumn("ctadoble", typeof(string)));
      ldtResul.Columns.Add(new DataColumn("saldo", typeof(decimal)));

      this.curNivel3 = new DataTable();
      this.curNivel3.Columns.Add(new DataColumn("codigo", typeof(string)));
      this.curNivel3.Columns.Add(new DataColumn("nombre", typeof(string)));
      this.curNivel3.Columns.Add(new DataColumn("acpas", typeof(string)));
      this.curNivel3.Columns.Add(new DataColumn("orden", typeof(Int32)));
      this.curNivel3.Columns.Add(new DataColumn("debe", typeof(Decimal)));
      this.curNivel3.Columns.Add(new DataColumn("haber", typeof(Decimal)));
      this.curNivel3.Columns.Add(new DataColumn("ctasitua", typeof(string)));
      this.curNivel3.Columns.Add(new DataColumn("ctadoble", typeof(string)));
      this.curNivel3.Columns.Add(new DataColumn("saldo", typeof(decimal)));

      this.curNivel = new DataTable();
      this.curNivel = this.curNivel3.Clone();

      string minCodigo = "";
      string maxCodigo = "";
      // Starts from the lowest and highest account codes in CUENTAS, then narrows them by the
      // filters below.
      FUNCTIONS._MaxMin("CODIGO", "CUENTAS", ref minCodigo, ref maxCodigo, "GESTION", "", "");

      object objValue;
      this._Filtros.TryGetValue("CuentaUnico", out objValue);
      // A single-account filter overrides both ends; otherwise each end changes only when its own
      // filter exists.
      if (objValue != null)
      {
        minCodigo = Convert.ToString(objValue);
        maxCodigo = Convert.ToString(objValue);
      }
      else
      {
        this._Filtros.TryGetValue("CuentaDesde", out objValue);
        if (objValue != null)
        {
          minCodigo = Convert.ToString(objValue);
        }

        objValue = null;
        this._Filtros.TryGetValue("CuentaHasta", out objValue);
        if (objValue != null)
        {
          maxCodigo = Convert.ToString(objValue);
        }
      } // Fin if else 

      // Calculem quines dates cal buscar depen de les dates del Ctrl+R i de la data dels períodes de gestió.
      string _FechaDesdePeriodo = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).ToString(EW_GLOBAL._CustomFormatDate);
      string _FechaHastaPeriodo = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).ToString(EW_GLOBAL._CustomFormatDate);
      // A single date sets both ends. Otherwise missing ends are filled with the period bounds and
      // stored in the filters.
      if (this._Filtros.ContainsKey("FechaUnico"))
      {
        this.sFechaIni = this._Filtros["FechaUnico"].ToString();
        this.sFechaFin = this._Filtros["FechaUnico"].ToString();
      }
      else
      {
        if (!this._Filtros.ContainsKey("FechaDesde")) { this._Filtros.Add("FechaDesde", _FechaDesdePeriodo); }
        this.sFechaIni = this._Filtros["FechaDesde"].ToString();

        if (!this._Filtros.ContainsKey("FechaHasta")) { this._Filtros.Add("FechaHasta", _FechaHastaPeriodo); }
        this.sFechaFin = this._Filtros["FechaHasta"].ToString();
      }

      bool lbSinRegistros = false;
      // When both dates fall before the period start, or both after its end, nothing is searched:
      // the dates reset to the period and the table is returned with no rows. A range wholly
      // inside the previous year sets lbSinRegistros.
      if (((Convert.ToDateTime(this.sFechaIni).CompareTo(Convert.ToDateTime(_FechaDesdePeriodo)) < 0
      && Convert.ToDateTime(this.sFechaFin).CompareTo(Convert.ToDateTime(_FechaDesdePeriodo)) < 0)
      || (Convert.ToDateTime(this.sFechaIni).CompareTo(Convert.ToDateTime(_FechaHastaPeriodo)) > 0
      && Convert.ToDateTime(this.sFechaFin).CompareTo(Convert.ToDateTime(_FechaHastaPeriodo)) > 0)))
      {
        lbSinRegistros = true;
        this.sFechaIni = _FechaDesdePeriodo;
        this.sFechaFin = _FechaHastaPeriodo;
      }
      else
      {
        // A range that overlaps the period is clamped to it; with a period starting 01/01, a range
        // starting 15/11 of the year before starts at 01/01 instead.
        if (Convert.ToDateTime(this.sFechaIni).CompareTo(Convert.ToDateTime(_FechaDesdePeriodo)) < 0)
        {
          this.sFechaIni = _FechaDesdePeriodo;
        }
        if (Convert.ToDateTime(this.sFechaFin).CompareTo(Convert.ToDateTime(_FechaHastaPeriodo)) > 0)
        {
          this.sFechaFin = _FechaHastaPeriodo;
        }
      }

      // Writes the clamped dates back into the filters; with FechaUnico these keys may be absent
      // and nothing is written.
      if (this._Filtros.ContainsKey("FechaDesde"))
      {
        this._Filtros["FechaDesde"] = this.sFechaIni;
      }
      if (this._Filtros.ContainsKey("FechaHasta"))
      {
        this._Filtros["FechaHasta"] = this.sFechaFin;
      }
      // Fin if else

      if (!lbSinRegistros)
      {
        BuildFilterExpression(_incluirSecundarias);

        // PASO 1: Agrupar en el primer nivel de cuenta seleccionado
        this.Buscar_nivel(minCodigo, maxCodigo, this.nivelSeleccionado, numDigitosDeTrabajo);

        //añadidoD agrupacion varios niveles
        if (curSituNivel != null && curSituNivel.Rows.Count > 0)
        {
          // Local copies keep the range and digit count for the extra-level searches, while the
          // loop bound still uses the field.
          string xcMin = minCodigo;
          string xcMax = maxCodigo;
          int numDigitosDeTrabajo = this.numDigitosDeTrabajo;

          curSituNivelAux = curSituNivel.Clone();
          // curSituNivelAux holds the deepest level's rows so the coarser levels can be merged
          // into it.
          curSituNivelAux = curSituNivel.Copy();

          if (bSubtotalesporgrupo)
          {
            // PASO 2: Agrupar en los demás niveles (superiores) seleccionados en la lista de cheks
            //obtenemos del checklisbox y si esta seleccionado lo integramos.
            for (int nivelIterator = 1; nivelIterator < this.numDigitosDeTrabajo; nivelIterator++)
            {
              if (nivelIterator >= 1 && nivelIterator <= this.numDigitosCuenta && this.lisNivelesSeleccionados.Contains(this.nivelSeleccionado - nivelIterator))
              {
                numDigitosDeTrabajo = this._GetNumDigitosDeTrabajo(this.nivelSeleccionado - nivelIterator);

                this.Buscar_nivel(xcMin, xcMax, this.nivelSeleccionado - nivelIterator, numDigitosDeTrabajo);

                // Re-sorting by code after each merge places a prefix such as "43" before its
                // longer codes such as "430".
                this.curSituNivelAux.Merge(this.curSituNivel);
                this.curSituNivelAux.DefaultView.Sort = "codigo ASC";
                this.curSituNivelAux = this.curSituNivelAux.DefaultView.ToTable();
              }
            }
          } // if(bSubtotalesporgrupo)

          this.curSituNivel = this.curSituNivelAux.Copy();
          this.curSituNivel.Columns.Add(new DataColumn("negrita", typeof(bool)));
        }

        if (bAlbaranescompraspe)
        {
          Buscar_AlbaCom();
        }
        if (bAlbaranesventaspen)
        {
          Buscar_AlbaVen();
        }

        Presentarexistencies();

        if (bAjusteprovisionalg)
        {
          Calcular_Ajustes89();
        }

        Agrupar_nivell_altres();
        Buscar_inventar(this.nivelSeleccionado, this.numDigitosDeTrabajo);
        // Replaces ldtResul with the merged level and inventory rows; when that step has no data,
        // the empty table built above is kept.
        ldtResul = Tratamiento_inventar(ldtResul);

        int liContador;
        if (ldtResul != null && ldtResul.Rows.Count > 0)
        {
          if (this._incluirSecundarias)
          {
            int nivelSeleccionTrabajo = this.numDigitosDeTrabajo;

            // Blank codes are excluded; DefaultIfEmpty leaves a single empty string when none
            // remain.
            var csep = ldtResul.AsEnumerable()
              .Cast<DataRow>()
              .Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("codigo")))
              .Select(r => r.Field<string>("codigo").TrimEnd())
              .DefaultIfEmpty("");
            List<string> lstCuentasSearch = csep.Distinct().ToList();

            // Secondary rows are searched at the working digit count, then filtered by analytic
            // code, and grouped only when some remain.
            this.curSecund = this._ConstruirQuerySecun(lstCuentasSearch, false, nivelSeleccionTrabajo);

            this.FiltrarPorCodigoAnalitico(ref this.curSecund);

            if (this.curSecund != null && this.curSecund.Rows.Count > 0)
            {
              this._TratamientoAgrupar(ref this.curSecund);
            }
          } // if(_incluirSecundarias)

          // total and bold are added only now, so they exist solely in the final table.
          ldtResul.Columns.Add(new DataColumn("total", typeof(Decimal)));
          ldtResul.Columns.Add(new DataColumn("bold", typeof(bool)));

          decimal numActivo = 0, numPasivo = 0, numDiferencia = 0;
          DataRow curFinalTemp = ldtResul.NewRow();
          DataRow curRow = ldtResul.NewRow();

          liContador = 0;
          // Rows with an empty codigo are the situation summary rows. Their saldo goes to
          // numActivo when acpas is "A" and to numPasivo otherwise, so 1500 and 1200 give a
          // numDiferencia of 300. breakCounter stays 0, so each row is visited once.
          while (liContador < ldtResul.Rows.Count)
          {
            int breakCounter = 0;
            curRow = ldtResul.Rows[liContador];

            // curFinalTemp is a detached scratch row, so copying values into it leaves the table
            // row untouched.
            curFinalTemp.ItemArray = curRow.ItemArray.Clone() as object[];

            if (curFinalTemp["codigo"].ToString() == "")
            {
              if (Convert.ToString(curFinalTemp["acpas"]) == "A")
              {
                numActivo = numActivo + Convert.ToDecimal(curFinalTemp["saldo"]);
              }
              else
              {
                numPasivo = numPasivo + Convert.ToDecimal(curFinalTemp["saldo"]);
              }
              numDiferencia = numActivo - numPasivo;
            }

            if (breakCounter == 0) liContador = liContador + 1;
          }

          // Moves each summary row's saldo into total and marks the row bold; account rows get a
          // total of 0 and keep their saldo.
          for (int i = 0; i < ldtResul.Rows.Count; i++)
          {
            ldtResul.Rows[i]["total"] = 0;
            if (ldtResul.Rows[i]["codigo"].ToString() == "")
            {
              ldtResul.Rows[i]["total"] = ldtResul.Rows[i]["saldo"];

              ldtResul.Rows[i]["saldo"] = 0;
              ldtResul.Rows[i]["bold"] = true;
            }
          }

          // numDiferencia was summed over both sides before any rows are removed, so a one-sided
          // listing still receives the full difference.
          switch (activopasivo)
          {
            case ActivoPasivo.Activo:
              Borrar_registrosmostrar("P", ldtResul);
              Agrupar_activopasivo(ldtResul, numDiferencia);
              break;
            case ActivoPasivo.Pasivo:
              Borrar_registrosmostrar("A", ldtResul);
              Agrupar_activopasivo(ldtResul, numDiferencia);
              break;
            case ActivoPasivo.ActivoPasivo:
              Agrupar_activopasivo(ldtResul, numDiferencia);
              break;
          }

          // Secondary rows are injected last, after the asset and liability grouping.
          if (_incluirSecundarias)
          {
            if (ldtResul != null && ldtResul.Rows.Count > 0)
            {
              this.InyectarRegistrosSecun(ref ldtResul, this.curSecund);
            }
          }
        } // if(ldtResul!=null && ldtResul.Rows.Count>0)

        //se valoran despues del agrupar y tratamientos
        FUNCTIONS.VaciarSiCero(ldtResul, new string[] { "debe", "haber", "total" });

      }

      return ldtResul;
    }

    /// <summary>
    /// The table passed by ref is replaced by a copy narrowed to the analytic-code filter.
    /// </summary>
    private void FiltrarPorCodigoAnalitico(ref System.Data.DataTable ldtSecun)
    {
      string cWhereDynamic = this._Filtro_String(
          this._Filtros,
          Listados._Tipo_Filtro_String.CodigoAnalitico,
          "",
          "codigoanalitico",
          Listados._Operador_Condicional.And,
          false
      );

      // The "1=1 " prefix keeps the row filter valid when the dynamic condition is empty.
      string xcFinalGlobalWhere = "1=1 " + cWhereDynamic;
      DataView dvw = ldtSecun.DefaultView;
      dvw.RowFilter = xcFinalGlobalWhere;
      ldtSecun = dvw.ToTable();
    }

    /// <summary>
    /// Returns curNivel with the inventory rows folded in; when either table is null, the given
    /// table is returned unchanged.
    /// </summary>
    private DataTable Tratamiento_inventar(DataTable ldtResul)
    {
      if (this.curInventar != null && this.curNivel != null)
      {
        foreach (DataRow liRow in curInventar.Rows)
        {
          // Level rows that share an inventory row's ctadoble and start with its nivel prefix move
          // to that row's situation, order and side, and their saldo is negated. A saldo of 250
          // becomes -250, while rows already in that situation are left alone.
          if (!string.IsNullOrWhiteSpace(Convert.ToString(liRow["ctadoble"])))
          {
            foreach (DataRow liRowValid in curNivel.Select("ctadoble = '" + liRow["ctadoble"]?.ToString() + "' and codigo like '" + liRow["nivel"].ToString() + "%'"))
            {
              if (liRowValid["ctasitua"].ToString() != liRow["ctasitua"].ToString())
              {
                liRowValid["ctasitua"] = liRow["ctasitua"];
                liRowValid["acpas"] = liRow["acpas"];
                liRowValid["orden"] = liRow["orden"];
                liRowValid["saldo"] = Convert.ToDecimal(liRowValid["saldo"]) * -1;
              }
            }
          }
        }

        // Collapses inventory rows to one per ctasitua, summing saldo and taking the maximum of
        // the other fields. These rows carry no codigo value, so after the merge their codigo
        // reads as empty and they become the summary rows counted later.
        curInventar = curInventar.AsEnumerable().GroupBy(a => new { ctasitua = a.Field<string>("ctasitua") }).Select(grp => new
        {
          ctasitua = grp.Key.ctasitua,
          nombre = grp.Max(d => d.Field<string>("nombre")),
          acpas = grp.Max(d => d.Field<string>("acpas")),
          orden = grp.Max(d => d.Field<int>("orden")),
          saldo = grp.Sum(d => d.Field<decimal>("saldo")),
          ctadoble = grp.Max(d => d.Field<string>("ctadoble"))
        }).Select(selection => selection).__CopyToDataTable();

        // Purging before the merge means only level rows are examined for empty prefixes.
        this.PurgarNiveles();

        this.curNivel.Merge(this.curInventar);
        // Sorting by situation, then order, then code keeps each situation's rows together.
        this.curNivel.DefaultView.Sort = "ctasitua, orden, codigo ASC";
        this.curNivel = this.curNivel.DefaultView.ToTable();

        this.PurgarSituacion();
        ldtResul = curNivel;
      }
      return ldtResul;
    }

    /// <summary>
    /// Deletes every row of an inventory situation when none of that situation's rows has a
    /// non-zero saldo. The backward loop means a deletion cannot shift rows that are still to be
    /// checked.
    /// </summary>
    private void PurgarSituacion()
    {//Por si queda algun repetido residual en inventariales
      foreach (DataRow lrInv in this.curInventar.Rows)
      {
        if (!this.curNivel.AsEnumerable().Cast<DataRow>().Where(r => r.Field<decimal>("saldo") != 0).ToList().Where(x => x.Field<string>("ctasitua") == lrInv["ctasitua"].ToString()).Any())
          for (int i = this.curNivel.Rows.Count - 1; i >= 0; i--)
          {
            if (this.curNivel.Rows[i]["ctasitua"].ToString() == lrInv["ctasitua"].ToString())
              this.curNivel.Rows[i].Delete();
          }
      }
    }

    /// <summary>
    /// Drops first-level accounts whose rows and sub-accounts all have zero saldo, together with
    /// those sub-accounts. The first selected level is compared with the trimmed code length: with
    /// a first level of 3, "430" is purged when no row beginning with "430" has a non-zero saldo.
    /// </summary>
    private void PurgarNiveles()
    {
      List<string> aPurge = new List<string>();
      string lcCuenta = string.Empty;
      int lnLongitud = 0;

      foreach (DataRow row in this.curNivel.Rows)
      {
        lcCuenta = row["codigo"].ToString().TrimEnd();
        lnLongitud = lcCuenta.Length;

        if (this.lisNivelesSeleccionados[0] == lnLongitud)
        {
          if (!this.curNivel.AsEnumerable().Cast<DataRow>().Where(r => r.Field<decimal>("saldo") != 0).ToList().Where(x => x.Field<string>("codigo").Length >= lnLongitud).Where(x => x.Field<string>("codigo").Substring(0, lnLongitud) == lcCuenta).Any())
          {
            for (int i = this.curNivel.Rows.Count - 1; i >= 0; i--)
            {
              // The code row matches its own prefix, so each prefix passing the check above is
              // listed once.
              if (this.curNivel.Rows[i]["codigo"].ToString().Substring(0, lnLongitud) == lcCuenta && !aPurge.Contains(lcCuenta))
                aPurge.Add(lcCuenta);
            }
          }
        }
      }

      // Deletion runs in a second pass so the foreach over curNivel.Rows is not disturbed by
      // removals.
      foreach (string rem in aPurge)
      {
        for (int i = this.curNivel.Rows.Count - 1; i >= 0; i--)
        {
          if (this.curNivel.Rows[i]["codigo"].ToString().Substring(0, this.lisNivelesSeleccionados[0]) == rem)
            this.curNivel.Rows[i].Delete();
        }
      }
    }

    /// <summary>
    /// Levels 1 to 4 use the configured wn_digito counts. Any other level is returned unchanged,
    /// because the account-length branch yields that same number; a level of 7 gives 7.
    /// </summary>
    protected int _GetNumDigitosDeTrabajo(int nivelSeleccionado)
    {
      int numDigitosDeTrabajo = -1;
      switch (nivelSeleccionado)
      {
        case 1:
          numDigitosDeTrabajo = this.numDigitosNivel1;
          break;
        case 2:
          numDigitosDeTrabajo = this.numDigitosNivel2;
          break;
        case 3:
          numDigitosDeTrabajo = this.numDigitosNivel3;
          break;
        case 4:
          numDigitosDeTrabajo = this.numDigitosNivel4;
          break;
        default:
          if (nivelSeleccionado == this.numDigitosCuenta)
          {
            numDigitosDeTrabajo = this.numDigitosCuenta;
          }
          else
          {
            numDigitosDeTrabajo = nivelSeleccionado;
          }
          break;
      }

      return numDigitosDeTrabajo;
    }

    /// <summary>
    /// Codigo_analitico selects the OCC_CA layout when secondary rows are included.
    /// </summary>
    private BalanceSituacion.TipoAgrupacion _tipoAgrupacion = BalanceSituacion.TipoAgrupacion.Codigo_analitico;

    private brinoria.objetos.ewlabel loLabelAgrupado;

    private brinoria.txtbox.UserControls.txtFiltroAgrupacionAnalitica loComboAgrupado;

    private readonly bool _lImputarpor;

    private bool bExistencias;

    private bool bSubtotalesporgrupo;

    /// <summary>
    /// Start of the searched range, clamped by _DataTable to the management period.
    /// </summary>
    private string sFechaIni;

    private string sFechaFin;

    /// <summary>
    /// Period start formatted as dd/MM/yyyy in the constructor.
    /// </summary>
    private readonly string cPerIni;

    private readonly string cFechaApertura;

    private readonly string cFechaCierre;

    private System.Data.DataTable curSituaCom;

    private System.Data.DataTable curSituaVen;

    /// <summary>
    /// Level rows from Buscar_nivel; after the extra levels are merged, it holds the combined table
    /// with the negrita column.
    /// </summary>
    private System.Data.DataTable curSituNivel;

    private System.Data.DataTable curSituNivelAux;

    /// <summary>
    /// Template schema for the level tables; curNivel starts as an empty clone of it.
    /// </summary>
    private System.Data.DataTable curNivel3;

    private System.Data.DataTable curInventar;

    /// <summary>
    /// Main working table of level rows plus grouped inventory rows, returned as the result.
    /// </summary>
    private System.Data.DataTable curNivel;

    private System.Data.DataTable curCierre89;

    private System.Data.DataTable curExist;

    private System.Data.DataTable curCtasitua89;

    private System.Data.DataTable curSecund;

    /// <summary>
    /// Digits of a level-1 account, read from wn_digito1; the next three fields hold levels 2 to 4.
    /// </summary>
    protected System.Int32 numDigitosNivel1;

    protected System.Int32 numDigitosNivel2;

    protected System.Int32 numDigitosNivel3;

    protected System.Int32 numDigitosNivel4;

    protected System.Int32 numDigitosNivelVariable;

    protected System.Int32 numDigitosCuenta;

    /// <summary>
    /// Level grouped first: the last checklist entry, or the full account length by default.
    /// </summary>
    protected System.Int32 nivelSeleccionado;

    /// <summary>
    /// One-based selected levels; PurgarNiveles compares the first entry with code lengths.
    /// </summary>
    protected System.Collections.Generic.List<System.Int32> lisNivelesSeleccionados;

    protected bool _lUsarSecundariasFlag;

    protected bool _incluirSecundarias;

    protected bool lbTotalizaPlan;

    /// <summary>
    /// Side kept in the listing; both sides by default.
    /// </summary>
    protected BalanceSituacion.ActivoPasivo activopasivo;

    protected int numDigitosDeTrabajo;

    private string _cWhere;

    /// <summary>
    /// Set from the lImprimirenvertical option each time _ReportFile is read.
    /// </summary>
    private bool imprimirVertical;

    /// <summary>
    /// Period start as a date, or today when the variable is missing.
    /// </summary>
    private DateTime _Desde;

    private DateTime _Hasta;
  } //class 
} //namespace
