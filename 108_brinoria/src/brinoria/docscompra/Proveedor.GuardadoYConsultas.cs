/*
 * Validates, saves, deletes and cancels edits of a supplier record, and answers lookups about the
 * supplier's payment forecasts, holidays, discounts, phones and codes. _Save_Before checks the
 * form data and the child lists before the base class save runs. _Save then writes the extra
 * fields and calls the class's helpers for the withholding row, the accounts and ProveedorAutSave.
 * _Delete stops while _Existen_Registros finds the code in purchase documents, ledger tables,
 * article references, forecasts or advance payments; on success it also removes child rows and the
 * ledger account with the same code. The queries take the company, year and currency from
 * EW_GLOBAL variables.
 */
namespace brinoria.docscompra
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows.Forms;
    using brinoria.articulo;
    using brinoria.contabilidad;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.ewbase.Clases;
    using brinoria.formul;
    using brinoria.formul.Forms;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.@global.Diccionarios;
    using brinoria.interficies;
    using brinoria.reports;

    public partial class Proveedor : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, IEntidadComunicado, IProveed, IMante, IGestionTipoIVA, IManteEntidadComunicados
    {
        /// <summary>
        /// Checks run only while the record is being entered or edited, not while it is just shown.
        /// Each failing check sets _Error_Message and clears rtn, but the later checks still run,
        /// so when several fail only the last message is left. In the showing state nothing is
        /// checked and the result stays true; _RECC is forced on only when the global WL_RECC flag
        /// is set.
        /// </summary>
        public override bool _Save_Before()
        {
            bool rtn = true;

            if (_Estado != _EstadosMantenimiento.MostrandoRegistro)
            {
                if (string.IsNullOrWhiteSpace(_Nombre))
                {
                    _Error_Message = "!Atención! El nombre del proveedor no puede quedar vacío.";
                    rtn = false;
                }

                if (string.IsNullOrWhiteSpace(_Moneda))
                {
                    _Error_Message = "!Atención! No ha declarado la divisa del proveedor.";
                    if (_FormMante != null)
                    {
                        _FormMante._SetError_OnControl("_Moneda", _Error_Message);
                    }
                    rtn = false;
                }

                if (_RetencionFiscal)
                {
                    // Both the % type and a base other than SinRetencion are required; when both
                    // are missing, the message about the % type is the one given.
                    if (string.IsNullOrWhiteSpace(_RetencionTipo) || _RetencionBaseFactura == TipoRetencion.SinRetencion)
                    {
                        if (string.IsNullOrWhiteSpace(_RetencionTipo))
                        {
                            _Error_Message = "!Atención! Ha declarado que el proveedor tiene retención fiscal pero no ha declarado el % de retención fiscal a aplicar.";
                        }
                        else
                        {
                            _Error_Message = "!Atención! Ha declarado que el proveedor tiene retención fiscal pero no ha declarado si se aplica sobre base o sobre total factura.";
                        }
                        rtn = false;
                    }
                }

                //Comprobar cuentas bancarias
                Boolean hayDefecto = false;
                Boolean hayDatos = false;
                // The message is given only when no row is marked _Orden and at least one row is
                // full. The loop stops at the first marked row, so a marked row anywhere makes the
                // list valid even if no row is full. An empty list is skipped.
                if (_TRelDatosBancarios._Items.Count > 0)
                {
                    foreach (DatosBancarios.DatoBancario oDatoBan in _TRelDatosBancarios._Items)
                    {
                        if (!hayDatos && oDatoBan.Fila_Plena())
                        {
                            hayDatos = true;
                        }
                        if (oDatoBan._Orden)
                        {
                            //Al salir del bucle si hayDatos esta a true y hayDefecto a false es que no hay ninguna linea con Orden
                            hayDefecto = true;
                            break;
                        }
                    }

                    //Enviar Mensaje
                    if (hayDatos && !hayDefecto)
                    {
                        _Error_Message = "!Atención! Debe marcar al menos un registro de cuenta bancaria como predeterminado.";
                        rtn = false;
                    }
                }

                //Comprobar contactos telefonicos
                hayDefecto = false;
                hayDatos = false;
                // Same rule as the bank accounts, with _Predet as the mark: if any row is marked
                // the list passes; otherwise a single full row triggers the message.
                if (_TRelContacTelefs._Items.Count > 0)
                {
                    foreach (ContacTelefs.ContacTelef oContactana in _TRelContacTelefs._Items)
                    {
                        if (!hayDatos && oContactana.Fila_Plena())
                        {
                            hayDatos = true;
                        }
                        if (oContactana._Predet)
                        {
                            //Al salir del bucle si hayDatos esta a true y hayDefecto a false es que no hay ninguna linea con Predet
                            hayDefecto = true;
                            break;
                        }
                    }

                    //Enviar Mensaje
                    if (hayDatos && !hayDefecto)
                    {
                        _Error_Message = "!Atención! Debe marcar al menos un registro de contacto como predeterminado y/o con valor para el teléfono.";
                        rtn = false;
                    }
                }

                // Comprobar días de giro
                if (_oGiros != null && _oGiros._Items.Count > 0)
                {
                    var hayPorcentajeCero = false;
                    decimal porcentajeSumado = new decimal(0.0);

                    foreach(Giros.Giro oGiro in _oGiros._Items)
                    {
                        if (oGiro.Fila_Plena())
                        {
                            if (oGiro._Porcentaje == decimal.Zero)
                            {
                                hayPorcentajeCero = true;
                                break;
                            }
                            else
                            {
                                porcentajeSumado += oGiro._Porcentaje;
                            }
                        }
                    }

                    if (hayPorcentajeCero)
                    {
                        _Error_Message = "En la pestaña 'Formas de pago', apartado 'Días de giro', tiene días de giro con % reparto importe a cero. Tiene que eliminar los mismos, o asignar un porcentaje de reparto.";
                        rtn = false;
                    }
                    else if (FUNCTIONS._Round(porcentajeSumado, 2) != 100)
                    {
                        _Error_Message = "En la pestaña 'Formas de pago', apartado 'Días de giro', la suma de los porcentajes reparto importe de cada registro no corresponde al 100%. "
                            + "Ajuste los % de reparto importe.";
                        rtn = false;
                    }
                }

                //Comprobar país.
                String cError = "";
                // comprobarPais fills cError through the ref parameter, and any non-blank text
                // replaces the current message; the check below then applies its own country rule.
                comprobarPais(ref cError);
                if (!string.IsNullOrWhiteSpace(cError))
                {
                    _Error_Message = cError;
                }

                // Only Nacional suppliers may leave the country blank; every other type needs one.
                if (string.IsNullOrWhiteSpace(_Pais) && _TipoProveedor != TipoProveedor.Nacional)
                {
                    _Error_Message = "Debe informar el país en caso de proveedores Comunitarios o Extracomunitarios";
                    rtn = false;
                }

                if (string.IsNullOrWhiteSpace(_TipoIVA) && _TipoProveedor == TipoProveedor.Extracomunitario)
                {
                    // The message uses the trimmed wc_iva global as the tax name, so the text
                    // follows the configured tax label.
                    string sIva = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iva"));
                    sIva = sIva.Trim();
                    _Error_Message = "Debe informar un tipo de " + sIva + " en caso de proveedores extracomunitarios";
                    rtn = false;
                }

                // Creating an autofactura is rejected for every supplier type other than Nacional.
                if (_TipoProveedor != TipoProveedor.Nacional && _AutoFacturaCompras._AutoFacCom)
                {
                    _Error_Message = "La opción de 'Crear autofactura' solo se puede configurar para proveedores clasificados como Tipo Nacional." + Environment.NewLine + "Revise la configuración.";
                    rtn = false;
                }

                // The && short-circuits, so the base class checks run only when every check above
                // passed. Otherwise rtn stays false and they are not called.
                rtn = rtn && base._Save_Before();
            }
            else
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC")))
                {
                    _RECC = true;
                }
            }
            return rtn;
        }

        /// <summary>
        /// The extra steps run only after the base save succeeds, so the supplier row already
        /// exists when its extra fields, withholding row, accounts and ProveedorAutSave data are
        /// written. The value returned is the base save's result; the later steps do not change it.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override bool _Save()
        {
            bool rtn = base._Save();
            if (rtn)
            {
                //Guardar campos tabla proveed_ampliacion
                if (_Estado != _EstadosMantenimiento.MostrandoRegistro)
                {
                    _ListCamposAdicionales._Save();
                }
                else
                {
                    _ListCamposAdicionales._AddNewValues();
                }

                // Actualizamos lo de la retencion de la tabla retencion de GESTION
                ActualizarRetEmp("GESTION");
                actualizarCuentas();
                ProveedorAutSave();
            }
            return rtn;
        }

        /// <summary>
        /// The checks run in a fixed order and stop at the first that finds rows, each with its own
        /// message; only when all pass does the base delete run. One list is cleared and refilled
        /// for each step. The third argument of _Existen_Registros names the column matched against
        /// the code: PROVEEDOR for documents, REFERPRO and PREVIS, CUENTA for ASIENTOS and
        /// IVASOPOR, and CLIENTE for ENTRE_CL.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override bool _Delete()
        {
            //COMPROBACIONES GESTION
            var bPuedeBorrar = true;
            List<string> tablasComprobacionGestion = new List<string>();
            tablasComprobacionGestion.Clear();
            tablasComprobacionGestion.Add("C_ALBCOM");
            tablasComprobacionGestion.Add("C_PEDICO");
            tablasComprobacionGestion.Add("C_DEPCOM");
            tablasComprobacionGestion.Add("C_PRECOM");
            // A row in any of the four purchase document tables blocks the delete, with the same
            // message as the ASIENTOS/IVASOPOR check below.
            bPuedeBorrar = !_Existen_Registros("GESTION", tablasComprobacionGestion, "PROVEEDOR");
            if (bPuedeBorrar)
            {
                tablasComprobacionGestion.Clear();
                tablasComprobacionGestion.Add("ASIENTOS");
                tablasComprobacionGestion.Add("IVASOPOR");
                bPuedeBorrar = !_Existen_Registros("GESTION", tablasComprobacionGestion, "CUENTA");
                if (bPuedeBorrar)
                {
                    tablasComprobacionGestion.Clear();
                    tablasComprobacionGestion.Add("REFERPRO");
                    bPuedeBorrar = !_Existen_Registros("GESTION", tablasComprobacionGestion, "PROVEEDOR");
                    if (bPuedeBorrar)
                    {
                        //Cuando estoy en modo EntrandoNuevo no es necesario comprobar PREVIS porque no se ha guardado ninguna vez el proveedor y no se puede tener previsiones asignadas aún
                        if (_Estado != _EstadosMantenimiento.EntrandoNuevo)
                        {
                            tablasComprobacionGestion.Clear();
                            tablasComprobacionGestion.Add("PREVIS");
                            // PREVIS is looked up in the COMUNES database, not in GESTION like the
                            // other tables.
                            bPuedeBorrar = !_Existen_Registros("COMUNES", tablasComprobacionGestion, "PROVEEDOR");
                        }

                        if (bPuedeBorrar)
                        {
                            tablasComprobacionGestion.Clear();
                            tablasComprobacionGestion.Add("ENTRE_CL");
                            bPuedeBorrar = !_Existen_Registros("GESTION", tablasComprobacionGestion, "CLIENTE");
                            if (!bPuedeBorrar)
                            {
                                _Error_Message = "Este proveedor tiene entregas a cuenta declaradas en alguno de los ejercicios de la instalación de Sage50. No se puede borrar el proveedor.";
                                return false;
                            }
                        }
                        else
                        {
                            _Error_Message = "Este proveedor tiene declaradas previsiones de pago en alguno de los ejercicios de la instalación de Sage50."
                                                + Environment.NewLine
                                                + Environment.NewLine
                                                + "Para poder borrar el proveedor, antes deberá eliminar dichas previsiones de pago.";
                            return false;
                        }
                    }
                    else
                    {
                        _Error_Message = "Este proveedor tiene referencias de proveedor en artículos del ejercicio actual de la instalación de Sage50. No se puede borrar el proveedor.";
                        return false;
                    }
                }
                else
                {
                    _Error_Message = "Este código de proveedor está siendo utilizado por el programa. No se puede borrar el proveedor.";
                    return false;
                }
            }
            else
            {
                _Error_Message = "Este código de proveedor está siendo utilizado por el programa. No se puede borrar el proveedor.";
                return false;
            }

            // Child rows are removed and ProveedorAutDelete is called only after the base delete
            // has succeeded.
            bool rtn = base._Delete();
            if (rtn)
            {
                //Borrar direcciones,telefonos contacto, datos bancarios
                if (rtn)
                {
                    deleteManteTRels();
                    ProveedorAutDelete();
                }

                //Borrar Cuenta siempre que no vengo del borrado de la cuenta
                if (!_VeDeCuentas)
                {
                    // When _VeDeCuentas is false, the ledger account with the same code is deleted
                    // too, with _VeDeClientProveidor set on that Cuenta.
                    new Cuenta(_Codigo) { _VeDeClientProveidor = true }._Delete();
                }
            }

            return rtn;
        }

        /// <summary>
        /// Reloads each child list only when it exists and is keyed to the current _Codigo; lists
        /// never created or built for another code are left alone. Images are matched by "PRO-"
        /// plus the trimmed code, and the extra fields by _GetCodigo. base._Cancel runs last, after
        /// the children are reloaded.
        /// </summary>
        public override void _Cancel()
        {
            if (_oContacTelefs != null && Convert.ToString(_oContacTelefs._Claves._Proveedor._Valor) == _Codigo)
            {
                _oContacTelefs._Load();
            }
            if (_oDirecciones != null && Convert.ToString(_oDirecciones._Claves._Proveedor._Valor) == _Codigo)
            {
                _oDirecciones._Load();
            }
            if (_oDatosBancarios != null && Convert.ToString(_oDatosBancarios._Claves._Proveedor._Valor) == _Codigo)
            {
                _oDatosBancarios._Load();
            }
            if (_oActividades != null && Convert.ToString(_oActividades._Claves._Proveedor._Valor) == _Codigo)
            {
                _oActividades._Load();
            }
            if (_oVacaciones != null && Convert.ToString(_oVacaciones._Claves._Proveedor._Valor) == _Codigo)
            {
                _oVacaciones._Load();
            }
            if (_oDescuentos != null && Convert.ToString(_oDescuentos._Claves._Proveedor._Valor) == _Codigo)
            {
                _oDescuentos._Load();
            }
            if (_oGiros != null && Convert.ToString(_oGiros._Claves._Proveedor._Valor) == _Codigo)
            {
                _oGiros._Load();
            }
            if (_oImagenes != null && Convert.ToString(_oImagenes._Claves._Articulo._Valor) == "PRO-" + _Codigo.Trim())
            {
                _oImagenes._Load();
            }
            if (_oEntregas != null && Convert.ToString(_oEntregas._Claves._Codigo._Valor) == _Codigo)
            {
                //Obtengo los ids que estan cargados actualmente == nuevos. En caso de que existiera (3-3-3) ignoro.
                List<ILinTRel> listIlinTrelActual = _oEntregas.ToList();
                _oEntregas._Load();  //Carga la del mante, debo recorrerla enumerable para luego mirar el grid.
                foreach (brinoria.ewbase.EntregasFactura.Entrega tmpEntregaCargada in _oEntregas._Items)
                {
                    // An entry qualifies when it has a _Guid_Ori and its _Guid_Id was not among
                    // the entries held before the reload. For each such entry, its own reloaded
                    // _Liquidado is passed to lActualizarLiquidadoEjercicioAnterior.
                    if (!string.IsNullOrWhiteSpace(tmpEntregaCargada._Guid_Ori) && listIlinTrelActual.Where(ent => ((brinoria.ewbase.EntregasFactura.Entrega)ent)._Guid_Id == tmpEntregaCargada._Guid_Id).Count() == 0)
                    {
                        //Añado al acumulado de liquidación las entregas cargadas del mante y que no estan modificadas a la vez (hayamos pulsado ver todos).
                        decimal nLiquidacionOri = tmpEntregaCargada._Liquidado;
                        tmpEntregaCargada.lActualizarLiquidadoEjercicioAnterior(nLiquidacionOri);
                    }
                }
            }
            if (_oListCamposAdicionales != null && _oListCamposAdicionales._GetCodigo() == _Codigo)
            {
                _oListCamposAdicionales._Load();
            }
            base._Cancel();
        }

        /// <summary>
        /// Returns the tipo_ret field when the retencion field is true. Otherwise, or when there is
        /// no code, it returns two blanks, so callers always get text. The retencion field is read
        /// before the code check.
        /// </summary>
        public string _Retencion()
        {
            bool rtn = Convert.ToBoolean(_Campo("retencion"));
            string e = "";
            if (string.IsNullOrWhiteSpace(_Codigo))
            {
                return new string(' ', 2);  //esto se hace para que el cachean ponga blancos en caso de nulo
            }
            if (rtn)
            {
                e = Convert.ToString(_Campo("tipo_ret"));
            }
            else
            {
                e = new string(' ', 2);
            }
            return e;
        }

        /// <summary>
        /// Returns true when tdFecha falls inside one of the supplier's vaca_pro periods, with both
        /// ends included, and hands that period back through the ref parameters. Each stored inicio
        /// and final text gets "/" plus the current year appended and is parsed by
        /// Convert.ToDateTime under the current culture. Every period is therefore placed in the
        /// current year, whatever the year of tdFecha.
        /// </summary>
        public bool _Vacaciones(DateTime tdFecha, ref DateTime tdFechaIVaca, ref DateTime tdFechaFVaca)
        {
            DataTable vacaciones = new DataTable();
            bool rtn = false;
            if (string.IsNullOrWhiteSpace(_Codigo))
            { // Cuentas de carga sin proveedor (o en operar)
                return false;
            }
            DB.SQLExec("SELECT inicio,final FROM " + DB.SQLDatabase("gestion", "vaca_pro") + " WHERE proveedor=" + DB.SQLString(_Codigo), ref vacaciones);
            foreach (DataRow drVaca in vacaciones.Rows)
            {
                tdFechaIVaca = Convert.ToDateTime((drVaca["inicio"]?.ToString()) + "/" + DateTime.Now.Year);
                tdFechaFVaca = Convert.ToDateTime((drVaca["final"]?.ToString()) + "/" + DateTime.Now.Year);
                // The parsed bounds carry no time of day, so a tdFecha with a time on the final
                // day is later than the bound and does not match. A period whose inicio falls
                // after its final matches no date. With no match the ref parameters keep the last
                // period tried; with no rows they keep the values passed in.
                if (tdFecha >= tdFechaIVaca && tdFecha <= tdFechaFVaca)
                {
                    rtn = true;
                    break;
                }
            }
            FUNCTIONS._DisposeDatatable(vacaciones);
            return rtn;
        }

        /// <summary>
        /// Same vaca_pro lookup and inclusive current-year test as the overload above, without
        /// returning the matching period.
        /// </summary>
        public bool _Vacaciones(DateTime tdFecha)
        {
            DataTable vacaciones = new DataTable();
            bool rtn = false;
            if (string.IsNullOrWhiteSpace(_Codigo))
            { // Cuentas de carga sin proveedor (o en operar)
                return false;
            }
            DB.SQLExec("SELECT inicio,final FROM " + DB.SQLDatabase("gestion", "vaca_pro") + " WHERE proveedor=" + DB.SQLString(_Codigo), ref vacaciones);
            DateTime dFechaIVaca;
            DateTime dFechaFVaca;
            foreach (DataRow drVaca in vacaciones.Rows)
            {
                dFechaIVaca = Convert.ToDateTime((drVaca["inicio"]?.ToString()) + "/" + DateTime.Now.Year);
                dFechaFVaca = Convert.ToDateTime((drVaca["final"]?.ToString()) + "/" + DateTime.Now.Year);
                if (tdFecha >= dFechaIVaca && tdFecha <= dFechaFVaca)
                {
                    rtn = true;
                    break;
                }
            }
            return rtn;
        }

        /// <summary>
        /// The filter uses the company from wc_empresa and this supplier's code; a blank tcDivisa
        /// falls back to the wc_moneda currency. Null dates and blank bank bounds are passed to
        /// PrevisionPago unchanged, and only the Pendientes state is requested.
        /// </summary>
        public List<PrevisionPago> _Lista_Previsiones_Pendientes(DateTime? tdFechaIni = default, DateTime? tdFechaFin = default, string tcBancoIni = "", string tcBancoFin = "", string tcDivisa = "")
        {
            PrevisionPago op = new PrevisionPago();
            op._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            op._Proveedor = _Codigo;
            op._dFechaIni = tdFechaIni;
            op._dFechaFin = tdFechaFin;
            op._cBancoIni = tcBancoIni;
            op._cBancoFin = tcBancoFin;
            if (string.IsNullOrWhiteSpace(tcDivisa))
            {
                string cDiv = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                op._Divisa = cDiv;
            }
            else
                op._Divisa = tcDivisa;
            return op._Lista_Previsiones(PrevisionPago.EstadoPrevisiones.Pendientes);
        }

        /// <summary>
        /// Same filter as _Lista_Previsiones_Pendientes, asking for every state through
        /// EstadoPrevisiones.Todas.
        /// </summary>
        public List<PrevisionPago> _Lista_Previsiones_Todas(DateTime? tdFechaIni = default, DateTime? tdFechaFin = default, string tcBancoIni = "", string tcBancoFin = "", string tcDivisa = "")
        {
            PrevisionPago op = new PrevisionPago();
            op._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            op._Proveedor = _Codigo;
            op._dFechaIni = tdFechaIni;
            op._dFechaFin = tdFechaFin;
            op._cBancoIni = tcBancoIni;
            op._cBancoFin = tcBancoFin;
            if (string.IsNullOrWhiteSpace(tcDivisa))
            {
                string cDiv = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                op._Divisa = cDiv;
            }
            else
                op._Divisa = tcDivisa;
            return op._Lista_Previsiones(PrevisionPago.EstadoPrevisiones.Todas);
        }

        /// <summary>
        /// Same filter as _Lista_Previsiones_Pendientes, asking only for the Pagadas state.
        /// </summary>
        public List<PrevisionPago> _Lista_Previsiones_Pagadas(DateTime? tdFechaIni = default, DateTime? tdFechaFin = default, string tcBancoIni = "", string tcBancoFin = "", string tcDivisa = "")
        {
            PrevisionPago op = new PrevisionPago();
            op._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            op._Proveedor = _Codigo;
            op._dFechaIni = tdFechaIni;
            op._dFechaFin = tdFechaFin;
            op._cBancoIni = tcBancoIni;
            op._cBancoFin = tcBancoFin;
            if (string.IsNullOrWhiteSpace(tcDivisa))
            {
                string cDiv = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                op._Divisa = cDiv;
            }
            else
                op._Divisa = tcDivisa;
            return op._Lista_Previsiones(PrevisionPago.EstadoPrevisiones.Pagadas);
        }

        /// <summary>
        /// Filters by invoice and fiscal year instead of dates and banks; a tnPeriodo of 0 means
        /// the wc_any year. The supplier object itself is also passed in _oProveedor. Returns true
        /// when at least one Pagadas forecast is found.
        /// </summary>
        public bool _Previsiones_Pagadas(string tcFactura, int tnPeriodo = 0)
        {
            PrevisionPago op = new PrevisionPago();
            op._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            op._oProveedor = this;
            op._Proveedor = _Codigo;
            op._Factura = tcFactura;
            op._Ejercicio = (tnPeriodo == 0 ? Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")) : tnPeriodo);

            var listado = op._Lista_Previsiones(PrevisionPago.EstadoPrevisiones.Pagadas);

            return (listado.Count > 0);
        }

        /// <summary>
        /// Finds the desc_pro row for this supplier that is valid on tdFecha, with fecha_ini and
        /// fecha_fin both inclusive. It returns that row's dto1 to dto6 and pvp, plus regexiste set
        /// to 1. With no row, every value is 0, regexiste included.
        /// </summary>
        public Dictionary<string, decimal> _Dtos(Articulo toArticulo, DateTime tdFecha, decimal tnUnidades = 0, string tcDivisa = "")
        {
            Dictionary<string, decimal> rtn = new Dictionary<string, decimal>();
            DataTable dtDescuentos = new DataTable();
            string cSql = "";
            string cWhere = "";

            int nLenArticulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_articulo));
            string cCodigo = toArticulo._Codigo.Trim().PadRight(nLenArticulo);      // Importante el PadRight, ya que el articulo en la base de datos
                                                                                    // se guarda con los espacios copletos del largo máximo del campo
            string cMarca = toArticulo._Marca;
            string cFamilia = toArticulo._Familia;
            string cSubfamilia = toArticulo._Subfamilia;

            // clave joins marca, familia, subfam and articulo; the ORDER BY at the end sorts on
            // it, and only the first row is read.
            cSql = "SELECT d.marca+d.familia+d.subfam+d.articulo as clave,d.* FROM " + DB.SQLDatabase("gestion", "desc_pro") + " d "
                    + "where d.proveed = " + DB.SQLString(_Codigo) + " AND d.fecha_ini <= " + DB.SQLString(tdFecha) + " and d.fecha_fin >= " + DB.SQLString(tdFecha) + " ";

            // A row matches when any one of marca, familia, subfam or articulo equals the
            // article's value; blank article values are left out of the OR. The articulo term is
            // always added, so cWhere is never blank and the OR is always appended in brackets,
            // kept apart from the AND terms.
            if (!string.IsNullOrWhiteSpace(cMarca))
            {
                cWhere += " d.marca = " + DB.SQLString(cMarca) + " ";
            }
            if (!string.IsNullOrWhiteSpace(cFamilia))
            {
                cWhere += (string.IsNullOrWhiteSpace(cWhere) ? " " : " or ") + " d.familia = " + DB.SQLString(cFamilia) + " ";
            }
            if (!string.IsNullOrWhiteSpace(cSubfamilia))
            {
                cWhere += (string.IsNullOrWhiteSpace(cWhere) ? " " : " or ") + " d.subfam = " + DB.SQLString(cSubfamilia) + " ";
            }
            cWhere += (string.IsNullOrWhiteSpace(cWhere) ? " " : " or ") + " d.articulo = " + DB.SQLString(cCodigo) + " ";

            if (!string.IsNullOrWhiteSpace(cWhere))
            {
                cSql += " and (" + cWhere + ")";
            }
            // An empty tcDivisa leaves the currency unfiltered.
            if(!string.IsNullOrWhiteSpace(tcDivisa))
                cSql += " and d.moneda=" + DB.SQLString(tcDivisa) + " ";
            // A row applies when tnUnidades is within uni_min..uni_max, or when both are 0, which
            // accepts any quantity. With the default tnUnidades of 0, a ranged row matches only if
            // its uni_min is not above 0.
            cSql += " and (  "
                + "(d.uni_min<=" + DB.SQLString(tnUnidades) + " and d.uni_max>=" + DB.SQLString(tnUnidades) + ") or (d.uni_min=0 and d.uni_max=0)  "
                + ") ";

            cSql += " order by clave asc ";

            DB.SQLExec(cSql, ref dtDescuentos);

            rtn.Add("dto1", dtDescuentos.Rows.Count > 0 ? Convert.ToDecimal(dtDescuentos.Rows[0]["dto1"]) : 0);
            rtn.Add("dto2", dtDescuentos.Rows.Count > 0 ? Convert.ToDecimal(dtDescuentos.Rows[0]["dto2"]) : 0);
            rtn.Add("dto3", dtDescuentos.Rows.Count > 0 ? Convert.ToDecimal(dtDescuentos.Rows[0]["dto3"]) : 0);
            rtn.Add("dto4", dtDescuentos.Rows.Count > 0 ? Convert.ToDecimal(dtDescuentos.Rows[0]["dto4"]) : 0);
            rtn.Add("dto5", dtDescuentos.Rows.Count > 0 ? Convert.ToDecimal(dtDescuentos.Rows[0]["dto5"]) : 0);
            rtn.Add("dto6", dtDescuentos.Rows.Count > 0 ? Convert.ToDecimal(dtDescuentos.Rows[0]["dto6"]) : 0);
            rtn.Add("pvp", dtDescuentos.Rows.Count > 0 ? Convert.ToDecimal(dtDescuentos.Rows[0]["pvp"]) : 0);
            rtn.Add("regexiste", dtDescuentos.Rows.Count > 0 ? 1.0m : 0);

            return rtn;
        }

        /// <summary>
        /// Returns null when there is no code. Otherwise it returns the supplier's TELF_PRO rows
        /// ordered by telefono, each carrying the same prefix value from _PrefijoTelefonico.
        /// Captions, read-only flags and the NoVisible mark on prefix are set only when rows came
        /// back.
        /// </summary>
        public DataTable _Telefonos()
        {
            if (string.IsNullOrWhiteSpace(_Codigo))
            { // Cuentas de carga sin proveedor (o en operar)
                return null;
            }
            string prefix = _PrefijoTelefonico;
            DataTable telf = new DataTable();
            DB.SQLExec("SELECT " + DB.SQLString(prefix) + " as prefix, telefono, texto " +
                             "FROM " + DB.SQLDatabase("TELF_PRO") + " " +
                             "WHERE proveedor = " + DB.SQLString(_Codigo) + " " +
                             "ORDER BY telefono", ref telf);
            if (telf != null && telf.Rows.Count > 0)
            {
                telf.Columns["prefix"].Caption = "Código de país";
                telf.Columns["prefix"].ReadOnly = true;
                telf.Columns["prefix"].ExtendedProperties["NoVisible"] = true;
                telf.Columns["telefono"].Caption = "Teléfono";
                telf.Columns["telefono"].ReadOnly = true;
                telf.Columns["texto"].Caption = "Tipo";
                telf.Columns["texto"].ReadOnly = true;
            }
            return telf;
        }

        /// <summary>
        /// Prefix search: tcTelefon plus "%" matches every number that starts with it. The inner
        /// join gives one row per matching phone, so a supplier with two matching numbers appears
        /// twice.
        /// </summary>
        public DataTable _Proveedores_Por_Telefono(string tcTelefon)
        {
            DataTable rtn = new DataTable();
            DB.SQLExec(" Select c.codigo,c.nombre,t.telefono,t.texto " +
                 " From " + DB.SQLDatabase("proveed") + " c " +
                 " Inner Join " + DB.SQLDatabase("telf_pro") + " t On c.codigo = t.proveedor " +
                 " Where t.telefono Like " + DB.SQLString(tcTelefon + "%"), ref rtn);
            return rtn;
        }

        /// <summary>
        /// Case-insensitive prefix search: both the stored cif and tcCif are upper-cased before the
        /// LIKE.
        /// </summary>
        public DataTable _Proveedores_Por_Cif(string tcCif)
        {
            DataTable rtn = new DataTable();
            DB.SQLExec(" Select codigo,nombre,cif " +
                 " From " + DB.SQLDatabase("gestion", "proveed") +
                 " Where upper(cif) Like " + DB.SQLString(tcCif.ToUpper() + "%"), ref rtn);
            return rtn;
        }

        /// <summary>
        /// Returns a supplier code built from tcCodigo. When no usable code is found, it returns ""
        /// and sets _Error_Message, unless a message is already there. cCadenaDef is the first
        /// three characters of the trimmed wc_proveed variable, which must therefore hold at least
        /// three. A blank tcCodigo, or one shorter than the full length that starts with cCadenaDef
        /// and has no dot, takes the automatic path; any other text is treated as an explicit code.
        /// </summary>
        public string _Obtener_Codigo(_Tipo_Proveedor_New teTipoNew, string tcCodigo)
        {
            bool lOcupado = false;
            bool lSuccess = false;
            int nLenCodigo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
            int nPosicion = 0;
            string cError = "No se ha encontrado ningún código de proveedor libre.";
            string cCod = tcCodigo.Trim();
            string cCadenaDef = EW_GLOBAL._GetVariable("wc_proveed").ToString().Trim().Substring(0, 3);
            string cSiguienteCodigo = "";

            // //////// PROVEEDOR
            if ((string.IsNullOrWhiteSpace(cCod) || (cCod.Length >= 3 && cCod.Length < nLenCodigo && cCod.IndexOf('.') < 0 && cCod.Substring(0, 3) == cCadenaDef)) && !lOcupado)
            {
                if (string.IsNullOrWhiteSpace(cCod))
                {
                    cCod = cCadenaDef;
                }
                // In Borrado mode the first free number in the prefix range is searched below;
                // other modes hand the work to obtenerSiguienteCodigo.
                if (teTipoNew == _Tipo_Proveedor_New.Borrado)
                {
                    //proveedor     
                    string sSql = "SELECT codigo FROM " + brinoria.db.DB.SQLDatabase("proveed") + " WHERE codigo LIKE " + DB.SQLString(cCod + "%") + " ORDER BY codigo";
                    DataTable dtCodigoLibre = new DataTable();

                    if (DB.SQLExec(sSql, ref dtCodigoLibre))
                    {
                        // The primary key lets Rows.Contains find a candidate by codigo.
                        dtCodigoLibre.PrimaryKey = new DataColumn[] { dtCodigoLibre.Columns["codigo"] };

                        // Walks numerically from the prefix padded with 0s up to the prefix padded
                        // with 9s, excluding the top value, and takes the first number that is not
                        // already used. With prefix "400" and length 7, it tries 4000000 to
                        // 4009998. The search runs only when the LIKE query succeeds.
                        long lwInferior = Convert.ToInt64(cCod.PadRight(nLenCodigo, '0'));
                        long lwSuperior = Convert.ToInt64(cCod.PadRight(nLenCodigo, '9'));
                        for (long d = lwInferior; d < lwSuperior; d++)
                        {
                            cSiguienteCodigo = d.ToString().Trim();
                            if (!dtCodigoLibre.Rows.Contains(cSiguienteCodigo))
                            {
                                lSuccess = true;
                                break;
                            }
                        }
                    }
                    dtCodigoLibre = null;
                }
                else
                {
                    lSuccess = obtenerSiguienteCodigo(ref cSiguienteCodigo);
                }
            }
            else
            {
                // On the explicit path, a short code with no dot whose first two characters differ
                // from those of cCadenaDef gets those two characters and a dot in front. The dot
                // is then widened to zeros to reach nLenCodigo: with cCadenaDef "400", length 7
                // and input "15", "40.15" gives nPosicion 4, the dot becomes 3 zeros and the
                // result is "4000015". Input "40.5" keeps its own dot and becomes "4000005".
                if ((cCod.Length >= 2 && (cCod.Substring(0, 2) != cCadenaDef.Substring(0, 2) && cCod.IndexOf('.') < 0)) && cCod.Length < nLenCodigo)
                {
                    cSiguienteCodigo = cCadenaDef.Substring(0, 2) + "." + cCod;
                }
                else
                {
                    cSiguienteCodigo = cCod;
                }
                nPosicion = cSiguienteCodigo.Length - 1;
                cSiguienteCodigo = cSiguienteCodigo.Replace(".", new string('0', nLenCodigo - nPosicion));
                // The code is accepted only when the PROVEED lookup in GESTION returns nothing for
                // it; cError is prepared for the case where it already exists.
                lSuccess = string.IsNullOrWhiteSpace(DB.SQLValor("PROVEED", "CODIGO", cSiguienteCodigo, "CODIGO", "GESTION") + "");
                cError = "El código " + cSiguienteCodigo + " ya existe.";
            }

            if (!lSuccess)
            {
                if(string.IsNullOrWhiteSpace(_Error_Message))
                    _Error_Message = cError;
                return "";
            }

            return cSiguienteCodigo;
        }

        /// <summary>
        /// Returns "" when there is no code or the dialog is not closed with OK; otherwise it
        /// returns the TELEFONO value of the chosen row. The dialog lists the table from
        /// _Telefonos, uses the tactile form type when tlTactil is true, and is disposed before
        /// returning.
        /// </summary>
        public virtual string _Seleccionar_Telefono(bool tlTactil = false)
        {
            string rtn = "";
            if (string.IsNullOrWhiteSpace(_Codigo))
            {
                return rtn;
            }
            DataTable telf = _Telefonos();
            Seleccionar ofseleccionar = new Seleccionar();
            ofseleccionar._Titulo = "Seleccionar telefono";
            ofseleccionar._DataTable = telf;
            if (tlTactil)
            {
                ofseleccionar._TipoFormulario = _TiposFormulario.Tactil;
            }
            ofseleccionar._ShowDialog();
            if (ofseleccionar.DialogResult == DialogResult.OK)
            {
                rtn = ofseleccionar._DataRowSelect.Field<string>("TELEFONO");
            }
            ofseleccionar.Dispose();
            return rtn;
        }

    }
}
