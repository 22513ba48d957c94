using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.formul; 
using brinoria.formul.Forms;
using brinoria.contabilidad;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using brinoria.docscompra;

namespace brinoria.docscompra.Forms
{
    public partial class frmVencimientosCompra : FormDialog
    {
        /*''' <summary>
        #        ''' Se lanza cuando el global wb_accrowversion no está activo, o cuando se quieren añadir
        #        ''' más vencimientos.
        #        ''' </summary>
        #        ''' <param name="tnInsertLinea">Posición en la que se inserta la nueva fila</param>
        #        ''' <remarks></remarks>*/
        private void Evento_Row_New_Event(int tnInsertLinea)
        {
            int lnNumeroVencimientos = _Vencimientos.Count;
            var nuevoVencimiento = new PrevisionPago();

            if (lnNumeroVencimientos != 0)
            {
                DateTime ldVencimiento = CONTABILIDAD._Donar_Vencim(Convert.ToDateTime(_Vencimientos[lnNumeroVencimientos - 1]._Fecha_Vencim).AddDays(1), _Vencimientos[lnNumeroVencimientos - 1]._Proveedor);
                nuevoVencimiento._New(_Vencimientos[lnNumeroVencimientos - 1]._Proveedor, _Vencimientos[lnNumeroVencimientos - 1]._Empresa, _Vencimientos[lnNumeroVencimientos - 1]._Factura, _Vencimientos[lnNumeroVencimientos - 1]._Numereb + 1, _Vencimientos[lnNumeroVencimientos - 1]._Pendiente, _Vencimientos[lnNumeroVencimientos - 1]._Importe
                                    , Convert.ToDateTime(_Vencimientos[lnNumeroVencimientos - 1]._Fecha_Emision), ldVencimiento, _Vencimientos[lnNumeroVencimientos - 1]._Divisa, _Vencimientos[lnNumeroVencimientos - 1]._Num_Banco, _Vencimientos[lnNumeroVencimientos - 1]._Banco,
                                     _Vencimientos[lnNumeroVencimientos - 1]._Referencia, Convert.ToDateTime(_Vencimientos[lnNumeroVencimientos - 1]._Fecha_Operacion), _Vencimientos[lnNumeroVencimientos - 1]._GuidFactura, _Vencimientos[lnNumeroVencimientos - 1]._Forma_Pago,
                                    _Vencimientos[lnNumeroVencimientos - 1]._Recc, _Vencimientos[lnNumeroVencimientos - 1]._Ejercicio, _Vencimientos[lnNumeroVencimientos - 1]._Cambio, _Vencimientos[lnNumeroVencimientos - 1]._ImporteDiv, "");
                _lPrevisionesModificadas = true;
            }
            else
            {
                //' Al venir de foco en la linae de importe, no tienen que calcularse los vencimientos.
                //' Eso ya se hace en el metodo KeuUpEvent
                if (eOperativaFrm == OperativaFrm.DocumentoFra)
                {
                    if (_Documento._Vencimientos.Count != 0)
                    {
                        nuevoVencimiento._New(_Documento._Vencimientos[0]._Proveedor, _Documento._Vencimientos[0]._Empresa, _Documento._Vencimientos[0]._Factura, 1, _Documento._Vencimientos[0]._Pendiente, _Documento._Vencimientos[0]._Importe
                            , Convert.ToDateTime(_Documento._Vencimientos[0]._Fecha_Emision), Convert.ToDateTime(_Documento._Vencimientos[0]._Fecha_Vencim), _Documento._Vencimientos[0]._Divisa, _Documento._Vencimientos[0]._Num_Banco, _Documento._Vencimientos[0]._Banco,
                            _Documento._Vencimientos[0]._Referencia, Convert.ToDateTime(_Documento._Vencimientos[0]._Fecha_Operacion), _Documento._Vencimientos[0]._GuidFactura, _Documento._Vencimientos[0]._Forma_Pago,
                            _Documento._Vencimientos[0]._Recc, _Documento._Vencimientos[0]._Ejercicio, _Documento._Vencimientos[0]._Cambio, _Documento._Vencimientos[0]._ImporteDiv);
                    }
                    else
                    {
                        string lcBanco = "";
                        lcBanco = Convert.ToString(_Documento._Cabecera._oProveedor._Campo("banco"));
                        if (string.IsNullOrWhiteSpace(lcBanco))
                        {
                            lcBanco = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctacobroefec"));
                        }
                        decimal lnDecImporte = 0;
                        decimal lnImporte = 0;
                        if (!_llDivisaCompras || _lMonedaPrevDifMonedaEmp)
                        {
                            lnDecImporte = _nImporteTotalVencimEntrada;
                            lnImporte = _nImporteTotalVencimEntrada;
                        }
                        else
                        {
                            lnImporte = _nImporteTotalVencimEntrada;
                            lnDecImporte = (decimal)Divisa._Convertir_Importe_Moneda(lnImporte, _lcMonedaPrevisiones, _lcMonedaEmpresa, _Documento._Cabecera._Cambio, _lnDecimales);

                        }

                        nuevoVencimiento._New(_Documento._Cabecera._Proveedor, _Documento._Empresa, _Documento._Numero, 1, 0, lnDecImporte, _Documento._Cabecera._FechaFac, DateTime.Today.AddDays(1), _Documento._Cabecera._Divisa, 0, lcBanco, _Documento._Cabecera._Fecha, _Documento._GuidFactura,
                            _Documento._Cabecera._FormaPago, _Documento._Cabecera._Recc, _Documento._Cabecera._Fecha.Year, _Documento._Cabecera._Cambio, lnImporte, "", _Documento._GuidFactura);

                    }


                    _lPrevisionesModificadas = true;
                }
                else
                {
                    if (_lstVencimInicial != null)
                    {
                        if (_lstVencimInicial.Count == 0)
                        {
                            Proveedor _oProveedor = new Proveedor(_lstVencimInicial[0]._Proveedor);
                            string lcBanco = "";
                            lcBanco = Convert.ToString(_oProveedor._Campo("banco"));
                            if (string.IsNullOrWhiteSpace(lcBanco))
                            {
                                lcBanco = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctacobroefec"));
                            }
                            decimal lnDecImporte = 0;
                            decimal lnImporte = 0;
                            if (!_llDivisaCompras || _lMonedaPrevDifMonedaEmp)
                            {
                                lnDecImporte = _nImporteTotalVencimEntrada;
                                lnImporte = _nImporteTotalVencimEntrada;
                            }
                            else
                            {
                                lnImporte = _nImporteTotalVencimEntrada;
                                lnDecImporte = (decimal)Divisa._Convertir_Importe_Moneda(lnImporte, _lcMonedaPrevisiones, _lcMonedaEmpresa, _Documento._Cabecera._Cambio, _lnDecimales);

                            }

                            nuevoVencimiento._New(_lstVencimInicial[0]._Proveedor, _lstVencimInicial[0]._Empresa, _lstVencimInicial[0]._Factura, 1, 0, lnDecImporte, Convert.ToDateTime(_lstVencimInicial[0]._Fecha_Emision), DateTime.Today.AddDays(1), _lstVencimInicial[0]._Divisa, 0, lcBanco,
                                _lstVencimInicial[0]._Referencia, _lstVencimInicial[0]._Fecha_Emision, _lstVencimInicial[0]._GuidFactura, _lstVencimInicial[0]._Forma_Pago, _lstVencimInicial[0]._Recc,
                                Convert.ToDateTime(_lstVencimInicial[0]._Fecha_Emision).Year, _lstVencimInicial[0]._Cambio, lnImporte, "");
                            _lPrevisionesModificadas = true;
                        }
                        else
                        {
                            nuevoVencimiento._New(_lstVencimInicial[0]._Proveedor, _lstVencimInicial[0]._Empresa, _lstVencimInicial[0]._Factura, 1, _lstVencimInicial[0]._Pendiente, _lstVencimInicial[0]._Importe,
                                Convert.ToDateTime(_lstVencimInicial[0]._Fecha_Emision), Convert.ToDateTime(_lstVencimInicial[0]._Fecha_Vencim), _lstVencimInicial[0]._Divisa, _lstVencimInicial[0]._Num_Banco, _lstVencimInicial[0]._Banco,
                                _lstVencimInicial[0]._Referencia, Convert.ToDateTime(_lstVencimInicial[0]._Fecha_Operacion), _lstVencimInicial[0]._GuidFactura, _lstVencimInicial[0]._Forma_Pago,
                            _lstVencimInicial[0]._Recc, _lstVencimInicial[0]._Ejercicio, _lstVencimInicial[0]._Cambio, _lstVencimInicial[0]._ImporteDiv, "");
                            _lPrevisionesModificadas = true;
                        }
                    }
                }

            }
            if (nuevoVencimiento != null)
            {
                _Vencimientos.Add(nuevoVencimiento);
                Recalcular_Importe_Vencimientos(true);
            }

        }

    }
}
