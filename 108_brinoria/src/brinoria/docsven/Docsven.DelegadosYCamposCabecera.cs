/*
 * Declares the callback signatures a sales document uses when header, line or footer fields
 * change, when line focus moves, when a method finishes or a form must refresh. It also holds the
 * document header's state. The header finds its form lazily through the document it references,
 * using a dynamic lookup that binds only at run time.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;




using brinoria.cliente;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos.UserControls;


using Microsoft.Win32;
using Microsoft.CSharp.RuntimeBinder;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>,
            IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider,
            IDisposable, IDivisaOperable, IDivisaOperableTipoCambio, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged,
            IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            /// <summary>
            /// Header, line and footer change handlers each get the changed field's identifier and
            /// its ewCampo. Line handlers also get the line itself, typed only as object.
            /// </summary>
            public delegate void _Event_Camps_Change_Handler(CampsDocVenta teCampo, ewCampo toewCampo);
            public delegate void _Event_Camps_Lin_Change_Handler(CampsDocVentaLin teCampo, object toLinia, ewCampo toewCampo);
            /// <summary>
            /// Passes both the previous and the current line number, so a handler can compare where
            /// focus was with where it is now.
            /// </summary>
            public delegate void _Event_Camps_Lin_Focus_Change_Handler(CampsDocVentaLin teColumna, object toLinia, int tnNumLinAnterior, int tnNumLinActual, Boolean tlSituar);
            public delegate void _Event_Camps_Pie_Change_Handler(CampsDocVentaPie teCampo, ewCampo toewCampo);
            public delegate void _Event_Metode_Finalitzat_Handler(MetodoFinalizado teMetodo, ewCampo toewCampo);
            public delegate void _Event_Refrescar_Form_Handler(object sender, EventArgs e);
        }


        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            //F+ 2018-06-26 #2018000995482 Form asociado
            protected object _oForm
            {
                get
                {
                    // When no form is stored, the referenced document is asked for its _oForm.
                    // Because the call is dynamic, a referenced object without that member fails
                    // only at run time, with a RuntimeBinderException. If the lookup returns null,
                    // it runs again on the next read.
                    if (_loForm == null)
                        _loForm = ((dynamic)_oDocVentaRef)._oForm;
                    return _loForm;
                }
                // Setting null makes the next read look the form up again through the referenced
                // document.
                set { _loForm = value; }
            }

            private FormaDePago _oFormaPago;

            protected internal bool _lIvaInc;
            protected internal Obra _oObr;
            protected internal int _nEnv_cli;
            protected internal bool _lComms;
            protected internal ewDatosContado _oDatosContado;
            protected internal decimal _nImporte;
            protected internal DateTime? _dExportar;
            protected internal bool _bImpreso;
            private decimal _nTotalImporteIva;
            private decimal _nTotalUnidades;
            protected internal bool _lTraspasadoEjercicio;
            protected internal int _nCalculoDivisaSegunBase;
            protected internal DateTime? _dCreated;
            protected internal DateTime? _dModified;
            protected internal ewSelloTraspEjer _loSelloTraspEjer;
            /// <summary>
            /// Backing store for _oForm. It stays null until the first successful read or an
            /// explicit set.
            /// </summary>
            private object _loForm;

            //F+ #20200429_0099103_f 
            private eTipoCambio _eTipoCambio = ewDefinicion.ObtenerTipoCambioFactura();

            //F- #20200429_0099103_f 
        }
    }
}
