/*
 * Combines the label filter and data provider interfaces with a printer object, a company, a
 * report base, and a read-only date and name.
 */
using System;
using brinoria.objetos;
using brinoria.enumerations;
using System.Windows.Forms;
using brinoria.ewbase;

namespace brinoria.interficies
{
    public interface IEtiquetaImprimible : ISageReportsFilterEtiquetasProvider, ISageReportsDataEtiquetasProvider
    {
        IEtiPrint _EtiPrint { get; set; }

        String _Empresa { get; set; }

        String _Fecha { get; }

        String _Nombre { get; }

        String _ReportBase { get; set; }

    }
}
