/*
 * Saves the ticket data edited in this control. When a document with a number is attached, the
 * ticket is reloaded from that document. In some cases its rectification data is carried over
 * under the document's number. The ticket is then persisted.
 */
#region Espacio de nombre
namespace gardenix.factucert.Visual.UserControls
{
    #region using
    using System.Windows.Forms;
    using brinoria.interficies;
    using gardenix.factucert.Negocio.Clases;
    using gardenix.factucert.Negocio.Enums;
    #endregion
    #region Clase
    public partial class DatosTicketRectificado : UserControl, IUserControlCobroTicket, IAddOnsUserControl, ICustomObjectTab
    #region Métodos
    {

        #region Save

        /// <summary>
        /// Returns true when there is no ticket; otherwise returns whatever the ticket's own save
        /// reports.
        /// </summary>
        public bool Save()
        {
            bool resultado = true;
            if (_Documento != null && _DatosTicket != null && !string.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero))
            {
                DatosRectificativa _DatosRectificativa_Nueva = null;
                // Carry-over applies in two cases: a draft whose number differs from the
                // document's, or a certified ticket with the same number and state 5 or 6.
                bool llTraspasarRectificativa = (((dynamic)_Documento)._Numero != _DatosTicket._Numero && _DatosTicket._TipoCert == TipoDocCrearFactura.Borrador) || (((dynamic)_Documento)._Numero == _DatosTicket._Numero && _DatosTicket._TipoCert == TipoDocCrearFactura.Certificada && (_DatosTicket._Estado == 5 || _DatosTicket._Estado == 6));
                if (llTraspasarRectificativa)
                {
                    if (ewComboARectificar.DataBindings.Count > 0)
                    {
                        // Pushes the combo's current selection into its bound source so the copy
                        // taken next includes it.
                        ewComboARectificar.DataBindings[0].WriteValue();
                    }
                    _DatosRectificativa_Nueva = new DatosRectificativa();
                    _DatosRectificativa_Nueva._Clonar(_DatosTicket._DatosRectificativa);
                    _DatosRectificativa_Nueva._ChangeNumTicket(((dynamic)_Documento)._Numero);
                }
                _DatosTicket._Load(_Documento);
                if (llTraspasarRectificativa)
                {
                    // Restores the copy taken before loading, now carrying the document's number.
                    _DatosTicket._DatosRectificativa._Clonar(_DatosRectificativa_Nueva);
                }
            }
            if (_DatosTicket != null)
            {
                resultado = _DatosTicket._Save();
            }
            return resultado;
        }

        #endregion

        #endregion
    }
    #endregion
}
#endregion
