/*
 * Copies this sales order into a destination document. Header, lines, carriage charges and, when
 * the "wl_mcampos2" global is on, weight, litres and additional fields are copied, then the
 * destination and this order are saved. To_Documento calls the header helper and then the line
 * helper, and a failure in either abandons the destination and returns an empty string. This
 * order's _Solo_Lectura_disabled flag stays raised until the final exit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.docsven
{
    using static brinoria.docsven.Docsven;

    public partial class obveVanPED : obveVan<obveVanCabPED, obveVanLinPED, obveVanPiePED>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas
    {
        #region Traspasos
        /// <summary>
        /// Returns "" on any failure or when nothing was transferred. Otherwise it returns the
        /// destination letter padded left to two characters, a dash, and the number padded right to
        /// ten, so letter "A" and number 57 give " A-57        ".
        /// </summary>
        private string To_Documento(int tnTipoDoc,
                                    DateTime tdFecha,
                                    int tnDocumentoOrigen,
                                    dynamic toDocumento,
                                    bool tlEsNuevo,
                                    ConfiguracionTraspasoVenta toConfig,
                                    string tcCliente = "",
                                    string tcVendedor = "",
                                    string tcOperario = "",
                                    string tcObra = "",
                                    bool tlActCoste = true,
                                    string tcAlmacen = "",
                                    string tcFormaPago = "",
                                    bool tlInsertComen = false,
                                    bool recalcularCambio = true,
                                    string codigoDivisa = "000",
                                    decimal cambioDivisa = 1)
        {
            this._Solo_Lectura_disabled = true;

            string lcRetorno = "";
            // Assigned inside the condition of the first save below and read again afterwards, so
            // the second block runs only when the destination was saved.
            bool lbGuardado = false;

            if (To_Documento_Cabecera_Destino(tnTipoDoc, tdFecha, tnDocumentoOrigen, toDocumento, tlEsNuevo, tcCliente, tcVendedor, tcOperario, tcObra, tlActCoste, tcAlmacen, tcFormaPago) == false)
            {
                // Esta salida temprana abandona el destino sin llamar a _Destroy;
                // To_Documento_Cabecera_Destino ya deja _Solo_Lectura_disabled en false.
                toDocumento._Abandonar_Documento();
                return "";
            }
            else
            {
                // Establecer la divisa y el valor del Cambio
                if (tlEsNuevo)
                    toDocumento._Cabecera._TraspasoEstablecerDivisa(codigoDivisa, cambioDivisa);
            }

            // Line copying starts only after the header step succeeded. For a new destination, the
            // currency has already been set by then.
            if (To_Documento_Lineas_Destino(tnTipoDoc, tdFecha, tnDocumentoOrigen, toDocumento, tlEsNuevo, tlActCoste, tlInsertComen) == false)
            {
                this._Solo_Lectura_disabled = false;
                toDocumento._Abandonar_Documento();
                return "";
            }

            // Ajustar precios de los linea de acuerdo con la divisa establecida
            if (recalcularCambio)
                toDocumento._Cabecera._TraspasoRecalcularCambioLineas(!tlEsNuevo, tdFecha);

            //Traspaso de pies
            if (toConfig._TraspasoPortes)
            {
                // The portes transfer takes its inputs through a dictionary keyed "Destino" and
                // "Portes", read by this order's _Pie._Portes._Traspaso.
                var lroPropiedades = new Dictionary<string, dynamic>();

                lroPropiedades.Add("Destino", toDocumento);
                lroPropiedades.Add("Portes", toConfig._Portes);

                _Pie._Portes._Traspaso(lroPropiedades);
            }

            // Destination totals are computed before the fully-transferred check and before the
            // save.
            _Totalizar(toDocumento);

            // Only when tnDocumentoOrigen is 1 is the destination itself marked as transferred
            // once it is fully transferred.
            if (tnDocumentoOrigen == 1)
            {
                if (toDocumento._Documento_Traspasado_Totalmente())
                {
                    toDocumento._Solo_Lectura_disabled = true;
                    toDocumento._Cabecera._Traspasado = true;
                }
            }

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
            {
                toDocumento._Cabecera._Peso = _Cabecera._Peso;
                toDocumento._Cabecera._Litros = _Cabecera._Litros;
            }

            // Assignment, not comparison: the save result is stored in lbGuardado and also tested
            // here.
            if (lbGuardado = toDocumento._Save())
            {
                // Por compatibilidad con el codigo antiguo
                if (toConfig._TraspasoPortes)
                {
                    toDocumento._Pie._Portes._Save();
                }

                // The additional field lists are copied only after the destination save succeeded,
                // and each is then saved on its own.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
                {
                    toDocumento._ListCamposAdicionales._CopyInfo(_ListCamposAdicionales);
                    toDocumento._InfoAdicional._CopyInfo(_InfoAdicional);
                    toDocumento._ListCamposAdicionales._Save();
                    toDocumento._InfoAdicional._Save();
                }
            }

            if (lbGuardado)
            {
                // An empty destination means no article moved. This order is then neither marked
                // nor saved, and the result stays "".
                if (toDocumento._Documento_Vacio() == false)
                {
                    if (_Documento_Traspasado_Totalmente())
                    {
                        _Cabecera._Traspasado = true;
                    }

                    // If saving this order fails, the error is shown and "" is returned, even
                    // though the destination was already saved.
                    if (this._Save() == false)
                        this._MessageBox(this._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    else
                        lcRetorno = toDocumento._Letra.ToString().PadLeft(2, ' ') + "-" + toDocumento._Numero.ToString().PadRight(10, ' ');
                }
                else
                {
                    this._MessageBox("No se ha traspasado ningún artículo.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            // Reached whether or not the destination save succeeded.
            toDocumento._Destroy();
            this._Solo_Lectura_disabled = false;
            return lcRetorno;
        }
        #endregion
    }
}
