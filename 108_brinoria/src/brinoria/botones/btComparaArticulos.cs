/*
 * Opens the "COM_ART" chart listing and, when one article can be identified, filters it to that
 * article. A click first raises _Click_Before, whose ref flag can cancel it. The article is looked
 * up only when _Documento has a non-blank _Numero: it comes from _DocLinea if one is set,
 * otherwise from the grid's selected row, whose index picks the matching entry in
 * _Documento._Lineas. A btGraficas button is then created, its before-show event is hooked and it
 * is clicked, and the hooked handler writes the article into the listing's article filter.
 * _Click_After fires once that chart button has been disposed.
 */
using System;
using brinoria.docsven.UserControls;
using brinoria.objetos;

namespace brinoria.botones
{
    public class btComparaArticulos : ewbutton
    {
        /// <summary>
        /// Subscribers can set tlOk to false to stop the click before any lookup or chart runs.
        /// </summary>
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_After_Handler _Click_After;
        public delegate void _Click_After_Handler();



        public string _Articulo = string.Empty;

        /// <summary>
        /// Set by the _GridArt setter, so the grid is read only after a non-null grid was assigned.
        /// </summary>
        private bool _lGridPresente;
        
        /// <summary>
        /// Reset at the start of every click and set only when a non-blank article was found; the
        /// chart handler checks it before filtering.
        /// </summary>
        private bool _lArticuloPresente;
        public dynamic _GridArt
        {
            get
            {
                return this._oGridArt;
            }

            set
            {
                this._oGridArt = value;
                this._lGridPresente = (value != null);
            }
        }
        private gridArtDocVenta _oGridArt;

        private dynamic _oDocumento;
        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }

            set
            {
                this._oDocumento = value;
            }
        }

        private dynamic _oDocLinea;
        /// <summary>
        /// A line given here is used by the next click and then cleared.
        /// </summary>
        public dynamic _DocLinea
        {
            get
            {
                return _oDocLinea;
            }

            set
            {
                this._oDocLinea = value;
            }
        }

        public btComparaArticulos() : base()
		{
			this.Text = "Comparativo de artículos";
			this.Click += btComparaArticulos_Click;
		}


		public void btComparaArticulos_Click(object sender, EventArgs e)
        {

            bool flag = true;
            if (this._Click_Before != null)
            {
                this._Click_Before(ref flag);
            }
            if (!flag)
            {
                return;
            }
            else
            {
                this._lArticuloPresente = false;
                if (this._Documento != null)
                {
                    if (!String.IsNullOrWhiteSpace(this._Documento._Numero))
                    {
                        dynamic oLinea = null;

                        if (this._oDocLinea != null)
                        {
                            //Estamos en la línea de documentos y usamos esta línea de documentos.
                            oLinea = this._oDocLinea;
                            // Clearing it makes a later click without a new line fall back to the
                            // grid selection.
                            this._oDocLinea = null;
                        }

                        else if (this._lGridPresente && this._oGridArt._Grid.CurrentCell.Selected)
                        {
                            //Estamos en el formulario de documentos, y cogemos la línea seleccionada de el.
                            oLinea = this._Documento._Lineas[this._oGridArt._Grid.CurrentRow.Index];
                        }

                        // A blank article leaves _Articulo holding its previous value, but the
                        // flag stays false, so no filter is applied.
                        if (oLinea != null && !String.IsNullOrWhiteSpace((string)oLinea._Articulo))
                        {
                            this._Articulo = oLinea._Articulo;
                            this._lArticuloPresente = true;
                        }
                    }
                }
                using (brinoria.botones.Clases.btGraficas lobtGrafiques = new brinoria.botones.Clases.btGraficas())
                {
                    lobtGrafiques._NombreListado = "COM_ART";
                    // The handler is attached before PerformClick so it can set the filter before
                    // the listing form is shown.
                    lobtGrafiques._Evento_ShowGrafica_before += new brinoria.botones.Clases.btGraficas._btGraficas_Show_Before_Handler(lobtGrafiques__Evento_ShowGrafica_before);
                    lobtGrafiques.PerformClick();
                }

                if (this._Click_After != null)
                {
                    this._Click_After();
                }
            }
        }

        private void lobtGrafiques__Evento_ShowGrafica_before(object sender, ref formul.Forms.FormListado toForm, ref bool tlOk)
        {
            if (_lArticuloPresente)
            {
                // The filter stored under this key is cast directly, so the listing form must hold
                // a txtArticuloDesdeHasta there.
                var loWhere = ((txtbox.UserControls.txtArticuloDesdeHasta)toForm._Filtros["txtArticuloDesdeHasta"]);
                loWhere._SetValorUnico(this._Articulo);
            }
        }
    }
}
