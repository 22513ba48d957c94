/*
 * A button that opens a frmDocumentosAlbaranesPorCliente dialog for the customer code in _Cliente
 * and keeps the rows the user picked in _Resultados. It hands the dialog the field list set
 * through _Lista_Campos. A _Click_Before subscriber can stop the dialog from opening by clearing
 * the ref flag. _Click_After is raised whether or not the dialog ran. _HacerClick starts the same
 * flow from code.
 */
using brinoria.docventatpv.Forms;
using brinoria.objetos;
using System;
using System.Collections.Generic;

namespace brinoria.botones
{
    public class btAlbaranesCli : ewbutton
    {
        //Propiedades
        public string _Cliente = string.Empty;

        /// <summary>
        /// This list is replaced on each search that runs, never cleared in place, so a reference a
        /// caller took from _Resultados earlier still holds the older rows.
        /// </summary>
        private List<object> _lis_Seleccion_Multiple_Resultados = new List<object>();
        public List<object> _Resultados
        {
            get { return _lis_Seleccion_Multiple_Resultados; }
        }

        /// <summary>
        /// Given to the dialog as _Seleccion_Multiple_Campos on each search. It stays an empty list
        /// unless a caller assigns one.
        /// </summary>
        private List<string> _lis_Lista_Campos = new List<string>();
        public List<string> _Lista_Campos
        {
            set { _lis_Lista_Campos = value; }
        }

        //Constructor
        public btAlbaranesCli()
        {
            Text = "Buscar albaranes";
            Image = brinoria.images.Properties.Resources.VentasCli_32x32;
            Click += new System.EventHandler(Evento_btAlbaranesCli_Click);
        }

        /// <summary>
        /// With several subscribers, every handler receives the same tlOk variable, so one
        /// handler's false is seen by the next. Any false skips the dialog.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        /// <summary>
        /// Raised with the button as sender at the end of every click. The call sits outside the
        /// tlOk block, so it also runs when a Before handler cancelled the search.
        /// </summary>
        public delegate void _Click_After_Handler(object sender);
        public event _Click_After_Handler _Click_After;

        //Eventos
        public void Evento_btAlbaranesCli_Click(object sender, System.EventArgs e)
        {

            //Condiciones
            bool tlOk = true;


            //Before
            if (_Click_Before != null)
                _Click_Before(ref tlOk);

            if (tlOk)
            {
                // A new dialog is built on every click, so no filter or selection from an earlier
                // one is reused.
                var loBtAlbaranes = new frmDocumentosAlbaranesPorCliente();
                loBtAlbaranes._Cliente = _Cliente;
                loBtAlbaranes._Seleccion_Multiple_Campos = _lis_Lista_Campos;
                loBtAlbaranes._ShowDialog();
                // An empty or null selection leaves _Resultados empty, so it never holds rows
                // from an earlier search.
                if (loBtAlbaranes._Seleccion_Multiple_Lista!= null && loBtAlbaranes._Seleccion_Multiple_Lista.Count>0 )
                { 
                    _lis_Seleccion_Multiple_Resultados = loBtAlbaranes._Seleccion_Multiple_Lista;
                }
                else
                {
                    _lis_Seleccion_Multiple_Resultados = new List<object>();
                }
            }




            //After
            if (_Click_After != null)
                _Click_After(this);
        }

        //Métodos
        public void _HacerClick()
        {
            // Goes through OnClick, so the handler wired in the constructor runs, including both
            // the Before and After events.
            this.OnClick(new System.EventArgs());
        }
 


    }
}
