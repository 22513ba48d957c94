/*
 * Common contract for the program's WinForms screens. It covers styling (styles, back colour,
 * tooltip, form type), access-level and menu flags, screen identity through _Pantalla and _Sufijo,
 * and read-only state. Its methods handle initialization from parameter arrays, binding and
 * refreshing controls against a document, error marking, screen locking, message boxes, and modal
 * or modeless display. Addon controls and tool strip items can be inserted. A second one-flag
 * interface, IFormReadOnlyFactura, carries _ReadOnlyAlbaranFacturado for forms that need it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using brinoria.formul;

namespace brinoria.interficies
{
	public interface IFormBase
	{
		bool _AplicarEstilos { get; set; }
		Color _BackColor { get; set; }
		Control _FindControl(string tcControlName);
		bool _MostrarAccesoFavoritos { get; set; }
		bool _MostrarCrearAccesoDirecto { get; set; }
		bool _MostrarCrearTareaProgramada { get; set; }
		bool _MostrarGestionAccesos { get; set; }
		_TiposAccesosPantalla _NivelAcceso { get; set; }
		string _Pantalla { get; set; }
		bool _ReadOnly { get; set; }
		bool _Gestionar_permisos { get; set; }
		bool _MenuOpcionesBoton { get; set; }
		bool _EstiloRevisado { get; set; }
		string _Sufijo { get; }
		_TiposFormulario _TipoFormulario { get; set; }
		ToolTip _ToolTip { get; set; }
		bool _TrianguloPantallaActivo { get; set; }
        bool AccesoListasPrevias { get; set; }

        void _Addons_BindForms();
		void _AplicarEstilo();
		void _CargarEstilo();
		void _CellContentClick(object sender, DataGridViewCellEventArgs e);
		/// <summary>
		/// _ControlDocumento binds a control to an untyped document. Its tlChild argument, like
		/// _ControlRefresh's, defaults to false when omitted.
		/// </summary>
		void _ControlDocumento(Control toControl, object toDocumento, bool tlChild = false);
		/// <summary>
		/// The error icon is placed at MiddleLeft unless another ErrorIconAlignment is given.
		/// </summary>
		void _ControlError(Control toControl, string tcMensaje, ErrorIconAlignment toAlineamiento = ErrorIconAlignment.MiddleLeft);
		bool _Controles_En_Formulario_De_Solo_Lectura();
		void _ControlRefresh(Control toControl, bool tlChild = false);
		bool _Init(object[] taParams);
		bool _InitAccesoDirecto(object[] toParametros);
		/// <summary>
		/// Addon insertion accepts either a Control or a ToolStripItem and reports bool.
		/// _AddonsAddCustomObject also takes a Control but returns nothing.
		/// </summary>
		bool _InsertarObjetoAddon(Control toControl);
		bool _InsertarObjetoAddon(ToolStripItem toolStripButtonAddonMante);
		void _LockScreen(bool tlBloquear);
		/// <summary>
		/// Three _MessageBox overloads differ in their inputs. The first takes no caption but a
		/// default DialogResult, and the second takes a caption. The third also takes button texts
		/// keyed by eBotonesMessagebox.
		/// </summary>
		DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte);
		DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
		DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton
			, Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton);
		/// <summary>
		/// tbRestablecer defaults to false when omitted.
		/// </summary>
		void _ResetAllProperties(bool tbRestablecer = false);
		void _Show();
		void _ShowDialog();
		void Capturar_TeclesRapides(Control toCtrl, bool tlBuidar);
		string _ObtenerText(bool tlAcronimo);
		void _AddonsAddCustomObject(Control objeto);
	}

	public interface IFormReadOnlyFactura
	{
		bool _ReadOnlyAlbaranFacturado { get; set; }
	}
}
