using System;
using System.Data.SqlClient;
using Microsoft.Win32;
using brinoria.@global;
using brinoria.ewbase;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
    public partial class Docsven
    {

        #region obveVanLin        

        public partial class obveVanLin : IDocVentaLin
        {

            /// <summary>
            /// Calcula el porcentaje de comisiones a partir del importe que se paga en la liquidación del vendedor.
            /// </summary>
            /// <param name="tnImporte">El importe que se liquida.</param>
            /// <param name="tcVendedor">El código del vendedor.</param>
            public void _Calcular_Porcentaje_Comision(decimal tnImporte, string tcVendedor = "")
            {
                bool lComisionesDto;
                decimal lnUnidades, lnPorcentaje, lnImporteBase, lnImporteComisionable;

                // A blank or empty seller code falls back to the document header's seller.
                tcVendedor = string.IsNullOrWhiteSpace(tcVendedor) ? _oDocVentaRef._Cabecera._Vendedor : tcVendedor;
                lComisionesDto = Convert.ToBoolean(_oDocVentaRef._Informacion_Vendedor(tcVendedor)["com_dto"]);

                // Para el cálculo del importe del artículo, si está informado el peso usamos el peso.
                lnUnidades = (_oDocVentaRef._llPeso && _Peso != decimal.Zero ? _Peso : _Unidades);

                // Scaled by 100 so that dividing by the base gives a percentage. For example, 10
                // paid on a base of 200 gives 1000 / 200 = 5%.
                lnImporteComisionable = 100 * tnImporte;

                lnImporteBase = _Precio * lnUnidades;

                lnPorcentaje = 0.0m;

                ewMascara loMascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc);
                #region Determinar el importe del artículo considerando o no el coste del artículo

                if (lComisionesDto)
                {
                    if (_oDocVentaRef._llComiBen)
                    {
                        // Se descuenta el coste para calcular la comisión sobre el beneficio.
                        lnImporteBase = _Importe - _Importe * _oDocVentaRef._Pie._DtoPP / 100;
                        // The profit base is the line amount after the early-payment discount,
                        // minus the cost of the units or weight.
                        lnImporteBase -= lnUnidades * _Coste;
                    }
                    else
                    {
                        if (_oDocVentaRef._Pie._DtoPP > 0)
                        {
                            // With an early-payment discount, the paid amount is taken as a share
                            // of the line amount, and the base becomes the factor left after the
                            // discount. For example, 10 paid on 200 with 5% gives 5 / 0.95 ≈
                            // 5.263%.
                            lnImporteComisionable = tnImporte / _Importe * 100;
                            lnImporteBase = 1 - _oDocVentaRef._Pie._DtoPP / 100;
                        }
                        else
                        {
                            lnImporteBase = _Importe;
                        }
                    }
                }
                else
                {
                    if (_oDocVentaRef._llComiBen)
                    {
                        // Se descuenta el coste para calcular la comisión sobre el beneficio.
                        lnImporteBase -= lnUnidades * _Coste;
                    }
                }

                #endregion

                // A zero base, such as a profit of exactly zero, leaves the commission at 0%
                // instead of dividing.
                if (lnImporteBase != decimal.Zero)
                {
                    lnPorcentaje = lnImporteComisionable / lnImporteBase;
                }

                _Comision = loMascara.Redondeo(lnPorcentaje);
                // The paid amount is stored alongside the percentage it produced.
                _ImpCom = tnImporte;

            }

        }

        #endregion

    }
}
