/*
 * Opens a label-printing form for articles on a document. On click, the button collects article
 * codes, unit counts, sizes and colours, either from one preselected line or from every line of
 * the assigned document, and passes the four lists and the document to the form. Optional before
 * and after events let callers hook into the click.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.botones.Clases
{
    public class btEtiquetasArticulo : ewbutton, IObjetoDocumento
    {
        #region Propiedades
        public dynamic _Documento { get; set; }
        public dynamic _DocLinea { get; set; }
        #endregion
        #region Eventos
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;
        #endregion
        #region Constructor
        /// <summary>
        /// The click handler is attached only outside the designer, so clicking in design mode
        /// opens no form.
        /// </summary>
        public btEtiquetasArticulo()
        {
            Text = "Etiquetas de Artículo";
            if (!DesignMode)
                Click += btEtiquetasArticulo_Click;
        }
        #endregion
        #region Eventos Control

        public void btEtiquetasArticulo_Click(object sender, EventArgs e)
        {
            // A before handler may set this to false, but that only suppresses the after event;
            // the form is still shown.
            bool lbOk = true;
            if (_Click_Before != null)
                _Click_Before(ref lbOk);

            System.Collections.Generic.List<string> lstArticulos = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<int> lstUnidades = new System.Collections.Generic.List<int>();
            System.Collections.Generic.List<string> lstTallas = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> lstColores = new System.Collections.Generic.List<string>();
            /// Cargo en lstArticulos y lstUnidades los artículos y las unidades del documento
            if (_Documento != null)
            {
                dynamic toLinea = null;
                // A preselected line takes priority and is cleared here, so the next click falls
                // back to all lines of the document.
                if (_DocLinea != null)
                {
                    toLinea = _DocLinea;
                    _DocLinea = null;
                    RellenarListas(lstArticulos, lstUnidades, lstTallas, lstColores, toLinea);
                }
                else
                {
                    foreach (IDocumentLinea toLin in _Documento._Lineas)
                    {
                        RellenarListas(lstArticulos, lstUnidades, lstTallas, lstColores, toLin);
                    }
                }
            }

            // With no document, the lists stay empty and the form still opens.
            brinoria.articulo.Forms.frmEtiquetasArticulos toFrm = new brinoria.articulo.Forms.frmEtiquetasArticulos();
            toFrm._Documento = _Documento;
            toFrm._Articulos = lstArticulos;
            toFrm._Unidades = lstUnidades;
            toFrm._Tallas = lstTallas;
            toFrm._Colores = lstColores;
            toFrm._Show();

            if (lbOk && _Click_After != null)
                _Click_After(lbOk);
        }

        /// <summary>
        /// The four lists stay parallel: each accepted line adds one entry to every list at the
        /// same index. A line with 3 units and article "A1" adds 3, "A1", its size and its colour,
        /// while a line with 0 units or a blank article adds nothing to any list.
        /// </summary>
        private static void RellenarListas(System.Collections.Generic.List<string> lstArticulos, System.Collections.Generic.List<int> lstUnidades,
                                           System.Collections.Generic.List<string> lstTallas, System.Collections.Generic.List<string> lstColores, dynamic toLinea)
        {
            if (Convert.ToInt32(toLinea._Unidades) > 0 && !string.IsNullOrWhiteSpace(toLinea._Articulo))
            {
                lstUnidades.Add(Convert.ToInt32(toLinea._Unidades));
                lstArticulos.Add(toLinea._Articulo);
                lstTallas.Add(toLinea._Talla);
                lstColores.Add(toLinea._Color);
            }
        }
        #endregion
    }
}
