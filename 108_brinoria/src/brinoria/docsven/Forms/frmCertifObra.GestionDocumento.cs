/*
 * Binds the header controls of a certification form to its Documento, switches which controls can
 * be edited according to the maintenance state, and refreshes the screen after a document is
 * loaded or created. _Binding re-reads bindings that already exist instead of adding them again.
 * _Bloquear_Controles runs after New and from _ComprobarDocumentos, so the locks follow the
 * current state. The file also fills the series lookup from a SQL query and can start invoicing a
 * given delivery note by clicking a button in code.
 */
using System;
using System.Data;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.botones;
using System.Windows.Forms;
using brinoria.docsven.UserControls;

namespace brinoria.docsven.Forms
{
	public partial class frmCertifObra : brinoria.formul.FormBaseDocumento
	{
		protected override void _Binding()
		{
			if (this.DesignMode) {
				return;
			}
			base._Binding();

			// When the binding already exists, re-reading it refreshes the shown value; adding a
			// second binding for the same property would make WinForms throw.
			if (txtLetra.DataBindings["_Codigo"] != null) {
				txtLetra.DataBindings[0].ReadValue();
			} else {
				txtLetra.DataBindings.Add("_Codigo", Documento, "_Letra", true);
			}
			// This control is cleared and bound again on every call instead, so it always ends
			// with a single binding.
			ewtextboxPresuven.DataBindings.Clear();
			ewtextboxPresuven.DataBindings.Add("Text", Documento, "_Presuven", true);

			if (txtObra.DataBindings["_Codigo"] != null) {
				txtObra.DataBindings[0].ReadValue();
			} else {
				txtObra.DataBindings.Add("_Codigo", Documento, "_Obra", true);
			}

			if (ewtextboxNumero.DataBindings["Text"] != null) {
				ewtextboxNumero.DataBindings[0].ReadValue();
			} else {
				ewtextboxNumero.DataBindings.Add("Text", Documento, "_Numero", true);
			}

		}

		protected override void _Nuevo_Documento()
		{
			// When the current document cannot be abandoned, the method stops and nothing new is
			// created.
			if (!Documento._Abandonar_Documento()) {
				return;
			}
			New();
			_Bloquear_Controles();
		}

		protected override void _Bloquear_Controles()
		{
			// While an existing record is being edited, the letter, budget, work and number fields
			// are locked and the budget browser is disabled; in other states they stay editable.
			txtLetra._ReadOnly = (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro);
			ewtextboxPresuven.ReadOnly = (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro);
			btBrowPresupuestoVenta1.Enabled = (this._ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro);
			txtObra._ReadOnly = (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro);
			ewtextboxNumero.ReadOnly = (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro);

			// The lines grid is read-only while a new record is being entered, or once the
			// delivery note number is not blank (for example "  " still counts as blank).
			mantegridLinies._ReadOnly = (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo || !String.IsNullOrWhiteSpace(((CertifObra)Documento)._NumeroAlbaran));

			// The customer control is locked in every state; _ComprobarDocumentos locks it again
			// after pointing it at the budget.
			txtClienteDocVen1._ReadOnly = true;
			txtClienteDocVen1._Bloqueado = true;

		}

		protected override void _Borrar_Documento(bool llPreguntar = true)
		{
			base._Borrar_Documento(llPreguntar);
			// If no document is left after the delete, focus returns to the work field.
			switch (this._EstadoDocumento) {
				case brinoria.formul.EstadosDocumento.NoHayDocumento:
					txtObra.Focus();
					break;
			}
		}
		public void _ComprobarDocumentos()
		{
			_Bloquear_Controles();
			// The customer control is repointed and redrawn only when a budget object is loaded.
			if (Documento != null && Documento._PresupuestoObject != null) {
				txtClienteDocVen1._Documento = Documento._PresupuestoObject;
				txtClienteDocVen1._Refresh();
				txtClienteDocVen1._ReadOnly = true;
				txtClienteDocVen1._Bloqueado = true;
			}
		}
		protected override void _Cargar_Documento(bool tlNavegacion = false)
		{
			base._Cargar_Documento(tlNavegacion);
			RefreshPantalla();
		}
		public void _Refresh()
		{
			_Binding();
			RefreshPantalla();
		}

		public void _Facturar(brinoria.docventatpv.obveVanTPV newalbara)
		{
			// A new button is created and clicked in code so that its own invoicing logic runs on
			// the given note; a null note does nothing.
			btFacturarAlbaranVenta MyAlbaranFactura = new btFacturarAlbaranVenta();
			if (newalbara != null && MyAlbaranFactura != null) {
				MyAlbaranFactura._Documento = newalbara;
				MyAlbaranFactura.Enabled = true;
				MyAlbaranFactura.PerformClick();
			}
		}
		public void _SetError_OnControl(string tcBinding, string tcMensaje)
		{
		}
		void ConfigurarComboSeries()
		{
			DataTable data = new DataTable();
			// Each display name pads the code with two spaces per character short of four, so code
			// "A" gets six spaces before its name; only letters with autofaccom = 0 are listed.
			string sql =
				" select codigo, codigo+REPLICATE('  ',4-LEN(codigo))+nombre as nombre " +
				" from " + brinoria.db.DB.SQLDatabase("comunes", "letras") +
				" where autofaccom = 0"+
				" order by codigo";
			brinoria.db.DB.SQLExec(sql, ref data);
			this.txtLetra._Mostrar_Mante = false;

			this.txtLetra._DataTable = data;
			this.txtLetra._Clave = "codigo";
			this.txtLetra._Concepto = "nombre";
			this.txtLetra._PrimeraVez = true;

			this.txtLetra._Refresh();
		}

	}
}
