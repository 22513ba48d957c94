/*
 * Builds analytic-plan lookups and invoice VAT summaries for a partida. The plan tables are taken
 * from the rows held in _PartidasInventarioPlanes._Items. _DtPlanes lists the plans,
 * _DtNiveles1Plan lists the level-1 codes of one plan, and _DtNiveles2Plan lists the level-2 codes
 * of a plan, optionally narrowed to one level-1 code. The nested PartidasInventarioPlanes class
 * defines that grid over table Pi_secun, checking codes against the Plans and Secundar tables. The
 * two invoice methods query _partidasDA for VAT rows of an exercise and invoice and total them
 * into a dictionary.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.reports;
using brinoria.@global;
using brinoria.botones;
using brinoria.db;

namespace gardenix.amortiza.Negocio.Mantes
{
    public partial class Partidas : ewMante, IGridPlanesAnaliticos
    {
        /// <summary>
        /// Returns each plan code that has a non-blank level-1 code on at least one row. GroupBy on
        /// the code keeps one entry per code, in the order it first appears, with no sorting. For
        /// rows (01,A), (02,""), (01,B) the result is ["01"].
        /// </summary>
        public List<string> _Lista_Planes()
        {
            List<string> Lista_Planes = new List<string>();
            return _PartidasInventarioPlanes._Items.AsEnumerable<PartidasInventarioPlanes.PartidaInventarioPlan>().Where(nivelesplanes => !String.IsNullOrWhiteSpace(nivelesplanes._Plancont) && !String.IsNullOrWhiteSpace(nivelesplanes._Secundaria)).Select(nivelesplanes => nivelesplanes._Plancont).GroupBy(n => n).Select(n => n.Key).ToList();
        }

        #region IGridPlanesAnaliticos Members

        /// <summary>
        /// Each row of the result is a distinct code and name pair for rows with a non-blank plan,
        /// sorted by code. Because the name is part of the grouping key, one code stored with two
        /// different names gives two rows.
        /// </summary>
        public DataTable _DtPlanes()
        {
            System.Data.DataTable DtPlanes = new System.Data.DataTable();
            DtPlanes.Columns.Add("codigo", typeof(string));
            DtPlanes.Columns.Add("nombre", typeof(string));

            var planes = _PartidasInventarioPlanes._Items.AsEnumerable<PartidasInventarioPlanes.PartidaInventarioPlan>()
                                       .Where(nivelesplanes => !String.IsNullOrWhiteSpace(nivelesplanes._Plancont))
                                       .Select(nivelesplanes => new { codigo = nivelesplanes._Plancont, nombre = nivelesplanes._NombrePlan })
                                       .GroupBy(g => new { g.codigo, g.nombre })
                                       .Select(g => new { g.Key.codigo, g.Key.nombre })
                                       .OrderBy(c => c.codigo);


            foreach (var plan in planes)
            {
                DataRow DrPlan = DtPlanes.NewRow();
                DrPlan["codigo"] = plan.codigo;
                DrPlan["nombre"] = plan.nombre;
                DtPlanes.Rows.Add(DrPlan);
            }

            return DtPlanes;
        }

        /// <summary>
        /// Matching uses plain string equality, so tcPlan must be exactly the stored code, with the
        /// same padding and case. Rows of that plan with a blank level-1 code are not filtered out
        /// and give a row with a blank code.
        /// </summary>
        public DataTable _DtNiveles1Plan(string tcPlan)
        {
            System.Data.DataTable DtNiveles1Plan = new System.Data.DataTable();
            DtNiveles1Plan.Columns.Add("codigo", typeof(string));
            DtNiveles1Plan.Columns.Add("nombre", typeof(string));

            var niveles = _PartidasInventarioPlanes._Items.AsEnumerable<PartidasInventarioPlanes.PartidaInventarioPlan>()
                                                          .Where(nivelesplanes => nivelesplanes._Plancont == tcPlan)
                                                          .Select(nivelesplanes => new { codigo = nivelesplanes._Secundaria, nombre = nivelesplanes._Nombre })
                                                          .GroupBy(g => new { g.codigo, g.nombre })
                                                          .Select(g => new { g.Key.codigo, g.Key.nombre })
                                                          .OrderBy(c => c.codigo);


            foreach (var nivel in niveles)
            {
                DataRow DtNiveles1PlanRow = DtNiveles1Plan.NewRow();
                DtNiveles1PlanRow["codigo"] = nivel.codigo;
                DtNiveles1PlanRow["nombre"] = nivel.nombre;
                DtNiveles1Plan.Rows.Add(DtNiveles1PlanRow);
            }

            return DtNiveles1Plan;
        }
        /// <summary>
        /// A null, empty or whitespace tcCuentaNiv1 turns off the level-1 filter, so every level-2
        /// code of the plan is returned. For rows (01,A,X), (01,B,Y), an empty tcCuentaNiv1 gives X
        /// and Y, and "A" gives only X.
        /// </summary>
        public DataTable _DtNiveles2Plan(string tcPlan, string tcCuentaNiv1 = "")
        {
            System.Data.DataTable DtNiveles2Plan = new System.Data.DataTable();
            DtNiveles2Plan.Columns.Add("codigo", typeof(string));
            DtNiveles2Plan.Columns.Add("nombre", typeof(string));

            var niveles = _PartidasInventarioPlanes._Items.AsEnumerable<PartidasInventarioPlanes.PartidaInventarioPlan>()
                                                          .Where(nivelesplanes => nivelesplanes._Plancont == tcPlan && (String.IsNullOrWhiteSpace(tcCuentaNiv1) || nivelesplanes._Secundaria == tcCuentaNiv1))
                                                          .Select(nivelesplanes => new { codigo = nivelesplanes._Secnivel2, nombre = nivelesplanes._Nombre2 })
                                                          .GroupBy(g => new { g.codigo, g.nombre })
                                                          .Select(g => new { g.Key.codigo, g.Key.nombre })
                                                          .OrderBy(c => c.codigo);


            foreach (var nivel in niveles)
            {
                DataRow DtNiveles2PlanRow = DtNiveles2Plan.NewRow();
                DtNiveles2PlanRow["codigo"] = nivel.codigo;
                DtNiveles2PlanRow["nombre"] = nivel.nombre;
                DtNiveles2Plan.Rows.Add(DtNiveles2PlanRow);
            }

            return DtNiveles2Plan;
        }
        #endregion

        /// <summary>
        /// Uses this partida's current _Cuenta and _Referencia as the lookup key, so both must be
        /// loaded before the call.
        /// </summary>
        public DataTable _HistoricoRegularizacion()
        {
            return _partidasDA._ObtenerHistoricoRegularizacion(_Cuenta, _Referencia);
        }

        public partial class PartidasInventarioPlanes : ewManteTRel<PartidasInventarioPlanes.PartidaInventarioPlan, PartidasInventarioPlanes.Clave>
        {
            #region "Variables" 

            ewMascara _oMascaraTPC = new ewMascara(EW_GLOBAL._GetMascara((brinoria.@global.Diccionarios.KeyDiccionarioMascara)8));
            /// <summary>
            /// Read once when the instance is created, from the global variable wc_empresa.
            /// </summary>
            private readonly string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            #endregion

            #region "Constructores"
            /// <summary>
            /// Builds the column structure only and leaves the key values unset.
            /// </summary>
            public PartidasInventarioPlanes()
                : base()
            {
                this.CrearEstructura();
            }

            /// <summary>
            /// The key values are set after CrearEstructura so that the structure exists when they
            /// are assigned.
            /// </summary>
            public PartidasInventarioPlanes(string tcEmpresa, string tcCuenta, string tcReferencia)
                : base()
            {
                this.CrearEstructura();

                this._Claves._Empresa._Valor = tcEmpresa;
                this._Claves._Cuenta._Valor = tcCuenta;
                this._Claves._Referencia._Valor = tcReferencia;

            }
            #endregion

            #region "Métodos"
            /// <summary>
            /// Binds the grid to table Pi_secun in the Amortiza database, sorted by plan, then
            /// level 1, then level 2. Sage200 is true when the company's _ImputarPor is 0. It
            /// switches between labels and columns in "código" wording and columns in "nivel"
            /// wording.
            /// </summary>
            private void CrearEstructura()
            {
                this._DataBase = "Amortiza";
                this._Tabla = "Pi_secun";
                this._OrdenarPor = " plancont, secun, secnivel2 ";

                bool Sage200 = (EW_GLOBAL._Empresa._ImputarPor == 0);
                Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

                // The key columns are hidden and cannot be edited, but they are written with each
                // row, so every saved row carries the partida's company, account and reference.
                this._AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                this._AddCampoTRel("_Cuenta", "Cuenta", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                this._AddCampoTRel("_Referencia", "Referencia", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

                // The plan code is checked against Plans.Codigo in the Gestion database. When it
                // is found, Plans.Nombre is copied into _NombrePlan. Duplicates are allowed
                // because several rows can share one plan. Codes are padded with '0'.
                ewCampoTRel oCampoPlan = this._AddCampoTRel("_Plancont", "Plancont", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Plan");
                oCampoPlan._Validar_Dato_BaseDatos = "Gestion";
                oCampoPlan._Validar_Dato_Tabla = "Plans";
                oCampoPlan._Validar_Dato_Clave = "Codigo";
                oCampoPlan._Validar_Dato_Campos = "Nombre";
                oCampoPlan._Validar_Dato_CampoTRel_Asignar = "_NombrePlan";
                oCampoPlan._Error_Validar_Dato = "El plan analítico indicado no existe.";
                oCampoPlan._PermiteDuplicados = true;
                oCampoPlan._Validar_Asignar_Cargando = true;
                oCampoPlan._Browser = new btBrowPlanes();
                oCampoPlan._Mante = new btMantePlanes();
                oCampoPlan._Relleno = '0';

                // Display only: it is filled in by the plan check and is not written back to the
                // table.
                this._AddCampoTRel("_NombrePlan", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre");

                // Level-1 code, checked against Secundar. The browser offers only records with
                // nivel = 1. The found name goes into _Nombre.
                ewCampoTRel oCampoNivelSecundaria = this._AddCampoTRel("_Secundaria", "Secun", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "C.NA1");
                oCampoNivelSecundaria._Validar_Dato_BaseDatos = "Gestion";
                oCampoNivelSecundaria._Validar_Dato_Tabla = "Secundar";
                oCampoNivelSecundaria._Validar_Dato_Clave = "Codigo";
                oCampoNivelSecundaria._Validar_Dato_Campos = "Nombre";
                oCampoNivelSecundaria._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                oCampoNivelSecundaria._Error_Validar_Dato = (Sage200 ? "El código" : "El nivel") + " analítico indicado no existe.";
                oCampoNivelSecundaria._PermiteDuplicados = true;
                oCampoNivelSecundaria._Validar_Asignar_Cargando = true;
                oCampoNivelSecundaria._Browser = new btBrowSecundar() { _Condicion = " nivel = 1" };
                oCampoNivelSecundaria._Mante = new btManteSecundar();

                this._AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre");

                // Wl_DistSec turns on the percentage columns. A true Wl_Secunico hides every
                // level-2 column.
                bool lbMostrarPorcentaje = Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_DistSec"));
                bool lbValidarNivel2 = !Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_Secunico"));
                // _Porcentaje1 is shown only outside Sage200 mode, when percentages are on and
                // level 2 is in use. It is read-only and is not written back. Its mask allows 0 to
                // 999.99.
                this._AddCampoTRel("_Porcentaje1", "", (!Sage200 && lbMostrarPorcentaje && lbValidarNivel2) ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "%C.NA1", gridColumnsTypes.Número, new ewMascara("999.99"))
                    ._Mascara._Rango_Min = new decimal(0.00);

                // Same check as level 1, but the browser offers only records with nivel = 2, and
                // the found name goes into _Nombre2.
                ewCampoTRel oCampoNivel2 = this._AddCampoTRel("_Secnivel2", "Secnivel2", lbValidarNivel2 ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "C.NA2");
                oCampoNivel2._Validar_Dato_BaseDatos = "Gestion";
                oCampoNivel2._Validar_Dato_Tabla = "Secundar";
                oCampoNivel2._Validar_Dato_Clave = "Codigo";
                oCampoNivel2._Validar_Dato_Campos = "Nombre";
                oCampoNivel2._Validar_Dato_CampoTRel_Asignar = "_Nombre2";
                oCampoNivel2._Error_Validar_Dato = (Sage200 ? "El código" : "El nivel") + " analítico indicado no existe.";
                oCampoNivel2._PermiteDuplicados = true;
                oCampoNivel2._Validar_Asignar_Cargando = true;
                oCampoNivel2._Browser = new btBrowSecundar() { _Condicion = " nivel = 2" };
                oCampoNivel2._Mante = new btManteSecundar();

                this._AddCampoTRel("_Nombre2", "", lbValidarNivel2 ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre");

                // The analytic code and name columns are visible only in Sage200 mode. The code is
                // editable, but neither column is written back to the table. Its browser has no
                // level condition.
                this._AddCampoTRel("_CodAnalit", "", Sage200 ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.Si, "Código analítico")._Browser = new btBrowSecundar();
                this._AddCampoTRel("_NomAnalit", "", Sage200 ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre");
                // The stored percentage (column Porcen). Its label is "%Código analítico" in
                // Sage200 mode, "%C.NA2" when level 2 is in use, and "%C.NA1" otherwise.
                this._AddCampoTRel("_Porcentaje", "Porcen", lbMostrarPorcentaje ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, Sage200 ? "%Código analítico" : (lbValidarNivel2 ? "%C.NA2" : "%C.NA1"), gridColumnsTypes.Número, new ewMascara("999.99"))
                    ._Mascara._Rango_Min = new decimal(0.00);
            }
            #endregion
        }

        /// <summary>
        /// Returns null when any argument is null or blank. It returns an empty dictionary when no
        /// supported-VAT rows are found. Otherwise the dictionary holds the deductible and
        /// non-deductible totals, the prorrata percentage and the purchase entry reference.
        /// </summary>
        public Dictionary<string, object> _DatosAsientoCompraEjer(string tcEjercicio, string tcFactura, string tcProveedor)
        {
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();

            decimal lnBIDeduc = 0;
            decimal lnCUIvaDeduc = 0;
            decimal lnCRIvaDeduc = 0;

            decimal lnBINoDeduc = 0;
            decimal lnCUIvaNoDeduc = 0;
            decimal lnCRIvaNoDeduc = 0;

            decimal lnPorcenPrrta = 0;

            int lnAsiSopor = 0;
            string lcAsiCompra = "";


            Dictionary<string, object> ao_datosasiEjer = new Dictionary<string, object>();

            if (String.IsNullOrWhiteSpace(tcEjercicio) || String.IsNullOrWhiteSpace(tcFactura) || String.IsNullOrWhiteSpace(tcProveedor))
            {
                return null;
            }

            DataTable loDatosIVASopor_Ejer = _partidasDA._ObtenerDatosIVASopor(tcEjercicio, tcProveedor, tcFactura);

            if (loDatosIVASopor_Ejer != null && loDatosIVASopor_Ejer.Rows.Count > 0)
            {
                // The entry number of the first VAT row is used later to look up the purchase
                // entry lines.
                lnAsiSopor = Convert.ToInt32(loDatosIVASopor_Ejer.Rows[0]["numasi"]);
                foreach (DataRow dr in loDatosIVASopor_Ejer.Rows)
                {
                    // A row counts as non-deductible only when both proaplicar and pronodeduc are
                    // true. Every other row adds to the deductible totals.
                    if (Convert.ToBoolean(dr["proaplicar"]) && Convert.ToBoolean(dr["pronodeduc"]))
                    {
                        lnBINoDeduc += Convert.ToDecimal(dr["bimpo"]);
                        lnCUIvaNoDeduc += Convert.ToDecimal(dr["iva"]);
                        lnCRIvaNoDeduc += Convert.ToDecimal(dr["recargo"]);
                    }
                    else
                    {
                        lnBIDeduc += Convert.ToDecimal(dr["bimpo"]);
                        lnCUIvaDeduc += Convert.ToDecimal(dr["iva"]);
                        lnCRIvaDeduc += Convert.ToDecimal(dr["recargo"]);
                    }
                }

                // The prorrata is the deductible share of the total base, times 100. For a
                // deductible base of 800 and a non-deductible base of 200, it is 800*100/1000 =
                // 80. With no non-deductible base it stays 0.
                if (lnBINoDeduc != 0)
                {
                    lnPorcenPrrta = lnBIDeduc * 100 / (lnBIDeduc + lnBINoDeduc);
                }

                // Scans the entry lines in the order returned. The first line whose account starts
                // with a character found in EW_GLOBAL._CtasGastosEOS supplies "asi". If no line
                // matches, asicompra stays an empty string.
                DataTable loDatosAsientoCompra_Ejer = _partidasDA._ObtenerAsiCompra(tcEjercicio, lnAsiSopor);

                if (loDatosAsientoCompra_Ejer != null && loDatosAsientoCompra_Ejer.Rows.Count > 0)
                {
                    string lcCuenta = "";
                    foreach (DataRow dr in loDatosAsientoCompra_Ejer.Rows)
                    {
                        lcCuenta = Convert.ToString(dr["cuenta"]).Trim();
                        if (lcCuenta.Length > 0 && EW_GLOBAL._CtasGastosEOS.Contains(Convert.ToString(lcCuenta[0])))
                        {
                            lcAsiCompra = Convert.ToString(dr["asi"]).Trim();
                            break;
                        }
                    }

                }

                // The date and VAT type come only from the first VAT row. The amounts are sums
                // over all rows.
                ao_datosasiEjer.Add("ejercicio", tcEjercicio);
                ao_datosasiEjer.Add("factura", tcFactura);
                ao_datosasiEjer.Add("proveedor", tcProveedor);
                ao_datosasiEjer.Add("asicompra", lcAsiCompra);
                ao_datosasiEjer.Add("fecha", Convert.ToDateTime(loDatosIVASopor_Ejer.Rows[0]["fecha"]));
                ao_datosasiEjer.Add("tipoiva", Convert.ToString(loDatosIVASopor_Ejer.Rows[0]["tipo_iva"]));
                ao_datosasiEjer.Add("baseivadedu", Convert.ToDecimal(lnBIDeduc));
                ao_datosasiEjer.Add("cuotaivadedu", Convert.ToDecimal(lnCUIvaDeduc));
                ao_datosasiEjer.Add("recargoivadedu", Convert.ToDecimal(lnCRIvaDeduc));
                ao_datosasiEjer.Add("baseivanodedu", Convert.ToDecimal(lnBINoDeduc));
                ao_datosasiEjer.Add("cuotaivanodedu", Convert.ToDecimal(lnCUIvaNoDeduc));
                ao_datosasiEjer.Add("recargoivanodedu", Convert.ToDecimal(lnCRIvaNoDeduc));
                ao_datosasiEjer.Add("tpcprorrata", Convert.ToDecimal(lnPorcenPrrta));

            }

            return ao_datosasiEjer;

        }

        /// <summary>
        /// Returns null when any argument is null or blank after trimming. It returns an empty
        /// dictionary when no output-VAT rows are found. Otherwise the base, VAT and surcharge are
        /// summed over all rows, with no deductibility split.
        /// </summary>
        public Dictionary<string, object> _DatosAsientoVentaEjer(string tcEjercicio, string tcFactura, string tcCliente)
        {
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();

            decimal lnBI = 0;
            decimal lnCUIva = 0;
            decimal lnCRIva = 0;

            Dictionary<string, object> ao_datosasiEjer = new Dictionary<string, object>();

            // Only trailing spaces are removed, so an invoice made only of spaces fails the check
            // below. The trimmed value is used both in the query and in the result.
            tcFactura = tcFactura?.TrimEnd();

            if (String.IsNullOrWhiteSpace(tcEjercicio) || String.IsNullOrWhiteSpace(tcFactura) || String.IsNullOrWhiteSpace(tcCliente))
            {
                return null;
            }

            DataTable loDatosIVAReper_Ejer = _partidasDA._ObtenerDatosIVAReper(tcEjercicio, tcCliente, tcFactura);

            if (loDatosIVAReper_Ejer != null && loDatosIVAReper_Ejer.Rows.Count > 0)
            {
                foreach (DataRow dr in loDatosIVAReper_Ejer.Rows)
                {
                    lnBI += Convert.ToDecimal(dr["bimpo"]);
                    lnCUIva += Convert.ToDecimal(dr["iva"]);
                    lnCRIva += Convert.ToDecimal(dr["recargo"]);
                }

                // The asi, date and VAT type are taken from the first returned row only.
                ao_datosasiEjer.Add("ejercicio", tcEjercicio);
                ao_datosasiEjer.Add("factura", tcFactura);
                ao_datosasiEjer.Add("cliente", tcCliente);
                ao_datosasiEjer.Add("asiventa", Convert.ToString(loDatosIVAReper_Ejer.Rows[0]["asi"]));
                ao_datosasiEjer.Add("fecha", Convert.ToDateTime(loDatosIVAReper_Ejer.Rows[0]["fecha"]));
                ao_datosasiEjer.Add("tipoiva", Convert.ToString(loDatosIVAReper_Ejer.Rows[0]["tipo_iva"]));
                ao_datosasiEjer.Add("baseiva", Convert.ToDecimal(lnBI));
                ao_datosasiEjer.Add("cuotaiva", Convert.ToDecimal(lnCUIva));
                ao_datosasiEjer.Add("recargoiva", Convert.ToDecimal(lnCRIva));
            }

            return ao_datosasiEjer;

        }
    }
}
