/*
 * A toolbar button that deletes the final line of whatever document object is assigned to
 * _Documento. The click handler runs its guards in order: it stops if there is no document, if
 * _Validar_Documento fails, or, for three document types, if the document is already collected,
 * showing a message box in that last case. Subscribers to _Click_Before can then cancel through
 * the ref flag, and _Click_After is raised only when that flag is still true.
 */
using System;
using System.Windows.Forms;
using brinoria.images;

namespace brinoria.botones
{
   public class btBorrarUltimaLinea : brinoria.objetos.ewbutton , brinoria.interficies.IObjetoDocumento
    {
        #region Interface: brinoria.interficies.IObjetoDocumento
        /// <summary>
        /// Because the field is dynamic, members such as _Botones, _Lineas and _Delete are bound at
        /// run time, so a missing member fails only when the click runs.
        /// </summary>
        private dynamic _oDocumento;
        public dynamic _Documento
        {
            get { return this._oDocumento; }
            set { this._oDocumento = value; }
        }
        #endregion Interface: brinoria.interficies.IObjetoDocumento

        #region Declarar Eventos
        /// <summary>
        /// The flag is passed by reference and shared by every handler, so whatever value is left
        /// after all handlers run decides whether the deletion goes ahead.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;
        #endregion Declarar Eventos
      
        public btBorrarUltimaLinea()
            : base()
        {
            this.Text = "Borrar última línea";
            this.Image = brinoria.images.Properties.Resources.delete_last_line; 
            // Every click of the button goes through the guard chain in the handler below.
            this.Click += new EventHandler(btBorrarUltimaLinea_Click);
        }

        public void btBorrarUltimaLinea_Click(object sender, System.EventArgs e) 
        {
            bool tlOK;

            tlOK = true;

            //-----------------------------------------------------------
            // Si el documento no existe salir
            //-----------------------------------------------------------
            if(_Documento==null)
            {
                return;
            }
            //-----------------------------------------------------------
            // Comprobar que el documento es válido
            //-----------------------------------------------------------
            if(!_Documento._Botones._Validar_Documento())
            {
                return;
            }
            //-----------------------------------------------------------
            // Si el ticket, albarán o factura está cobrado no dejarlo borrar una linea
            //-----------------------------------------------------------
            if(_Documento._TipoDocumento==brinoria.docsven.eTipoDocumento.Ticket||_Documento._TipoDocumento==brinoria.docsven.eTipoDocumento.AlbaranVenta||_Documento._TipoDocumento==brinoria.docsven.eTipoDocumento.Factura)
            {
                if( _Documento._Documento_CobradoOPagado())
                {
                    _Documento._MessageBox("El documento ya está cobrado, no se puede borrar lineas ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
            }
            // This is raised only after all the guards have passed, so handlers never see a click
            // on a missing, invalid or collected document.
            _Click_Before?.Invoke(ref tlOK);
           
            if (tlOK)
            {
                // If the line list is empty, nothing is deleted, but _Click_After is still raised
                // with true.
                if(_Documento._Lineas.Count>0)
                {
                    // Count-1 is the index of the last line; for example, with 3 lines the item at
                    // index 2 is deleted.
                    _Documento._Lineas[_Documento._Lineas.Count-1]._Delete(true,true);
                }

                if (this._Click_After != null)
                {
                    this._Click_After(tlOK);
                }
            }
        }
    }
}
