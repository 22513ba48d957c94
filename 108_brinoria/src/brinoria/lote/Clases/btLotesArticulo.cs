using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.functions;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Implementa un botón para ver los lotes por artículo, de forma que si el documento está vacío, sólo abrirá el formulario,
    /// mientras que si hay documento, mirará si la línea actual en la que se está situado trabaja con lotes o no. Lo normal es que
    /// sólo aparezcan para los formularios de Albaranes y facturas
    /// </summary>
    public class btLotesArticulo : brinoria.objetos.ewbutton, IObjetoDocumento
    {
        protected IDocumentLinea _oDocLinea;
        private object _oDocumento;
        private brinoria.docsven.UserControls.gridArtDocVenta _oGridArt;
        /// <summary>
        /// Keeps a default configuration when the module is off, so the warning text below then
        /// uses that default's _Definicion rather than the global one.
        /// </summary>
        private brinoria.global.LotesConfig _oLotesConfig = new brinoria.global.LotesConfig();

        #region IObjetoDocumento Members

        public IDocumentLinea _DocLinea
        {
            get
            {
                return _oDocLinea;
            }
            set
            {
                _oDocLinea = value;
            }
        }

        public object _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }

        public brinoria.docsven.UserControls.gridArtDocVenta _GridArt
        {
            get
            {
                return _oGridArt;
            }
            set
            {
                _oGridArt = value;
            }
        }

        #endregion

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public btLotesArticulo()
        {
            // Si es un cliente de lotes
            if (((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes ||
                brinoria.global.EW_GLOBAL._EdicionPerfiles)
            {
                // Visible while editing profiles even without the lots module, so the button can
                // be placed and configured.
                this.Visible = true;

                if (((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
                {
                    _oLotesConfig = (brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig");
                    this.Text = "Ver " + _oLotesConfig._Definicion.ToLower().Trim() + " por artículo ";
                }
                else
                {
                    // Without the module there is no configured term, so the caption depends on
                    // the wl_torbetro flag.
                    if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro")))
                    {
                        this.Text = "Ver partidas por artículo ";
                    }
                    else
                    {
                        this.Text = "Ver lotes por artículo ";
                    }

                    
                }
            }
            else
            {
                this.Visible = false;
            }

            // Attached regardless of visibility.
            this.Click += new System.EventHandler(btLotesArticulo_Click);        
        }


        void btLotesArticulo_Click(object sender, EventArgs e)
        {
            // A _Click_Before subscriber can cancel by setting this to false.
            bool lbOk = true;
            if (this._Click_Before != null)
            {
                this._Click_Before(ref lbOk);
            }
            if (lbOk)
            {
                // Comprobamos si _Documento es null
if (((dynamic)_Documento) == null)
{
    // With no document nothing opens and _Click_After is not raised.
    return;
}
gardenix.trazabilidad.Visual.Forms.frmLotesArticulo frmLotesArticulo = new gardenix.trazabilidad.Visual.Forms.frmLotesArticulo();

					// Se busca precisamente en el caso de no tener una línea establecida... Si no se está en el documento, sino en algún 
					// popup que se está mostrando, no nos servirá
                    if (!((dynamic)_Documento)._Documento_Vacio())
                    {
                        // An empty document skips this block, and the form opens without _Init, so
                        // it shows no preselected article.
                        IDocStockLinea lincioDoc = null;

                        // De esta forma tenemos siempre la seguridad de que tenemos la linea, si es que tenemos una línea ya
                        // Si no, intentaremos asignarla en la inicialización de los datos..
                        if (_oDocLinea != null)
                        {
                            // Miramos si nos están pasando una linea que esté implementando la interfaz correspondiente de Lote.. OJO!!! 
                            lincioDoc = _oDocLinea as IDocStockLinea;
                            // The supplied line is used for one click only; clearing it makes the
                            // next click read the grid's current row again.
                            _oDocLinea = null;
                        }
                        else
                        {
                            // En este caso asignamos al /documento/línea en la que se esté
                            lincioDoc = ((dynamic)_oDocumento)._Lineas[this._oGridArt._Grid.CurrentRow.Index];
                        }

                        // Si la línea indicará artículo no lote, no estariamos haciendo nada, ero sólo estamos mostrandoq uerol hay alli
                        if (lincioDoc._UsaLotes)
                        {
                            // The form receives the article and warehouse in this order; it is
                            // only initialised for lines that use lots.
                            object[] args = { lincioDoc._Articulo, lincioDoc._Almacen };
                            frmLotesArticulo._Init(args);
                        }
                        else
                        {
                            // After the warning the form still opens below, just without an
                            // article filter.
                            FUNCTIONS._MessageBox("Este artículo no trabaja con " + _oLotesConfig._Definicion.Trim() + ".",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                        }
                    }
                    // Reached for both empty and non-empty documents; modal, so _Click_After runs
                    // after the form closes.
                    frmLotesArticulo._ShowDialog();
                    if (this._Click_After != null)
                    {
                        this._Click_After(lbOk);
                    }
            }
        }

        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_Before_Handler(ref bool tlOk);

        public event _Click_After_Handler _Click_After;
        public delegate void _Click_After_Handler(bool tlOk);    



    }
}
