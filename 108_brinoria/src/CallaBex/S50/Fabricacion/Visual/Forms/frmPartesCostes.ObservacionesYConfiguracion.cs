/*
 * Sets up the cost parts form: the observations dialog and the document's configuration. The
 * observations dialog copies its text back to the document only when the user accepts and editing
 * is allowed. Configuration first runs the base setup. It then prepares the lines grid, picks the
 * observations button icon from whether the text is blank, and calls refrescarTraspasado. Last, it
 * rewires the control and grid event handlers and calls configurarSellos.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Negocio;
using brinoria.objetos;
using brinoria.formul;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
	public partial class frmPartesCostes : brinoria.formul.FormBaseDocumento
	{
		/// <summary>
		/// Shows the observations dialog for the current document. With no document it returns
		/// without opening anything.
		/// </summary>
		protected override void _Observaciones_Documento()
		{
			bool bReadOnly = false;
			if (_oDocumento == null)
			{
				return;
			}
			// The dialog opens read-only if the document is in use, the form is read-only, or
			// _loSelloTraspasado is visible; any one of these is enough.
			if (_oDocumento._EnUso || _ReadOnly || this._loSelloTraspasado.Visible)
			{
				bReadOnly = true;
			}
			using (var Observaciones = new brinoria.formul.Forms.frmObserv(bReadOnly))
			{
				Observaciones._Text = _oDocumento._Observacio;
				Observaciones._ShowDialog();
				// Checking bReadOnly as well as Aceptar stops a read-only dialog from overwriting
				// _Observacio, even if the dialog reports acceptance.
				if (Observaciones.Aceptar && bReadOnly == false)
				{
					_oDocumento._Observacio = Observaciones._Text;
					_Refrescar_Observaciones();
				}
			}

		}
		protected override void _Configurar_Documento()
		{
			// The base configuration runs first, so the grid settings and handler wiring below are
			// applied on top of it.
			base._Configurar_Documento();

			// With AutoGenerateColumns off, only the grid's defined columns appear and none are
			// added from the bound data.
			mantegridLinies._Grid.AutoGenerateColumns = false;
			mantegridLinies._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			// Null, empty or whitespace-only text, such as three spaces, selects doc_observa_1,
			// and so does a null document. Any visible character selects doc_observa_2.
			if (_oDocumento != null && string.IsNullOrWhiteSpace(Convert.ToString(_oDocumento._Observacio)) == false)
			{
				btObserva.Image = brinoria.images.Properties.Resources.doc_observa_2;
			}
			else
			{
				btObserva.Image = brinoria.images.Properties.Resources.doc_observa_1;
			}
			// refrescarTraspasado runs only once partesCostes has been set.
			if (partesCostes != null)
			{
				refrescarTraspasado();
			}
			// The lbEnUso click is detached through _RemoveEvent, using its event key, before the
			// handler is attached on the next line.
			_RemoveEvent(lbEnUso, "EventMouseClick");
			// Each handler is removed before it is added, so repeated calls keep a single
			// subscription.
			this.lbEnUso.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbEnUso_MouseClick);
			this.ewtextboxNumero.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(ewtextboxNumero_KeyPress);
			this.ewtextboxNumero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ewtextboxNumero_KeyPress);
			this.btNuevo.Click -= new System.EventHandler(this.btNuevo_Click);
			this.btNuevo.Click += new System.EventHandler(this.btNuevo_Click);
			txtTipo_Coste._Codigo_Cambiado -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtTipo_Coste__Codigo_Cambiado);
			txtTipo_Coste._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtTipo_Coste__Codigo_Cambiado);
			mantegridLinies._CellValidating -= new brinoria.objetos.UserControls.Mantegrid._CellValidating_Handler(_MantegridLinies__CellValidating);
			mantegridLinies._CellValidating += new brinoria.objetos.UserControls.Mantegrid._CellValidating_Handler(_MantegridLinies__CellValidating);
			mantegridLinies._Row_Delete_After -= new brinoria.objetos.UserControls.Mantegrid._Row_Delete_After_Handler(_MantegridLinies__Row_Delete_After);
			mantegridLinies._Row_Delete_After += new brinoria.objetos.UserControls.Mantegrid._Row_Delete_After_Handler(_MantegridLinies__Row_Delete_After);
			mantegridLinies._Row_Delete_Before -= new brinoria.objetos.UserControls.Mantegrid._Row_Delete_Before_Handler(_MantegridLinies__Row_Delete_Before);
			mantegridLinies._Row_Delete_Before += new brinoria.objetos.UserControls.Mantegrid._Row_Delete_Before_Handler(_MantegridLinies__Row_Delete_Before);
			mantegridLinies._Row_New_After -= new brinoria.objetos.UserControls.Mantegrid._Row_New_After_Handler(MantegridLinies__Row_New_After);
			mantegridLinies._Row_New_After += new brinoria.objetos.UserControls.Mantegrid._Row_New_After_Handler(MantegridLinies__Row_New_After);
			mantegridLinies._Row_New_Before -= new brinoria.objetos.UserControls.Mantegrid._Row_New_Before_Handler(MantegridLinies__Row_New_Before);
			mantegridLinies._Row_New_Before += new brinoria.objetos.UserControls.Mantegrid._Row_New_Before_Handler(MantegridLinies__Row_New_Before);
			mantegridLinies._CellClick -= new brinoria.objetos.UserControls.Mantegrid._CellClick_Handler(MantegridLinies__CellClick);
			mantegridLinies._CellClick += new brinoria.objetos.UserControls.Mantegrid._CellClick_Handler(MantegridLinies__CellClick);
			mantegridLinies._Grid.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(_MantegridLinies_CellValueChanged);
			mantegridLinies._Grid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(_MantegridLinies_CellValueChanged);
			mantegridLinies._Grid.CurrentCellChanged -= new System.EventHandler(_MantegridLinies_CurrentCellChanged);
			mantegridLinies._Grid.CurrentCellChanged += new System.EventHandler(_MantegridLinies_CurrentCellChanged);
			// EditOnEnter puts a cell into edit mode as soon as it gets focus. CellBeginEdit can
			// therefore fire from navigation alone, not only from typing.
			mantegridLinies._Grid.EditMode = DataGridViewEditMode.EditOnEnter;
			mantegridLinies._Grid.CellClick -= new DataGridViewCellEventHandler(this._MantegridLinies_CellClick);
			mantegridLinies._Grid.CellClick += new DataGridViewCellEventHandler(this._MantegridLinies_CellClick);
			mantegridLinies._Grid.CellEnter -= new DataGridViewCellEventHandler(this._MantegridLinies_CellEnter);
			mantegridLinies._Grid.CellEnter += new DataGridViewCellEventHandler(this._MantegridLinies_CellEnter);
			mantegridLinies._Grid.CellEndEdit -= new DataGridViewCellEventHandler(this._MantegridLinies_CellEndEdit);
			mantegridLinies._Grid.CellEndEdit += new DataGridViewCellEventHandler(this._MantegridLinies_CellEndEdit);
			mantegridLinies._Grid.CellBeginEdit -= new DataGridViewCellCancelEventHandler(this._MantegridLinies_CellBeginEdit);
			mantegridLinies._Grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(this._MantegridLinies_CellBeginEdit);
			mantegridLinies._F4_BeforeClick -= new brinoria.objetos.UserControls.Mantegrid._F4_BeforeClick_Handler(Evento_oManteGrid__F4_BeforeClick);
			mantegridLinies._F4_BeforeClick += new brinoria.objetos.UserControls.Mantegrid._F4_BeforeClick_Handler(Evento_oManteGrid__F4_BeforeClick);

			// configurarSellos runs last, after the grid settings and all handlers are in place.
			configurarSellos();
		}
	}
}
