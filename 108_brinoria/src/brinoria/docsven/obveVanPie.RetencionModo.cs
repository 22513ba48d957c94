/*
 * Exposes the retention mode of a sales document footer, whose setter passes a new value on only
 * when a change is allowed.
 */
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.cliente;
using brinoria.empresa;
using brinoria.docsven;
using brinoria.db;
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms.DataVisualization.Charting;
using CallaBex.S50.Update;
using brinoria.contabilidad;
using CallaBex.ERP.SignXAdES;
using DocumentFormat.OpenXml;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanPie
            : brinoria.docsven.Docsven.IDocVentaPie,
              brinoria.interficies.ISageReportsFilterProvider,
              brinoria.interficies.IGetPropiedades
        {
            /// <summary>
            /// Backing value returned by the getter; the setter never writes it directly.
            /// </summary>
            protected internal brinoria.cliente.Cliente.TipoRetencion _nRetencionModo;

            public brinoria.cliente.Cliente.TipoRetencion _RetencionModo
            {
                get { return _nRetencionModo; }
                set
                {
                    // A differing value is dropped silently when PuedoModificarRetencion returns
                    // false, and an equal value skips that check.
                    if (_nRetencionModo != value && !PuedoModificarRetencion())
                    {
                        return;
                    }
                    // Also reached for an equal value, so assigning the current mode still calls
                    // _AplicarRetencionFiscal.
                    _AplicarRetencionFiscal(value);
                }
            }
        }
    }
}
