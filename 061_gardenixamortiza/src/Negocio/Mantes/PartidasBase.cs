using brinoria.ewbase;

using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.@db;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using gardenix.amortiza.DataAccess.Interfaz;

namespace gardenix.amortiza.Negocio.Mantes
{
	public partial class Partidas : ewMante, IGridPlanesAnaliticos
    {
        #region [Miembros IGridPlanesAnaliticos]

        /// <summary>
        /// Rebuilds the secondary entries of one journal line for tcPlanContable from this
        /// partida's stored secondary rows, then has the line spread its amount over them.
        /// tcPlanContableOld names the plan whose entries are removed first.
        /// </summary>
        private void CargarSecundariasLineaAsiento(brinoria.contabilidad.AsientosLinea toLineaAsiento, string tcPlanContable, string tcPlanContableOld)
        {

            //Elimina todas las secundarias y vira a crearla de nuevo
            DeleteAsientosSecundarias(toLineaAsiento, tcPlanContableOld, true);

            // Loading is skipped when wl_secman is on while wl_repasi and wl_distsec are both off.
            // Any other combination of these three flags leaves llEvitaCarga false.
            bool llEvitaCarga = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman")) && !System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi")) && !System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));

            // The method returns early unless secondaries are enabled globally, the line is
            // flagged _Secundaria, the line has a non-blank _Asi, a target plan is given and
            // llEvitaCarga is false.
            if (!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) || !toLineaAsiento._Secundaria || string.IsNullOrWhiteSpace(toLineaAsiento._Asi) ||
                string.IsNullOrWhiteSpace(tcPlanContable) || llEvitaCarga)
            {
                return;
            }

            // Reads every stored secondary row for the current _Cuenta and _Referencia. Only the
            // rows whose plancont equals tcPlanContable are used below.
            DataTable ldtSecundarias = this._SecundariasPartidaLinea();

            //recorrido de registros
            BindingList<IAsientosDatosSecundarias> laDatosSecundarias = new BindingList<IAsientosDatosSecundarias>();
            foreach (DataRow ldrSecundaria in ldtSecundarias.AsEnumerable()
                                                .Where(sec => sec.Field<string>("plancont") == tcPlanContable)
                                                .ToList())
            {
                // Each matching row becomes one AsientosDatosSecundarias tied to this line, so the
                // new list follows the row order of the table.
                brinoria.contabilidad.AsientosDatosSecundarias loSecundaria = new brinoria.contabilidad.AsientosDatosSecundarias(toLineaAsiento, ldrSecundaria);
                laDatosSecundarias.Add(loSecundaria);
            }

            // When no row matches, the line is left with no secondaries for this plan and no
            // redistribution is done.
            if (laDatosSecundarias.Count > 0)
            {
                // If the line already has an entry for this plan, the existing list is kept and
                // the newly built list is not added. The redistribution below still runs on
                // whatever list is stored under the key.
                if (!toLineaAsiento._DatosNivelesAnaliticos.ContainsKey(tcPlanContable))
                {
                    toLineaAsiento._DatosNivelesAnaliticos.Add(tcPlanContable, laDatosSecundarias);
                }

                toLineaAsiento._RepartirImporteSecundarias(tcPlanContable, false);
            }
            laDatosSecundarias = null;
        }

        /// <summary>
        /// Wraps the data-access query with the partida's current _Cuenta and _Referencia, so both
        /// must be set before CargarSecundariasLineaAsiento calls it.
        /// </summary>
        internal DataTable _SecundariasPartidaLinea()
        {
            return this._partidasDA._SecundariasPartidaLinea(_Cuenta, _Referencia);
        }
        #endregion

        /// <summary>
        /// Returns true only when all three accounts are non-blank: loss on fixed assets,
        /// amortization expense and accumulated amortization. _New fills these three from PLANAMOR.
        /// </summary>
        private bool ObtenerCuentasAmortizacion()
        {
            if (string.IsNullOrWhiteSpace(_CuentaPerdidaInmovilizado) ||
                string.IsNullOrWhiteSpace(_CuentaDotacionAmortizacion) ||
                string.IsNullOrWhiteSpace(_CuentaAmortizacionAcumulada))
            {
                return false;
            }
            return true;
        }

        #region [ Tablas del Plan de Amortización ]

        /// <summary>
        /// Deletes every journal entry in _AsientosSeleccionados and then empties the list, so
        /// running it again does nothing. A null list is left untouched.
        /// </summary>
        private void EliminarAsientosSeleccionados()
        {
            if (_AsientosSeleccionados != null)
            {
                foreach (brinoria.contabilidad.Asientos asi in _AsientosSeleccionados)
                {
                    asi._Delete();
                }
                _AsientosSeleccionados.Clear();
            }
        }

        /// <summary>
        /// When _ClaveIdBien is blank, nothing is sent to the data layer and the method reports
        /// success. Otherwise the result comes from the configuration update in _partidasDA.
        /// </summary>
        public override bool _Resta_Numero()
        {
            if (string.IsNullOrWhiteSpace(_ClaveIdBien))
            {
                return true;
            }
            return _partidasDA._Resta_Numero_UpdateCfgAddon(_ClaveIdBien);
        }

        /// <summary>
        /// Delegates to the data layer the question of whether entry tcAsi is a grouped entry for
        /// month tnMes.
        /// </summary>
        protected internal bool PerteneceAsientoAgrupado(string tcAsi, int tnMes)
		{
            return _partidasDA._PerteneceAsientoAgrupado(tcAsi, tnMes);
		}

        //Se encarga de convertir la partida de dada de baja a activa, borrando el asiento de baja
        //Lo que hace es poner la fecha de baja a null y el asiento de baja a vacío.
        //Tambien se encarga de borrar las cuotas de amortización desde la fecha de baja (borrar o actualizar asientos)
        protected internal void DeshacerBaja()
        {
            // Nothing is undone unless the partida has both an account and a reference and
            // currently has a write-off date.
            if (!string.IsNullOrEmpty(_Cuenta) && !string.IsNullOrEmpty(_Referencia))
            {
                if (this._Fecha_Baja_Amortizacion != null)
                {
                    // The write-off entry is deleted first. Its number is still kept in
                    // _Asi_Baja_Amortización, and the comparison below relies on that value until
                    // the field is cleared near the end.
                    brinoria.contabilidad.Asientos oBaja = new brinoria.contabilidad.Asientos(this._Asi_Baja_Amortización);
                    oBaja._Delete();

                    int lnMes, lnMesDividir;
                    // Turns the calendar month of the write-off into a position within the
                    // amortization year, shifted by _nDesplazamientoInicial. With a shift of 3, a
                    // December write-off gives 12 - 3 = 9, and a March write-off gives remainder
                    // 0, which becomes 12. Math.DivRem's remainder takes the sign of the dividend.
                    Math.DivRem(this._Fecha_Baja_Amortizacion.Value.Month - this._nDesplazamientoInicial, 12, out lnMes);
                    lnMesDividir = (lnMes == 0) ? 12 :  lnMes;

                    //contabilidad
                    string lc_Asi = "";
                    if (this._PlanAmortizacionContable != null)
                    {
                        // Accounting pass. Only periods whose year is the write-off year or later
                        // are touched, and earlier periods keep their posted months and entries.
                        for (int i = 0; i < this._PlanAmortizacionContable.Count; i++)
                        {
                            if (Convert.ToInt32(this._PlanAmortizacionContable[i]._Periodo) >= this._Fecha_Baja_Amortizacion.Value.Year)
                            {
                                for (int k = 1; k <= 12; k++)
                                {
                                    // Only months marked as posted are processed. A month in the
                                    // write-off year after the write-off month, and every month of
                                    // a later year, gets its posted flag cleared.
                                    if (this.GetPropertiesBool(i, k, Clases.TablaAmortizacion.Contable))
                                    {
                                        if (Convert.ToInt32(this._PlanAmortizacionContable[i]._Periodo) == this._Fecha_Baja_Amortizacion.Value.Year
                                            && k > lnMesDividir)
                                        {
                                            this.SetPropertiesBool(i, k, false, Clases.TablaAmortizacion.Contable);
                                        }

                                        if (Convert.ToInt32(this._PlanAmortizacionContable[i]._Periodo) > this._Fecha_Baja_Amortizacion.Value.Year)
                                        {
                                            this.SetPropertiesBool(i, k, false, Clases.TablaAmortizacion.Contable);
                                        }

                                        // The entry number of the month is read after its flag may
                                        // have been cleared, so a month that was posted in a later
                                        // year still reaches the deletion below.
                                        lc_Asi = this.GetPropertiesString(i, k, Clases.TablaAmortizacion.Contable);
                                        if (!string.IsNullOrEmpty(lc_Asi.ToString().Trim()))
                                        {
                                            // An entry is deleted when it is not the write-off
                                            // entry and the partida is not amortized monthly, or
                                            // whenever it is the write-off month of the write-off
                                            // year. With monthly amortization, only the write-off
                                            // month's entry goes.
                                            if ((this._Asi_Baja_Amortización != lc_Asi
                                                && !this._Amortizable_Mensualmente && !string.IsNullOrEmpty(lc_Asi))
                                                || (k == lnMesDividir && Convert.ToInt32(this._PlanAmortizacionContable[i]._Periodo) == this._Fecha_Baja_Amortizacion.Value.Year))
                                            {
                                                // For any type except annual, the month's entry
                                                // number and flag are cleared before the delete.
                                                // Annual plans keep the month values and clear slot
                                                // 0 after the month loop.
                                                if (this._Tipo_Amortizacion != (int)Clases.TipoAmortizacion.Anual)
                                                {
                                                    //Si solo hay un asiento se borra. Con se desmarca encima todos los booleanos de contabilidad.
                                                    this.SetPropertiesString(i, k, "", Clases.TablaAmortizacion.Contable);
                                                    this.SetPropertiesBool(i, k, false, Clases.TablaAmortizacion.Contable);
                                                }

                                                //Borrar asientos
                                                brinoria.contabilidad.Asientos oAsiento = new brinoria.contabilidad.Asientos(lc_Asi);
                                                // The debit total is read before _Delete, because it
                                                // is the amount handed back through CuotaDesmortizar
                                                // when this is the write-off month.
                                                decimal lnTotalDebe = oAsiento._TotalDebe;
                                                oAsiento._Delete();

                                                if (k == lnMesDividir && Convert.ToInt32(this._PlanAmortizacionContable[i]._Periodo) == this._Fecha_Baja_Amortizacion.Value.Year)
                                                {
                                                    this.CuotaDesmortizar(lnTotalDebe, Clases.TablaAmortizacion.Contable);
                                                }
                                            }
                                        }
                                        else if (this._Tipo_Amortizacion == (int)Clases.TipoAmortizacion.Anual)
                                        {
                                            if (Convert.ToInt32(this._PlanAmortizacionContable[i]._Periodo) == this._Fecha_Baja_Amortizacion.Value.Year
                                                && k <= lnMesDividir && this._Fecha_Baja_Amortizacion >= this._ld_periodoini && this._Fecha_Baja_Amortizacion <= this._ld_periodofin)
                                            {
                                                decimal dif = 0;
                                                decimal nuevacuota = 0;
                                                var aDays = DateTime.DaysInMonth(Convert.ToInt32(this._PlanAmortizacionContable[i]._Periodo), k);
                                                if (lnMesDividir == k)
                                                {
                                                    // The write-off month is prorated by days. A
                                                    // write-off on 15 April against 30 days gives 0.5,
                                                    // so a monthly amount of 100 reverses 50 after
                                                    // rounding. A write-off on the last day of the month
                                                    // uses the full amount.
                                                    dif = this._Fecha_Baja_Amortizacion.Value.Day == aDays ? 1 : this._Fecha_Baja_Amortizacion.Value.Day / (decimal)aDays;
                                                    nuevacuota = _oMascaraImporte.Redondeo(this.GetPropertiesDecimal(i, k, Clases.TablaAmortizacion.Contable) * dif);
                                                    this.CuotaDesmortizar(nuevacuota, Clases.TablaAmortizacion.Contable);
                                                }
                                                else
                                                {
                                                    // Months before the write-off month reverse their
                                                    // whole monthly amount.
                                                    this.CuotaDesmortizar(this.GetPropertiesDecimal(i, k, Clases.TablaAmortizacion.Contable), Clases.TablaAmortizacion.Contable);
                                                }

                                            }
                                        }
                                    }


                                }
                                // For annual amortization the single yearly entry is stored in
                                // slot 0. It is deleted and slot 0 is cleared for every period
                                // from the write-off year on.
                                if (this._Tipo_Amortizacion == (int)Clases.TipoAmortizacion.Anual)
                                {
                                    lc_Asi = this.GetPropertiesString(i, 0, Clases.TablaAmortizacion.Contable);
                                    if (!string.IsNullOrEmpty(lc_Asi.ToString().Trim()))
                                    {
                                        brinoria.contabilidad.Asientos loGuardaAsi = new brinoria.contabilidad.Asientos(lc_Asi);
                                        loGuardaAsi._Delete();
                                    }
                                    this.SetPropertiesString(i, 0, "", Clases.TablaAmortizacion.Contable);
                                    this.SetPropertiesBool(i, 0, false, Clases.TablaAmortizacion.Contable);
                                }
                            }
                        }
                    }

                    //fiscal
                    if (this._PlanAmortizacionFiscal != null)
                    {
                        // Fiscal pass. It uses the same month position and clears the same posted
                        // flags as the accounting pass, but it deletes no journal entries and only
                        // reverses amounts.
                        for (int i = 0; i < this._PlanAmortizacionFiscal.Count; i++)
                        {
                            if (Convert.ToInt32(this._PlanAmortizacionFiscal[i]._Periodo) >= this._Fecha_Baja_Amortizacion.Value.Year)
                            {
                                for (int k = 1; k <= 12; k++)
                                {
                                    if (this.GetPropertiesBool(i, k, Clases.TablaAmortizacion.Fiscal))
                                    {
                                        if (Convert.ToInt32(this._PlanAmortizacionFiscal[i]._Periodo) == this._Fecha_Baja_Amortizacion.Value.Year
                                             && k > lnMesDividir)
                                        {
                                            this.SetPropertiesBool(i, k, false, Clases.TablaAmortizacion.Fiscal);
                                        }

                                        if (Convert.ToInt32(this._PlanAmortizacionFiscal[i]._Periodo) > this._Fecha_Baja_Amortizacion.Value.Year)
                                        {
                                            this.SetPropertiesBool(i, k, false, Clases.TablaAmortizacion.Fiscal);
                                        }

                                        // Inside the period range, the write-off month of the
                                        // write-off year is prorated for every amortization type,
                                        // with the same day ratio used in the accounting pass.
                                        if (Convert.ToInt32(this._PlanAmortizacionFiscal[i]._Periodo) == this._Fecha_Baja_Amortizacion.Value.Year
                                                    && k == lnMesDividir && this._Fecha_Baja_Amortizacion >= this._ld_periodoini && this._Fecha_Baja_Amortizacion <= this._ld_periodofin)
                                        {
                                            decimal dif = 0;
                                            decimal nuevacuota = 0;
                                            var aDays = DateTime.DaysInMonth(Convert.ToInt32(this._PlanAmortizacionFiscal[i]._Periodo), k);
                                            dif = this._Fecha_Baja_Amortizacion.Value.Day == aDays ? 1 : this._Fecha_Baja_Amortizacion.Value.Day / (decimal)aDays;
                                            nuevacuota = _oMascaraImporte.Redondeo(this.GetPropertiesDecimal(i, k, Clases.TablaAmortizacion.Fiscal) * dif);
                                            this.CuotaDesmortizar(nuevacuota, Clases.TablaAmortizacion.Fiscal);
                                        }
                                        else if (this._Tipo_Amortizacion == (int)Clases.TipoAmortizacion.Anual)
                                        {
                                            // This branch only runs when the condition above
                                            // fails. Because that condition already takes
                                            // k == lnMesDividir inside the period range, the
                                            // lnMesDividir == k branch below can never be reached
                                            // from here.
                                            if (Convert.ToInt32(this._PlanAmortizacionFiscal[i]._Periodo) == this._Fecha_Baja_Amortizacion.Value.Year
                                                && k <= lnMesDividir && this._Fecha_Baja_Amortizacion >= this._ld_periodoini && this._Fecha_Baja_Amortizacion <= this._ld_periodofin)
                                            {
                                                // Reached only for months before the write-off
                                                // month, which reverse their full monthly fiscal
                                                // amount.
                                                decimal dif = 0;
                                                decimal nuevacuota = 0;
                                                var aDays = DateTime.DaysInMonth(Convert.ToInt32(this._PlanAmortizacionFiscal[i]._Periodo), k);
                                                if (lnMesDividir == k)
                                                {
                                                    dif = this._Fecha_Baja_Amortizacion.Value.Day == aDays ? 1 : this._Fecha_Baja_Amortizacion.Value.Day / (decimal)aDays;
                                                    nuevacuota = _oMascaraImporte.Redondeo(this.GetPropertiesDecimal(i, k, Clases.TablaAmortizacion.Fiscal) * dif);
                                                    this.CuotaDesmortizar(nuevacuota, Clases.TablaAmortizacion.Fiscal);
                                                }
                                                else
                                                {
                                                    this.CuotaDesmortizar(this.GetPropertiesDecimal(i, k, Clases.TablaAmortizacion.Fiscal), Clases.TablaAmortizacion.Fiscal);
                                                }

                                            }
                                        }
                                    }
                                }
                                // Annual fiscal plans clear slot 0 for each affected period. No
                                // Asientos object is created or deleted here.
                                if (this._Tipo_Amortizacion == (int)Clases.TipoAmortizacion.Anual)
                                {
                                    this.SetPropertiesString(i, 0, "", Clases.TablaAmortizacion.Fiscal);
                                    this.SetPropertiesBool(i, 0, false, Clases.TablaAmortizacion.Fiscal);
                                }

                            }


                        }
                    }

                    // The write-off fields are cleared before _Save, so the saved record shows the
                    // partida as active again, together with the changed plan tables.
                    this._Asi_Baja_Amortización = string.Empty;
                    this._Fecha_Baja_Amortizacion = null;

                    this._Save();
                }
            }
        }

        /// <summary>
        /// Replaces the stored fiscal plan: all rows for _Cuenta/_Referencia are deleted, then each
        /// item in memory is inserted. A null list leaves the stored rows alone, while an empty
        /// list leaves none stored.
        /// </summary>
        private void GuardarPlanAmortizacionFiscal()
        {
            if (this._PlanAmortizacionFiscal != null)
            {
                this._partidasDA._BorrarPlanAmortizacionFiscal(_Cuenta, _Referencia);

                foreach (var planAmortizacionFiscal in this._PlanAmortizacionFiscal)
                {
                    planAmortizacionFiscal._Insert();
                }
            }
        }

        /// <summary>
        /// Same delete-then-insert replacement as the fiscal save, applied to the accounting plan.
        /// </summary>
        private void GuardarPlanAmortizacionContable()
        {
            if (this._PlanAmortizacionContable != null)
            {
                this._partidasDA._BorrarPlanAmortizacionContable(_Cuenta, _Referencia);

                foreach (var planAmortizacionContable in this._PlanAmortizacionContable)
                {
                    planAmortizacionContable._Insert();
                }
            }
        }
        #endregion

        #region [ Generación de empresas y partidas ]

        /// <summary>
        /// Sets the defaults of a new partida before base._New runs: linear method, annual type,
        /// and today's date for the record and for both amortization dates.
        /// </summary>
        public override void _New(string tcCodigo = "")
        {
            this._Metodo_Amortizacion = (int)gardenix.amortiza.Negocio.Clases.MetodoAmortizacion.Lineal;
            this._Tipo_Amortizacion = (int)gardenix.amortiza.Negocio.Clases.TipoAmortizacion.Anual;
            this._Fecha = DateTime.Today;
            this._Fecha_Inicio_Amortizacion = DateTime.Today;
            this._Fecha_Final_Amortizacion = DateTime.Today;
            
            // The percentages and the three accounts are read from PLANAMOR in the AMORTIZA
            // database for the current _Empresa and _Cuenta. _Cuenta must therefore be set before
            // _New is called, or the lookup is keyed by whatever value it holds.
            this._Porcentaje_Contable =Convert.ToDecimal( _partidasDA.SQLValor("PLANAMOR", "empresa = " + _partidasDA.SQLString(_Empresa) + " AND cuenta", this._Cuenta, "porcont", "AMORTIZA"));
            this._Porcentaje_Fiscal = Convert.ToDecimal(_partidasDA.SQLValor("PLANAMOR", "empresa = " + _partidasDA.SQLString(_Empresa) + " AND cuenta", this._Cuenta, "porfisc", "AMORTIZA"));

            this._CuentaPerdidaInmovilizado = Convert.ToString(_partidasDA.SQLValor("PLANAMOR", "empresa = " + _partidasDA.SQLString(_Empresa) + " AND cuenta", this._Cuenta, "perdida", "AMORTIZA"));
            this._CuentaDotacionAmortizacion = Convert.ToString(_partidasDA.SQLValor("PLANAMOR", "empresa = " + _partidasDA.SQLString(_Empresa) + " AND cuenta", this._Cuenta, "gastos", "AMORTIZA"));
            this._CuentaAmortizacionAcumulada = Convert.ToString(_partidasDA.SQLValor("PLANAMOR", "empresa = " + _partidasDA.SQLString(_Empresa) + " AND cuenta", this._Cuenta, "acumulada", "AMORTIZA"));
            
            base._New(tcCodigo);
        }

        /// <summary>
        /// Starts from the value returned for the account, increments it and pads it to 10 digits.
        /// It repeats until no partida exists with that account and reference. From "0000000041",
        /// if 42 is taken, it tries 42 and then returns "0000000043".
        /// </summary>
        public string  _Obtener_Numero_Referencia()
        {
            bool lbBucle = true;
            DataTable ldtPartida = new DataTable();
            string lcSiguienteCodigoReferencia = _partidasDA._Obtener_Numero_Referencia(_Cuenta);            

            while (lbBucle == true)
            {
                lcSiguienteCodigoReferencia = this.NextCode(lcSiguienteCodigoReferencia);
                lcSiguienteCodigoReferencia = lcSiguienteCodigoReferencia.PadLeft(10,'0');
                ldtPartida = _partidasDA._Existe_Partida(_Cuenta, lcSiguienteCodigoReferencia);
                lbBucle = (ldtPartida != null && ldtPartida.Rows.Count > 0) ? true : false;
            }

            return lcSiguienteCodigoReferencia;
        }

        /// <summary>
        /// Adds one to a string of decimal digits, carrying from the right: "0199" becomes "0200".
        /// The length never grows, so "999" becomes "000".
        /// </summary>
        private string NextCode(string value)
        {
            char[] lc_Alpha = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            char[] ld_valores = value.ToCharArray();

            //Recorrido caracter a caracter del valor pasado, empieza por la última posición.
            for (Int32 i = ld_valores.Length - 1; i >= 0; i--)
            {
                // A character that is not a digit gives index -1. It is replaced with '0' and the
                // loop stops, as for any digit below 9.
                int ln_Posicion = Array.IndexOf(lc_Alpha, ld_valores[i]);

                //Si el caracter es igual a la última posición del array de valores, se le asigna la posición 0 (9 por 0). Y el bucle continúa.
                //Si no el valor del caracter pasado pasa a ser el caracter con el indice del array +1. Ej: 1 por 2.
                if (ln_Posicion == (lc_Alpha.Length - 1))
                {
                    ld_valores[i] = lc_Alpha[0];

                }
                else { ld_valores[i] = lc_Alpha[ln_Posicion + 1]; break; }

            }

            return new string(ld_valores);
        }

        public string _Obtener_ClaveIdBien()
        {
            // Sets lbCfgAddon before building the identifier.
            lbCfgAddon = true;
            string lcPrefijo = string.Empty;
            string lcValor = string.Empty;
            string lcClabeId = string.Empty;

            DataTable ldtCongifAddon = this._partidasDA._ObtenerCfgAddon();

            if (ldtCongifAddon != null && ldtCongifAddon.Rows.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(ldtCongifAddon.Rows[0]["prefijo"].ToString()))
                {
                    lcPrefijo = ldtCongifAddon.Rows[0]["prefijo"].ToString();
                }
                if (!string.IsNullOrWhiteSpace(ldtCongifAddon.Rows[0]["contador"].ToString()))
                {
                    lcValor = this.NextCode(Convert.ToString(ldtCongifAddon.Rows[0]["contador"]));
                }

                // A prefix shorter than three characters is padded with '0' on the right, and the
                // counter is incremented and padded to seven. Prefix "AB" with counter "41" gives
                // "AB00000042".
                lcPrefijo = lcPrefijo.Trim().PadRight(3, '0');
                lcValor = lcValor.PadLeft(7, '0');
                lcClabeId = lcPrefijo + lcValor;
            }
            else
            {
                // With no configuration row, the identifier is NextCode("0") = "1", padded to
                // "0000000001".
                lcValor = this.NextCode("0");

                if (!string.IsNullOrEmpty(lcValor))
                {
                    lcClabeId = lcValor.PadLeft(10, '0');
                }
            }
            // If the candidate is already used, a free number is looked for within the same
            // three-character prefix.
            if (this._Existe_ClaveIdBien(lcClabeId.ToString()))
            {
                lcClabeId = Convert.ToString(this._Recalcular_ClaveIdBien(lcClabeId));
            }

            return lcClabeId;
        }

        /// <summary>
        /// Finds a free identifier that keeps the first three characters of tcValor. If no partidas
        /// are returned, or none with a numeric seven-character suffix, tcValor is returned
        /// unchanged.
        /// </summary>
        private string _Recalcular_ClaveIdBien(string tcValor)
        {
            string lcValorFiltrado = tcValor.Substring(0, 3) + "%";
            System.Collections.Generic.List<string> valorClave = new System.Collections.Generic.List<string>();
            DataTable ldtClaveIdBien = _partidasDA.ObtenerPartidasPorClaveId(lcValorFiltrado);

            if (ldtClaveIdBien != null && ldtClaveIdBien.Rows.Count > 0)
            {
                // Keeps the claveidbie values whose first three characters match tcValor's prefix,
                // ignoring case and trimming, and takes the seven characters after the prefix.
                // Values shorter than ten characters after trimming would make Substring throw.
                valorClave = ldtClaveIdBien.AsEnumerable()
                                    .Where(g => g.Field<string>("claveidbie").Trim().ToUpper().Substring(0, 3) == tcValor.Trim().ToUpper().Substring(0, 3))
                                        .Select(r => r.Field<string>("claveidbie").Trim().Substring(3, 7))
                                            .ToList();

                // The suffixes are copied so that removing non-numeric ones from valorClave does
                // not change the list being enumerated. Because duplicates are copied too, each
                // copy removes one occurrence.
                System.Collections.Generic.List<string> objLista = new System.Collections.Generic.List<string>();
                valorClave.ForEach(c => objLista.Add(c));

                foreach (string Enteros in objLista)
                {
                    if (!ExtensionesFUNCTIONS.__IsNumber(Enteros))
                    {
                        this.EliminarElemento(Enteros, ref valorClave);
                    }

                }
                if (valorClave.Count > 0)
                {
                    // All suffixes are seven digits long, so the string sort matches numeric order
                    // before they are parsed to integers.
                    valorClave.Sort();
                    System.Collections.Generic.List<int> ListaEnteros = new System.Collections.Generic.List<int>();
                    valorClave.ForEach(c => ListaEnteros.Add(int.Parse(c)));
                    string lcRegistros = "";
                    // Suffixes 1, 2, 3 are consecutive, so the last one is incremented to
                    // "0000004". Suffixes 1, 2, 4 have a gap, so 2 is returned and incremented to
                    // "0000003", which fills the gap.
                    if (IsConsecutive(ListaEnteros))
                    {
                        lcRegistros = Convert.ToString(valorClave.Last());
                    }
                    else
                    {
                        lcRegistros = ObtenerPrimerRegistroLibre(ListaEnteros);
                    }


                    tcValor = tcValor.Substring(0, 3) + Convert.ToString(this.NextCode(Convert.ToString(lcRegistros))).PadLeft(7, '0');
                }


            }
            return tcValor;
        }
        /// <summary>
        /// True when each element equals the first plus its index: 5, 6, 7 is true, and 5, 7 is
        /// false. First() throws on an empty sequence, and the only caller passes a non-empty list.
        /// </summary>
        public static bool IsConsecutive( IEnumerable<int> listaEnteros)
        {
            var ls_primerposiicion = listaEnteros.First();
            return !listaEnteros.Where((x, i) => x != (i + ls_primerposiicion)).Any();
        }
        /// <summary>
        /// Returns the value just before the first gap, or the last value when there is none. For
        /// 3, 4, 6 it returns "4", and the caller's increment then gives 5.
        /// </summary>
        public static string ObtenerPrimerRegistroLibre(IEnumerable<int> listaEnteros)
        {
            bool lbPrimerValor = true;
            int lsRegistro = listaEnteros.First();
            foreach (int lsValor in listaEnteros)
            {
                if (!lbPrimerValor)
                {
                    if (lsValor != (lsRegistro + 1))
                    {
                        return Convert.ToString(lsRegistro);
                    }
                }

                lbPrimerValor = false;
                lsRegistro = lsValor;
            }
            return Convert.ToString(listaEnteros.Last());


        }
        /// <summary>
        /// List.Remove drops only the first matching element.
        /// </summary>
        private void EliminarElemento(string Elemen, ref System.Collections.Generic.List<string> valorClave)
        {
            valorClave.Remove(Elemen);
        }
        /// <summary>
        /// Returns true when any partida returned by ObtenerPartidasPorClaveId has a claveidbie
        /// equal to tcValor, ignoring case and surrounding spaces. It returns false when the table
        /// is null or has no rows.
        /// </summary>
        public bool _Existe_ClaveIdBien(string tcValor)
        {
            string lcClaveIdBien = string.Empty;
            DataTable ldtClaveIdBien = _partidasDA.ObtenerPartidasPorClaveId(lcClaveIdBien);

            if (ldtClaveIdBien != null && ldtClaveIdBien.Rows.Count > 0)
            {
                System.Collections.Generic.List<string> valorClave = new System.Collections.Generic.List<string>();
               
                valorClave = ldtClaveIdBien.AsEnumerable()
                                .Where(g => g.Field<string>("claveidbie").Trim().ToUpper() == tcValor.Trim().ToUpper())
                                    .Select(r => r.Field<string>("claveidbie")).ToList();

                
                if (valorClave.Count > 0) { return true; }
            }

            return false;

        }
        #endregion

        #region [Métodos auxiliares]
        /// <summary>
        /// A period can be edited only while nothing in it is posted. For annual type that means
        /// the annual flag is off, and for any other type all twelve monthly flags must be off.
        /// tnPeriodo is an index into the chosen plan list.
        /// </summary>
        private bool SePuedeModificar(int tnPeriodo, Clases.TablaAmortizacion tablaAmortizacion, Clases.TipoAmortizacion tipoAmortizacion)
        {
            if (tablaAmortizacion == Clases.TablaAmortizacion.Fiscal)
            {
                if (tipoAmortizacion == Clases.TipoAmortizacion.Anual)
                {
                    return !this._PlanAmortizacionFiscal[tnPeriodo]._AsentadoAnual;
                }
                else
                {
                    return !(this._PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes01 ||
                             this._PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes02 ||
                             this._PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes03 ||
                             this._PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes04 ||
                             this._PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes05 ||
                             this._PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes06 ||
                             this._PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes07 ||
                             this._PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes08 ||
                             this._PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes09 ||
                             this._PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes10 ||
                             this._PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes11 ||
                             this._PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes12);
                }
            }
            else
            {
                if (tipoAmortizacion == Clases.TipoAmortizacion.Anual)
                {
                    return !this._PlanAmortizacionContable[tnPeriodo]._AsentadoAnual;
                }
                else
                {
                    return !(this._PlanAmortizacionContable[tnPeriodo]._AsentadoMes01 ||
                             this._PlanAmortizacionContable[tnPeriodo]._AsentadoMes02 ||
                             this._PlanAmortizacionContable[tnPeriodo]._AsentadoMes03 ||
                             this._PlanAmortizacionContable[tnPeriodo]._AsentadoMes04 ||
                             this._PlanAmortizacionContable[tnPeriodo]._AsentadoMes05 ||
                             this._PlanAmortizacionContable[tnPeriodo]._AsentadoMes06 ||
                             this._PlanAmortizacionContable[tnPeriodo]._AsentadoMes07 ||
                             this._PlanAmortizacionContable[tnPeriodo]._AsentadoMes08 ||
                             this._PlanAmortizacionContable[tnPeriodo]._AsentadoMes09 ||
                             this._PlanAmortizacionContable[tnPeriodo]._AsentadoMes10 ||
                             this._PlanAmortizacionContable[tnPeriodo]._AsentadoMes11 ||
                             this._PlanAmortizacionContable[tnPeriodo]._AsentadoMes12);
                }
            }
        }

		/// <summary>
		/// Sends an edit of a period's annual amount to the fiscal or the accounting handler. It
		/// returns false when the edit is rejected.
		/// </summary>
		protected internal bool ModificarTabla(int tnPeriodo, decimal tnCuotaAnual, Clases.TablaAmortizacion tablaAmortizacion)
		{
            if (tablaAmortizacion == Clases.TablaAmortizacion.Fiscal)
            {
                return this.ModificarTablaFiscal(tnPeriodo, tnCuotaAnual);
            }
            else
            {
                return this.ModificarTablaContable(tnPeriodo, tnCuotaAnual);
            }
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool ModificarTablaContable(int tnPeriodo, decimal tnCuotaAnual)
        {
            // An empty accounting plan is not checked and reports success.
            if (this._PlanAmortizacionContable.Count > 0)
            {
                // The error message is cleared first, because both checks below decide by whether
                // it is blank.
                base._Error_Message = string.Empty;

                if (!this.SePuedeModificar(tnPeriodo, Clases.TablaAmortizacion.Contable, (Clases.TipoAmortizacion)this._Tipo_Amortizacion))
                {
                    base._Error_Message = "No se permite modificar el importe de un periodo amortizado. Revise la tabla contable.";
                }

                // Setting the last period to zero is refused only when every earlier period is
                // fully posted. With three periods, where periods 0 and 1 are posted, a zero for
                // period 2 is rejected.
                if (string.IsNullOrWhiteSpace(base._Error_Message) && tnCuotaAnual == 0.0M && tnPeriodo == this._PlanAmortizacionContable.Count - 1)
                {
                    bool lbAsentado;
                    if (this._Tipo_Amortizacion == (int)Clases.TipoAmortizacion.Anual)
                    {
                        lbAsentado = this._PlanAmortizacionContable.Take(this._PlanAmortizacionContable.Count - 1).All(p => p._AsentadoAnual);
                    }
                    else
                    {
                        lbAsentado = this._PlanAmortizacionContable.Take(this._PlanAmortizacionContable.Count - 1).All(p => p._AsentadoMes01 && p._AsentadoMes02 && p._AsentadoMes03 && p._AsentadoMes04 && p._AsentadoMes05 && p._AsentadoMes06 && p._AsentadoMes07 && p._AsentadoMes08 && p._AsentadoMes09 && p._AsentadoMes10 && p._AsentadoMes11 && p._AsentadoMes12);
                    }

                    if (lbAsentado)
                    {
                        base._Error_Message = "No se permite dejar el periodo sin importe. Revise la tabla contable.";
                    }
                }

                if (!string.IsNullOrWhiteSpace(base._Error_Message))
                {
                    // On rejection, _ImporteAnual is rebuilt from the twelve monthly amounts,
                    // which puts back the value that matches the months, and false is returned.
                    this._PlanAmortizacionContable[tnPeriodo]._ImporteAnual = (this._PlanAmortizacionContable[tnPeriodo]._ImporteMes01 +
                                                                           this._PlanAmortizacionContable[tnPeriodo]._ImporteMes02 +
                                                                           this._PlanAmortizacionContable[tnPeriodo]._ImporteMes03 +
                                                                           this._PlanAmortizacionContable[tnPeriodo]._ImporteMes04 +
                                                                           this._PlanAmortizacionContable[tnPeriodo]._ImporteMes05 +
                                                                           this._PlanAmortizacionContable[tnPeriodo]._ImporteMes06 +
                                                                           this._PlanAmortizacionContable[tnPeriodo]._ImporteMes07 +
                                                                           this._PlanAmortizacionContable[tnPeriodo]._ImporteMes08 +
                                                                           this._PlanAmortizacionContable[tnPeriodo]._ImporteMes09 +
                                                                           this._PlanAmortizacionContable[tnPeriodo]._ImporteMes10 +
                                                                           this._PlanAmortizacionContable[tnPeriodo]._ImporteMes11 +
                                                                           this._PlanAmortizacionContable[tnPeriodo]._ImporteMes12);
                    return false;
                }

                // Position decides how the new amount is spread. Index 0 counts as the first
                // period even when the plan has only one period, so a single-period plan never
                // reaches RepartirPeriodoFinal.
                if (tnPeriodo == 0)
                {
                    //Primer periodo
                    this.RepartirPeriodoInicial(tnPeriodo, tnCuotaAnual, Clases.TablaAmortizacion.Contable);
                }
                else if (tnPeriodo == this._PlanAmortizacionContable.Count - 1)
                {
                    //Último periodo
                    this.RepartirPeriodoFinal(tnPeriodo, tnCuotaAnual, Clases.TablaAmortizacion.Contable);
                }
                else
                {
                    //Periodo intermedio
                    RepartirPeriodoIntermedio(tnPeriodo, tnCuotaAnual, Clases.TablaAmortizacion.Contable);
                }
            }
            // Returns true for an accepted edit and also when the accounting plan is empty.
            return true;
        }
        #endregion
	}
}
