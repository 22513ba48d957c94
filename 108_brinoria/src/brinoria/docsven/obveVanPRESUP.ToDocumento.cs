using brinoria;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
// ----------------------------------------------Referencias propias...
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.@global;

namespace brinoria.docsven
{
    partial class obveVanPRESUP
    {

        #region  [..: Función:  'To_Documento'  :..]
        private string To_Documento(Dictionary<string, object> parameters)
        {
            decimal nTotalDocumento = 0.0m;
            string lcRetVal = "";
            bool llGuardado = false;

            #region  --- Definiciones:  Parámetros obligatorios...

            var tnTipoDoc = this.GetParameterValue<int>(parameters, "tnTipoDoc");
            var tdFecha = this.GetParameterValue<DateTime>(parameters, "tdFecha");
            var tnDocumentoDestino = this.GetParameterValue<int>(parameters, "tnDocumentoDestino");
            dynamic toDocumento = this.GetParameterValue<object>(parameters, "toDocumento");
            var tlEsNuevo = this.GetParameterValue<bool>(parameters, "tlEsNuevo");
            #endregion

            #region  --- Definiciones:  Parámetros opcionales...

            var tcCliente = this.GetParameterValue<string>(parameters, "tcCliente");
            var tcVendedor = this.GetParameterValue<string>(parameters, "tcVendedor");
            var tcOperario = this.GetParameterValue<string>(parameters, "tcOperario");
            var tcObra = this.GetParameterValue<string>(parameters, "tcObra");
            var tlActCoste = this.GetParameterValue<bool>(parameters, "tlActCoste");
            var tcAlmacen = this.GetParameterValue<string>(parameters, "tcAlmacen");
            var tcFormaPago = this.GetParameterValue<string>(parameters, "tcFormaPago");
            var tlInsertComen = this.GetParameterValue<bool>(parameters, "tlInsertComen");
            var recalcularCambio = this.GetParameterValue<bool>(parameters, "recalcularCambio");
            var codigoDivisa = this.GetParameterValue<string>(parameters, "codigoDivisa");
            var cambioDivisa = this.GetParameterValue<decimal>(parameters, "cambioDivisa");
            var tlTraspasoPortes = this.GetParameterValue<bool>(parameters, "tlTraspasoPortes");
            var tlFacturarPresupuesto = this.GetParameterValue<bool>(parameters, "tlFacturarPresupuesto");
            var toPortes = this.GetParameterValue<IPortes>(parameters, "toPortes");
            
            #endregion

            // This flag is cleared again on the invoiced-note exit and at the end, but not on the
            // exits after an addon, header or line failure.
            _Solo_Lectura_disabled = true;

            // A.	Si Tipo Documento Destino = 2 Albarán de Venta => Verificar si ya está facturado...

            if (tnDocumentoDestino == 2 && !String.IsNullOrWhiteSpace(toDocumento._Asi))
            {
                // A delivery note with an entry in _Asi is taken as invoiced, so nothing is
                // written to it and the destination is left untouched.
                _MessageBox("El albarán al que desea traspasar el presupuesto está facturado." + Environment.NewLine + "No se puede traspasar a albarán de venta.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                toDocumento = null;
                _Solo_Lectura_disabled = false;
                return "";
            }

            // B.	Pre-Traspaso - Rutinas anteriores al traspaso...
            if (!_Addons_To_Documento(TipoExecute.Before, parameters, toDocumento, tlEsNuevo))
            {
                // Every failure after this point abandons the destination document so no partial
                // conversion is kept.
                toDocumento._Abandonar_Documento();
                return "";
            }

            // The total is taken before the header and lines are touched, so the down payments
            // below are transferred against the destination total as it stood on entry.
            nTotalDocumento = toDocumento._Pie._TotalDocumento;

            // Cabecera del documento de destino.
            if (!To_Documento_Cabecera_Destino(tnTipoDoc, tdFecha, tnDocumentoDestino, toDocumento, tlEsNuevo, tcCliente, tcVendedor, tcOperario, tcObra, tlActCoste, tcAlmacen, tcFormaPago))
            {
                toDocumento._Abandonar_Documento();
                return "";
            }

            // C.	Haya o no Líneas => Actualizar Divisas....

            if (tlEsNuevo)
            {
                // Currency is set only for a new destination; an existing one keeps its own
                // currency and rate even when it receives no lines.
                toDocumento._Cabecera._TraspasoEstablecerDivisa(codigoDivisa, cambioDivisa);
            }

            // Líneas del documento de destino.
            if (!To_Documento_Lineas_Destino(tnTipoDoc, tdFecha, tnDocumentoDestino, toDocumento, tlActCoste, tlInsertComen))
            {
                toDocumento._Abandonar_Documento();
                return "";
            }

            // Recálculo del cambio en las líneas el importe de la línea.
            // Si se estan traspasando portes, recalculo para mejorar el cálculo inicial.
            // En el caso de facturar el albarán, la cabecera está marcada como aceptada de manera previa,
            // pero al traspasar las líneas de albarán/pedido del presupuesto éstas aun no están marcadas como aceptadas
            // por lo que no se llama el método del recálculo de cambio en ellas.
            if (recalcularCambio)
            {
                // Lines are treated as already accepted when the destination existed before or
                // when the quotation is being invoiced, because in that case the header was
                // accepted earlier but the lines are not yet marked.
                toDocumento._Cabecera._TraspasoRecalcularCambioLineas(!tlEsNuevo || tlFacturarPresupuesto, tdFecha);
            }

            // Traspasar en caso de existir gastos de portes en el documento
            // -----------------------------------
            if (tlTraspasoPortes)
            {
                // Freight is transferred before totalling so the totals include it; the freight
                // record itself is saved only after the document save succeeds.
                Traspasar_Portes(toDocumento, toPortes);
            }
            // Totalizar el documento destino.
            toDocumento._Totalizar();
            // En caso de traspasar las entregas a cuenta se hace el traspaso.
            Traspasar_Entregas(toDocumento, nTotalDocumento, tnDocumentoDestino == 2 ? "Albaran" : "Pedido");

            // D.	Informaciones adicionales...

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
            {
                // Weight and litres follow the same setting that governs the additional fields
                // copied after saving.
                toDocumento._Cabecera._Peso = _Cabecera._Peso;
                toDocumento._Cabecera._Litros = _Cabecera._Litros;
            }

            // *********************************	Acabado del documento de Destino... ************** *
            if (!toDocumento._EnUso)
            {
                // Marcar documento que se realiza traspaso...
                toDocumento._EnUso = true;
                // The in-use flag is raised only for the save and restored afterwards, so a
                // document that was already in use keeps its state.
                llGuardado = toDocumento._Save();
                toDocumento._EnUso = false;
            }
            else
            {
                llGuardado = toDocumento._Save();
            }

            if (llGuardado && tlTraspasoPortes)
            {
                toDocumento._Pie._Portes._Save();
            }

            if (llGuardado && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
            {
                toDocumento._ListCamposAdicionales._CopyInfo(_ListCamposAdicionales);
                toDocumento._InfoAdicional._CopyInfo(_InfoAdicional);
                toDocumento._ListCamposAdicionales._Save();
                toDocumento._InfoAdicional._Save();
            }

            if (llGuardado)
            {
                // An empty destination means no line was transferred; the quotation is then
                // neither marked nor saved.
                if (!toDocumento._Documento_Vacio())
                {
                    // The quotation is marked accepted only when every line has been transferred;
                    // a partial conversion just saves the quotation.
                    if (_Documento_Traspasado_Totalmente())
                    {
                        _Cabecera._Traspasado = true;
                        _Cabecera._Aceptado = true;
                        _Cabecera._FechaAcep = DateTime.Now;
                    }

                    if (!_Save())
                        _MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    else
                        lcRetVal = toDocumento._Letra.ToString().PadLeft(2, ' ') + "-" + toDocumento._Numero.ToString().PadRight(10, ' ');
                }
                else
                {
                    _MessageBox("No se ha traspasado ningún artículo.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                // E.	Post-Traspaso - Rutinas posteriores al traspaso...

                _Addons_To_Documento(TipoExecute.After, parameters, toDocumento, tlEsNuevo);
            }

            // The destination is destroyed on every path that reaches the end, whether or not it
            // was saved.
            toDocumento._Destroy();
            _Solo_Lectura_disabled = false;
            return lcRetVal;

        }
        #endregion

    }

}
