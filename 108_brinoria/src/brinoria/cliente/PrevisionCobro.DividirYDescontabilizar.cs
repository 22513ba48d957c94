using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.functions;
using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.contabilidad;
using CallaBex.S50.SageNetwork.Negocio;


namespace brinoria.cliente
{

    public partial class PrevisionCobro : ewMante, IDivisaOperable, IDivisaOperableTipoCambio, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IMarcaImpreso, IPrevisionCobroRECC, IPrevisionRECC
    {
        /// <summary>Genera previsiones de cobra a partir de los vencimientos</summary>
        /// <param name="tlisGiros">Giros de los vencimientos</param>
        /// <param name="tlPrevRetNoFisc">Si la previsión es de retención no fiscalizada</param>
        /// <param name="tlMesesCompletos">Si tiene los meses completos</param>
        /// <returns>Listado de previsiones generadas</returns>
        private List<PrevisionCobro> generarVencimientos(List<LineaGiro> tlisGiros, bool tlPrevRetNoFisc = false, bool? tlMesesCompletos = null)
        {
            List<PrevisionCobro> llisPrevisiones = new List<PrevisionCobro>();

            bool llReplogarColocadorVentas = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_DIAVENCIM"));

            decimal lnNumAcumulado = 0;
            decimal lnDiferencia = 0;
            int lnColocadorVentas = 0;
            DateTime ldFVenc = DateTime.Today;
            String lcFormaPago = _Forma_Pago;

            bool llIsDivisaExtranjera;

            int diapago1 = 0;
            int diapago2 = 0;


            // Runs before the loop, which reads each giro's _Porcentaje.
            CONTABILIDAD.LineasGirosPrcRepartoDeclaradosOk(tlisGiros);

            PrevisionCobro loPrevCobro;

            // An invoice counts as foreign currency only when currency sales are enabled, a
            // currency is set, and it differs from the company currency. Every currency branch
            // below depends on this flag.
            llIsDivisaExtranjera = _llDivisaVentas && !string.IsNullOrWhiteSpace(_Divisa) && _Divisa != _lcMonedaEmpresa;

            diapago1 = _oCliente._DiaPago1;
            diapago2 = _oCliente._DiaPago2;

            // An empty payment method on this prevision falls back to the customer's payment
            // method.
            if (string.IsNullOrWhiteSpace(lcFormaPago))
            {
                lcFormaPago = _oCliente._FormaPago;
            }

            // An explicit argument wins. Only a null falls back to the customer's full-months
            // setting.
            tlMesesCompletos = tlMesesCompletos ?? _oCliente._GirosMesesCompletos;

            // Foreign invoices are split on the invoice-currency amount and converted per
            // instalment later. Others are split directly on _Importe.
            decimal lnAImportar = llIsDivisaExtranjera ? _ImporteDiv : _Importe;

            for (int i = 0; i < tlisGiros.Count; i++)
            {
                // When WL_DIAVENCIM is on, the carried counter is reset for each instalment, so
                // each due date is worked out on its own instead of building on the previous one.
                if (llReplogarColocadorVentas)
                {
                    lnColocadorVentas = 0;
                }

                // Retention previsions take the issue date as their due date and get order 0 in
                // the _New call below. All others get order i + 1, starting at 1.
                if (tlPrevRetNoFisc)
                {
                    ldFVenc = _Fecha_Emision.Value;
                }
                else
                {
                    ldFVenc = CONTABILIDAD.Obtener_Fecha_Vencimiento(diapago1, diapago2, tlisGiros.Select(x => x._Giro).ToList(), i, ref lnColocadorVentas, _oCliente, _Fecha_Vencim.Value, Convert.ToBoolean(tlMesesCompletos));
                }

                // Every instalment except the last is rounded from its percentage, and the last
                // one takes whatever is left. For example, 100.00 split 33/33/34 gives 33.00,
                // 33.00 and 34.00, and 100.00 split 3 × 33.33% gives 33.33, 33.33 and 33.34. The
                // instalments always sum to lnAImportar.
                if (i < tlisGiros.Count - 1)
                {
                    lnDiferencia = _oDivisa._MascaraImporte.Redondeo(lnAImportar * tlisGiros[i]._Porcentaje / 100);
                }
                else
                {
                    lnDiferencia = lnAImportar - lnNumAcumulado;
                }

                loPrevCobro = new PrevisionCobro();

                loPrevCobro._oCli = this._oCli;

                // Si la divisa de la previsión es diferente a la de la empresa (moneda extranjera):
                //      Importe: Se guarda el mismo importe del giro en moneda divisa cliente.
                //      ImporteDiv: Se convierte el importe del giro al importe en divisa de la empresa.

                decimal lnImporte = 0;
                decimal lnImporteDiv = 0;
                if (!llIsDivisaExtranjera)
                {
                    lnImporte = lnDiferencia;
                    lnImporteDiv = lnDiferencia;
                }
                else
                {
                    lnImporte = lnDiferencia;
                    // The converted amount is rounded to the number of decimals of the company
                    // currency.
                    lnImporteDiv = Divisa._Convertir_Importe_Moneda(lnImporte, _Divisa, _lcMonedaEmpresa, _Cambio, _loDivMonedaEmpresa._MascaraImporte._Num_Decimales);
                }

                // Se crea el nuevo objeto de cobro a partir de los parámetros que recibe la función

                loPrevCobro._New(_ContabCob, 
                                _Cliente, 
                                _Empresa, 
                                _Factura, 
                                tlPrevRetNoFisc ? 0 : i + 1, 
                                _Impagado, 
                                _Pendiente, 
                                lnImporteDiv, 
                                Convert.ToDateTime(_Fecha_Emision), 
                                ldFVenc, 
                                _Divisa, 
                                _Num_Banco, 
                                _Referencia, 
                                _SIIFraMod, 
                                _Fecha_Operacion, 
                                _GuidFactura, 
                                _Vendedor, 
                                lcFormaPago, 
                                _Mandato, 
                                _Recc, 
                                _Ejercicio, 
                                _Vendedor, 
                                _Cambio, 
                                lnImporte, 
                                _Impreso, 
                                _Impago, 
                                _Concepto);

                llisPrevisiones.Add(loPrevCobro);
                loPrevCobro = null;

                // The running total collects the amount in the currency that was split: the
                // invoice currency for foreign invoices, company currency otherwise. That is the
                // same currency as lnAImportar, so the remainder on the last instalment is
                // computed against like values.
                lnNumAcumulado += llIsDivisaExtranjera ? lnImporte : lnImporteDiv;
            }
            
            // Calcular la diferencia por el cambio y aplicarla al último vencimiento
            if (llIsDivisaExtranjera)
            {                
                // In foreign currency the whole invoice amount is converted once to company
                // currency, and the gap against the sum of the instalment amounts is put on the
                // last instalment. Converting the whole and each part separately can differ by
                // rounding, so this makes the instalments add up to the single conversion.
                decimal llnImporteEmpresa = Divisa._Convertir_Importe_Moneda(lnAImportar, _Divisa, _lcMonedaEmpresa, _Cambio, 0);                
                decimal lnImporteVenc = llisPrevisiones.Sum(x => x._Importe);

                lnDiferencia = llnImporteEmpresa - lnImporteVenc;                
                // The count check keeps an empty giro list from indexing the last element.
                if (lnDiferencia != 0 && llisPrevisiones.Count > 0)
                {
                    llisPrevisiones[llisPrevisiones.Count - 1]._Importe = llisPrevisiones[llisPrevisiones.Count - 1]._Importe + lnDiferencia;
                    llisPrevisiones[llisPrevisiones.Count - 1]._Save();
                }
            }
            
            return llisPrevisiones;
        }

        /// <summary> Devuelve el mayor número de prevision, no todas las prevision tienen que estar en el listview</summary>
        public int _Obtener_Orden_Maximo()
        {
            int lnOrden = 0;
            DataTable ldtDatos = new DataTable();
            DB.SQLExec("select max(orden) as orden from " + DB.SQLDatabase("comunes", "previ_cl") +
                        " where empresa = " + DB.SQLString(_Empresa) +
                        " and periodo = " + DB.SQLString(_Ejercicio) +
                        " and factura = " + DB.SQLString(_Factura), ref ldtDatos);

            if (ldtDatos != null && ldtDatos.Rows.Count > 0)
            {
                lnOrden = Convert.ToInt32(ldtDatos.Rows[0]["orden"]);
            }
            return lnOrden;
        }

        /// <summary> Devuelve el mayor número de impagos</summary>
        public int _Obtener_Numero_Impagos()
        {
            int lnImpagado = 0;
            DataTable ldtDatos = new DataTable();
            DB.SQLExec("select max(impagado) as impagado from " + DB.SQLDatabase("comunes", "previ_cl") +
                        " where empresa = " + DB.SQLString(_Empresa) +
                        " and periodo = " + DB.SQLString(_Ejercicio) +
                        " and factura = " + DB.SQLString(_Factura) +
                        " and orden = " + DB.SQLString(_Orden), ref ldtDatos);

            if (ldtDatos != null && ldtDatos.Rows.Count > 0)
            {
                lnImpagado = Convert.ToInt32(ldtDatos.Rows[0]["impagado"]);
            }

            return lnImpagado;
        }

        /// <summary>Importe las previsiones segun los datos del datatable</summary>
        public List<PrevisionCobro> _Dividir(DataTable tdtVencimientos)
        {
            bool llPrimero = true;
            int lnNuevoOrden = 0;
            List<PrevisionCobro> llisNuevaPrevision = new List<PrevisionCobro>();

            _Addons_Dividir(TipoExecute.Before, tdtVencimientos);

            // A table with fewer than two rows means nothing to split. The method then returns
            // null, not an empty list, and the After hook is not raised.
            if (tdtVencimientos == null || tdtVencimientos.Rows.Count <= 1)
            {
                return null;
            }

            // New rows are numbered after the highest order already stored for the invoice. The
            // DataTable rows after the first take consecutive orders starting from that value.
            lnNuevoOrden = _Obtener_Orden_Maximo() + 1;
            foreach (DataRow row in tdtVencimientos.Rows)
            {
                // The first row overwrites and saves this prevision in place, so it keeps its own
                // key. Only the following rows become new records.
                if (llPrimero)
                {
                    _Fecha_Vencim = Convert.ToDateTime(row["vencim"]);
                    _Importe = Convert.ToDecimal(row["importe"]);
                    _ImporteDiv = Convert.ToDecimal(row["importediv"]);
                    _Save();
                    llPrimero = false;
                    llisNuevaPrevision.Add(this);
                }
                else
                {
                    PrevisionCobro loNuevaPrevision = new PrevisionCobro();
                    loNuevaPrevision._Clonar(this, _Empresa, _Ejercicio, _Factura, lnNuevoOrden, _Impagado, _Pendiente);
                    loNuevaPrevision._Fecha_Vencim = Convert.ToDateTime(row["vencim"]);
                    loNuevaPrevision._Importe = Convert.ToDecimal(row["importe"]);
                    loNuevaPrevision._ImporteDiv = Convert.ToDecimal(row["importediv"]);
                    loNuevaPrevision._Save();
                    lnNuevoOrden++;
                    llisNuevaPrevision.Add(loNuevaPrevision);
                }
            }

            _Addons_Dividir(TipoExecute.After, tdtVencimientos);
            return llisNuevaPrevision;
        }

        /// <summary>Imporrta las previsiones divididas por días</summary>
        public List<PrevisionCobro> _Dividir(List<int> tlisDias)
        {
            List<PrevisionCobro> llisNuevaPrevision = new List<PrevisionCobro>();
            decimal lnNuevoImporte = (decimal)0.0;
            decimal lnImporteAcumulado = (decimal)0.0;
            decimal lnDiferencia = (decimal)0.0;
            int lnLongBucle = 0;
            int lnCont = 0;
            int lnOrden = 2;
            DataTable ldtPendientes = new DataTable();


            _Addons_Dividir(TipoExecute.Before, tlisDias);

            if (string.IsNullOrWhiteSpace(_Factura) || string.IsNullOrWhiteSpace(_Empresa))
            {
                Gestionar_Mensaje("El objeto PrevisionCobro no está cargado.", "_Dividir");
                return llisNuevaPrevision;
            }

            // lnOrden holds the decimal count of the prevision's currency, read from the currency
            // table. It is used only as the rounding precision below.
            lnOrden = Convert.ToInt32(DB.SQLValor("moneda", "codigo", _Divisa, "decimales", "gestion"));
            // One day or none leaves the prevision unchanged and returns it alone. Nothing is
            // saved, and the After hook is not raised.
            if (tlisDias.Count <= 1)
            {
                llisNuevaPrevision.Add(this);
                return llisNuevaPrevision;
            }

            // Busco el maximo numero de pendiente para cada linea creada en funcion del orden
            DB.SQLExec("select max(pendiente) as pendiente from " + DB.SQLDatabase("comunes", "previ_cl") +
                        " where empresa = " + DB.SQLString(_Empresa) +
                        " and periodo = " + DB.SQLString(_Ejercicio) +
                        " and factura = " + DB.SQLString(_Factura) +
                        " and orden = " + DB.SQLString(_Orden) +
                        " and impagado = " + DB.SQLString(_Impagado),
                        ref ldtPendientes, 0, false);

            // New pieces get pendiente values above the highest one under the same order and
            // impagado, starting at 1 when no row comes back. Each piece takes the next value.
            int pendienteMaximo = 1;
            if (ldtPendientes.Rows.Count > 0)
            {
                pendienteMaximo = Convert.ToInt32(ldtPendientes.Rows[0]["pendiente"]) + 1;
            }

            lnLongBucle = tlisDias.Count;

            if (_llDivisaVentas && !string.IsNullOrWhiteSpace(_Divisa) && _Divisa != _lcMonedaEmpresa)
            {
                // Each piece is rounded to the currency's decimals, and the rounding remainder
                // goes to the last piece. For example, 100.00 over 3 days gives 33.33, 33.33 and
                // 33.34.
                lnNuevoImporte = FUNCTIONS._Round(_ImporteDiv / lnLongBucle, lnOrden);
            }
            else
            {
                lnNuevoImporte = FUNCTIONS._Round(_Importe / lnLongBucle, lnOrden);
            }
            lnImporteAcumulado = 0.0m;

            for (lnCont = 1; lnCont <= lnLongBucle; lnCont++)
            {
                PrevisionCobro loNuevaPrevision = new PrevisionCobro();
                // The orden is taken again on every pass, but the clones are not saved here. Until
                // they are saved, the value returned does not change between iterations.
                int lnNuevoOrden = _Obtener_Orden_Maximo() + 1;
                // Clono la previsión para sacar los datos de la principal, reescribiendo los demás.
                loNuevaPrevision._Clonar(this, _Empresa, _Ejercicio, _Factura, lnNuevoOrden, 0, pendienteMaximo);
                if (_llDivisaVentas && !string.IsNullOrWhiteSpace(_Divisa) && _Divisa != _lcMonedaEmpresa)
                {
                    loNuevaPrevision._ImporteDiv = lnNuevoImporte;
                }
                else
                {
                    loNuevaPrevision._Importe = lnNuevoImporte;
                }

                lnImporteAcumulado += lnNuevoImporte;
                pendienteMaximo++;

                llisNuevaPrevision.Add(loNuevaPrevision);
            }

            // The remainder is taken in the same currency that was divided, so the pieces add back
            // to the original amount.
            lnDiferencia = (_llDivisaVentas && !string.IsNullOrWhiteSpace(_Divisa) && _Divisa != _lcMonedaEmpresa ? _ImporteDiv : _Importe) - lnImporteAcumulado;
            if (_llDivisaVentas && !string.IsNullOrWhiteSpace(_Divisa) && _Divisa != _lcMonedaEmpresa)
            {
                llisNuevaPrevision[llisNuevaPrevision.Count - 1]._ImporteDiv += lnDiferencia;
            }
            else
            {
                llisNuevaPrevision[llisNuevaPrevision.Count - 1]._Importe += lnDiferencia;
            }

            _Addons_Dividir(TipoExecute.After, tlisDias);

            return llisNuevaPrevision;
        }

        /// <summary>Descontabiliza la prevision </summary>
        /// <param name="tlForzarDesmarcarPrevision">Indica si se debe forzar a desmarcar la prevision</param>        
        public bool _Descontabilizar(bool tlForzarDesmarcarPrevision = false)
        {
            string lcMensaje = string.Empty;
            bool llresult = false;
            Asientos loAsiento;

            _Addons_Descontabilizar(TipoExecute.Before, tlForzarDesmarcarPrevision);

            if (string.IsNullOrWhiteSpace(_Factura) || string.IsNullOrWhiteSpace(_Empresa))
            {
                _Mostrar_Mensajes = true;
                Gestionar_Mensaje("El objeto PrevisionCobro no está cargado.", "_Descontabilizar");
                _Mostrar_Mensajes = false;
                return false;
            }

            // A prevision that is in a remittance or in a promissory note cannot have its
            // collection undone. Both checks return before any entry is touched.
            if (_Remesa != 0)
            {
                _Mostrar_Mensajes = true;
                Gestionar_Mensaje("La previsión de cobro " + _Factura.Trim() + "/" + _Orden + " está en la remesa número: " + _Remesa + ", no se puede anular el cobro.", "_Descontabilizar");
                _Mostrar_Mensajes = false;
                return false;
            }

            if (!string.IsNullOrWhiteSpace(_Pagare))
            {
                _Mostrar_Mensajes = true;
                Gestionar_Mensaje("La previsión de cobro " + _Factura.Trim() + "/" + _Orden + " está incluida en el pagaré: " + _Pagare.Trim() + ", no se puede anular el cobro.", "_Descontabilizar");
                _Mostrar_Mensajes = false;
                return false;
            }

            if (!String.IsNullOrWhiteSpace(_Asi))
            {
                // A zero entry number means no real journal entry is behind _Asi. Only the
                // prevision's marks are cleared after the user confirms.
                if (FUNCTIONS._Numero_Asiento(_Asi) == 0)
                {
                    // El asiento es el generado por Factura Plus
                    if (_Asi == "FACTURAPLUS")
                    {
                        lcMensaje = "¿ Desea anular el cobro de la previsión ?";
                    }
                    else
                    {
                        // A collected prevision whose collection year is not the working exercise
                        // is refused, because its entry belongs to another exercise.
                        if (_Cobrada && _Fecha_Cobro != null)
                        {
                            if (Convert.ToDateTime(_Fecha_Cobro.ToString()).Year != Convert.ToInt32(DB.Ejercicio_EW))
                            {
                                _Mostrar_Mensajes = true;
                                Gestionar_Mensaje("No se ha detectado el asiento de cobro de la previsión del cliente " + _Cliente + ", factura núm. " + _Factura.Trim() + "/" + _Orden.ToString().Trim() + System.Environment.NewLine + " El asiento corresponde a otro ejercicio. ", "_Descontabilizar");
                                _Mostrar_Mensajes = false;
                                return false;
                            }
                        }
                        lcMensaje = "La previsión de cobro del cliente " + _Cliente + ", factura núm. " + _Factura.Trim() + "/" + _Orden.ToString().Trim() + " no está contabilizada." + System.Environment.NewLine +
                                    "¿ Desea anular el cobro de la previsión ?";
                    }
                    // The question defaults to No. Answering No falls through to the final After
                    // hook and returns false.
                    if (DialogResult.Yes == FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No))
                    {
                        _Desasentar();
                        _Addons_Descontabilizar(TipoExecute.After, tlForzarDesmarcarPrevision);
                        return true;
                    }
                }
                else
                {
                    lcMensaje = "Si anula el cobro se descontabilizará el cobro de la previsión. " + System.Environment.NewLine +
                                "¿ Desea anular el cobro de la previsión ?";
                    if (DialogResult.Yes == FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No))
                    {
                        loAsiento = new Asientos(_Asi);
                                               
                        if (loAsiento._Lineas.Count > 0)
                        {
                            decimal lnDebe = 0;
                            decimal lnHaber = 0;
                            bool llSonIguales = true;

                            // Debit and credit are summed in currency across all lines, and every
                            // line's rate is checked against the prevision's rate.
                            foreach (AsientosLinea loLinea in loAsiento._Lineas)
                            {
                                lnDebe += loLinea._DebeDiv;
                                lnHaber += loLinea._HaberDiv;

                                llSonIguales = llSonIguales && _Cambio == loLinea._Cambio;
                            }

                            // Differing rates only produce a warning. Any separate
                            // exchange-difference entry is left for the user to delete.
                            if (_Divisa != EW_GLOBAL._Empresa._Moneda && !llSonIguales)
                            {
                                lcMensaje = "Se han detectado diferencias de cambio, si se generó un asiento para contabilizar dichas diferencias deberá eliminarlo manualmente. ";

                                FUNCTIONS._MessageBox(lcMensaje, "Anular cobro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            }

                            bool llDescontabilizar = false;
                            //El asiento que vamos a eliminar tiene que tener el cobro igual que el importe que tenemos en la previsión, 
                            //si no es el caso es que se han producido unos extraordinarios
                            if (lnDebe == lnHaber && lnDebe == _ImporteDiv)
                            {
                                llresult = loAsiento._Delete();

                                if (llresult)
                                {
                                    llDescontabilizar = true;
                                }
                                else
                                {
                                    // If the entry cannot be deleted, the marks are cleared only
                                    // when the caller forces it.
                                    llDescontabilizar = tlForzarDesmarcarPrevision;
                                    _Mostrar_Mensajes = true;
                                    Gestionar_Mensaje("No se pudo borrar el asiento de cobro de la previsión " + _Factura.Trim() + "/" + _Orden + ".", "_Descontabilizar");
                                    _Mostrar_Mensajes = false;
                                }
                            }
                            else
                            {
                                _Mostrar_Mensajes = true;
                                Gestionar_Mensaje("El asiento de cobro de la previsión " + _Factura.Trim() + "/" + _Orden.ToString().Trim() + " contiene más de un cobro." +
                                                  "No se puede eliminar el asiento.", "_Descontabilizar");
                                _Mostrar_Mensajes = false;
                                llDescontabilizar = tlForzarDesmarcarPrevision;
                            }

                            // Clearing the marks happens only after the entry was deleted or the
                            // caller forced it. This keeps the prevision from showing as
                            // uncollected while its entry still exists.
                            if (llDescontabilizar)
                            {
                                _Desasentar();
                                llresult = true;
                            }
                        }
                        else
                        {
                            // If the entry has no lines, it is treated as missing. The prevision
                            // is left marked and the method returns false.
                            _Mostrar_Mensajes = true;
                            Gestionar_Mensaje("El asiento de la previsión de cobro " + _Factura.Trim() + "/" + _Orden + " no existe.", "_Descontabilizar");
                            _Mostrar_Mensajes = false;
                        }
                    }
                }
            }
            else
            {
                lcMensaje = "La previsión de cobro del cliente " + _Cliente + ", factura núm. " + _Factura.Trim() + "/" + _Orden + " no está contabilizada." + System.Environment.NewLine + "¿ Desea anular el cobro de la previsión ?";
                if (DialogResult.Yes == FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No))
                {
                    _Desasentar();
                    _Addons_Descontabilizar(TipoExecute.After, tlForzarDesmarcarPrevision);
                    return true;
                }
            }

            _Addons_Descontabilizar(TipoExecute.After, tlForzarDesmarcarPrevision);
            return llresult;
        }

        /// <summary>Quita la marca de asentada de la prevision</summary>
        public bool _Desasentar()
        {
            _Addons_Desasentar(TipoExecute.Before);

            // Clearing the entry code, the entry flag, the bank and the collection date together,
            // then saving, puts the prevision back to uncollected.
            _Asi = "";

            _Asiento = false;
            _Banco = "";
            _Fecha_Cobro = null;
            _Save();

            _Addons_Desasentar(TipoExecute.After);

            // Sage Network is told only after the local save and the After hook have run.
            if (_lSageNetwork)
            {
                SageNetworkGestionPrevisionesBU loSageNetwork = new SageNetworkGestionPrevisionesBU();
                loSageNetwork.Desasentar(this);
            }

            return true;
        }

        /// <summary>
        /// Obtiene un listado de previsiones de cobro en función del tipo de previsión que se desee
        /// </summary>
        public List<PrevisionCobro> _Lista_Previsiones(EstadoPrevisiones tcEstadoPrevision = EstadoPrevisiones.Todas)
        {
            DataTable ldtPrevisiones = new DataTable();
            List<PrevisionCobro> llisPrevisiones = new List<PrevisionCobro>();
            // Each row is reloaded through the six-part key constructor, so every item is a fully
            // loaded prevision and not just the listed columns.
            if (Consultar_Previsiones(tcEstadoPrevision, ref ldtPrevisiones))
            {
                foreach (DataRow ldrPrevision in ldtPrevisiones.Rows)
                {
                    string lcEmpresa = Convert.ToString(ldrPrevision["empresa"]);
                    int lnEjercicio = Convert.ToInt32(ldrPrevision["periodo"]);
                    string lcFactura = Convert.ToString(ldrPrevision["factura"]);
                    int lnOrden = Convert.ToInt32(ldrPrevision["orden"]);
                    int lnImpagado = Convert.ToInt32(ldrPrevision["impagado"]);
                    int lnPendiente = Convert.ToInt32(ldrPrevision["pendiente"]);
                    PrevisionCobro loPrevisionCobro = new PrevisionCobro(lcEmpresa, lnEjercicio, lcFactura, lnOrden, lnImpagado, lnPendiente);
                    llisPrevisiones.Add(loPrevisionCobro);
                }
            }
            return llisPrevisiones;
        }

        /// <summary>
        /// Guarda los datos iniciales de la prevision de cobro que se añade
        /// </summary>
        /// <returns>Si guarda o no los datos de la previsión de cobro correctamente en la tabla</returns>
        public bool _SaveHistoricoCambioCierre()
        {

            // TIPO 0 marks the row as a collection prevision in the year-end history table. The
            // delete below filters on the same value and the same full key.
            return DB.SQLExec($"INSERT INTO {DB.SQLDatabase("GESTION", "PREVI_CIERRE")} " +
                       $"( TIPO, EMPRESA , PERIODO , FACTURA , ORDEN, IMPAGADO, PENDIENTE , DIVISA, PROVECLIEN, CAMBIO, IMPORTE) " +
                       $"VALUES (0, {DB.SQLString(_Empresa)}, {_Ejercicio}, {DB.SQLString(_Factura)}, {DB.SQLString(_Orden)}, " +
                       $"{DB.SQLString(_Impagado)}, {DB.SQLString(_Pendiente)}, {DB.SQLString(_Divisa)}, " +
                       $"{DB.SQLString(_Cliente)}, {DB.SQLString(_Cambio)}, {DB.SQLString(_Importe)}); ");
        }

        /// <summary>
        /// Elimina el historico de la previsión de cobro
        /// </summary>
        /// <returns>Si elimina o no los datos de la previsión de cobro correctamente en la tabla</returns>
        public bool _DeleteHistoricoCambioCierre()
        {
            // The delete matches exactly one prevision by empresa, periodo, factura, orden,
            // impagado and pendiente.
            return DB.SQLExec($"DELETE FROM {DB.SQLDatabase("GESTION", "PREVI_CIERRE")}" +
                $" WHERE TIPO = 0 AND PERIODO = {_Ejercicio} AND EMPRESA = {DB.SQLString(_Empresa)} AND FACTURA = {DB.SQLString(_Factura)}" +
                $" AND ORDEN = {DB.SQLString(_Orden)} AND IMPAGADO = {DB.SQLString(_Impagado)} AND PENDIENTE ={DB.SQLString(_Pendiente)}");
        }

        /// <summary> Metodo que se utiliza en los nuevos servicios para crear un objeto nuevo PrevisionCobro y devuelve el objeto para poder
        ///  modificarlo y guardarlo a posteriori. En el caso de que se quiera guardar directamente facilitar datos aquí puede producir errores no deseados
        /// por faltas de datos obligatorios.</summary>
        /// <param name="tcCliente">Código de la entidad cliente/financiador de la prevision</param>
        /// <param name="tcEmpresa">Código de la empresa de la previsión</param>
        /// <param name="tcFactura">Código de la factura asociada a la previsión</param>
        /// <param name="tnOrden">Número de la línea de mayor a menor de la previsión</param>
        /// <param name="tnImpagado">Número de impagados de la previsión</param>
        /// <param name="tnPendiente">Número de previsiones de la factura</param>
        /// <param name="tnImporte">Importe en divisa de cliente</param>
        /// <param name="tdEmision">Fecha de emision de la previsión</param>
        /// <param name="tdVencim">Fecha de vencimiento de la previsión</param>
        /// <param name="tcMoneda">Código de la divisa de la previsión</param>
        /// <param name="tnNum_Banco">Número de banco de la previsión</param>
        /// <param name="tdFecha_Oper">Fecha de operación de la previsión</param>
        /// <param name="tcVendedor">Comercial de la previsión</param>
        /// <param name="tcFpago">Forma de pago asociada a la prevision</param>
        /// <param name="tcMandato">Número de mandato SEPA</param>
        /// <param name="tlRecc">Si la previsión se ha generado a partir de RE/CC</param>
        /// <param name="tnPeriodo">Ejercicio de la previsión</param>
        /// <param name="tcCobrador">Responsable de cobro de la previsión, por defecto se asigna el responsable de cobro de la factura que se le pasó por "tcVendedor"</param>
        /// <param name="tnCambio">Cambio de la previsión</param>
        /// <param name="tnImporteDiv">Importe en divisa de la empresa</param>
        /// <param name="tcImpago">Código de impago de la previsión</param>
        /// <param name="tcConcepto">concepto de la previsión</param>
        public void _New(string tcCliente, string tcEmpresa, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, DateTime? tdFecha_Oper, string tcVendedor = "", string tcFpago = "", string tcMandato = "", bool tlRecc = false, int tnPeriodo = 0, string tcCobrador = "", decimal tnCambio = 1, decimal tnImporteDiv = 0, string tcImpreso = "N", string tcImpago = "N", string tcConcepto = "", string tcGuidFactura = "")
        {
            // Both overloads forward to newPrev with the same arguments and differ only in where
            // tcGuidFactura sits in the parameter list.
            this.newPrev(tcCliente, tcEmpresa, tcFactura, tnOrden, tnImpagado, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tdFecha_Oper, tcVendedor, tcFpago, tcMandato, tlRecc, tnPeriodo, tcCobrador, tnCambio, tnImporteDiv, tcImpreso, tcImpago, tcConcepto, "", "", tcGuidFactura, false);
        }

        /// <summary> Metodo que se utiliza en los nuevos servicios para crear un objeto nuevo PrevisionCobro y devuelve el objeto para poder
        ///  modificarlo y guardarlo a posteriori. En el caso de que se quiera guardar directamente facilitar datos aquí puede producir errores no deseados
        /// por faltas de datos obligatorios.</summary>
        /// <param name="tcCliente">Código de la entidad cliente/financiador de la prevision</param>
        /// <param name="tcEmpresa">Código de la empresa de la previsión</param>
        /// <param name="tcFactura">Código de la factura asociada a la previsión</param>
        /// <param name="tnOrden">Número de la línea de mayor a menor de la previsión</param>
        /// <param name="tnImpagado">Número de impagados de la previsión</param>
        /// <param name="tnPendiente">Número de previsiones de la factura</param>
        /// <param name="tnImporte">Importe en divisa de cliente</param>
        /// <param name="tdEmision">Fecha de emision de la previsión</param>
        /// <param name="tdVencim">Fecha de vencimiento de la previsión</param>
        /// <param name="tcMoneda">Código de la divisa de la previsión</param>
        /// <param name="tnNum_Banco">Número de banco de la previsión</param>
        /// <param name="tdFecha_Oper">Fecha de operación de la previsión</param>
        /// <param name="tcGuidFactura">EL GUID que utiliza eFactura para identificar la factura que genera la prevision</param>
        /// <param name="tcVendedor">Comercial de la previsión</param>
        /// <param name="tcFpago">Forma de pago asociada a la prevision</param>
        /// <param name="tcMandato">Número de mandato SEPA</param>
        /// <param name="tlRecc">Si la previsión se ha generado a partir de RE/CC</param>
        /// <param name="tnPeriodo">Ejercicio de la previsión</param>
        /// <param name="tcCobrador">Responsable de cobro de la previsión, por defecto se asigna el responsable de cobro de la factura que se le pasó por "tcVendedor"</param>
        /// <param name="tnCambio">Cambio de la previsión</param>
        /// <param name="tnImporteDiv">Importe en divisa de la empresa</param>
        /// <param name="tcImpago">Código de impago de la previsión</param>
        /// <param name="tcConcepto">concepto de la previsión</param>
        public void _New(string tcCliente, string tcEmpresa, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, DateTime? tdFecha_Oper, string tcGuidFactura, string tcVendedor = "", string tcFpago = "", string tcMandato = "", bool tlRecc = false, int tnPeriodo = 0, string tcCobrador = "",
            decimal tnCambio = 1, decimal tnImporteDiv = 0, string tcImpreso = "N", string tcImpago = "N", string tcConcepto = "")
        {
            this.newPrev(tcCliente, tcEmpresa, tcFactura, tnOrden, tnImpagado, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tdFecha_Oper, tcVendedor, tcFpago, tcMandato, tlRecc, tnPeriodo, tcCobrador, tnCambio, tnImporteDiv, tcImpreso, tcImpago, tcConcepto, "", "", tcGuidFactura, false);
        }
    }


}
