/*
 * Shows the records just before and just after the current sales document in a certification
 * chain, and lets the user open either one. _Binding clears both halves of the screen and picks
 * the FACTUCERT addon data from the bound _Documento. If that data exists, ObtenerDocumentos runs
 * two queries, and GetData copies each result into the textboxes and into a set of fields for that
 * side: type, number, fiscal year and id. The two "Ver documento" buttons pass one side's fields
 * to NavegarDocumento, which opens a listing screen or a form according to the record type.
 * _Documento must be set before _Binding runs.
 */
using gardenix.factucert.Negocio.Clases;
using brinoria.docsven;
using brinoria.docsven.Forms;
using brinoria.docventatpv;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using gardenix.factucert.Visual.Forms;
using brinoria.docsven.Clases;
using brinoria.clientes;
using brinoria.perfiles.Forms;
using brinoria.formul;
using brinoria.listados.Clases;
using brinoria.functions;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.@global;

namespace gardenix.factucert.Visual.UserControls
{
	public class DatosRegistroEncadenamiento : UserControlConfig
	{

		#region Constructor
		public DatosRegistroEncadenamiento()
		{
			InitializeComponent();
		}
		#endregion

		#region Variables

		/// <summary>
		/// Addon data of the bound document, or null when none was found. The FACTUCERT queries
		/// read it, and so do NavegarFactura and NavegarTicket, through its _Empresa.
		/// </summary>
		private DatosAdicionalesBase _oDatos = null;
		private bool _lReadOnly = false;
		private dynamic _oDocumento = null;

		/// <summary>
		/// -1 means no record is loaded, and NavegarDocumento then does nothing. The Ant fields
		/// hold the previous record and the Post fields the next one; GetData fills them through
		/// ref.
		/// </summary>
		private int _TipoDocAnt = -1;
		private int _TipoDocPost = -1;
		/// <summary>
		/// Holds series plus number, e.g. "FA123", because the navigation methods split it on its
		/// first two characters.
		/// </summary>
		private string _NumDocAnt = string.Empty;
		private string _NumDocPost = string.Empty;
		private string _EjerDocAnt = string.Empty;
		private string _EjerDocPost = string.Empty;
		private string _IdFcAnt = string.Empty;
		private string _IdFcPost = string.Empty;

		#endregion

		#region Properties

		public virtual bool _ReadOnly
		{
			get { return _lReadOnly; }
			set { _lReadOnly = value; }
		}

		#region Titulo de Página
		string _cTituloPagina = "";
		public string _TituloPagina
		{
			get { return _cTituloPagina; }
			set { _cTituloPagina = value; }
		}
		#endregion

		#region Documento
		public dynamic _Documento
		{
			get { return _oDocumento; }
			set { _oDocumento = value; }
		}
		#endregion

		#endregion

		#region Events

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
		}

		#region Data Binding
		public override void _Binding()
		{
			// Reset everything before each bind, so a side whose query finds nothing does not keep
			// the previous document's values or text.
			this._oDatos = null;

			_TipoDocAnt = -1;
			_TipoDocPost = -1;
			_NumDocAnt = string.Empty;
			_NumDocPost = string.Empty;
			_EjerDocAnt = string.Empty;
			_EjerDocPost = string.Empty;
			_IdFcAnt = string.Empty;
			_IdFcPost = string.Empty;
			txtTipoRegistro.Text = string.Empty;
			txtFechaRegistro.Text = string.Empty;
			txtFactura._Letra = string.Empty;
			txtFactura._Numero = string.Empty;
			txtTipoRegistroPost.Text = string.Empty;
			txtFechaRegistroPost.Text = string.Empty;
			txtFacturaPost._Letra = string.Empty;
			txtFacturaPost._Numero = string.Empty;

            // A sales invoice loaded as obveVanTPV keeps its addon data in
            // _DatosAdicionalesFactura; every other document uses _DatosAdicionales.
            if (_Documento._TipoDocumento == eTipoDocumento.FacturaVenta && _oDocumento is obveVanTPV)
                this._oDatos = _Documento._Addons["FACTUCERT"]._DatosAdicionalesFactura;
            else
                this._oDatos = _Documento._Addons["FACTUCERT"]._DatosAdicionales;

			if (_oDatos != null)
			{
				ObtenerDocumentos();
			}
		}

		private void ObtenerDocumentos()
		{
			// One table serves both queries by ref and is disposed once at the end.
			DataTable ldTemp = new DataTable();

			// GetData's return value is ignored; its results arrive through the ref arguments.
			if (FunctionsFactuCert._ObtenerDocAnterior(_oDatos, ref ldTemp))
			{
				GetData(ldTemp, ref txtTipoRegistro, ref txtFactura, ref txtFechaRegistro, ref _NumDocAnt, ref _TipoDocAnt, ref _EjerDocAnt, ref _IdFcAnt);
			}

			if (FunctionsFactuCert._ObtenerDocPosterior(_oDatos, ref ldTemp))
			{
				GetData(ldTemp, ref txtTipoRegistroPost, ref txtFacturaPost, ref txtFechaRegistroPost, ref _NumDocPost, ref _TipoDocPost, ref _EjerDocPost, ref _IdFcPost);
			}

			FUNCTIONS._DisposeDatatable(ldTemp);
		}

		/// <summary>
		/// Reads only the first row. With a blank "numero" it empties tcNumDoc and leaves the type,
		/// year and id as they were, so the button for that side does nothing.
		/// </summary>
		private string GetData(DataTable ldTemp, ref ewtextbox toTipo, ref txtNumFraMultiDoc toDoc, ref ewtextbox toFecha, ref string tcNumDoc, ref int tnTipoDoc, ref string tcEjerDoc, ref string tcIdFc)
		{
			tcNumDoc = string.Empty;

			if (ldTemp != null && ldTemp.Rows.Count > 0)
			{
				tcNumDoc = Convert.ToString(ldTemp.Rows[0]["numero"]);
				if (!string.IsNullOrWhiteSpace(tcNumDoc))
				{
					tcEjerDoc = Convert.ToString(ldTemp.Rows[0]["ejercicio"]);
					tnTipoDoc = Convert.ToInt16(ldTemp.Rows[0]["tiporeg"]);
					tcIdFc = Convert.ToString(ldTemp.Rows[0]["id_fc"]);

					toTipo.Text = GetTipoRegistro(tnTipoDoc);
					// The registration date and the "husohora" column are joined with a space.
					toFecha.Text = Convert.ToString(ldTemp.Rows[0]["fechareg"]) + " " + Convert.ToString(ldTemp.Rows[0]["husohora"]);

					// For tickets the series comes from its own "letra" column. The number is then
					// rebuilt as letter plus number (e.g. "T1" + "45" gives "T145"), so
					// NavegarTicket can split it the same way as invoices.
					if (tnTipoDoc == 4) //Ticket
					{
						toDoc._Letra = Convert.ToString(ldTemp.Rows[0]["letra"]);
						toDoc._Numero = tcNumDoc;

						tcNumDoc = toDoc._Letra + toDoc._Numero;
					}
					else
					{
						// Expects at least two characters, the series prefix: "FA00123" shows
						// letter "FA" and number "00123".
						toDoc._Letra = tcNumDoc.Substring(0, 2);
						toDoc._Numero = tcNumDoc.Substring(2);
					}
				}
				else
				{
					tcNumDoc = string.Empty;
				}
			}

			return tcNumDoc;
		}

		/// <summary>
		/// Uses the same codes as NavegarDocumento; any other code shows an empty type.
		/// </summary>
		private string GetTipoRegistro(int pnTipoRegistro)
		{
			string lcTexto = string.Empty;

			switch (pnTipoRegistro)
			{
				case 0:
					lcTexto = "Factura";
					break;
				case 1:
					lcTexto = "Factura modificada";
					break;
				case 2:
					lcTexto = "Factura anulada";
					break;
				case 4:
					lcTexto = "Ticket";
					break;
				case 8:
					lcTexto = "Autofactura";
					break;
				default:
					break;
			}

			return lcTexto;
		}

		private void NavegarDocumento(int tnTipoDoc, string tcNumDoc, string tcEjerDoc, string tcIdFc)
		{
			// An unknown type code matches no case and opens nothing.
			if (tnTipoDoc == -1 || string.IsNullOrWhiteSpace(tcNumDoc)) return;

			switch (tnTipoDoc)
			{
				case 0: //Factura
					NavegarFactura(tcNumDoc, tcEjerDoc, false, tcIdFc);
					break;
				case 1: //Factura modificada
					NavegarFactura(tcNumDoc, tcEjerDoc, true, tcIdFc);
					break;
				case 2: //Factura anulada
					NavegarFacturaAnulada(tcNumDoc, tcEjerDoc);
					break;
				case 4: //Ticket
					NavegarTicket(tcNumDoc, tcEjerDoc);
					break;
				case 8: //Autofactura
					NavegarAutofactura(tcNumDoc, tcEjerDoc);
					break;
			}
		}

		#region Factura
		/// <summary>
		/// Refuses cancelled invoices. For a modified invoice it opens only the latest
		/// modification, checked with the id_fc value. When the bound document has
		/// _DatosAdicionalesFactura, the modified flag is recomputed from the data and the
		/// passed-in one is ignored.
		/// </summary>
		private void NavegarFactura(string tcNumDoc, string tcEjerDoc, bool tlFacturaModificada, string tcIdFc)
		{
			if (!string.IsNullOrWhiteSpace(tcNumDoc))
			{
				bool lEsFacturaAnulada = FunctionsFactuCert._EsFacturaAnulada(((dynamic)EW_GLOBAL._Empresa)._Codigo, tcNumDoc, tcEjerDoc);

				if (_Documento != null && _Documento._DatosAdicionalesFactura != null)
				{
					tlFacturaModificada = FunctionsFactuCert._EsFacturaModificada(((dynamic)EW_GLOBAL._Empresa)._Codigo, tcEjerDoc, tcNumDoc);
				}

				// Starts as true, so an unmodified invoice opens without the latest-modification
				// check.
				bool lUltimaModificada = true;

				if (!lEsFacturaAnulada)
				{
					if (tlFacturaModificada)
					{
						lUltimaModificada = FunctionsFactuCert._EsUltimaFacturaModificada(((dynamic)EW_GLOBAL._Empresa)._Codigo, tcEjerDoc, tcNumDoc, tcIdFc);
					}

					if (lUltimaModificada)
					{
						string lcSerie = tcNumDoc.Substring(0, 2);
						// The number is trimmed and left-padded with spaces to width 8: "FA123"
						// gives series "FA" and number "     123".
						string lcNumero = tcNumDoc.Substring(2).Trim().PadLeft(8);

						using (Listados loLista = new Listados())
						{
							// The key order is company, number, series, year. The listing object
							// is disposed once navigation returns.
							loLista._Navegar(Listados.Pantalla.Factuven, new List<string>() { _oDatos._Empresa, lcNumero, lcSerie, tcEjerDoc }, null);
						}
					}
					else
					{
						FUNCTIONS._MessageBox(string.Format("Imposible ver el documento de la factura modificada.   No es la última modificación de la factura."), "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
				else
				{
					FUNCTIONS._MessageBox(string.Format("Imposible visualizar una factura que ha sido anulada."), "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}
		#endregion

		#region Anulada
		/// <summary>
		/// Takes the company from the global "wc_empresa" variable, not from _oDatos. The form is
		/// shown only if the load succeeds; otherwise the load's error message, if any, is
		/// displayed.
		/// </summary>
		private void NavegarFacturaAnulada(string tcNumDoc, string tcEjerDoc)
		{
			frmDocVentaFraAnulada loForm = new frmDocVentaFraAnulada();
			obveVanFraAnulada lDocu = loForm._Documento;

			if (lDocu._Load(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), tcNumDoc.Substring(2).Trim().PadLeft(8), tcNumDoc.Substring(0, 2), tcEjerDoc))
			{
				loForm._Mantener_Ejecucion = true;
				loForm._Show();
			}
			else
			{
				if (!string.IsNullOrEmpty(lDocu._Mensaje_Error))
				{
					FUNCTIONS._MessageBox(lDocu._Mensaje_Error, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		}
		#endregion

		#region Ticket
		/// <summary>
		/// The ticket key has company, number and series, with no year.
		/// </summary>
		private void NavegarTicket(string tcNumDoc, string tcEjerDoc)
		{
			if (!string.IsNullOrWhiteSpace(tcNumDoc))
			{
				string lcSerie = tcNumDoc.Substring(0, 2);
				string lcNumero = tcNumDoc.Substring(2).Trim().PadLeft(8);

				using (Listados loLista = new Listados())
				{
					loLista._Navegar(Listados.Pantalla.Ticket, new List<string>() { _oDatos._Empresa, lcNumero, lcSerie }, null);
				}
			}
		}
		#endregion

		#region Autofactura
		/// <summary>
		/// Same load-then-show pattern as NavegarFacturaAnulada, using the self-invoice form.
		/// </summary>
		private void NavegarAutofactura(string tcNumDoc, string tcEjerDoc)
		{
			frmDocVentaFraAutoFactura loForm = new frmDocVentaFraAutoFactura();
			obveVanFraAutoFactura lDocu = loForm._Documento;

			if (lDocu._Load(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), tcNumDoc.Substring(2).Trim().PadLeft(8), tcNumDoc.Substring(0, 2), tcEjerDoc))
			{
				loForm._Mantener_Ejecucion = true;
				loForm._Show();
			}
			else
			{
				if (!string.IsNullOrEmpty(lDocu._Mensaje_Error))
				{
					FUNCTIONS._MessageBox(lDocu._Mensaje_Error, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		#endregion

		#region Eventos de Botones
		/// <summary>
		/// Uses the previous-record values stored by the last _Binding.
		/// </summary>
		private void btVerDocumento_Click(object sender, EventArgs e)
		{
			NavegarDocumento(_TipoDocAnt, _NumDocAnt, _EjerDocAnt, _IdFcAnt);
		}

		private void btVerDocumentoPost_Click(object sender, EventArgs e)
		{
			NavegarDocumento(_TipoDocPost, _NumDocPost, _EjerDocPost, _IdFcPost);
		}

		#endregion

		#endregion

		#endregion

		#region Diseñador

		private IContainer components = null;
		private ewpanel ewpanelFactura;
		private ewtablelayoutpanel ewtablelayoutpanelFactura;
		private txtNumFraMultiDoc txtFactura;
		private ewlabel ewlabelFactura;
		private ewpanel ewpanelBorrador;
		private ewpanel ewpanelFechaExpedicion;
		private ewtextbox txtTipoRegistro;
		private ewlabel ewlblFechaExpedición;
		private ewPanelTitulo ewPanelTituloDocumento;
		private TableLayoutPanel tableLayoutPanelDatos;
		private ewtextbox txtFechaRegistro;
		private ewlabel ewlabelBorrador;
		private ewPanelTitulo ewPanelTituloRegitrosCertificacion;
		private ewpanel _Panel;
		private ewpanel ewpanel1;
		private ewtextbox txtTipoRegistroPost;
		private ewlabel ewlabel1;
		private ewpanel ewpanel2;
		private ewlabel ewlabel2;
		private ewtablelayoutpanel ewtablelayoutpanel1;
		private txtNumFraMultiDoc txtFacturaPost;
		private ewpanel ewpanel3;
		private ewtextbox txtFechaRegistroPost;
		private ewlabel ewlabel3;
		private ewbutton btVerDocumento;
		private ewbutton btVerDocumentoPost;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds an eight-row layout. Row 0 is the "previous" title, then come type, number with
		/// its button, and date (this row is taller). Row 4 is the "next" title, followed by the
		/// same three rows for the next record. All fields are read-only, and both buttons' Click
		/// events are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.ewpanelFactura = new ewpanel();
			this.txtTipoRegistro = new ewtextbox();
			this.ewlabelFactura = new ewlabel();
			this.ewtablelayoutpanelFactura = new ewtablelayoutpanel();
			this.txtFactura = new txtNumFraMultiDoc();
			this.ewpanelBorrador = new ewpanel();
			this.txtFechaRegistro = new ewtextbox();
			this.ewlabelBorrador = new ewlabel();
			this.ewpanelFechaExpedicion = new ewpanel();
			this.btVerDocumento = new ewbutton();
			this.ewlblFechaExpedición = new ewlabel();
			this.ewPanelTituloDocumento = new ewPanelTitulo();
			this.tableLayoutPanelDatos = new TableLayoutPanel();
			this.ewpanel3 = new ewpanel();
			this.txtFechaRegistroPost = new ewtextbox();
			this.ewlabel3 = new ewlabel();
			this.ewpanel2 = new ewpanel();
			this.btVerDocumentoPost = new ewbutton();
			this.ewlabel2 = new ewlabel();
			this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
			this.txtFacturaPost = new txtNumFraMultiDoc();
			this.ewpanel1 = new ewpanel();
			this.txtTipoRegistroPost = new ewtextbox();
			this.ewlabel1 = new ewlabel();
			this.ewPanelTituloRegitrosCertificacion = new ewPanelTitulo();
			this._Panel = new ewpanel();
			this.ewpanelFactura.SuspendLayout();
			this.ewtablelayoutpanelFactura.SuspendLayout();
			this.ewpanelBorrador.SuspendLayout();
			this.ewpanelFechaExpedicion.SuspendLayout();
			this.ewPanelTituloDocumento.SuspendLayout();
			this.tableLayoutPanelDatos.SuspendLayout();
			this.ewpanel3.SuspendLayout();
			this.ewpanel2.SuspendLayout();
			this.ewtablelayoutpanel1.SuspendLayout();
			this.ewpanel1.SuspendLayout();
			this.ewPanelTituloRegitrosCertificacion.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewpanelFactura
			// 
			this.ewpanelFactura.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ewpanelFactura.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.ewpanelFactura.Controls.Add(this.txtTipoRegistro);
			this.ewpanelFactura.Controls.Add(this.ewlabelFactura);
			this.ewpanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelFactura.Location = new System.Drawing.Point(7, 39);
			this.ewpanelFactura.Margin = new Padding(0);
			this.ewpanelFactura.Name = "ewpanelFactura";
			this.ewpanelFactura.Size = new System.Drawing.Size(564, 30);
			this.ewpanelFactura.TabIndex = 1;
			// 
			// txtTipoRegistro
			// 
			this.txtTipoRegistro._CanChangeStyle = false;
			this.txtTipoRegistro._DescripcionError = "";
			this.txtTipoRegistro._DescripcionOpcional = null;
			this.txtTipoRegistro._EditMode = false;
			this.txtTipoRegistro._ErrorValidation = false;
			this.txtTipoRegistro._EsOpcionalConfigUser = false;
			this.txtTipoRegistro._NoMostrarTecladoTactil = false;
			this.txtTipoRegistro._PasswordChar = '\0';
			this.txtTipoRegistro._PermitirConfigUser = true;
			this.txtTipoRegistro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtTipoRegistro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtTipoRegistro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtTipoRegistro._SoloNumeros = false;
			this.txtTipoRegistro._Tactil_Teclat_Numeric = false;
			this.txtTipoRegistro._Tooltip = "";
			this.txtTipoRegistro._UsuarioPermiteConfigUser = false;
			this.txtTipoRegistro.Font = new System.Drawing.Font("Arial", 9.5F);
			this.txtTipoRegistro.Location = new System.Drawing.Point(173, 5);
			this.txtTipoRegistro.Name = "txtTipoRegistro";
			this.txtTipoRegistro.ReadOnly = true;
			this.txtTipoRegistro.Size = new System.Drawing.Size(183, 22);
			this.txtTipoRegistro.TabIndex = 3;
			// 
			// ewlabelFactura
			// 
			this.ewlabelFactura._Localizacion = LocalizacionOpcion.Traducir;
			this.ewlabelFactura.AutoSize = true;
			this.ewlabelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelFactura.Location = new System.Drawing.Point(10, 7);
			this.ewlabelFactura.Name = "ewlabelFactura";
			this.ewlabelFactura.Size = new System.Drawing.Size(106, 17);
			this.ewlabelFactura.TabIndex = 0;
			this.ewlabelFactura.Text = "Tipo de registro:";
			// 
			// ewtablelayoutpanelFactura
			// 
			this.ewtablelayoutpanelFactura.ColumnCount = 2;
			this.ewtablelayoutpanelFactura.ColumnStyles.Add(new ColumnStyle());
			this.ewtablelayoutpanelFactura.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
			this.ewtablelayoutpanelFactura.Controls.Add(this.txtFactura, 0, 0);
			this.ewtablelayoutpanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewtablelayoutpanelFactura.Location = new System.Drawing.Point(170, 2);
			this.ewtablelayoutpanelFactura.Margin = new Padding(0);
			this.ewtablelayoutpanelFactura.Name = "ewtablelayoutpanelFactura";
			this.ewtablelayoutpanelFactura.RowCount = 1;
			this.ewtablelayoutpanelFactura.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.ewtablelayoutpanelFactura.Size = new System.Drawing.Size(214, 29);
			this.ewtablelayoutpanelFactura.TabIndex = 34;
			// 
			// txtFactura
			// 
			this.txtFactura._Factura = "          ";
			this.txtFactura._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFactura._Letra = "";
			this.txtFactura._ModoCompras = false;
			this.txtFactura._ModoRectificativaVentas = false;
			this.txtFactura._Numero = "";
			this.txtFactura._ReadOnly = true;
			this.txtFactura._Valor_Vacio = false;
			this.txtFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFactura.Location = new System.Drawing.Point(0, 0);
			this.txtFactura.Margin = new Padding(0);
			this.txtFactura.MinimumSize = new System.Drawing.Size(0, 28);
			this.txtFactura.Name = "txtFactura";
			this.txtFactura.RightToLeft = RightToLeft.No;
			this.txtFactura.Size = new System.Drawing.Size(191, 28);
			this.txtFactura.TabIndex = 0;
			// 
			// ewpanelBorrador
			// 
			this.ewpanelBorrador.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ewpanelBorrador.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.ewpanelBorrador.Controls.Add(this.txtFechaRegistro);
			this.ewpanelBorrador.Controls.Add(this.ewlabelBorrador);
			this.ewpanelBorrador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelBorrador.Location = new System.Drawing.Point(7, 103);
			this.ewpanelBorrador.Margin = new Padding(0);
			this.ewpanelBorrador.Name = "ewpanelBorrador";
			this.ewpanelBorrador.Size = new System.Drawing.Size(564, 30);
			this.ewpanelBorrador.TabIndex = 3;
			// 
			// txtFechaRegistro
			// 
			this.txtFechaRegistro._CanChangeStyle = false;
			this.txtFechaRegistro._DescripcionError = "";
			this.txtFechaRegistro._DescripcionOpcional = null;
			this.txtFechaRegistro._EditMode = false;
			this.txtFechaRegistro._ErrorValidation = false;
			this.txtFechaRegistro._EsOpcionalConfigUser = false;
			this.txtFechaRegistro._NoMostrarTecladoTactil = false;
			this.txtFechaRegistro._PasswordChar = '\0';
			this.txtFechaRegistro._PermitirConfigUser = true;
			this.txtFechaRegistro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtFechaRegistro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtFechaRegistro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtFechaRegistro._SoloNumeros = false;
			this.txtFechaRegistro._Tactil_Teclat_Numeric = false;
			this.txtFechaRegistro._Tooltip = "";
			this.txtFechaRegistro._UsuarioPermiteConfigUser = false;
			this.txtFechaRegistro.Font = new System.Drawing.Font("Arial", 9.5F);
			this.txtFechaRegistro.Location = new System.Drawing.Point(173, 5);
			this.txtFechaRegistro.Name = "txtFechaRegistro";
			this.txtFechaRegistro.ReadOnly = true;
			this.txtFechaRegistro.Size = new System.Drawing.Size(183, 22);
			this.txtFechaRegistro.TabIndex = 4;
			// 
			// ewlabelBorrador
			// 
			this.ewlabelBorrador._Localizacion = LocalizacionOpcion.Traducir;
			this.ewlabelBorrador.AutoSize = true;
			this.ewlabelBorrador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelBorrador.Location = new System.Drawing.Point(10, 7);
			this.ewlabelBorrador.Name = "ewlabelBorrador";
			this.ewlabelBorrador.Size = new System.Drawing.Size(113, 17);
			this.ewlabelBorrador.TabIndex = 0;
			this.ewlabelBorrador.Text = "Fecha de registro:";
			// 
			// ewpanelFechaExpedicion
			// 
			this.ewpanelFechaExpedicion.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ewpanelFechaExpedicion.Controls.Add(this.btVerDocumento);
			this.ewpanelFechaExpedicion.Controls.Add(this.ewlblFechaExpedición);
			this.ewpanelFechaExpedicion.Controls.Add(this.ewtablelayoutpanelFactura);
			this.ewpanelFechaExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelFechaExpedicion.Location = new System.Drawing.Point(7, 71);
			this.ewpanelFechaExpedicion.Margin = new Padding(0);
			this.ewpanelFechaExpedicion.Name = "ewpanelFechaExpedicion";
			this.ewpanelFechaExpedicion.Size = new System.Drawing.Size(564, 30);
			this.ewpanelFechaExpedicion.TabIndex = 2;
			// 
			// btVerDocumento
			// 
			this.btVerDocumento._Localizacion = LocalizacionOpcion.Traducir;
			this.btVerDocumento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btVerDocumento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btVerDocumento._Tooltip = "";
			this.btVerDocumento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btVerDocumento.Location = new System.Drawing.Point(361, 0);
			this.btVerDocumento.Name = "btVerDocumento";
			this.btVerDocumento.Size = new System.Drawing.Size(147, 31);
			this.btVerDocumento.TabIndex = 35;
			this.btVerDocumento.Text = "Ver documento";
			this.btVerDocumento.UseVisualStyleBackColor = true;
			this.btVerDocumento.Click += new EventHandler(this.btVerDocumento_Click);
			// 
			// ewlblFechaExpedición
			// 
			this.ewlblFechaExpedición._Localizacion = LocalizacionOpcion.Traducir;
			this.ewlblFechaExpedición.AutoSize = true;
			this.ewlblFechaExpedición.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblFechaExpedición.Location = new System.Drawing.Point(10, 6);
			this.ewlblFechaExpedición.Name = "ewlblFechaExpedición";
			this.ewlblFechaExpedición.Size = new System.Drawing.Size(148, 17);
			this.ewlblFechaExpedición.TabIndex = 0;
			this.ewlblFechaExpedición.Text = "Número de documento:";
			// 
			// ewPanelTituloDocumento
			// 
			this.ewPanelTituloDocumento._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloDocumento._Panel.Name = "_Panel";
			this.ewPanelTituloDocumento._Panel.Size = new System.Drawing.Size(200, 626);
			this.ewPanelTituloDocumento._Panel.TabIndex = 1;
			this.ewPanelTituloDocumento._Titulo = "Documento anterior";
			this.ewPanelTituloDocumento.AllowDrop = true;
			this.ewPanelTituloDocumento.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ewPanelTituloDocumento.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloDocumento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloDocumento.Location = new System.Drawing.Point(7, 7);
			this.ewPanelTituloDocumento.Margin = new Padding(0);
			this.ewPanelTituloDocumento.Name = "ewPanelTituloDocumento";
			this.ewPanelTituloDocumento.Size = new System.Drawing.Size(564, 29);
			this.ewPanelTituloDocumento.TabIndex = 26;
			this.ewPanelTituloDocumento.TabStop = false;
			// 
			// tableLayoutPanelDatos
			// 
			this.tableLayoutPanelDatos.ColumnCount = 1;
			this.tableLayoutPanelDatos.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelDatos.Controls.Add(this.ewpanel3, 0, 7);
			this.tableLayoutPanelDatos.Controls.Add(this.ewpanel2, 0, 6);
			this.tableLayoutPanelDatos.Controls.Add(this.ewpanel1, 0, 5);
			this.tableLayoutPanelDatos.Controls.Add(this.ewPanelTituloDocumento, 0, 0);
			this.tableLayoutPanelDatos.Controls.Add(this.ewpanelFechaExpedicion, 0, 2);
			this.tableLayoutPanelDatos.Controls.Add(this.ewpanelBorrador, 0, 3);
			this.tableLayoutPanelDatos.Controls.Add(this.ewpanelFactura, 0, 1);
			this.tableLayoutPanelDatos.Controls.Add(this.ewPanelTituloRegitrosCertificacion, 0, 4);
			this.tableLayoutPanelDatos.Dock = DockStyle.Fill;
			this.tableLayoutPanelDatos.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelDatos.Name = "tableLayoutPanelDatos";
			this.tableLayoutPanelDatos.Padding = new Padding(7, 7, 10, 0);
			this.tableLayoutPanelDatos.RowCount = 8;
			this.tableLayoutPanelDatos.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.tableLayoutPanelDatos.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.tableLayoutPanelDatos.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.tableLayoutPanelDatos.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
			this.tableLayoutPanelDatos.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.tableLayoutPanelDatos.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.tableLayoutPanelDatos.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.tableLayoutPanelDatos.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.tableLayoutPanelDatos.Size = new System.Drawing.Size(581, 625);
			this.tableLayoutPanelDatos.TabIndex = 1;
			// 
			// ewpanel3
			// 
			this.ewpanel3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ewpanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.ewpanel3.Controls.Add(this.txtFechaRegistroPost);
			this.ewpanel3.Controls.Add(this.ewlabel3);
			this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanel3.Location = new System.Drawing.Point(7, 247);
			this.ewpanel3.Margin = new Padding(0);
			this.ewpanel3.Name = "ewpanel3";
			this.ewpanel3.Size = new System.Drawing.Size(564, 30);
			this.ewpanel3.TabIndex = 5;
			// 
			// txtFechaRegistroPost
			// 
			this.txtFechaRegistroPost._CanChangeStyle = false;
			this.txtFechaRegistroPost._DescripcionError = "";
			this.txtFechaRegistroPost._DescripcionOpcional = null;
			this.txtFechaRegistroPost._EditMode = false;
			this.txtFechaRegistroPost._ErrorValidation = false;
			this.txtFechaRegistroPost._EsOpcionalConfigUser = false;
			this.txtFechaRegistroPost._NoMostrarTecladoTactil = false;
			this.txtFechaRegistroPost._PasswordChar = '\0';
			this.txtFechaRegistroPost._PermitirConfigUser = true;
			this.txtFechaRegistroPost._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtFechaRegistroPost._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtFechaRegistroPost._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtFechaRegistroPost._SoloNumeros = false;
			this.txtFechaRegistroPost._Tactil_Teclat_Numeric = false;
			this.txtFechaRegistroPost._Tooltip = "";
			this.txtFechaRegistroPost._UsuarioPermiteConfigUser = false;
			this.txtFechaRegistroPost.Font = new System.Drawing.Font("Arial", 9.5F);
			this.txtFechaRegistroPost.Location = new System.Drawing.Point(173, 5);
			this.txtFechaRegistroPost.Name = "txtFechaRegistroPost";
			this.txtFechaRegistroPost.ReadOnly = true;
			this.txtFechaRegistroPost.Size = new System.Drawing.Size(183, 22);
			this.txtFechaRegistroPost.TabIndex = 4;
			// 
			// ewlabel3
			// 
			this.ewlabel3._Localizacion = LocalizacionOpcion.Traducir;
			this.ewlabel3.AutoSize = true;
			this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel3.Location = new System.Drawing.Point(10, 7);
			this.ewlabel3.Name = "ewlabel3";
			this.ewlabel3.Size = new System.Drawing.Size(113, 17);
			this.ewlabel3.TabIndex = 0;
			this.ewlabel3.Text = "Fecha de registro:";
			// 
			// ewpanel2
			// 
			this.ewpanel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ewpanel2.Controls.Add(this.btVerDocumentoPost);
			this.ewpanel2.Controls.Add(this.ewlabel2);
			this.ewpanel2.Controls.Add(this.ewtablelayoutpanel1);
			this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanel2.Location = new System.Drawing.Point(7, 215);
			this.ewpanel2.Margin = new Padding(0);
			this.ewpanel2.Name = "ewpanel2";
			this.ewpanel2.Size = new System.Drawing.Size(564, 30);
			this.ewpanel2.TabIndex = 35;
			// 
			// btVerDocumentoPost
			// 
			this.btVerDocumentoPost._Localizacion = LocalizacionOpcion.Traducir;
			this.btVerDocumentoPost._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btVerDocumentoPost._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btVerDocumentoPost._Tooltip = "";
			this.btVerDocumentoPost.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btVerDocumentoPost.Location = new System.Drawing.Point(361, 1);
			this.btVerDocumentoPost.Name = "btVerDocumentoPost";
			this.btVerDocumentoPost.Size = new System.Drawing.Size(147, 31);
			this.btVerDocumentoPost.TabIndex = 36;
			this.btVerDocumentoPost.Text = "Ver documento";
			this.btVerDocumentoPost.UseVisualStyleBackColor = true;
			this.btVerDocumentoPost.Click += new EventHandler(this.btVerDocumentoPost_Click);
			// 
			// ewlabel2
			// 
			this.ewlabel2._Localizacion = LocalizacionOpcion.Traducir;
			this.ewlabel2.AutoSize = true;
			this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel2.Location = new System.Drawing.Point(10, 6);
			this.ewlabel2.Name = "ewlabel2";
			this.ewlabel2.Size = new System.Drawing.Size(148, 17);
			this.ewlabel2.TabIndex = 0;
			this.ewlabel2.Text = "Número de documento:";
			// 
			// ewtablelayoutpanel1
			// 
			this.ewtablelayoutpanel1.ColumnCount = 2;
			this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle());
			this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
			this.ewtablelayoutpanel1.Controls.Add(this.txtFacturaPost, 0, 0);
			this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewtablelayoutpanel1.Location = new System.Drawing.Point(170, 2);
			this.ewtablelayoutpanel1.Margin = new Padding(0);
			this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
			this.ewtablelayoutpanel1.RowCount = 1;
			this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.ewtablelayoutpanel1.Size = new System.Drawing.Size(199, 29);
			this.ewtablelayoutpanel1.TabIndex = 34;
			// 
			// txtFacturaPost
			// 
			this.txtFacturaPost._Factura = "          ";
			this.txtFacturaPost._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFacturaPost._Letra = "";
			this.txtFacturaPost._ModoCompras = false;
			this.txtFacturaPost._ModoRectificativaVentas = false;
			this.txtFacturaPost._Numero = "";
			this.txtFacturaPost._ReadOnly = true;
			this.txtFacturaPost._Valor_Vacio = false;
			this.txtFacturaPost.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFacturaPost.Location = new System.Drawing.Point(0, 0);
			this.txtFacturaPost.Margin = new Padding(0);
			this.txtFacturaPost.MinimumSize = new System.Drawing.Size(0, 28);
			this.txtFacturaPost.Name = "txtFacturaPost";
			this.txtFacturaPost.RightToLeft = RightToLeft.No;
			this.txtFacturaPost.Size = new System.Drawing.Size(191, 28);
			this.txtFacturaPost.TabIndex = 0;
			// 
			// ewpanel1
			// 
			this.ewpanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ewpanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.ewpanel1.Controls.Add(this.txtTipoRegistroPost);
			this.ewpanel1.Controls.Add(this.ewlabel1);
			this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanel1.Location = new System.Drawing.Point(7, 183);
			this.ewpanel1.Margin = new Padding(0);
			this.ewpanel1.Name = "ewpanel1";
			this.ewpanel1.Size = new System.Drawing.Size(564, 30);
			this.ewpanel1.TabIndex = 4;
			// 
			// txtTipoRegistroPost
			// 
			this.txtTipoRegistroPost._CanChangeStyle = false;
			this.txtTipoRegistroPost._DescripcionError = "";
			this.txtTipoRegistroPost._DescripcionOpcional = null;
			this.txtTipoRegistroPost._EditMode = false;
			this.txtTipoRegistroPost._ErrorValidation = false;
			this.txtTipoRegistroPost._EsOpcionalConfigUser = false;
			this.txtTipoRegistroPost._NoMostrarTecladoTactil = false;
			this.txtTipoRegistroPost._PasswordChar = '\0';
			this.txtTipoRegistroPost._PermitirConfigUser = true;
			this.txtTipoRegistroPost._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtTipoRegistroPost._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtTipoRegistroPost._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtTipoRegistroPost._SoloNumeros = false;
			this.txtTipoRegistroPost._Tactil_Teclat_Numeric = false;
			this.txtTipoRegistroPost._Tooltip = "";
			this.txtTipoRegistroPost._UsuarioPermiteConfigUser = false;
			this.txtTipoRegistroPost.Font = new System.Drawing.Font("Arial", 9.5F);
			this.txtTipoRegistroPost.Location = new System.Drawing.Point(173, 5);
			this.txtTipoRegistroPost.Name = "txtTipoRegistroPost";
			this.txtTipoRegistroPost.ReadOnly = true;
			this.txtTipoRegistroPost.Size = new System.Drawing.Size(183, 22);
			this.txtTipoRegistroPost.TabIndex = 3;
			// 
			// ewlabel1
			// 
			this.ewlabel1._Localizacion = LocalizacionOpcion.Traducir;
			this.ewlabel1.AutoSize = true;
			this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel1.Location = new System.Drawing.Point(10, 7);
			this.ewlabel1.Name = "ewlabel1";
			this.ewlabel1.Size = new System.Drawing.Size(106, 17);
			this.ewlabel1.TabIndex = 0;
			this.ewlabel1.Text = "Tipo de registro:";
			// 
			// ewPanelTituloRegitrosCertificacion
			// 
			this.ewPanelTituloRegitrosCertificacion._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloRegitrosCertificacion._Panel.Name = "_Panel";
			this.ewPanelTituloRegitrosCertificacion._Panel.Size = new System.Drawing.Size(200, 626);
			this.ewPanelTituloRegitrosCertificacion._Panel.TabIndex = 1;
			this.ewPanelTituloRegitrosCertificacion._Titulo = "Documento posterior";
			this.ewPanelTituloRegitrosCertificacion.AllowDrop = true;
			this.ewPanelTituloRegitrosCertificacion.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ewPanelTituloRegitrosCertificacion.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloRegitrosCertificacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloRegitrosCertificacion.Location = new System.Drawing.Point(7, 151);
			this.ewPanelTituloRegitrosCertificacion.Margin = new Padding(0);
			this.ewPanelTituloRegitrosCertificacion.Name = "ewPanelTituloRegitrosCertificacion";
			this.ewPanelTituloRegitrosCertificacion.Size = new System.Drawing.Size(564, 29);
			this.ewPanelTituloRegitrosCertificacion.TabIndex = 25;
			this.ewPanelTituloRegitrosCertificacion.TabStop = false;
			// 
			// _Panel
			// 
			this._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this._Panel.Location = new System.Drawing.Point(0, 0);
			this._Panel.Name = "_Panel";
			this._Panel.Size = new System.Drawing.Size(200, 434);
			this._Panel.TabIndex = 1;
			// 
			// DatosRegistroEncadenamiento
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanelDatos);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "DatosRegistroEncadenamiento";
			this.Size = new System.Drawing.Size(581, 625);
			this.ewpanelFactura.ResumeLayout(false);
			this.ewpanelFactura.PerformLayout();
			this.ewtablelayoutpanelFactura.ResumeLayout(false);
			this.ewpanelBorrador.ResumeLayout(false);
			this.ewpanelBorrador.PerformLayout();
			this.ewpanelFechaExpedicion.ResumeLayout(false);
			this.ewpanelFechaExpedicion.PerformLayout();
			this.ewPanelTituloDocumento.ResumeLayout(false);
			this.tableLayoutPanelDatos.ResumeLayout(false);
			this.ewpanel3.ResumeLayout(false);
			this.ewpanel3.PerformLayout();
			this.ewpanel2.ResumeLayout(false);
			this.ewpanel2.PerformLayout();
			this.ewtablelayoutpanel1.ResumeLayout(false);
			this.ewpanel1.ResumeLayout(false);
			this.ewpanel1.PerformLayout();
			this.ewPanelTituloRegitrosCertificacion.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
