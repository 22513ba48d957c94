/*
 * Builds the copy mark for an invoice or ticket report footer, shown when Filtro.wc_Copia is not
 * empty. The constructor sets the starting text from the document type and the printed flag, and
 * GetDescripcionFactura composes that text. After its first non-preview call, _CalculateValue
 * switches an unprinted filter to the printed text.
 */
using brinoria.reports;
using brinoria.ewbase;

namespace gardenix.factucert.Negocio.Clases
{
    public class DuplicadoFilter:EsCopiaFilter
    {
        private bool _bImpreso;
        private object _oTipoDoc;
        public bool _bVistaPrevia;

        protected override string _CalculateValue()
        {
            var _sTexto=this._bImpreso ? base._Texto : base._CalculateValue();
            // In preview the value is returned before any state changes, so preview never moves
            // the filter to the printed text.
            if (_bVistaPrevia) return _sTexto;
            if (!this._bImpreso)
            {
               
                // Called with true, the text always starts with DUPLICADO, so the next check
                // passes and later calls return this stored text instead of the base value.
                base._Texto = GetDescripcionFactura(_oTipoDoc, true);
                
                if (!string.IsNullOrWhiteSpace(base._Texto))
                    _bImpreso = true;
            }

            return _sTexto;
        }

        public DuplicadoFilter(object toTipoDocumento,bool tlImpreso=false,bool tlVistaPrevia=false)
        {
            _oTipoDoc = toTipoDocumento;
            base._Texto = GetDescripcionFactura(_oTipoDoc,tlImpreso);
            this._bImpreso = tlImpreso;
            this._bVistaPrevia=tlVistaPrevia;
            base._TypeActionFilter = FilterReportBase.TypeActionFilter.InsideSection;
            base._GeneratorElement.SectionCondition = "Filtro.wc_Copia <> \"\" ";
            base._GeneratorElement._SectionLocation=BaseGeneratorElement.SectionTypeLocation.FooterSectionLocation;
            base._PointGenerator = new VerticalPointGenerator();
        }

        private static string GetDescripcionFactura(object _oTipoDoc,bool _bImpreso=false)
        {
            // In a demo company, an unprinted FacturaVenta gives " FACTURA PRUEBAS" with a leading
            // space and a printed Ticket gives "DUPLICADO TICKET"; outside the demo company, an
            // unprinted document gives an empty string.
            var _sDesFactura = _bImpreso  ? "DUPLICADO" : string.Empty;
            if (FunctionsFactuCert._EsEmpresaDemo())
            {
                if(_oTipoDoc.ToString()=="FacturaVenta")
                    _sDesFactura += " FACTURA";
                else if (_oTipoDoc.ToString() == "Ticket")
                    _sDesFactura += " TICKET";

                _sDesFactura += _bImpreso ? string.Empty : " PRUEBAS";
            }

            return _sDesFactura;
        }
    }
}
