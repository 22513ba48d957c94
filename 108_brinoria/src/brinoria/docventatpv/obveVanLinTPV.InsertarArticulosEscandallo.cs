/*
 * Overrides the base escandallo insertion: when it returns false and _lSeries is set, the form's
 * series are repainted and the document's facturable state re-evaluated.
 */
using System.Windows.Forms;


namespace brinoria.docventatpv
{
    public partial class obveVanLinTPV : brinoria.docsven.Docsven.obveVanLin
    {

        protected override bool _Insertar_Articulos_Escandallo(decimal tnUnidades, bool tlEsCaja = false)
        {
            var _lRet = base._Insertar_Articulos_Escandallo(tnUnidades, tlEsCaja);
            // A true base result skips the refresh and is returned unchanged.
            if (!_lRet && _lSeries)
            {
                if (_oForm != null) 
                {
                    _oForm._Pintar_Series(null);
                }
                _Evaluar_Documento_Facturable();
            }
            return _lRet;
        }

    }
}
