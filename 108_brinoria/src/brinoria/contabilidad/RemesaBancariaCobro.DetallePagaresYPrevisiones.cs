/*
 * Validates a collection forecast (found by invoice number and order) before it becomes a line of
 * a collection remittance, and then copies the forecast's data into that line.
 * validarPrevisionCobro reads the matching forecasts and keeps only those not yet remitted,
 * posted, unpaid or banked. If several remain, it asks the user to pick one or takes the first. It
 * then checks the SEPA mandate and scheme, duplicates in the remittance, sign, currency,
 * promissory-note and grouping links, the client's SEPA flag and the entity's credit. Every
 * rejection writes its reason to the parent remittance's _Error_Message_LineaRemesa. The loaded
 * PrevisionCobro it returns holds the fields that rellenarLineaDatosPrevisionCobro copies into the
 * line before totals are recalculated and the line is saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.cliente;
using static brinoria.contabilidad.RemesaBancariaCobro.RemesaBancariaDetallePagares;
using static brinoria.contabilidad.RemesaBancariaCobro.RemesaBancariaDetallePreviCl;
using System.Windows.Forms.DataVisualization.Charting;
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.contabilidad
{
    public partial class RemesaBancariaCobro : RemesaBancaria
    {
        #region Clases

        #region RemesaBancariaDetallePagares
        [Serializable]
        public partial class RemesaBancariaDetallePagares : ewManteTRel<RemesaBancariaDetallePagares.Linea, RemesaBancariaDetallePagares.Clave>
        {
            #region Atributos
            protected ewMascara mascaraGranTotal;
            /// <summary>
            /// Casts the main maintenance object of the base class to the collection remittance; if
            /// it is of another type, the cast throws InvalidCastException.
            /// </summary>
            public RemesaBancariaCobro _oRemesa { get { return (RemesaBancariaCobro)base._ewMantePrincipal; } }
            /// <summary>
            /// Read once per instance from the global variable store when the object is created, so
            /// a later change to that variable does not reach existing instances.
            /// </summary>
            protected string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            protected int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            public bool _isLoading = false;
            #endregion

            public RemesaBancariaDetallePagares()
            {
                this.crearEstructura();
            }
        }
        #endregion

        #region RemesaBancariaDetallePreviCl
        public partial class RemesaBancariaDetallePreviCl : ewManteTRel<RemesaBancariaDetallePreviCl.Linea, RemesaBancariaDetallePreviCl.Clave>
        {
            public partial class Linea : ILinTRel, IRemesaBancariaLineaPrevision, IRemesaBancariaLinea
            {
                /// <summary>
                /// Returns true only when every check passes. On false, the reason is left in
                /// _oRemesa._Error_Message_LineaRemesa, except on the cancel and credit paths,
                /// where this method writes no message of its own.
                /// </summary>
                private bool validarPrevisionCobro(string tcFactura, int tnOrden, out PrevisionCobro toPrevisionCobro)
                {
                    // Cleared first so a message left by an earlier validation does not survive a
                    // call that fails without setting one, such as a cancelled selection.
                    _oRemesa._Error_Message_LineaRemesa = "";
                    string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                    // Assigned before any return because an out parameter must be set on every
                    // path. On early failures the caller gets an empty, unloaded forecast.
                    toPrevisionCobro = new brinoria.cliente.PrevisionCobro();

                    DataTable ldtPrevisionCobro = CONTABILIDAD._PrevisionesCobroFacturaOrden(lcEmpresa, tcFactura, tnOrden, false);
                    //si no existe ninguna previsión de cobro con el número de factura y de orden introducidos
                    if (ldtPrevisionCobro.Rows.Count == 0)
                    {
                        _oRemesa._Error_Message_LineaRemesa = "La previsión de cobro introducida no existe.";
                        return false;
                    }
                    // Only forecasts that are unremitted, unposted, not unpaid and not tied to a
                    // bank stay eligible. For example, three rows for the same invoice and order,
                    // one of them already remitted, leave two rows here.
                    DataView ldvPC = ldtPrevisionCobro.DefaultView;
                    ldvPC.RowFilter = "remesa=0 and asi='' and impagado=0 and banco=''";
                    DataTable ldtPrevisionCobro2 = ldvPC.ToTable();
                    //Si existe alguna previsión de cobro pero las existentes no valen
                    if (ldtPrevisionCobro2.Rows.Count == 0 && ldtPrevisionCobro.Rows.Count > 0)
                    {
                        _oRemesa._Error_Message_LineaRemesa = "La previsión de cobro introducida ya está remesada o cobrada.";
                        return false;
                    }
                    int lnPeriodo = 0;
                    int lnImpagado = 0;
                    int lnPendiente = 0;
                    string lcMandato = "";
                    // Two or more eligible rows share the invoice and order, so one must be
                    // chosen. With exactly one row, the else branch takes it directly.
                    if (ldtPrevisionCobro2.Rows.Count > 1)
                    {
                        //Si aún pueden venir 2 registros se ha de preguntar por el impagado o el periodo
                        if (_oRemesa._LinkForm || _oRemesa._lLinkadoFormulario)
                        {
                            // These columns are hidden in the selection grid, and only period,
                            // dates and the other visible fields are offered to choose from.
                            ldtPrevisionCobro2.Columns["empresa"].ExtendedProperties.Add("NoVisible", true);
                            ldtPrevisionCobro2.Columns["impagado"].ExtendedProperties.Add("NoVisible", true);
                            ldtPrevisionCobro2.Columns["pendiente"].ExtendedProperties.Add("NoVisible", true);
                            ldtPrevisionCobro2.Columns["importediv"].ExtendedProperties.Add("NoVisible", true);
                            ldtPrevisionCobro2.Columns["remesa"].ExtendedProperties.Add("NoVisible", true);
                            ldtPrevisionCobro2.Columns["asi"].ExtendedProperties.Add("NoVisible", true);
                            ldtPrevisionCobro2.Columns["banco"].ExtendedProperties.Add("NoVisible", true);
                            ldtPrevisionCobro2.Columns["mandato"].ExtendedProperties.Add("NoVisible", true);
                            ldtPrevisionCobro2.Columns["emision"].Caption = "Emisión";
                            ldtPrevisionCobro2.Columns["vencim"].Caption = "Vencimiento";

                            Seleccionar loSelect = new Seleccionar();
                            loSelect._Boto_Aceptar = true;
                            loSelect.MinimumSize = new System.Drawing.Size(400, 250);
                            loSelect.MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height - 100);
                            loSelect._Ajustar_Alto_A_Registros = true;
                            loSelect._HeightMin = 250;
                            loSelect._Texto_Cancelar = "&Salir";
                            loSelect._ReadOnly = true;
                            loSelect._Solo_lectura = true;
                            loSelect._Redimensionable = false;
                            loSelect._MultipleSeleccion = true;
                            loSelect._Titulo = "Previsiones de cobro pendientes con idéntico nº de factura y orden";
                            loSelect._Texto_Aceptar = "S&eleccionar";
                            loSelect._DataTable = ldtPrevisionCobro2;

                            bool lCancelar = false;
                            bool lHayRegistro = false;
                            do
                            {
                                loSelect._ShowDialog();
                                // The selected row's values are taken only when the dialog returns
                                // OK and a row is selected. Any other outcome, including OK with
                                // no row, ends the loop as a cancellation.
                                if (System.Windows.Forms.DialogResult.OK == loSelect.DialogResult && loSelect._DataRowSelect != null)
                                {
                                    lnPeriodo = System.Convert.ToInt32(loSelect._DataRowSelect["periodo"]);
                                    lnImpagado = Convert.ToInt32(loSelect._DataRowSelect["impagado"]);
                                    lnPendiente = System.Convert.ToInt32(loSelect._DataRowSelect["pendiente"]);
                                    lcMandato = System.Convert.ToString(loSelect._DataRowSelect["mandato"]);
                                    lHayRegistro = true;
                                }
                                else
                                {
                                    lCancelar = true;
                                }
                            } while (!lHayRegistro && !lCancelar);
                            // A cancelled selection rejects the forecast with an empty error
                            // message.
                            if (!lHayRegistro) return false;
                        }
                        else /*El usuario no podrá hacer nada, solo ver la información, por lo que optamos por el 1º registro*/
                        {
                            lnPeriodo = Convert.ToInt32(ldtPrevisionCobro2.Rows[0]["periodo"]);
                            lnImpagado = Convert.ToInt32(ldtPrevisionCobro2.Rows[0]["impagado"]);
                            lnPendiente = Convert.ToInt32(ldtPrevisionCobro2.Rows[0]["pendiente"]);
                            lcMandato = Convert.ToString(ldtPrevisionCobro2.Rows[0]["mandato"]);
                        }
                    }
                    else
                    {
                        // Single eligible row: its period, pending number, unpaid number and
                        // mandate identify the forecast.
                        lnPeriodo = System.Convert.ToInt32(ldtPrevisionCobro2.Rows[0]["periodo"]);
                        lnPendiente = System.Convert.ToInt32(ldtPrevisionCobro2.Rows[0]["pendiente"]);
                        lnImpagado = System.Convert.ToInt32(ldtPrevisionCobro2.Rows[0]["impagado"]);
                        lcMandato = Convert.ToString(ldtPrevisionCobro2.Rows[0]["mandato"]);
                    }

                    /*Cuando estamos creando una remesa de tipo SEPA solo se permiten previsiones con mandato SEPA
                     * y el esquema del mandato ha de ser el mismo que el declarado en la remesa */
                    if (_oRemesa._EsquemaSepa != TipoEsquemaRemesaSepa.Ninguno)
                    {
                        // A blank or whitespace-only mandate is treated as no mandate.
                        if (string.IsNullOrWhiteSpace(lcMandato))
                        {
                            _oRemesa._Error_Message_LineaRemesa = "La previsión de cobro introducida no tiene mandato SEPA asociado pero la remesa es de tipo SEPA (" + _oRemesa._EsquemaSepa.ToString().Trim() + ").";
                            return false;
                        }
                        else
                        {
                            // If no mandate data is found, the scheme comparison is skipped and
                            // validation continues.
                            DataRow ldrMandato = CONTABILIDAD._DatosMandatoSepa(lcMandato);
                            if (ldrMandato != null)
                            {
                                int tipo = Convert.ToInt32(ldrMandato["tipo"]);
                                // The stored mandate type is cast to the scheme enum and compared
                                // with the remittance's scheme, so the numeric values of both must
                                // line up.
                                if (_oRemesa._EsquemaSepa != (TipoEsquemaRemesaSepa)tipo)
                                {
                                    TipoEsquemaRemesaSepa ltipo = (TipoEsquemaRemesaSepa)tipo;
                                    _oRemesa._Error_Message_LineaRemesa = "El mandato de la previsión de cobro introducida (" + lcMandato + ") tiene esquema SEPA (" + ltipo.ToString() + ") diferente del esquema SEPA declarado en la remesa (" + _oRemesa._EsquemaSepa.ToString().Trim() + ").";
                                    return false;
                                }
                            }
                        }
                    }

                    // Key of the forecast in the remittance lines; the pending number goes in as
                    // decimal. If the parent already holds a line with this key, the forecast is
                    // rejected as a duplicate.
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    dict["_Empresa"] = lcEmpresa;
                    dict["_Periodo"] = lnPeriodo;
                    dict["_Factura"] = tcFactura;
                    dict["_Orden"] = tnOrden;
                    dict["_Impagado"] = lnImpagado;
                    dict["_Pendiente"] = System.Convert.ToDecimal(lnPendiente);
                    /*Se revisa que no esté ya presente dentro de la remesa*/
                    if (_oParent._GetItem(dict, false) != null)
                    {
                        _oRemesa._Error_Message_LineaRemesa = "La previsión de cobro introducida ya está incorporada a la remesa.";
                        return false;
                    }

                    /*Si llegamos hasta aquí en necesario encontrar los datos de previsión de cobro para ver si se ha escogido la moneda propia*/
                    toPrevisionCobro._Codigo = lcEmpresa + "|" + lnPeriodo.ToString().Trim() + "|" + tcFactura + "|" + tnOrden.ToString().Trim() + "|" + lnImpagado.ToString().Trim() + "|" + lnPendiente.ToString().Trim();
                    toPrevisionCobro._Load();

                    /*Solo aceptamos previsiones con signo positivo para remesas SEPA */
                    if (_oRemesa._EsquemaSepa != TipoEsquemaRemesaSepa.Ninguno)
                        if (toPrevisionCobro._Importe < 0)
                        {
                            _oRemesa._Error_Message_LineaRemesa = "No es posible incluir previsiones con signo negativo en los ficheros SEPA, utilice el tipo de esquema 'Ninguno' para gestionar remesas sin fichero para gestión interna.";
                            return false;
                        }

                    /*Si la divisa no nos viene informada o la divisa es la moneda de la empresa
                     * no saltariamos el error, porque la previsión es de la moneda por defecto de la empresa*/
                    if (!string.IsNullOrWhiteSpace(toPrevisionCobro._Divisa) && toPrevisionCobro._Divisa != EW_GLOBAL._Empresa._Moneda)
                    {
                        var ldsdivisarem = new Divisa(EW_GLOBAL._Empresa._Moneda);
                        // The currency label falls back from _Nombre to _NombreMoneda and then to
                        // _Abrev, taking the first that is not blank after trimming.
                        string lcMonedaNombreRem = ldsdivisarem._Nombre.Trim();
                        lcMonedaNombreRem = String.IsNullOrWhiteSpace(lcMonedaNombreRem) ? ldsdivisarem._NombreMoneda.Trim() : lcMonedaNombreRem;
                        lcMonedaNombreRem = String.IsNullOrWhiteSpace(lcMonedaNombreRem) ? ldsdivisarem._Abrev.Trim() : lcMonedaNombreRem;
                        _oRemesa._Error_Message_LineaRemesa = "No se puede añadir la previsión indicada a la remesa. Solo se pueden añadir previsiones de divisa " + lcMonedaNombreRem;
                        ldsdivisarem = null;

                        return false;
                    }
                    // A forecast already linked to a promissory note cannot join this remittance.
                    if (!String.IsNullOrWhiteSpace(toPrevisionCobro._Pagare))
                    {
                        _oRemesa._Error_Message_LineaRemesa = "La previsión de cobro introducida ya está incluida en un pagaré (" + toPrevisionCobro._Pagare.Trim() + ")." +
                            Environment.NewLine + Environment.NewLine + "Para gestionar el cobro deberá hacerlo desde el pagaré o desde una remesa de pagarés.";
                        return false;
                    }
                    // A forecast that belongs to a grouping of forecasts is rejected.
                    if (!String.IsNullOrWhiteSpace(toPrevisionCobro._Refundir))
                    {
                        _oRemesa._Error_Message_LineaRemesa = "La previsión de cobro introducida está incluida en una agrupación de previsiones (" + toPrevisionCobro._Refundir.Trim() + ")." +
                            Environment.NewLine + Environment.NewLine + "No se puede agregar esta previsión.";
                        return false;
                    }
                    // For SEPA remittances, the forecast's client must have the SEPA management
                    // flag set.
                    if (!(this._oRemesa._EsquemaSepa == TipoEsquemaRemesaSepa.Ninguno) && !toPrevisionCobro._oCliente._CSB_Sepa)
                    {
                        _oRemesa._Error_Message_LineaRemesa = "El cliente de la previsión de cobro seleccionada (" + toPrevisionCobro._oCliente._Codigo + ") no tiene la marca 'Gestión de SEPA' activa en su ficha." +
                                Environment.NewLine + Environment.NewLine + "No se puede agregar esta previsión de cobro a una remesa SEPA.";
                        return false;
                    }

                    // Only the change in amount goes to the credit check: the line's current
                    // amount is removed and the forecast's amount added. For example, a line at
                    // 100 replaced by a forecast of 150 checks 50 against the credit.
                    if (!this._oRemesa._RevisarCreditoEntidad(-this._Importe + toPrevisionCobro._Importe, true))
                    {
                        return false;
                    }
                    return true;
                }

                /* Actualizamos la previsión por si se hubiese cambiado el importe, divisa, fecha de vencimiento, etc. */
                private void rellenarLineaDatosPrevisionCobro(PrevisionCobro toPrevisionCobro)
                {
                    // Overwrites every line field from the loaded forecast, so the line reflects
                    // the forecast as it stands now rather than the values captured when the line
                    // was first filled.
                    _Periodo = toPrevisionCobro._Ejercicio;
                    _Emision = toPrevisionCobro._Fecha_Emision;
                    _Impagado = toPrevisionCobro._Impagado;
                    _Pendiente = toPrevisionCobro._Pendiente;
                    _Cuenta = toPrevisionCobro._Cliente;
                    _Importe = toPrevisionCobro._Importe;
                    _ImporteDiv = toPrevisionCobro._ImporteDiv;
                    _Cambio = toPrevisionCobro._Cambio;
                    _Divisa = toPrevisionCobro._Divisa;
                    _Concepto = toPrevisionCobro._Concepto;
                    _Vencim = toPrevisionCobro._Fecha_Vencim;
                    _Mandato = toPrevisionCobro._Mandato;
                    _Tipade19 = toPrevisionCobro._Tipade19;
                    _NumBanco = toPrevisionCobro._Num_Banco;
                    _FecReme = toPrevisionCobro._Fecha_Remesa;

                    /*Totalizar y Grabar*/
                    _oRemesa._Totalizar();
                    // Totals are recalculated after the fields change and before the line is
                    // stored through the parent collection.
                    _oParent._SaveItem(this);
                }
            }
        }
        #endregion

        #endregion
    }
}
