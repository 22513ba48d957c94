/*
 * For a point-of-sale document line, passes the item's short label (or its name when that label is
 * blank) and an amount to DisplayOperation_Importe when the document header enables display, and
 * toggles whether the line's material is delivered. Delivery is refused, with a warning box, when
 * the document's payments on account fall short of the delivered-material value by more than 0.05.
 * Whatever the outcome, once the document reports all material delivered, its reservation flag is
 * cleared.
 */
using System.Windows.Forms;
using static brinoria.docsven.Docsven;
using brinoria.ewbase;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docventatpv
{
    public partial class obveVanLinTPV : obveVanLin
    {
        protected internal override void _AdicionalesDocumentos()
        {

            if (_oDocVentaRef._Cabecera._Display)
            {
                // The name is used only when "abrev" exists but is blank; if "abrev" is null,
                // nothing is displayed.
                object calculaImportesBasesImponibles = _oArticulo._Campo("abrev");
                if (calculaImportesBasesImponibles != null && string.IsNullOrWhiteSpace(calculaImportesBasesImponibles.ToString()))
                {
                    calculaImportesBasesImponibles = _oArticulo._Campo("nombre");

                }

                if (calculaImportesBasesImponibles != null)
                {
                    // The amount is VAT-inclusive (_ImporteIva) when the header says prices
                    // include VAT, else _Importe.
                    DisplayOperation_Importe(calculaImportesBasesImponibles.ToString().Trim(), (_oDocVentaRef._Cabecera._IvaInc) ? _ImporteIva : _Importe);
                }

            }
        }

        /// <summary>
        /// Establece el estado de entregado para el articulo.
        /// </summary>
        /// <returns>True si el artículo se ha entregado.</returns>
        public bool _Actualizar_Entrega_Material()
        {
            decimal TotalEntregasImporteAPagar = 0,
                ImporteArticulos = 0,
                DiferenciaCobrosNecesarios = 0;

            ewMascara Mascara = new(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal));

            bool EstadoParaGuardarCambios = true;


            // Acts as a toggle: undelivering skips every payment check and always returns true.
            if (_Entregado)
            {
                _Entregado = false;
            }
            else
            {
                _Entregado = true;

                #region Comprobaciones de importes

                TotalEntregasImporteAPagar = DocVenta._TotalCobros();
                // These totals are read after _Entregado is set to true, so every refusal below
                // must reset it.
                ImporteArticulos = DocVenta.Calcular_Importe_Material_Entregado();

                // Comprobar cobros suficientes.
                if (TotalEntregasImporteAPagar < ImporteArticulos)
                {

                    // With no payments at all, delivery is refused whatever the item value.
                    if (TotalEntregasImporteAPagar == 0)
                    {
                        _oDocVentaRef._MessageBox("No hay entregas a cuenta en esta reserva. " + System.Environment.NewLine + "No se puede entregar ningún artículo.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                        EstadoParaGuardarCambios = false;
                        _Entregado = false;
                    }
                    else
                    {
                        // + 0.05M, por si hay algún error de redondeo.
                        if (ImporteArticulos - TotalEntregasImporteAPagar > 0.05M)
                        {
                            // E.g. items 100.00 and payments 99.97 give a gap of 0.03, which is
                            // tolerated; payments of 90.00 give a difference of 10.00, which is
                            // reported and refused.
                            DiferenciaCobrosNecesarios = ImporteArticulos - TotalEntregasImporteAPagar;

                            _oDocVentaRef._MessageBox("El importe de las entregas a cuenta es insuficiente." +
                                System.Environment.NewLine + System.Environment.NewLine +
                                "Importe de los artículos seleccionados: " + ImporteArticulos.ToString(Mascara._Mascara_Net) +
                                System.Environment.NewLine +
                                "Importe Total Entregas a Cuenta: " + TotalEntregasImporteAPagar.ToString(Mascara._Mascara_Net) +
                                System.Environment.NewLine +
                                "Diferencia: " + DiferenciaCobrosNecesarios.ToString(Mascara._Mascara_Net), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                            EstadoParaGuardarCambios = false;
                            _Entregado = false;
                        }
                    }

                }

                #endregion
            }

            // Runs on every path, including refusal and undelivery.
            if (DocVenta.Verificar_Material_Entregado())
            {
                DocVenta._Cabecera._Reservar = false;
            }

            // False only when a delivery was refused.
            return EstadoParaGuardarCambios;

        }
    }
}
