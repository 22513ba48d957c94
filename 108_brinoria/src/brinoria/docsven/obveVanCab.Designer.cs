using sage;
using brinoria.ewbase;
using brinoria.cliente;
using System;
using Newtonsoft.Json.Linq;
using brinoria.interficies;
using System.ComponentModel;
using brinoria.serie;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanCab: IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            /// <summary>
            /// oCliente
            /// </summary>
            public Cliente _oCliente
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(_oCli._Codigo) && !string.IsNullOrWhiteSpace(_Cliente)) { _oCli._Codigo = _Cliente; }
                    return _oCli;
                }
                set
                {
                    _oCli = value;
                }
            }
            /// <summary>
            /// Campo al que enlaza la propiedad del cliente Erp
            /// </summary>
            public string _ClienteERP
            {
                get
                {
                    if (_ewCampoClienteERP._NewVal == null)
                        _ewCampoClienteERP._NewVal = "";
                    return Convert.ToString(_ewCampoClienteERP._NewVal);
                }
                set
                {
                    if (_ewCampoClienteERP._NewVal == null) _ewCampoClienteERP._NewVal = string.Empty;
                    _ewCampoClienteERP._OldVal = _ewCampoClienteERP._NewVal;
                    _ewCampoClienteERP._NewVal = value;
                    if (_ewCampoClienteERP._Changed())
                    {
                        string cli_relacionado = _oCliente._Codigo_Equivalente_EW(_ewCampoClienteERP._NewVal.ToString());
                        if (string.IsNullOrWhiteSpace(cli_relacionado))
                        {
                            _ewCampoClienteERP._NewVal = _ewCampoClienteERP._OldVal;
                            return;
                        }
                        
                        string oldcliente = _Cliente;
                        _Cliente = cli_relacionado;
                        if (oldcliente == _Cliente)
                        {  //5.36c
                            //no se puede cambiar de cliente desde el ERP.
                            _ewCampoClienteERP._NewVal = _ewCampoClienteERP._OldVal;
                        }
                    }
                }
            }
        }
    }
}
