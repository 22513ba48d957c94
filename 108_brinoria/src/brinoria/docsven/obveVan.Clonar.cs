using brinoria.ewbase;
using brinoria.empresa;
using brinoria.interficies;
using brinoria.reports;
using brinoria.usuario;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using static System.FormattableString;
using static brinoria.docsven.Docsven;

namespace brinoria.docsven {
    public partial class Docsven {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie>: IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDisposable, IDivisaOperable, IDivisaOperableTipoCambio, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
            where _TipoDocCab: IDocVentaCab
            where _TipoDocLin: IDocVentaLin
            where _TipoDocPie: IDocVentaPie {
            public virtual void _Clonar(obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> toDocumento, ref dynamic _tdDocDup) {
                // Set before any cloning step so that code run during the copy sees stock control
                // switched off.
                _llSinControlStockClonar = true;
                if (_oDocPrint != null) {
                    ((DocPrint)_oDocPrint)._Clonar(_tdDocDup._DocPrint);
                }
                if (_oCabecera != null) {
                    // The duplicate is passed in, so the header and footer clone methods can work
                    // against the object being built.
                    _tdDocDup._oCabecera = _Clonar_Cabecera(_tdDocDup);
                }
                if (_oPie != null) {
                    _tdDocDup._oPie = _Clonar_Pie(_tdDocDup);
                }
                if (_oUsuario != null) {
                    _tdDocDup._oUsuario = _oUsuario._Clonar();
                }
                _tdDocDup._Empresa = toDocumento._Empresa;
                _tdDocDup._Numero = toDocumento._Numero;
                _tdDocDup._Letra = toDocumento._Letra;
                // Only runs when a footer was cloned above, so _tdDocDup._oPie is set here; its
                // _Portes gets the same key as the copy.
                if (_oPie != null) {
                    _tdDocDup._oPie._Portes._Empresa = toDocumento._Empresa;
                    _tdDocDup._oPie._Portes._Numero = toDocumento._Numero;
                    _tdDocDup._oPie._Portes._Letra = toDocumento._Letra;
                }
                _tdDocDup._cTablaCab = toDocumento._cTablaCab;
                _tdDocDup._cTablaDatos = toDocumento._cTablaDatos;
                _tdDocDup._cCampoNumero = toDocumento._cCampoNumero;
                _tdDocDup._lActualizaStock = toDocumento._lActualizaStock;
                _tdDocDup._cFormImp = toDocumento._cFormImp;
                _tdDocDup._nTipoDoc = toDocumento._nTipoDoc;
                _tdDocDup._Lineas = _Clonar_Lineas(_tdDocDup);
                // These are assigned directly from this instance, not cloned.
                _tdDocDup._oForm = _oForm;
                _tdDocDup._Navegacion = _Navegacion;
                _tdDocDup._EnUso = false;
                _tdDocDup._FormImp = _FormImp;
                _tdDocDup._drCabeceraPieCopia = _drCabeceraPieCopia;
                // Turns stock control back on once every field has been set.
                _llSinControlStockClonar = false;
            }
        }
    }
}
