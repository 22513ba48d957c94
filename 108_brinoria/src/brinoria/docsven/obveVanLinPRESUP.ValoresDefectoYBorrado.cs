using System;
using System.Data.SqlClient;
using brinoria.articulo;

namespace brinoria.docsven
{
  public partial class obveVanLinPRESUP : Docsven.obveVanLin, brinoria.interficies.ILineaTraspasable
  {
    /// <summary>
    /// Rutina para cargar los valores por defecto de una línea
    /// </summary>
    /// <param name="tnPeso">Peso de la línea</param>
    /// <param name="tlAsignarDefinicion">Si es TRUE carga una línea por defecto en el objeto</param>
    protected override void Cargar_Valores_Por_Defecto(decimal tnPeso, bool tlAsignarDefinicion)
    {
      base.Cargar_Valores_Por_Defecto(tnPeso, tlAsignarDefinicion);

      // Tax types are only reassigned for future-dated documents, using the company and document
      // date.
      if (_oDocVentaRef._Cabecera._Futuro)
      {
        string lcIVA = _oDocVentaRef._Empresa;
        DateTime ltIVA = _oDocVentaRef._Cabecera._Fecha;

        // Outlays keep their tax type when the document works with outlays; every other line is
        // overwritten.
        if (!_oDocVentaRef._llTrabajaSuplidos || !_Suplido)
        {
          // Clearing the cached related-account tax type makes the lookup below fall back to the
          // item's own tax type when the customer has none.
          _oArticulo._TipoIVACuentaRel = null;  //Si viene del documento intentamos traernos del cliente el IVA pero en caso de no existir habra q traerse el del articulo osi que le quitamos la propiedad cargada
          _TipoIva = _oArticulo._Codigo_Iva("", lcIVA, ltIVA);  //Asignar codigo IVA del articulo o del cliente sobreescribiendolo 
        }

        // The eco-fee item's tax type is only loaded when eco-fees apply, are printed summarised
        // and the item names an eco-fee item.
        if ((_oDocVentaRef._llPVerde || _oDocVentaRef._llPVerdeInf) && _oDocVentaRef._llIm_Art_Resu && !string.IsNullOrWhiteSpace(_oArticulo._PVerdeArticulo))
        {
          using (Articulo oArticuloPV = new Articulo(_oArticulo._PVerdeArticulo))
          {
            _TipoIvaPV = oArticuloPV._Codigo_Iva("", lcIVA, ltIVA);
          }
        }
      }
    }


    /// <summary>
    /// Elimina la línea actual del documento de venta
    /// </summary>
    /// <param name="tlCapsalera">TRUE=Verifica, elimina las líneas si es cabecera y borra también la cabecera </param>
    /// <param name="tlUltimo">TRUE=Recalcular fiscalidad al eliminar,FALSE=Al final del bloque llamar a _Recalcula_Fiscal_Multiple(loDoc,true) o _Calcula_Fiscal(loDoc,true)(colecciones de lineas)</param>
    /// <returns></returns>
    public override bool _Delete(bool tlCapsalera = true, bool tlUltimo = false, bool tlForzar = false)
    {
      // A line already carried into another document keeps its origin id there, so it is refused
      // here and the base deletion never runs.
      if (_Buscar_Documento_Linea(-1, -1))              //Si la línea ha sido facturada en otro documento (su id de documento origen) no podrá eliminarse
        return (false);

      bool lbRetorno = base._Delete(tlCapsalera, tlUltimo, tlForzar);
      // After a successful delete the document's transferred mark is rechecked against the
      // remaining lines.
      if (lbRetorno)
        _oDocVentaRef._Marca_Documento_Traspasado(false); //Al eliminar una línea habrá que comprobar si el documento tiene alguna otra línea marcada como traspasada o no.
      return lbRetorno;
    }
  }
}
