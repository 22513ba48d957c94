/*
 * Loads, validates, saves and deletes inventory items ("partidas") of table PARTINVE in database
 * AMORTIZA, on top of the generic ewMante maintenance base. Every constructor reads session
 * variables and company settings, configures the browser and key through Establecer_Clave and then
 * calls _Load. _Load reads the record, keeps the analytic-plan child in step with the current key,
 * snapshots amount, start date and both percentages, and loads the accounting and fiscal
 * amortization plans. _Save compares against that snapshot after the base save: when a key value
 * changed it regenerates the plans through the method selected by _Metodo_Amortizacion, otherwise
 * it validates and writes the plans as edited. The importer helpers reuse the same snapshot, so
 * _Load or ImportadorDatos must run before _Save or ImporteAmortizado.
 */
using gardenix.amortiza.DataAccess.Clases;
using gardenix.amortiza.DataAccess.Interfaz;
using gardenix.amortiza.Negocio.Clases;
using gardenix.amortiza.Negocio.Interficies;
using gardenix.amortiza.Visual.Forms;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.amortiza.Negocio.Mantes
{
    /// <summary>
    /// 
    /// CLASE: Partidas
    /// 
    /// DESCRIPCION: Mantenimiento de Partidas
    /// 
    /// </summary>
    public partial class Partidas : ewMante, IGridPlanesAnaliticos
    {
        #region Constructores

        public Partidas(string tcCodigo, IPartidasDA partidasDA) : base(false, partidasDA)
        {
            // Company and year come from the session globals and are trimmed, because they are
            // later inserted into SQL conditions and compared against key values.
            this._lcEmpresa = global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            this._lcAny = global::brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
            this._nDesplazamientoInicial = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoInicial;
            this._lDesplazamientoInverso = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoInverso;
            // wl_secundar is converted to a boolean and decides whether this item works with
            // analytic plans at all.
            this.trabajaConPlanesAnaliticos = Convert.ToBoolean(global::brinoria.@global.EW_GLOBAL._GetVariable("wl_secundar"));
            this.analiticasPorPartida = global::brinoria.@global.EW_GLOBAL._Empresa._GetOpcEmp("37001", Convert.ToString(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa")));
            this._ld_periodoini = Convert.ToDateTime(global::brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini"));
            this._ld_periodofin = Convert.ToDateTime(global::brinoria.@global.EW_GLOBAL._GetVariable("wd_periodofin"));
            this._oMascaraImporte = new global::brinoria.ewbase.ewMascara(global::brinoria.@global.EW_GLOBAL._GetMascara(global::brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));

            _cNombre = "NOMBRE";
            // Today is only a placeholder: _Load replaces it with the stored start date once a
            // record is read, and _Save compares against that value.
            ldOldFechaInicial = DateTime.Today;

            // Establecer_Clave, called two lines below, builds its SQL conditions through
            // _partidasDA, so the data-access object has to be assigned before it runs.
            this._partidasDA = partidasDA ?? new PartidasDA();
            this._nLongCuenta = global::brinoria.@global.EW_GLOBAL._GetLenCampo(global::brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
            Establecer_Clave();
            if (partidasDA != null)
            {
                this._partidasDA = partidasDA;
            }

            // Loading at construction leaves the snapshot fields and both plans filled before any
            // caller can reach _Save.
            this._Load();
        }

        public Partidas(string tcCuenta, string tcReferencia)
        {
            this._lcEmpresa = global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            this._lcAny = global::brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
            this._nDesplazamientoInicial = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoInicial;
            this._lDesplazamientoInverso = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoInverso;
            this.trabajaConPlanesAnaliticos = Convert.ToBoolean(global::brinoria.@global.EW_GLOBAL._GetVariable("wl_secundar"));
            this.analiticasPorPartida = global::brinoria.@global.EW_GLOBAL._Empresa._GetOpcEmp("37001", Convert.ToString(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa")));
            this._ld_periodoini = Convert.ToDateTime(global::brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini"));
            this._ld_periodofin = Convert.ToDateTime(global::brinoria.@global.EW_GLOBAL._GetVariable("wd_periodofin"));
            this._oMascaraImporte = new global::brinoria.ewbase.ewMascara(global::brinoria.@global.EW_GLOBAL._GetMascara(global::brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));

            _cNombre = "NOMBRE";
            ldOldFechaInicial = DateTime.Today;

            // The data-access object is taken from the dependency injector and not from a
            // parameter; it must be set before Establecer_Clave uses it below.
            this._partidasDA = global::brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<IPartidasDA>();
            this._nLongCuenta = global::brinoria.@global.EW_GLOBAL._GetLenCampo(global::brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
            Establecer_Clave();
            // The three key parts are assigned before _Load so that the base load reads exactly
            // this company, account and reference.
            this._Empresa = _lcEmpresa;
            this._Cuenta = tcCuenta;
            this._Referencia = tcReferencia;
            this._Load();
        }

        public Partidas(DataRow loRow)
        {
            this._lcEmpresa = global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            this._lcAny = global::brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
            this._nDesplazamientoInicial = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoInicial;
            this._lDesplazamientoInverso = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoInverso;
            this.trabajaConPlanesAnaliticos = Convert.ToBoolean(global::brinoria.@global.EW_GLOBAL._GetVariable("wl_secundar"));
            this.analiticasPorPartida = global::brinoria.@global.EW_GLOBAL._Empresa._GetOpcEmp("37001", Convert.ToString(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa")));
            this._ld_periodoini = Convert.ToDateTime(global::brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini"));
            this._ld_periodofin = Convert.ToDateTime(global::brinoria.@global.EW_GLOBAL._GetVariable("wd_periodofin"));
            this._oMascaraImporte = new global::brinoria.ewbase.ewMascara(global::brinoria.@global.EW_GLOBAL._GetMascara(global::brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));

            _cNombre = "NOMBRE";
            ldOldFechaInicial = DateTime.Today;

            this._nLongCuenta = global::brinoria.@global.EW_GLOBAL._GetLenCampo(global::brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
            Establecer_Clave();
            this._Empresa = _lcEmpresa;
            // Account and reference come from the row's "cuenta" and "referencia" columns; the
            // company is always the session company, never a value from the row.
            this._Cuenta = Convert.ToString(loRow["cuenta"]);
            this._Referencia = Convert.ToString(loRow["referencia"]);
            this._Load();
        }
        #endregion

        #region Clave

        /// <summary>
        /// Supplies the base class with the browser columns, the record key, the table and the form
        /// used for this maintenance; it only sets configuration and reads no data.
        /// </summary>
        private void Establecer_Clave()
        {
            // Titles and fields are matched by position, ten of each, so adding or removing a
            // column means changing both lists in the same order.
            this._Browser_Titulos_Campos = "Cuenta, Referencia, Importe, Observaciones, Amortizado, Pendiente, %, F. Inicio, F. Alta, F. Final";
            // CONCEPTO is cast to char(100) and shown as OBSERVACIONES; TOTALCONT, PDTECONT and
            // PORCONT fill the Amortizado, Pendiente and % columns.
            this._Browser_Campos = "CUENTA, REFERENCIA, IMPORTE, Cast(CONCEPTO as char(100)) AS OBSERVACIONES, TOTALCONT, PDTECONT, PORCONT, INICI_AMOR, FECHA, FIN_AMOR";
            this._Browser_Campos_No_Visibles = "EMPRESA";
            this._Browser_Campo_Predet = "CUENTA";
            this._Browser_Clave = "EMPRESA,CUENTA,REFERENCIA";
            // The browser lists only rows of the current company whose account starts with a
            // three-character code marked amortiza = 1 in GESTION's nivel3 table.
            this._Browser_Condicion = " EMPRESA = " + this._partidasDA.SQLString(Convert.ToString(this._lcEmpresa), 0, ' ', false) + " AND left(CUENTA, 3) in (select codigo from " + this._partidasDA.SQLDatabase("GESTION", "nivel3") + " where amortiza = 1) ";
            // The key is made of three parts; every data-access call in this class identifies the
            // item by account and reference, with the company taken from the session.
            this._Clave = "EMPRESA,CUENTA,REFERENCIA";
            this._DataBase = "AMORTIZA";
            this._Tabla = "PARTINVE";
            this._TituloMantenimiento = "Partidas de inventario";
            this._Pregunta_Borrar = "¿Desea eliminar el registro?";
            this._FormManteBaseType = typeof(frmPartidas);
            this._Pantalla = "PARTINV";
            // Record navigation filters only by company, so it can move to items whose account
            // prefix the browser condition would hide.
            this.Navegacion._Condicion = "EMPRESA = " + this._partidasDA.SQLString(this._lcEmpresa, 0, ' ', false);
        }

        #endregion Clave

        #region Metodos sobrecargados (Virtuales GET)

        /// <summary>
        /// The permission check runs first, and nothing is deleted when it fails. The analytic-plan
        /// child is deleted through the data-access object before _Resta_Numero and the base
        /// delete.
        /// </summary>
        public override bool _Delete()
        {
            if (!_Permite_Delete_Partida())
            {
                return false;
            }
            _ = this._PartidasInventarioPlanes; //La instancia si no existía la crea
            this._partidasDA._Delete(this._Cuenta, this._Referencia);
            _Resta_Numero();
            return base._Delete();
        }

        public override void _Load()
        {
            // An empty _Codigo after the base load means no record was found or selected; in that
            // case the snapshot, plans and flags below are left untouched.
            base._Load();
            if (string.IsNullOrEmpty(this._Codigo))
            {
                return;
            }

            if (this._oPartidasInventarioPlanes != null)
            {
                //Reestablecemos la DataSource si la clave ha cambiado refrescandola.
                if (Convert.ToString(this._oPartidasInventarioPlanes._Claves._Cuenta._Valor) != this._Cuenta ||
                    Convert.ToString(this._oPartidasInventarioPlanes._Claves._Referencia._Valor) != this._Referencia)
                //Si existe _Grid significa que ha sido cargada en pantalla ya antes
                {
                    // When the grid already exists the child is refreshed in place, because the
                    // screen keeps using this instance.
                    if (this._oPartidasInventarioPlanes._Grid != null)
                    {
                        //Usar _Load directamente no refresca.
                        this._oPartidasInventarioPlanes._Claves._Empresa._Valor = this._Empresa;
                        this._oPartidasInventarioPlanes._Claves._Cuenta._Valor = this._Cuenta;
                        this._oPartidasInventarioPlanes._Claves._Referencia._Valor = this._Referencia;
                        this._oPartidasInventarioPlanes._Load();
                    }
                    else //Reestablecemos la instancia si la clave ha cambiado 
                    {
                        // With no grid yet the cached child is discarded, so the next use of
                        // _PartidasInventarioPlanes builds a new one for the new key.
                        this._oPartidasInventarioPlanes = null;
                    }
                }
            }
            this._lbChangeClaveIdBien = false;

            // These four values are the baseline that _Save compares against to decide whether the
            // amortization plans must be regenerated.
            lnOldImporte = _Importe;
            ldOldFechaInicial = _Fecha_Inicio_Amortizacion;
            lnOldPorcentajeContable = _Porcentaje_Contable;
            lnOldPorcentajeFiscal = _Porcentaje_Fiscal;

            // Two separate AmortizacionCabecera instances build the accounting and the fiscal
            // plan, which are kept as independent lists.
            var planAmortizacionCabecera = new AmortizacionCabecera(this);
            _PlanAmortizacionContable = planAmortizacionCabecera.GetPlanAmortizacionContable();

            var planAmortizacionCabeceraFiscal = new AmortizacionCabecera(this);
            _PlanAmortizacionFiscal = planAmortizacionCabeceraFiscal.GetPlanAmortizacionFiscal();

            // The list of selected journal entries starts empty for each loaded record;
            // EliminarAsientosSeleccionados uses it during save.
            _AsientosSeleccionados = new List<Asientos>();

            this.lbCfgAddon = false;
        }

        /// <summary>
        /// The reason is stored and written only when a write-off date is set. The method returns
        /// true in every case, including when nothing was written.
        /// </summary>
        public bool _SaveMotivoBaja(string tcMotivoBaja)
        {
            if (_Fecha_Baja_Amortizacion != null)
            {
                _MotivoBaja = tcMotivoBaja;
                this._partidasDA._SaveMotivoBaja(this._Cuenta, this._Referencia, tcMotivoBaja);
            }
            return true;
        }

        /// <summary>
        /// The order is: write-off checks, analytic percentage check, base save, then plan
        /// regeneration or plan persistence, then the ID_BIEN update. Every check before the base
        /// save stops the save by returning false.
        /// </summary>
        public override bool _Save()
        {
            //Aun cuando el registro tenga detalle analitico se graba
            //en el registro que le corresponda.
            if (_Fecha_Baja_Amortizacion != null)
            {
                // A write-off date without a non-blank reason blocks the save. The write-off
                // entries are generated only when an accounting plan is loaded, and a failed
                // generation also stops the save.
                if (string.IsNullOrEmpty(_MotivoBaja.Trim()))
                {
                    return false;
                }
                else if (_PlanAmortizacionContable != null)
                {
                    if (GenerarBajaAmortizacion() == false)
                    {
                        return false;
                    }
                }
            }

            // The analytic percentages are validated only when the item has analytic lines and the
            // wl_distsec session flag is set; each plan's percentages must add up to 100.
            if (_PartidasInventarioPlanes._Items.Count > 0 && Convert.ToBoolean(global::brinoria.@global.EW_GLOBAL._GetVariable("wl_distsec")))
            {
                string lcMensError = string.Empty;
                if (!_PartidasInventarioPlanes._TotalPorcentajes(out lcMensError))
                {
                    this._Error_Message = "La suma del porcentaje del plan analítico " + lcMensError + " debe ser 100.";
                    return false;
                }
            }

            // A non-amortizable item is written with an accounting percentage of 100 during the
            // base save. After the save the percentage is set back to 0 and stored through
            // _EstablecerPorcentajeContable.
            if (_Amortizable == false)
            {
                _Porcentaje_Contable = 100;
            }

            if (base._Save())
            {
                // While the base class is still waiting for a code, no plan is generated or saved.
                if (base._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
                {
                    if (_Amortizable == false)
                    {
                        _Porcentaje_Contable = 0;
                        this._partidasDA._EstablecerPorcentajeContable(_Cuenta, _Referencia);
                    }
                    // If the amount, the start date or either percentage differs from the
                    // snapshot, or the item is not amortizable, the plans are regenerated;
                    // otherwise the edited plans are validated and written as they are.
                    if (_Importe != lnOldImporte || _Fecha_Inicio_Amortizacion != ldOldFechaInicial || _Porcentaje_Contable != lnOldPorcentajeContable || _Porcentaje_Fiscal != lnOldPorcentajeFiscal || !_Amortizable)
                    //Generar plan de amortización (si ha cambiado el importe y no se va a borrar posteriormente)
                    {
                        switch (this._Metodo_Amortizacion)
                        {
                            // With the straight-line method each table is regenerated only when
                            // one of its own inputs changed. For example, if only the fiscal
                            // percentage changes from 10 to 20, only the fiscal table is rebuilt.
                            case 1:
                                {
                                    if (_Importe != lnOldImporte || _Fecha_Inicio_Amortizacion != ldOldFechaInicial || _Porcentaje_Contable != lnOldPorcentajeContable)
                                    {
                                        IMetodoAmortizacion IAmortizacionMetodo = new MetodoAmortizacionLineal(this);
                                        IAmortizacionMetodo.GenerarPlanAmortizacion(TablaAmortizacion.Contable);
                                    }

                                    //Fiscal
                                    if (_Importe != lnOldImporte || _Fecha_Inicio_Amortizacion != ldOldFechaInicial || _Porcentaje_Fiscal != lnOldPorcentajeFiscal)
                                    {
                                        IMetodoAmortizacion IAmortizacionMetodo = new MetodoAmortizacionLineal(this);
                                        IAmortizacionMetodo.GenerarPlanAmortizacion(TablaAmortizacion.Fiscal);
                                    }
                                    break;
                                }
                            // For methods 2, 3 and 4 the accounting table uses the declining,
                            // increasing or decreasing method, and the fiscal table is always
                            // rebuilt with the straight-line method. Both are regenerated without
                            // any per-table check; any other method value generates nothing.
                            case 2:
                                {
                                    IMetodoAmortizacion IAmortizacionMetodo = new MetodoAmortizacionDegresivo(this);
                                    IAmortizacionMetodo.GenerarPlanAmortizacion(TablaAmortizacion.Contable);

                                    IMetodoAmortizacion IAmortizacionMetodoLineal = new MetodoAmortizacionLineal(this);
                                    IAmortizacionMetodoLineal.GenerarPlanAmortizacion(TablaAmortizacion.Fiscal);
                                    break;
                                }
                            case 3:
                                {
                                    IMetodoAmortizacion IAmortizacionMetodo = new MetodoAmortizacionCreciente(this);
                                    IAmortizacionMetodo.GenerarPlanAmortizacion(TablaAmortizacion.Contable);

                                    IMetodoAmortizacion IAmortizacionMetodoLineal = new MetodoAmortizacionLineal(this);
                                    IAmortizacionMetodoLineal.GenerarPlanAmortizacion(TablaAmortizacion.Fiscal);
                                    break;
                                }
                            case 4:
                                {
                                    IMetodoAmortizacion IAmortizacionMetodo = new MetodoAmortizacionDecreciente(this);
                                    IAmortizacionMetodo.GenerarPlanAmortizacion(TablaAmortizacion.Contable);

                                    IMetodoAmortizacion IAmortizacionMetodoLineal = new MetodoAmortizacionLineal(this);
                                    IAmortizacionMetodoLineal.GenerarPlanAmortizacion(TablaAmortizacion.Fiscal);
                                    break;
                                }
                        }
                    }
                    else
                    {
                        //Comprobar que el plan de amortización suma el importe, contable y fiscal
                        if (!_CuadrandoImportes)
                        {
                            // At this point base._Save has already run, so a false result here
                            // leaves the item record saved and only skips writing the plans and
                            // removing the selected entries.
                            if (_PlanAmortizacionContable.Sum(x => x._ImporteAnual) != _Importe)
                            {
                                this._Error_Message = "El total contable no coincide con el importe de la partida de inventario. Revise la tabla contable.";
                                return false;
                            }

                            // The fiscal plan may also total zero, which is accepted. For an
                            // amount of 1000, fiscal totals of 1000 or 0 pass, but 900 fails.
                            if (_PlanAmortizacionFiscal.Sum(x => x._ImporteAnual) != _Importe)
                            {
                                if (_PlanAmortizacionFiscal.Sum(x => x._ImporteAnual) != 0)
                                {
                                    this._Error_Message = "El total fiscal no coincide con el importe de la partida de inventario. Revise la tabla fiscal.";
                                    return false;
                                }
                            }
                        }
                        // The edited plans are written first, then the selected journal entries
                        // are removed; when amounts are being balanced, both tables are then
                        // recalculated with the ImporteAmortizacion fee type.
                        GuardarPlanAmortizacionContable();
                        GuardarPlanAmortizacionFiscal();
                        EliminarAsientosSeleccionados();

                        if (_CuadrandoImportes)
                        {
                            IMetodoAmortizacion IAmortizacionMetodoLineal = new MetodoAmortizacionLineal(this, TipoCalculoCuota.ImporteAmortizacion);
                            IAmortizacionMetodoLineal.GenerarPlanAmortizacion(TablaAmortizacion.Contable);
                            IAmortizacionMetodoLineal = new MetodoAmortizacionLineal(this, TipoCalculoCuota.ImporteAmortizacion);
                            IAmortizacionMetodoLineal.GenerarPlanAmortizacion(TablaAmortizacion.Fiscal);
                        }
                    }
                }
                #region al guardar en el edit arreglamos el ID_BIEN
                // lbCfgAddon is checked after any successful base save, whatever the state. It is
                // cleared once _UpdateCfgAddon has run with _ClaveIdBien, so the update happens
                // only once per flag.
                if (this.lbCfgAddon)
                {
                    this._partidasDA._UpdateCfgAddon(this._ClaveIdBien);
                    this.lbCfgAddon = false;
                }
                #endregion al guardar en el edit arreglamos el ID_BIEN
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Repeats the snapshot and plan loading of _Load without clearing the selected entries or
        /// lbCfgAddon; the importer calls it before changing the plans.
        /// </summary>
        public void ImportadorDatos()
        {
            lnOldImporte = _Importe;
            ldOldFechaInicial = _Fecha_Inicio_Amortizacion;
            lnOldPorcentajeContable = _Porcentaje_Contable;
            lnOldPorcentajeFiscal = _Porcentaje_Fiscal;

            var planAmortizacionCabecera = new AmortizacionCabecera(this);
            _PlanAmortizacionContable = planAmortizacionCabecera.GetPlanAmortizacionContable();

            var planAmortizacionCabeceraFiscal = new AmortizacionCabecera(this);
            _PlanAmortizacionFiscal = planAmortizacionCabeceraFiscal.GetPlanAmortizacionFiscal();
        }

        /// <summary>
        /// Deletes the item the same way as _Delete, but without the permission check and without
        /// _Resta_Numero, and it ignores the result of the base delete.
        /// </summary>
        public void DeletePartidaImportador()
        {
            _ = this._PartidasInventarioPlanes; //La instancia si no existía la crea
            this._partidasDA._Delete(this._Cuenta, this._Referencia);
            base._Delete();
        }

        /// <summary>
        /// ejercImp maps a year to an amount already amortized. Each plan row whose _Periodo
        /// matches a key with a non-zero amount takes that amount, is charged through
        /// CuotaAmortizar and is marked through SetPropertiesBool.
        /// </summary>
        public void ImporteAmortizado(Dictionary<int, decimal> ejercImp)
        {
            this.ImportadorDatos();

            decimal lnImporte = 0.0M;
            decimal sum = 0.0M;
            // ldBorrarDesde counts every row of the plan, including rows with no match, so it
            // always holds the position of the current row in the table.
            int ldBorrarDesde = 0;
            int UltimoEjercicio = 0;

            UltimoEjercicio = 0;
            foreach (AmortizacionDetalle taDet in this._PlanAmortizacionContable)
            {
                foreach (KeyValuePair<int, decimal> keyPair in ejercImp)
                {
                    // The integer key is compared as text with _Periodo, so a key of 2021 matches
                    // a period of "2021" only; keys with a zero amount are ignored.
                    if (taDet._Periodo == Convert.ToString(keyPair.Key) && keyPair.Value != 0.0M)
                    {
                        lnImporte = keyPair.Value;

                        if (taDet._ImporteAnual != lnImporte)
                        {
                            // ModificarTabla receives the row position and the new amount before
                            // the row's own value is updated.
                            this.ModificarTabla(ldBorrarDesde, lnImporte, TablaAmortizacion.Contable);
                            taDet._ImporteAnual = lnImporte;
                        }
                        //El importe amortizado se sumará en el metodo donde se envia a contabilidad
                        CuotaAmortizar(lnImporte, TablaAmortizacion.Contable);
                        SetPropertiesBool(ldBorrarDesde, 0, true, TablaAmortizacion.Contable);
                        UltimoEjercicio++;
                        break;
                    }
                }
                ldBorrarDesde++;
            }

            // If the amounts no longer add up to the item amount, the last row absorbs the
            // difference. Example: amount 1000 and rows 300, 300, 300 give a sum of 900, so the
            // last row becomes 1000 - 900 + 300 = 400.
            if (this._PlanAmortizacionContable.Sum(x => x._ImporteAnual) != _Importe)
            {
                decimal ultimoRegistro = 0.0M;
                sum = 0.0M;
                int planCount = this._PlanAmortizacionContable.Count;
                // This expects the plan to have at least one row, because the last row is read by
                // index.
                ultimoRegistro = this._PlanAmortizacionContable[planCount - 1]._ImporteAnual;
                for (int i = 0; i < planCount; i++)
                {
                    sum += this._PlanAmortizacionContable[i]._ImporteAnual;
                }
                lnImporte = _Importe - sum + (ultimoRegistro);
                ldBorrarDesde = this._PlanAmortizacionContable.Count - 1;
                ModificarTabla(ldBorrarDesde, lnImporte, TablaAmortizacion.Contable);
                this._PlanAmortizacionContable[_PlanAmortizacionContable.Count - 1]._ImporteAnual = lnImporte;
            }

            // The fiscal table is processed only when the fiscal percentage is above zero; it
            // follows the same matching and last-row adjustment as the accounting table.
            if (this._Porcentaje_Fiscal > 0.0M)
            {
                UltimoEjercicio = 0;
                ldBorrarDesde = 0;
                foreach (AmortizacionDetalle taDet in this._PlanAmortizacionFiscal)
                {
                    foreach (KeyValuePair<int, decimal> keyPair in ejercImp)
                    {
                        if (taDet._Periodo == Convert.ToString(keyPair.Key) && keyPair.Value != 0.0M)
                        {
                            lnImporte = keyPair.Value;

                            if (taDet._ImporteAnual != lnImporte)
                            {
                                this.ModificarTabla(ldBorrarDesde, lnImporte, TablaAmortizacion.Fiscal);
                                taDet._ImporteAnual = lnImporte;
                            }
                            //El importe amortizado se sumará en el metodo donde se envia a contabilidad
                            CuotaAmortizar(lnImporte, TablaAmortizacion.Fiscal);
                            SetPropertiesBool(ldBorrarDesde, 0, true, TablaAmortizacion.Fiscal);
                            UltimoEjercicio++;
                            break;
                        }
                    }
                    ldBorrarDesde++;
                }

                if (this._PlanAmortizacionFiscal.Sum(x => x._ImporteAnual) != _Importe)
                {
                    decimal ultimoRegistro = 0.0M;
                    sum = 0.0M;
                    int planCount = this._PlanAmortizacionFiscal.Count;
                    ultimoRegistro = this._PlanAmortizacionFiscal[planCount - 1]._ImporteAnual;
                    for (int i = 0; i < planCount; i++)
                    {
                        sum += this._PlanAmortizacionFiscal[i]._ImporteAnual;
                    }
                    lnImporte = _Importe - sum + (ultimoRegistro);
                    ldBorrarDesde = this._PlanAmortizacionFiscal.Count - 1;
                    ModificarTabla(ldBorrarDesde, lnImporte, TablaAmortizacion.Fiscal);
                    this._PlanAmortizacionFiscal[_PlanAmortizacionFiscal.Count - 1]._ImporteAnual = lnImporte;
                }
            }
        }

        #endregion Metodos sobrecargados (Virtuales GET)
    }
}
