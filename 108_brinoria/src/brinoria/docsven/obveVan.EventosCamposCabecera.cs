/*
 * Declares, inside the generic sales-document class, three delegate types for handlers that
 * receive a header field identifier and its field object, with one variant also taking a
 * by-reference flag.
 */
using System;
using System.ComponentModel;
using brinoria.interficies;
using brinoria.ewbase;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region obveVan

        // Clase para Documentos de Venta.
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> :
            IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>,
            IDocumentoTipado,
            IDocumentoImprimible,
            ISageReportsFilterProvider,
            ISageReportsDataProvider,
            ISageReportsEditDataProvider,
            IDisposable,
            IDivisaOperable,
            IDivisaOperableTipoCambio,
            IProgresoObservable<ProgresoProceso>,
            INotifyPropertyChanged,
            IGestionDocumental,
            IMarcaImpreso,
            IAddons,
            IGetPropiedades
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            /// <summary>
            /// Handler shape that receives the header field identifier together with its field
            /// object.
            /// </summary>
            public delegate void _Event_Camps_Cab_Change_After_Handler(CampsDocVentaCab teCampo, ewCampo toewCampo);

            /// <summary>
            /// Because the flag is passed by reference, any value a handler assigns to it is seen
            /// by the caller once the handler returns.
            /// </summary>
            public delegate void _Event_Camps_Cab_Change_Before_Handler(CampsDocVentaCab teCampo, ewCampo toewCampo, ref bool tlOk);

            /// <summary>
            /// Takes the same two arguments as the after handler.
            /// </summary>
            public delegate void _Event_Camps_Cab_Change_Handler(CampsDocVentaCab teCampo, ewCampo toewCampo);
        }

        #endregion
    }
}
