/*
 * A button that opens the chart listing named COMP_SER through a btGraficas helper. When the bound
 * document has a non-blank _Letra, it also fills that value into the chart form's series filter.
 * The click handler stores the letter and sets _lLetraPresente before triggering the helper. The
 * helper's before-show callback then reads both to set the filter. _Click_Before can cancel the
 * action, and _Click_After runs only when it was not cancelled.
 */
namespace brinoria.botones
{
    public class btComparaLetras :
    brinoria.objetos.ewbutton
    , brinoria.interficies.IObjetoDocumento
    {
        //Flag
        private bool _lLetraPresente = false;

        //Document
        private object _oDocumento;
        /// <summary>
        /// Typed dynamic, so _Documento._Letra is resolved at run time. A document without that
        /// member throws a binder exception when the button is clicked.
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        //Constructor
        public btComparaLetras()
        {
            this.Text = "Comparativo de series";
            this.Click += new System.EventHandler(this.btComparaLetras_Click);
            this.Image = brinoria.images.Properties.Resources.graph_type_16;
        }

        //Events

        public delegate void _Click_Before_Handler(ref bool tlOk);

        public event _Click_Before_Handler _Click_Before;

        public delegate void _Click_After_Handler();

        public event _Click_After_Handler _Click_After;

        public string _Letra = string.Empty;

        //Event handlers
        public void btComparaLetras_Click(object sender, System.EventArgs e)
        {
            bool tlOk = true;
            string tcMensaje = string.Empty;

            //Before Event
            if (_Click_Before != null)
                _Click_Before(ref tlOk);

            if (tlOk)
            {

                // Reset on every click, so a letter kept in _Letra from an earlier document is not
                // applied when the current one has none.
                _lLetraPresente = false;
                if (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Letra))
                {
                    _lLetraPresente = true;
                    _Letra = _Documento._Letra;
                }


                //Abrimos formulario y pasamos filtros

                using (var loBtGrafiques = new brinoria.botones.Clases.btGraficas())
                {
                    loBtGrafiques._NombreListado = "COMP_SER";
                    // Subscribed before PerformClick, so this handler can adjust the form the
                    // helper shows during that click.
                    loBtGrafiques._Evento_ShowGrafica_before += lobtGrafiques__Evento_ShowGrafica_before;
                    loBtGrafiques.PerformClick();
                }



                //After Event
                if (_Click_After != null)
                    _Click_After();
            }

        }

        /// <summary>
        /// Receives the chart form by ref. When a letter was captured, it takes the
        /// txtSerieDesdeHasta filter control and sets it to that single value through
        /// _SetValorUnico.
        /// </summary>
        private void lobtGrafiques__Evento_ShowGrafica_before(object sender, ref brinoria.formul.Forms.FormListado toForm, ref bool tlOk)
        {
            if (_lLetraPresente)
            {
                var loSiguienteSerie = toForm._Filtros["txtSerieDesdeHasta"] as brinoria.txtbox.UserControls.txtSerieDesdeHasta;
                loSiguienteSerie._SetValorUnico(_Letra);
            }
        }


    }

}
