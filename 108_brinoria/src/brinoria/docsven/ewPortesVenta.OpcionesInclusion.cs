/*
 * Holds two inclusion flags for sales shipping charges; enabling _Incluir_ProntoPago on a linked
 * document whose header _IvaInc is false also clears _lIva_Incluido.
 */
using Microsoft.VisualBasic.CompilerServices;
using brinoria.interficies;





namespace brinoria.docsven
{
    public partial class ewPortesVenta : IPortes
    {
        public bool _Incluir_ProntoPago
        {
            get
            {
                return _lIncluir_ProntoPago;
            }
            set
            {
                _lIncluir_ProntoPago = value;
                // The check needs a linked document with non-blank _Empresa and _Numero; otherwise
                // only the flag is stored.
                if (_oDocVentaRef != null && !string.IsNullOrWhiteSpace(_oDocVentaRef._Empresa) && !string.IsNullOrWhiteSpace(_oDocVentaRef._Numero))
                {
                    if (!_oDocVentaRef._Cabecera._IvaInc)
                    {
                        // Setting true clears _lIva_Incluido, while setting false leaves it as it
                        // was.
                        if (value)
                            _lIva_Incluido = false;
                    }
                }

            }

        }



        public bool _Incluir_EnFactura
        {
            get
            {
                return _lIncluir_EnFactura;
            }
            set
            {
                _lIncluir_EnFactura = value;
            }
        }




    }
}
