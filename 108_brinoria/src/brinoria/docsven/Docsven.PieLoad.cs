/*
 * Fills a sales document footer from a data row, reading the financing surcharge, prompt-payment
 * discount and retention percentage, then asks the owning document's header to snapshot its
 * header/footer row.
 */
namespace brinoria.docsven
{
    using System;
    using System.Data;
    using brinoria.interficies;

    public partial class Docsven
    {
        public partial class obveVanPie : IDocVentaPie, ISageReportsFilterProvider, IGetPropiedades
        {
            // Methods
            public virtual void _Load(DataRow tdrPie)
            {
                // Setting old and new values together makes freshly loaded values read as
                // unchanged.
                _nRecFinan._OldVal = _nRecFinan._NewVal = System.Convert.ToDecimal(tdrPie["finan"]);
                _nDtoPP._OldVal = _nDtoPP._NewVal = System.Convert.ToDecimal(tdrPie["pronto"]);
                _nRetencionPorcen = System.Convert.ToDecimal(tdrPie["porcen_ret"]);
                // Runs after the fields are set, so the snapshot built from this footer holds the
                // loaded values.
                _oDocVentaRef._drCabeceraPieCopia = _oDocVentaRef._Cabecera._DatarowCabeceraPie(this);
            }
        }
    }
}
