/*
 * Exposes the form's document, creating one on first read and linking it to the form, browse
 * button, navigation bar and detail grid whenever it is assigned.
 */
using System.Windows.Forms;
using gardenix.services.Negocio.Documentos;
using gardenix.services.Visual.UserControls;
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.objetos.UserControls;

namespace gardenix.services.Visual.Forms
{
    public partial class frmServices : FormBaseDocumento
    {
		#region********************DOCUMENT

		public dynamic Documento
		{
			get
			{
				if (this._oDocumento == null)
				{

                    // Assigns through the setter so a lazily created document gets the same
                    // linking as one assigned from outside.
                    this.Documento = new Services();
                    
				}
				return _oDocumento;
			}
			set
			{
				// The lines below read _oDocumento and the Documento getter, so they depend on
				// this call running first.
				this._Constructor_Base(value);
				_oDocumento._FormMante = this;
				btBrowServices1._Documento = value;
				btNavegacion._Navegacion = Documento.Navegacion;
				_oDocumento._Detalle._Grid = mantegridLinies;
			}
		}
		#endregion
	}
}
