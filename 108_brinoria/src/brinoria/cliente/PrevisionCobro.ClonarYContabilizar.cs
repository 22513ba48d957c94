/*
 * Validates currency changes on the record's currency combo, copies one collection forecast into
 * this one under a new company, year, invoice and order key, and adapts a simple map of collection
 * amounts to the richer form another `_Contabilizar` overload takes. Cloning and accounting both
 * call the addon hook with `TipoExecute.Before` first and `TipoExecute.After` last, passing the
 * same arguments each time. The copy and the accounting wrapper share only the instance fields of
 * the forecast itself.
 */
using System;
using System.Collections.Generic;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.global;
using brinoria.interficies;
using brinoria.db;
using System.Linq.Expressions;
using brinoria.txtbox.UserControls;

namespace brinoria.cliente
{
    public partial class PrevisionCobro : ewMante, IDivisaOperable, IDivisaOperableTipoCambio, IDocumentoImprimible, ISageReportsFilterProvider,
        ISageReportsDataProvider, IMarcaImpreso,
        IPrevisionCobroRECC, IPrevisionRECC
    {
        public bool _PermitirCambioValor(object sender, string tcValorCandidato, out string tcMensaje)
        {
            tcMensaje = "";

            // Only checked while the record is being added or edited; while it is shown or a code
            // is awaited, any currency change is allowed here.
            if (_Estado != _EstadosMantenimiento.MostrandoRegistro && _Estado != _EstadosMantenimiento.EsperandoCodigo)
            {
                // The sender must be the currency combo, because this cast throws for any other
                // control type.
                cmbDivisa cmb = (cmbDivisa)sender;


                // Blocks only a move away from the global currency to another one. For example, if
                // the combo holds the global code and the candidate differs, the mandate check
                // runs. Moving from a foreign currency back to the global one, or between two
                // foreign ones, skips it and returns true.
                if (cmb._Codigo != tcValorCandidato && cmb._Codigo == EW_GLOBAL._Moneda._Codigo && tcValorCandidato != EW_GLOBAL._Moneda._Codigo)
                {
                    // A mandate whose text is empty or only whitespace counts as unassigned, so
                    // the change is allowed.
                    if (!string.IsNullOrWhiteSpace(_Mandato.ToString()))
                    {
                        // The message goes back through the out parameter so the caller can show
                        // why the value was refused.
                        tcMensaje = "Para modificar la divisa de la previsión se debe desasignar el mandato asignado";
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Company, year, invoice and order come from the arguments and form the copy's key; every
        /// other listed field is taken from `toPrevision`. `tnImpagado` and `tnPendiente` default
        /// to 0 when the caller omits them.
        /// </summary>
        public void _Clonar(PrevisionCobro toPrevision,
                                            string tcEmpresa,
                                            int tnEjercicio,
                                            string tcFactura,
                                            int tnOrden,
                                            int tnImpagado = 0,
                                            int tnPendiente = 0)
        {
            try
            {
                _Addons_Clonar(TipoExecute.Before, toPrevision, tcEmpresa, tnEjercicio, tcFactura, tnOrden, tnImpagado, tnPendiente);

                // The customer object is cloned only when the source has one; otherwise this
                // instance keeps whatever `_oCli` it already held.
                if (toPrevision._oCli != null) _oCli = toPrevision._oCli._Clonar();
                _Impagado = tnImpagado;
                _Pendiente = tnPendiente;
                _Empresa = tcEmpresa;
                _Factura = tcFactura;
                _Orden = tnOrden;
                _Ejercicio = tnEjercicio;
                _Cliente = toPrevision._Cliente;
                _Banco = toPrevision._Banco;
                _BancoPrevisto = toPrevision._BancoPrevisto;
                _Forma_Pago = toPrevision._Forma_Pago;
                _Pagare = toPrevision._Pagare;
                _Refundir = toPrevision._Refundir;
                _Divisa = toPrevision._Divisa;
                _Vendedor = toPrevision._Vendedor;
                _Cobrador = toPrevision._Cobrador;
                _Referencia = toPrevision._Referencia;
                _SIIFraMod = toPrevision._SIIFraMod;
                _Asi = toPrevision._Asi;
                _Mandato = toPrevision._Mandato;
                _Impreso = toPrevision._Impreso;
                _Impago = toPrevision._Impago;
                _Concepto = toPrevision._Concepto;
                _TipoGasto = toPrevision._TipoGasto;
                _Remesa = toPrevision._Remesa;
                _Num_Banco = toPrevision._Num_Banco;
                _Asiento = toPrevision._Asiento;
                _Recc = toPrevision._Recc;
                _Sel = toPrevision._Sel;
                _Fecha_Emision = toPrevision._Fecha_Emision;
                _Fecha_Vencim = toPrevision._Fecha_Vencim;
                _Fecha_Descuento = toPrevision._Fecha_Descuento;
                _Fecha_Vencim2 = toPrevision._Fecha_Vencim2;
                _Fecha_Operacion = toPrevision._Fecha_Operacion;
                _Fecha_Remesa = toPrevision._Fecha_Remesa;
                _Fecha_Cobro = toPrevision._Fecha_Cobro;
                _Cambio = toPrevision._Cambio;
                _Imppagare = toPrevision._Imppagare;
                _Importe = toPrevision._Importe;
                _ImporteDiv = toPrevision._ImporteDiv;
                _Usuario = toPrevision._Usuario;
                // A fresh upper-case GUID gives the copy its own identity, while `_GuidFactura`
                // below still links it to the source's invoice.
                _Guid_Id = System.Guid.NewGuid().ToString().ToUpper();
                _GuidFactura = toPrevision._GuidFactura;
                _ImpagoGastosBancariosContabilizar = toPrevision._ImpagoGastosBancariosContabilizar;
                _ImpagoGastosBancariosFecha = toPrevision._ImpagoGastosBancariosFecha;
                _ImpagoGastosBancariosDivisa = toPrevision._ImpagoGastosBancariosDivisa;
                _ImpagoGastosBancariosCambio = toPrevision._ImpagoGastosBancariosCambio;
                _ImpagoGastosBancariosImporte = toPrevision._ImpagoGastosBancariosImporte;
                _ImpagoGastosBancariosCuenta = toPrevision._ImpagoGastosBancariosCuenta;
                _ImpagoNuevaFacturaGenerar = toPrevision._ImpagoNuevaFacturaGenerar;
                _ImpagoNuevaFacturaNumero = toPrevision._ImpagoNuevaFacturaNumero;
                _ImpagoNuevaFacturaCuenta = toPrevision._ImpagoNuevaFacturaCuenta;
                _ImpagoNuevaFacturaTipoIva = toPrevision._ImpagoNuevaFacturaTipoIva;
                _ImpagoNuevaFacturaContabilizar = toPrevision._ImpagoNuevaFacturaContabilizar;
                _ImpagoRepercutirGastos = toPrevision._ImpagoRepercutirGastos;
                _ImpagoRepercutirImporte = toPrevision._ImpagoRepercutirImporte;
                _ImpagoRepercutirFacturaGenerar = toPrevision._ImpagoRepercutirFacturaGenerar;
                _ImpagoRepercutirTipoIva = toPrevision._ImpagoRepercutirTipoIva;
                _ImpagoRepercutirCuenta = toPrevision._ImpagoRepercutirCuenta;

                // The After hook runs only when every assignment above succeeded; an exception
                // skips it.
                _Addons_Clonar(TipoExecute.After, toPrevision, tcEmpresa, tnEjercicio, tcFactura, tnOrden, tnImpagado, tnPendiente);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the caller gets no signal, and fields
                // assigned before the failure stay copied.
                DB.Registrar_Error(ex);
            }
        }


        /// <summary>
        /// Each entry in `tdicCobros` maps a key to a collected amount; the method rebuilds this
        /// map into the shape the other overload expects and returns that overload's result.
        /// </summary>
        public bool _Contabilizar(Dictionary<string, decimal> tdicCobros, DateTime tdFecha, decimal tnCambio, Asientos toAsiento = null)
        {
            _Addons_Contabilizar(TipoExecute.Before, tdicCobros, tdFecha, tnCambio, toAsiento);

            // Each key maps to a pair of its amount and a list of (decimal, string, string)
            // entries. For example, {"A": 100} becomes {"A": (100, empty list)}.
            Dictionary<string, Tuple<decimal, List<Tuple<decimal, string, string>>>> dicTuple = new Dictionary<string, Tuple<decimal, List<Tuple<decimal, string, string>>>>();
            foreach (var kvp in tdicCobros)
            {
                List<Tuple<decimal, string, string>> lTuple = new List<Tuple<decimal, string, string>>();
                Tuple<decimal, List<Tuple<decimal, string, string>>> tuple = new Tuple<decimal, List<Tuple<decimal, string, string>>>(kvp.Value, lTuple);
                // `Add` throws on a duplicate key, but keys taken from a dictionary are already
                // unique.
                dicTuple.Add(kvp.Key, tuple);
            }

            bool result = _Contabilizar(dicTuple, tdFecha, tnCambio, toAsiento);
            // The After hook runs whether the overload returned true or false, and before the
            // result goes back to the caller.
            _Addons_Contabilizar(TipoExecute.After, tdicCobros, tdFecha, tnCambio, toAsiento);
            return result;
        }
    }
}
