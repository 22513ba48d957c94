// Written from its callers (frmAsientos, frmAsientosCobros, PrevisionCobro, the exchange-difference
// process): the collections twin of AsientosPagosGenerador. The customer line is credited with the
// amount collected and the bank line debited with the total less the bank charges.
using brinoria.cliente;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.tpv.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    /// <summary> Generador de asientos de previsiones de cobro. </summary>
    public class AsientosCobrosGenerador : AsientosPrevisionesGenerador, IDivisaOperable
    {
        /// <summary> Constructor por defecto. </summary>
        public AsientosCobrosGenerador()
            : base()
        {
            // The default header text; the searches treat it as "not set yet" and replace it.
            _cDefinicion = "COBROS DEL DIA";
        }

        /// <summary>Forma simple de procesamiento de los asientos</summary>
        public override bool _Show()
        {
            frmAsientosCobros lp_frm = new frmAsientosCobros();
            lp_frm._GeneradorCobros = this;
            lp_frm._GeneradorCobros._LinkForm = true;
            lp_frm._Show();
            return true;
        }

        /// <summary>Forma modal de procesamiento de los cobros. </summary>
        public override bool _ShowDialog()
        {
            bool lb_Valor = false;
            using (frmAsientosCobros lp_frm = new frmAsientosCobros())
            {
                lp_frm._GeneradorCobros = this;
                lp_frm._GeneradorCobros._LinkForm = true;
                lp_frm._ShowDialog();
                if (lp_frm.DialogResult == DialogResult.OK)
                {
                    lb_Valor = true;
                }
            }
            return lb_Valor;
        }

        /// <summary> Busca previsiones de la cuenta y factura de la línea. </summary>
        public override bool _Buscar_Previsiones(IAsientosPrevisionesGeneradorLinea toLinea)
        {
            if (!ComprobarCuentaBancaria())
            {
                return false;
            }

            bool llPrimera = true;
            using (frmPrevisionCobro lpc_Frm = new frmPrevisionCobro(toLinea._Cuenta, toLinea._Factura, true, this._Divisa))
            {
                lpc_Frm._EstableceDivisa(_Divisa, true);
                lpc_Frm._ShowDialog();
                if (lpc_Frm.lstSeleccionadas == null)
                {
                    return false;
                }
                foreach (PrevisionCobro lcpItem in lpc_Frm.lstSeleccionadas)
                {
                    if (_Comprobar_Previsiones(lcpItem))
                    {
                        // The first accepted forecast fills the line passed in; later ones are
                        // appended as new lines.
                        if (llPrimera)
                        {
                            ((AsientosCobrosGeneradorLinea)toLinea)._Automatico = true;
                            CargarLinea((AsientosCobrosGeneradorLinea)toLinea, lcpItem);
                        }
                        else
                        {
                            AsientosCobrosGeneradorLinea lpcLinea = new AsientosCobrosGeneradorLinea(this);
                            lpcLinea._Automatico = true;
                            CargarLinea(lpcLinea, lcpItem);
                            _Detalle.Add(lpcLinea);
                        }
                        llPrimera = false;
                        AsignarDefinicion();
                    }
                }
            }
            return true;
        }

        /// <summary> Busca previsiones de cualquier cliente. </summary>
        public override bool _Buscar_Previsiones()
        {
            if (!ComprobarCuentaBancaria())
            {
                return false;
            }

            // Eliminar líneas vacías
            for (int i = _Detalle.Count - 1; i >= 0; i--)
            {
                if (string.IsNullOrWhiteSpace(_Detalle[i]._Cuenta))
                {
                    _Detalle.RemoveAt(i);
                }
            }

            using (frmPrevisionCobro lpc_Frm = new frmPrevisionCobro(string.Empty, string.Empty, true, this._Divisa))
            {
                lpc_Frm._EstableceDivisa(_Divisa, true);
                lpc_Frm._ShowDialog();
                if (lpc_Frm.lstSeleccionadas == null)
                {
                    return false;
                }
                foreach (PrevisionCobro lpc_Item in lpc_Frm.lstSeleccionadas)
                {
                    if (_Comprobar_Previsiones(lpc_Item))
                    {
                        AsientosCobrosGeneradorLinea lpcLinea = new AsientosCobrosGeneradorLinea(this);
                        lpcLinea._Automatico = true;
                        CargarLinea(lpcLinea, lpc_Item);
                        _Detalle.Add(lpcLinea);
                        AsignarDefinicion();
                    }
                }
            }
            return true;
        }

        /// <summary> Contabiliza la previsión de la línea contra la línea del banco. </summary>
        protected override bool _Contabilizar_Prevision(IAsientosLinea loLineaBanco, AsientosPrevisionesGeneradorLinea loLinea)
        {
            PrevisionCobro lpcPrevision = new PrevisionCobro(_cEmpresa, loLinea._Periodo, loLinea._Factura, loLinea._Orden_Numereb, ((AsientosCobrosGeneradorLinea)loLinea)._Impagado, loLinea._Pendiente);
            return lpcPrevision._Contabilizar(loLinea._CuentaBancaria, _Fecha, loLinea._Entrega, loLineaBanco._Asi);
        }

        protected override Asientos _Nuevo_Asiento()
        {
            return new Asientos(eTipoOrigenAsiento.GeneradorCobros);
        }

        /// <summary> Línea del banco: siempre al debe, por el total cobrado menos los gastos. </summary>
        protected override void _Generar_Linea_Banco(decimal tnTotalAsiento, decimal tnTotalAsientoDiv, AsientosLinea toLineaBanco, AsientosPrevisionesGeneradorLinea toLinea, decimal tnGastos = 0, bool tlIdenticaCuenta = false)
        {
            toLineaBanco._Cuenta = toLinea._CuentaBancaria;
            if (this._AsientoPorLinea && toLinea._Automatico)
                toLineaBanco._Definicion = "COBRO FRA. " + toLinea._Factura.Trim() + "/" + toLinea._Orden_Numereb + " " + toLinea._Concepto;
            else
                toLineaBanco._Definicion = _Definicion;
            if (!string.IsNullOrWhiteSpace(toLinea._Referencia))
            {
                toLineaBanco._Referencia = toLinea._Referencia;
            }
            if (tlIdenticaCuenta)
            {
                toLineaBanco._ContrapartidaAsiento = toLinea._Cuenta;
            }
            toLineaBanco._Haber = toLineaBanco._HaberDiv = 0;
            toLineaBanco._Cambio = toLinea._Cambio;
            // The charges line is a debit, so the bank receives the collected total less them.
            toLineaBanco._Debe = tnTotalAsiento - (_GastoGenerado ? 0 : Divisa._Convertir_Importe_Moneda(tnGastos, _Divisa, _MonedaEmpresa, toLinea._Cambio));
            toLineaBanco._DebeDiv = tnTotalAsientoDiv - tnGastos;
        }

        /// <summary> Línea del cliente: al haber por la entrega. </summary>
        protected override void _Generar_Linea_Cuenta(AsientosLinea toLineaCliente, AsientosPrevisionesGeneradorLinea toLinea)
        {
            toLineaCliente._Cuenta = toLinea._Cuenta;
            toLineaCliente._Definicion = toLinea._DefinicionAsiento;
            toLineaCliente._Cambio = toLinea._Cambio;
            toLineaCliente._DebeDiv = 0;
            toLineaCliente._HaberDiv = toLinea._Entrega;
            if (!string.IsNullOrWhiteSpace(toLinea._Referencia))
            {
                toLineaCliente._Referencia = toLinea._Referencia;
            }
        }

        /// <summary> Total del asiento: suma de los haberes de las líneas de cliente. </summary>
        protected override void _CalculaTotal(ref decimal lnTotalAsiento, ref decimal lnTotalAsientoDiv, bool llCanviBanc, bool _AsientoPorLinea, AsientosLinea loLineaCliente, AsientosPrevisionesGeneradorLinea loLinea)
        {
            lnTotalAsiento = llCanviBanc ? 0 : lnTotalAsiento;
            lnTotalAsientoDiv = llCanviBanc ? 0 : lnTotalAsientoDiv;

            lnTotalAsiento = (!_AsientoPorLinea ? lnTotalAsiento : 0) + loLineaCliente._Haber;
            lnTotalAsientoDiv = (!_AsientoPorLinea ? lnTotalAsientoDiv : 0) + loLineaCliente._HaberDiv;
        }

        /// <summary>
        /// As its payments twin: with the user's consent, each collected invoice paid into a bank
        /// account that has a till payment method goes into the active till, as a forecast
        /// collection (TIKETS of type CobrosPrevision) for the amount received.
        /// </summary>
        protected override void _Insertar_Prevision_Tpv_Tikets(string tcCajaActiva)
        {
            string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" +
                               Environment.MachineName.Trim().ToUpper() + "#" + Environment.UserName.Trim();
            string lcOperario = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", tcCajaActiva, "OPERARIO", "TPV"));
            string lcTipo = ((int)MovCaja.TipoCobro.CobrosPrevision).ToString();
            string lcTikets = DB.SQLDatabase("TPV", "TIKETS");

            // Till lines go on from the highest LINEA of the year's collections with no document.
            DataTable ldtLinea = new DataTable();
            DB.SQLExecParams("SELECT MAX(LINEA) AS LINEA FROM " + lcTikets +
                             " WHERE EJERCICIO = @ejercicio AND EMPRESA = @empresa AND NUMERO = '' AND LETRA = '' AND TIPO = @tipo", ref ldtLinea,
                             new List<DB.QueryParams> { new DB.QueryParams("@ejercicio", lcEjercicio, SqlDbType.NVarChar), new DB.QueryParams("@empresa", _cEmpresa, SqlDbType.NVarChar), new DB.QueryParams("@tipo", lcTipo, SqlDbType.Int) });
            int lnLinea = ldtLinea.Rows.Count == 1 && ldtLinea.Rows[0]["LINEA"] != DBNull.Value ? Convert.ToInt32(ldtLinea.Rows[0]["LINEA"]) : 0;

            foreach (AsientosCobrosGeneradorLinea loLinea in _Detalle)
            {
                string lcFormaCobro = Convert.ToString(DB.SQLValor("F_COBROS", "CUENTA", loLinea._CuentaBancaria, "CODIGO", "TPV"));
                if (string.IsNullOrWhiteSpace(lcFormaCobro) || !_LinkForm ||
                    FUNCTIONS._MessageBox(" ¿ Desea aplicar el " + loLinea._DefinicionAsiento + " a la caja activa ? ", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes ||
                    string.IsNullOrWhiteSpace(loLinea._Factura))
                {
                    continue;
                }
                lnLinea++;
                string lcImporte = loLinea._Entrega.ToString(CultureInfo.InvariantCulture);
                DB.SQLExecParams("INSERT INTO " + lcTikets +
                                 " (EMPRESA, NUMERO, EJERCICIO, CAJA, CUENTA, FORMA_COB, IMPORTE, COTIZACION, ENTREGA, CAMBIO, CAMBIO_E, MONEDA, TIPO, LINEA, OPERARIO, FECHA, ASI, " +
                                 "CONCEPTO, ARQUEO, LETRA, USUARIO, NUMCOBRO, DEVOLUCION, HORA, CUENTAERP)" +
                                 " VALUES (@empresa, '', @ejercicio, @caja, @cuenta, @formacobro, @importe, @cotizacion, @importe, 0, 0, @moneda, @tipo, @linea, @operario, @fecha, @asi, " +
                                 "'', 0, '', @usuario, 0, 0, @hora, '')",
                                 new List<DB.QueryParams>
                                 {
                                     new DB.QueryParams("@empresa", _cEmpresa, SqlDbType.NVarChar),
                                     new DB.QueryParams("@ejercicio", lcEjercicio, SqlDbType.NVarChar),
                                     new DB.QueryParams("@caja", tcCajaActiva, SqlDbType.NVarChar),
                                     new DB.QueryParams("@cuenta", loLinea._CuentaBancaria, SqlDbType.NVarChar),
                                     new DB.QueryParams("@formacobro", lcFormaCobro, SqlDbType.NVarChar),
                                     new DB.QueryParams("@importe", lcImporte, SqlDbType.Decimal),
                                     new DB.QueryParams("@cotizacion", _Cambio.ToString(CultureInfo.InvariantCulture), SqlDbType.Decimal),
                                     new DB.QueryParams("@moneda", _Divisa, SqlDbType.NVarChar),
                                     new DB.QueryParams("@tipo", lcTipo, SqlDbType.Int),
                                     new DB.QueryParams("@linea", lnLinea.ToString(), SqlDbType.Int),
                                     new DB.QueryParams("@operario", lcOperario, SqlDbType.NVarChar),
                                     new DB.QueryParams("@fecha", _Fecha.ToString(), SqlDbType.DateTime),
                                     new DB.QueryParams("@asi", loLinea._Asi, SqlDbType.NVarChar),
                                     new DB.QueryParams("@usuario", lcUsuario, SqlDbType.NVarChar),
                                     new DB.QueryParams("@hora", DateTime.Now.ToString(), SqlDbType.DateTime)
                                 });
            }
        }

        private bool ComprobarCuentaBancaria()
        {
            if (!string.IsNullOrWhiteSpace(_Cuenta))
            {
                return true;
            }
            string lcMensaje = "No se ha definido una cuenta bancaria.";
            if (_LinkForm)
            {
                FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            _Error_Message_Temporal = lcMensaje;
            return false;
        }

        private static void CargarLinea(AsientosCobrosGeneradorLinea toLinea, PrevisionCobro toPrevision)
        {
            toLinea._Cuenta = toPrevision._Cliente;
            toLinea._DefinicionAsiento = "COBRO FRA. " + toPrevision._Factura.Trim() + "/" + toPrevision._Orden.ToString();
            toLinea._Factura = toPrevision._Factura;
            toLinea._Orden_Numereb = toPrevision._Orden;
            toLinea._Impagado = toPrevision._Impagado;
            toLinea._Entrega = toPrevision._EntregaDiv;
            toLinea._Importe = toPrevision._Importe;
            toLinea._Emision = toPrevision._Fecha_Emision;
            toLinea._Prevision = true;
            toLinea._Periodo = toPrevision._Ejercicio;
            toLinea._Pendiente = toPrevision._Pendiente;
            toLinea._Vencimiento = toPrevision._Fecha_Vencim;
            toLinea._Divisa = toPrevision._Divisa;
            toLinea._CambioPrevision = toPrevision._Cambio;
            toLinea._Referencia = toPrevision._Referencia;
        }

        /// <summary>
        /// While the header text is empty or the default, it takes the only line's text and concept,
        /// and goes back to the default as soon as there are two lines.
        /// </summary>
        private void AsignarDefinicion()
        {
            if (string.IsNullOrWhiteSpace(_Definicion) || _Definicion == "COBROS DEL DIA")
            {
                _Definicion = _Detalle.Count == 1 ? _Detalle[0]._DefinicionAsiento.Trim() + " " + _Detalle[0]._Concepto.Trim() : "COBROS DEL DIA";
            }
        }

        /// <summary>Se comprueba que las previsiones no se repitan ni estén contabilizadas. </summary>
        private bool _Comprobar_Previsiones(PrevisionCobro lpcItem)
        {
            bool llValor = true;
            for (int i = _Detalle.Count - 1; i >= 0; i--)
            {
                if (_Detalle[i]._Periodo == lpcItem._Ejercicio && _Detalle[i]._Factura == lpcItem._Factura && _Detalle[i]._Cuenta == lpcItem._Cliente && _Detalle[i]._Orden_Numereb == lpcItem._Orden && _Detalle[i]._Pendiente == lpcItem._Pendiente)
                {
                    AvisoPrevision("La factura " + lpcItem._Factura.Trim() + "/" + lpcItem._Orden.ToString() + " ya ha sido introducida. " + Environment.NewLine +
                                   "No se añadirá a la generación de asientos de cobro.");
                    llValor = false;
                }
            }
            if (llValor && lpcItem._Asiento)
            {
                AvisoPrevision("La factura " + lpcItem._Factura.Trim() + "/" + lpcItem._Orden.ToString() + " ya ha sido contabilizada. " + Environment.NewLine +
                               "No se añadirá a la generación de asientos de cobro.");
                llValor = false;
            }
            return llValor;
        }

        private void AvisoPrevision(string tcMensaje)
        {
            if (_LinkForm)
            {
                FUNCTIONS._MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            _Error_Message_Temporal = tcMensaje;
        }
    }
}
