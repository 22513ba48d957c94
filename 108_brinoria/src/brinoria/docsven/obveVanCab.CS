using System;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.empresa;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region obveVanCab Object
        /// <summary>
        /// Clase DocVentaCab
        /// </summary>
        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            public string _Divisa
            {
                get
                {
                    if (_ewCampoDivisa._NewVal == null)
                        _ewCampoDivisa._NewVal = string.Empty;

                    return Convert.ToString(_ewCampoDivisa._NewVal);
                }
                set
                {
                    if (_ewCampoDivisa._NewVal == null)
                        _ewCampoDivisa._NewVal = string.Empty;

                    string sMsgError = "";
                    if (!_oDocVentaRef._CambioDivisa(value, out sMsgError))
                    {
                        _oDocVentaRef._MessageBox(sMsgError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    _ewCampoDivisa._OldVal = _ewCampoDivisa._NewVal;
                    _ewCampoDivisa._NewVal = value;
                    ewbase.ewCampo oCampoPrevio = _ewCampoDivisa._Clonar();

                    if (_oDivisa._Codigo != value) AsignarDivisa(value);

                    if (_ewCampoDivisa._Changed())
                    {
                        if (!_oDocVentaRef._llDivisa || value == EW_GLOBAL._Moneda._Codigo)
                        {
                            _Cambio = 1;
                            _TipoCambio = eTipoCambio.MonedaEmpresa;
                        }
                        else
                        {
                            _Cambio = _oDocVentaRef._CambioDocumento(value);
                            if (!string.IsNullOrWhiteSpace(_oDocVentaRef._Numero) && !string.IsNullOrWhiteSpace(_Cliente) && _AplicarPuntoVerdeCliente())
                            {
                                _oDocVentaRef._MessageBox("No se aplicará  " + ((Empresa)EW_GLOBAL._Empresa)._TituloImpuestoArticulo.Trim() + " ya que la divisa del documento es diferente a la divisa de la empresa.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(_oDocVentaRef._Numero))
                        {
                            if (!string.IsNullOrWhiteSpace(_Cliente))
                                _ValidacionesDivisa();

                            _oDocVentaRef._Save_Capsalera();
                        }

                        oCampoPrevio._NewVal = _ewCampoDivisa._NewVal;
                        _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Divisa, oCampoPrevio);
                    }
                }
            }
        }
        #endregion
    }
}
