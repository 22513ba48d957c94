using brinoria.interficies;
using brinoria.ewbase;
using brinoria.usuario;

namespace brinoria.docscompra
{
    /// <summary>
    /// Contiene los objetos que forman los documentos de compra (pedidos, albaranes o facturas)
    /// </summary>
    public partial class DocsCompra
    {
    /// <summary>
    /// Documento de Pedido de Compraventa, Albarán de Compra o Albarán de Venta
    /// </summary>
    /// <typeparam name="_TipoDocCompraCab">Objeto cabecera del documento sobre el que se basa este objeto. Implementará la interficie ew.interficies.IDocCompraCab</typeparam>
    /// <typeparam name="_TipoDocCompraLin">Objeto línea del documento sobre el que se basa este objeto. Implementará la interficie ew.interficies.IDocCompraLin</typeparam>
    /// <typeparam name="_TipoDocCompraPie">Objeto pie del documento sobre el que se basa este objeto. Implementará la interficie ew.interficies.IDocCompraPie</typeparam>
    public partial class ewDocCompra<_TipoDocCompraCab,_TipoDocCompraLin,_TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab,_TipoDocCompraLin,_TipoDocCompraPie>
        where _TipoDocCompraCab : IDocCompraCab
        where _TipoDocCompraLin : IDocCompraLin
        where _TipoDocCompraPie : IDocCompraPie
    {
        public virtual void _Clonar(ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> toDocumento, ref dynamic _tdDocDup)
        {
            // Header and footer are copied only when this document has them; otherwise the copy
            // keeps whatever it already held.
            if (_oCabecera != null) _tdDocDup._oCabecera = _Clonar_Cabecera(_tdDocDup);
            if (_oPie != null) _tdDocDup._oPie = _Clonar_Pie(_tdDocDup);
            if (_oUsuario != null)           _tdDocDup._oUsuario             = _oUsuario._Clonar();
            if (_oDocPrint != null)
                ((DocPrint)_oDocPrint)._Clonar(_tdDocDup._DocPrint);

            _tdDocDup._Empresa = toDocumento._Empresa;
            _tdDocDup._Numero = toDocumento._Numero;
            _tdDocDup._cTablaCab = toDocumento._cTablaCab;
            _tdDocDup._cTablaDatos = toDocumento._cTablaDatos;
            _tdDocDup._cCampoNumero = toDocumento._cCampoNumero;
            _tdDocDup._lActualizaStock = toDocumento._lActualizaStock;
            _tdDocDup._cFormImp = toDocumento._cFormImp;
            
            // Lines are copied after the company, number and tables are set, so _Clonar_Lineas
            // already sees the target's values on _tdDocDup.
            _tdDocDup._Lineas = _Clonar_Lineas(_tdDocDup);

            _tdDocDup._oForm = _oForm;
            _tdDocDup._Navegacion = _Navegacion;
            // The copy is marked as not in use regardless of the source's state.
            _tdDocDup._EnUso = false;
            _tdDocDup._FormImp = _FormImp;
            _tdDocDup._drCabeceraPieCopia = _drCabeceraPieCopia;
        }
    }
    }
}
