/*
 * Opens a route comparison listing, prefilled with a route when one is known. On click,
 * _Click_Before subscribers may cancel. The route then comes from _Ruta or, failing that, from the
 * attached document's header when that document has a number. A btGraficas listing is run, and its
 * before-show event writes the route into the form's route filter. _lRutaPresente carries the
 * decision from the click handler to that event handler, and a route borrowed from the document is
 * cleared afterward.
 */
using System;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.formul.Forms;

namespace brinoria.botones
{
    public class btComparaRutas : ewbutton, IObjetoDocumento
    {
        public FormMante _FormMante;
        private object _oDocumento;
        public object _Documento { get { return _oDocumento; } set { _oDocumento = value; } }
        private bool _lRutaPresente = false;

        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_After_Handler();
        public event _Click_After_Handler _Click_After;

        public string _Ruta = string.Empty;

        public btComparaRutas()
        {
            this.Text = "Comparativo de rutas";
            this.Click += new EventHandler(btComparaRutas_Click);
        }

        public void btComparaRutas_Click(object sender, EventArgs e)
        {
            bool lok = true;
            bool lRutaDocumento = false;

            if (_Click_Before != null)
            {
                // Subscribers set lok to false to cancel the whole click, including _Click_After.
                _Click_Before(ref lok);
            }

            if (lok)
            {
                if (string.IsNullOrEmpty(_Ruta))
                    _lRutaPresente = false;
                else
                    _lRutaPresente = true;

                // Reached only when no explicit route was set; lRutaDocumento marks the route as
                // borrowed so it can be cleared below.
                if (!_lRutaPresente && (dynamic)_Documento != null)
                {
                    if (!string.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero))
                    {
                        _Ruta = ((dynamic)_Documento)._Cabecera._Ruta.Trim();
                        _lRutaPresente = true;
                        lRutaDocumento = true;
                    }
                }

                using(brinoria.botones.Clases.btGraficas lobtGrafiques = new brinoria.botones.Clases.btGraficas())
                {
                    //inicializar parametros para mostrar listado rutas
                    lobtGrafiques._NombreListado = "COM_RTA";
                    lobtGrafiques._Evento_ShowGrafica_before += new brinoria.botones.Clases.btGraficas._btGraficas_Show_Before_Handler(lobtGrafiques__Evento_ShowGrafica_before);
                    lobtGrafiques.PerformClick();
                }

                // Clearing stops the next click from treating this document's route as an explicit
                // one.
                if (lRutaDocumento)
                {
                    _Ruta = string.Empty;
                }

                if (_Click_After != null)
                {
                    _Click_After();
                }
            }
            
        }

        private void lobtGrafiques__Evento_ShowGrafica_before(object sender, ref formul.Forms.FormListado toForm, ref bool tlOk)
        {
            // Runs during PerformClick, so it sees the flag set above; with no route the filter is
            // left as the form set it.
            if (_lRutaPresente) ((txtbox.UserControls.txtRutaDesdeHasta)toForm._Filtros["txtRutaDesdeHasta"])._SetValorUnico(_Ruta);
        }
    }
}
