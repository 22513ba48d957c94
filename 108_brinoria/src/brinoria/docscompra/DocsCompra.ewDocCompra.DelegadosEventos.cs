/*
 * Declares the delegate signatures that the generic purchase document class uses for its events:
 * changes to header, line, footer and general fields, moves of focus between lines, the end of a
 * method, and form refresh. Each field-change signature pairs a field enum value with the matching
 * ewCampo.
 */
using brinoria.ewbase;
using brinoria.interficies;
using System;

namespace brinoria.docscompra
{
    partial class DocsCompra
    {
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDocumentoImprimibleVFP where _TipoDocCompraCab : IDocCompraCab where _TipoDocCompraLin : IDocCompraLin where _TipoDocCompraPie : IDocCompraPie
        {
            public delegate void _Event_Camps_Cab_Change_After_Handler(CampsDocCompraCab teCampo, ewCampo toewCampo);
            /// <summary>
            /// Because tlOk is passed by ref, a handler can write a value back that the code
            /// raising the event reads after the call.
            /// </summary>
            public delegate void _Event_Camps_Cab_Change_Before_Handler(CampsDocCompraCab teCampo, ewCampo toewCampo, ref bool tlOk);
            public delegate void _Event_Camps_Cab_Change_Handler(CampsDocCompraCab teCampo, ewCampo toewCampo);
            public delegate void _Event_Camps_Change_Handler(CampsDocCompra teCampo, ewCampo toewCampo);
            /// <summary>
            /// The line arrives typed as object, so handlers must cast it to use it.
            /// </summary>
            public delegate void _Event_Camps_Lin_Change_Handler(CampsDocCompraLin teCampo, object toLinia, ewCampo toewCampo);
            /// <summary>
            /// Carries both the previous and the current line number, so a handler can compare
            /// where focus came from with where it went.
            /// </summary>
            public delegate void _Event_Camps_Lin_Focus_Change_Handler(CampsDocCompraLin teColumna, object toLinia, int tnNumLinAnterior, int tnNumLinActual, bool tlSituar);
            public delegate void _Event_Camps_Pie_Change_Handler(CampsDocCompraPie teCampo, ewCampo toewCampo);
            public delegate void _Event_Metode_Finalitzat_Handler(MetodoFinalizado teMetodo, ewCampo toewCampo);
            /// <summary>
            /// Has the same shape as System.EventHandler.
            /// </summary>
            public delegate void _Event_Refrescar_Form_Handler(object sender, EventArgs e);
        }
    }
}
