/*
 * A modal dialog where the user picks a series and types a ticket number to find a voucher. The
 * chosen voucher's order, fiscal year, series and ticket are left in public fields for the caller.
 * On load, the series combo is filled and set to a default series. Leaving the ticket box looks up
 * the voucher and, if several match, lets the user pick one. Accept checks that a ticket was
 * entered and looks it up again if the series changed since the last lookup. Any failure sets
 * DialogResult to None so the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.@global;
using brinoria.objetos;
using brinoria.db;
using brinoria.formul.Forms;
namespace brinoria.tpv.Forms
{
	public class frmEntradaVales
		: brinoria.formul.Forms.FormSatelite
	{

		#region " Windows Form Designer generated code " 

		public frmEntradaVales()
		{
			InitializeComponent();
			_Pantalla = "ENTVALE";
		}


		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// When true, entering the ticket box opens a touch keyboard dialog instead of relying on
		/// typing.
		/// </summary>
		public bool _Tactil
		{
			get;
			set;
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEntradaVales));
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.chkTodosEjer = new brinoria.objetos.ewcheckbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.spOrden = new brinoria.objetos.ewnumericupdown();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtTiquet = new brinoria.objetos.ewtextbox();
            this.cmbSerie = new brinoria.txtbox.UserControls.txtSerie();
            this.btValesPend = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spOrden)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(336, 274);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(171, 364);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(211, 274);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.chkTodosEjer);
            this.ewRecuadro1.Controls.Add(this.ewlabel2);
            this.ewRecuadro1.Controls.Add(this.spOrden);
            this.ewRecuadro1.Controls.Add(this.ewlabel1);
            this.ewRecuadro1.Controls.Add(this.ewlabel3);
            this.ewRecuadro1.Controls.Add(this.txtTiquet);
            this.ewRecuadro1.Controls.Add(this.cmbSerie);
            this.ewRecuadro1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(14, 10);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(441, 252);
            this.ewRecuadro1.TabIndex = 12;
            this.ewRecuadro1.TabStop = false;
            // 
            // chkTodosEjer
            // 
            this.chkTodosEjer._DescripcionError = "";
            this.chkTodosEjer._DescripcionOpcional = null;
            this.chkTodosEjer._EditMode = false;
            this.chkTodosEjer._EsOpcionalConfigUser = false;
            this.chkTodosEjer._GuardarEnSettings = false;
            this.chkTodosEjer._OpcionConfiguracion = "";
            this.chkTodosEjer._PermitirConfigUser = true;
            this.chkTodosEjer._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkTodosEjer._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkTodosEjer._UsuarioPermiteConfigUser = false;
            this.chkTodosEjer.AutoSize = true;
            this.chkTodosEjer.Checked = true;
            this.chkTodosEjer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTodosEjer.Font = new System.Drawing.Font("Arial", 14F);
            this.chkTodosEjer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkTodosEjer.Location = new System.Drawing.Point(26, 217);
            this.chkTodosEjer.Name = "chkTodosEjer";
            this.chkTodosEjer.Size = new System.Drawing.Size(198, 26);
            this.chkTodosEjer.TabIndex = 13;
            this.chkTodosEjer.Text = "Todos los ejercicios";
            this.chkTodosEjer.UseVisualStyleBackColor = true;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 14F);
            this.ewlabel2.Location = new System.Drawing.Point(22, 148);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(63, 22);
            this.ewlabel2.TabIndex = 11;
            this.ewlabel2.Text = "Orden";
            // 
            // spOrden
            // 
            this.spOrden._DescripcionError = "";
            this.spOrden._DescripcionOpcional = null;
            this.spOrden._EditMode = false;
            this.spOrden._ErrorValidation = false;
            this.spOrden._EsOpcionalConfigUser = false;
            this.spOrden._PermitirConfigUser = true;
            this.spOrden._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spOrden._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.spOrden._ReadOnly = false;
            this.spOrden._SelectOnEntry = false;
            this.spOrden._Tooltip = "";
            this.spOrden._UsuarioPermiteConfigUser = false;
            this.spOrden.BackColor = System.Drawing.SystemColors.Window;
            this.spOrden.Font = new System.Drawing.Font("Arial", 14F);
            this.spOrden.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spOrden.Location = new System.Drawing.Point(26, 179);
            this.spOrden.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.spOrden.Name = "spOrden";
            this.spOrden.Size = new System.Drawing.Size(74, 29);
            this.spOrden.TabIndex = 10;
            this.spOrden.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 14F);
            this.ewlabel1.Location = new System.Drawing.Point(22, 81);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(60, 22);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Ticket";
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 14F);
            this.ewlabel3.Location = new System.Drawing.Point(22, 16);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(55, 22);
            this.ewlabel3.TabIndex = 5;
            this.ewlabel3.Text = "Serie";
            // 
            // txtTiquet
            // 
            this.txtTiquet._CanChangeStyle = false;
            this.txtTiquet._DescripcionError = "";
            this.txtTiquet._DescripcionOpcional = null;
            this.txtTiquet._EditMode = false;
            this.txtTiquet._ErrorValidation = false;
            this.txtTiquet._EsOpcionalConfigUser = false;
            this.txtTiquet._NoMostrarTecladoTactil = false;
            this.txtTiquet._PasswordChar = '\0';
            this.txtTiquet._PermitirConfigUser = true;
            this.txtTiquet._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTiquet._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTiquet._SoloNumeros = false;
            this.txtTiquet._Tactil_Teclat_Numeric = false;
            this.txtTiquet._Tooltip = "";
            this.txtTiquet._UsuarioPermiteConfigUser = false;
            this.txtTiquet.Font = new System.Drawing.Font("Arial", 14F);
            this.txtTiquet.Location = new System.Drawing.Point(26, 112);
            this.txtTiquet.MaxLength = 10;
            this.txtTiquet.Name = "txtTiquet";
            this.txtTiquet.Size = new System.Drawing.Size(145, 29);
            this.txtTiquet.TabIndex = 9;
            this.txtTiquet.Enter += new System.EventHandler(this.txtTiquet_Enter);
            this.txtTiquet.Validating += new System.ComponentModel.CancelEventHandler(this.txtTiquet_Validating);
            // 
            // cmbSerie
            // 
            this.cmbSerie._Alto_Despleg_Combo = 106;
            this.cmbSerie._Ancho_Despleg_Combo = 197;
            this.cmbSerie._AnchoCombo = 0;
            this.cmbSerie._Autoload_Mante_FirstValue = false;
            this.cmbSerie._Browser_Campo_Predet = "nombre";
            this.cmbSerie._Browser_Campos = "codigo,nombre";
            this.cmbSerie._Browser_Clave = "CODIGO";
            this.cmbSerie._Browser_Database = "comunes";
            this.cmbSerie._Browser_Tabla = "letras";
            this.cmbSerie._Browser_Titulo = "Listado de series";
            this.cmbSerie._Browser_Titulos_Campos = "Código,Nombre";
            this.cmbSerie._CaracterAncho = ' ';
            this.cmbSerie._Clave = "codigo";
            this.cmbSerie._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbSerie._CrearManteSiCodigoNoExiste = true;
            this.cmbSerie._Database = "comunes";
            this.cmbSerie._DescripcionError = "";
            this.cmbSerie._DescripcionOpcional = null;
            this.cmbSerie._EditMode = false;
            this.cmbSerie._EsOpcionalConfigUser = false;
            this.cmbSerie._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbSerie._Len = 3;
            this.cmbSerie._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbSerie._ListaTodosCodigos")));
            this.cmbSerie._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbSerie._Mostrar_Mante = false;
            this.cmbSerie._Mostrar_Mensaje = true;
            this.cmbSerie._Nombre = "nombre";
            this.cmbSerie._PermitirConfigUser = true;
            this.cmbSerie._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbSerie._Tabla = "letras";
            this.cmbSerie._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbSerie._UsuarioPermiteConfigUser = false;
            this.cmbSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbSerie.Location = new System.Drawing.Point(26, 47);
            this.cmbSerie.Margin = new System.Windows.Forms.Padding(2);
            this.cmbSerie.Name = "cmbSerie";
            this.cmbSerie.Size = new System.Drawing.Size(393, 25);
            this.cmbSerie.TabIndex = 7;
            // 
            // btValesPend
            // 
            this.btValesPend._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btValesPend._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btValesPend._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btValesPend._Tooltip = "";
            this.btValesPend.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btValesPend.Image = ((System.Drawing.Image)(resources.GetObject("btValesPend.Image")));
            this.btValesPend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btValesPend.Location = new System.Drawing.Point(12, 274);
            this.btValesPend.Name = "btValesPend";
            this.btValesPend.Size = new System.Drawing.Size(152, 44);
            this.btValesPend.TabIndex = 14;
            this.btValesPend.Text = "&Vales Pendientes";
            this.btValesPend.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btValesPend.UseVisualStyleBackColor = true;
            this.btValesPend.Click += new System.EventHandler(this.ewbutton1_Click);
            // 
            // frmEntradaVales
            // 
            this.AcceptButton = null;
            this.ClientSize = new System.Drawing.Size(469, 330);
            this.Controls.Add(this.btValesPend);
            this.Controls.Add(this.ewRecuadro1);
            this.Name = "frmEntradaVales";
            this.Text = "Entrada de vales";
            this.Load += new System.EventHandler(this.frmEntradaVales_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            this.Controls.SetChildIndex(this.btValesPend, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spOrden)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion 
		/// <summary>
		/// Set by seleccionValeMostrarBrowser and read right after it returns, so
		/// txtTiquet_Validating can get the dialog result and the chosen row.
		/// </summary>
		private Browser oBrowser;

		private System.ComponentModel.IContainer components;

        private brinoria.objetos.ewRecuadro ewRecuadro1;
		private brinoria.objetos.ewlabel ewlabel1;
		private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewtextbox txtTiquet;
		private brinoria.txtbox.UserControls.txtSerie cmbSerie;
		/// <summary>
		/// Results for the caller. _Orden stays -1 and the strings stay empty until a lookup
		/// succeeds.
		/// </summary>
		public string _Ejercicio = "";
		/// <summary>
		/// Set only by a successful lookup, so Accept can compare it with the combo to tell whether
		/// the current series has been checked.
		/// </summary>
		public string _Letra = "";
		public string _Ticket = "";
		public int _Orden = -1;
        private brinoria.objetos.ewlabel ewlabel2;
		private brinoria.objetos.ewnumericupdown spOrden;
		private brinoria.objetos.ewcheckbox chkTodosEjer;
        private ewbutton btValesPend;

		//------------------------------------------------------------------
		private void frmEntradaVales_Load(System.Object eventSender, System.EventArgs eventArgs)
		{
			DataTable ltbSeries = new DataTable();
			// The display column joins code and name, so the combo shows both, e.g. "A Shop".
			DB.SQLExec("select codigo, codigo+' '+nombre as nombre from " + DB.SQLDatabase("comunes", "letras") + " order by codigo", ref ltbSeries, 0, false);
			cmbSerie._Mostrar_Mante = false;
			cmbSerie._DataTable = ltbSeries;
			cmbSerie._Clave = "codigo";
			cmbSerie._Concepto = "nombre";
			cmbSerie._PrimeraVez = true;
			cmbSerie._Refresh();
			// A default is chosen only when series exist: the LETRA of the CAJAS row for the
			// current till if it is not blank, otherwise the company's default series.
			if (ltbSeries.Rows.Count > 0) {
				string sCaja = DB.SQLValor("CAJAS", "CODIGO", EW_GLOBAL._GetVariable("wc_cajatpv").ToString(), "LETRA", "TPV").ToString();
				if (!string.IsNullOrWhiteSpace(sCaja)) {
					cmbSerie._Codigo = sCaja;
				} else {
					cmbSerie._Codigo = EW_GLOBAL._Empresa._Letra_Defecto();
                }
			}
		}

        //------------------------------------------------------------------
        private void ewbutton1_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // Shows the pending vouchers listing as a modal dialog. It does not change this form's
            // fields.
            brinoria.botones.Clases.btListados ltbListados = new brinoria.botones.Clases.btListados();
            ltbListados._NombreListado = "VALESPTES";
            ltbListados._ShowDialog = true;
            ltbListados.PerformClick();
        }

        //------------------------------------------------------------------
        private void txtTiquet_Validating(System.Object eventSender, System.ComponentModel.CancelEventArgs eventArgs)
        {
            // A blank ticket is not looked up and the result fields keep their values. Accept
            // rejects a blank ticket.
            if (string.IsNullOrWhiteSpace(txtTiquet.Text))
            {
                return;
            }
            // The ticket is right-aligned to the box's 10-character limit before the lookup, e.g.
            // "123" becomes seven spaces then "123". Accept later stores this padded text.
            txtTiquet.Text = txtTiquet.Text.PadLeft(10, ' ');
            Vales oVale = new Vales();
            oVale._Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            oVale._Ticket = txtTiquet.Text;
            oVale._Letra = cmbSerie._Codigo;
            int iOrden = 0;
            string sEjercicio = "";
            DataTable ltbVales;
            // Returns the order and fiscal year through out parameters, plus all matching rows.
            // The check box state is passed so the lookup can cover all fiscal years.
            if (oVale._Disponible(out iOrden, out sEjercicio, out ltbVales, chkTodosEjer.Checked))
            {
                // With a single match the out values are used as they are. With several, the user
                // must choose one.
                if (ltbVales.Rows.Count > 1)
                {
                    seleccionValeMostrarBrowser(ltbVales);
                    if (oBrowser.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        // The browser key is ejercicio,orden, so both values are read from the
                        // chosen row.
                        iOrden = Convert.ToInt32(oBrowser._Codigo["orden"]);
                        sEjercicio = Convert.ToString(oBrowser._Codigo["ejercicio"]).Trim();
                    }
                    else
                    {
                        // As for an unavailable voucher, the ticket is cleared, so Accept asks
                        // for a ticket and no voucher is returned without a choice.
                        DialogResult = System.Windows.Forms.DialogResult.None;
                        txtTiquet.Text = "";
                        txtTiquet.Focus();
                        return;
                    }
                }

                // On success the order is shown in spOrden, and order, year and series are
                // published.
                spOrden.Value = iOrden;
                _Orden = iOrden;
                _Ejercicio = sEjercicio;
                _Letra = oVale._Letra;
            }
            else
            {
                // Shows the voucher object's error and keeps the dialog open with an empty ticket
                // box.
                _MessageBox((oVale._Error_Message), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, (DialogResult.OK));
                DialogResult = System.Windows.Forms.DialogResult.None;
                txtTiquet.Text = "";
                txtTiquet.Focus();
            }
        }

        //------------------------------------------------------------------
        private void seleccionValeMostrarBrowser(DataTable tdtVales)
        {
            // A single-selection modal browser over the given rows. The caller reads its result
            // from oBrowser.
            oBrowser = new Browser();
            oBrowser._DatatablePersonalizado = tdtVales;
            oBrowser._Campo_Predet = "CODIGO";
            oBrowser._Campos = "ejercicio,fecha,importe,orden";
            oBrowser._Campos_No_Visibles = "";
            oBrowser._Clave = "ejercicio,orden";
            oBrowser._DataBase = "TPV";
            oBrowser._Tabla = "VALES";
            oBrowser._Titulo = "Selección de vale";
            oBrowser._Titulos_Campos = "Ejercicio,Fecha,Importe,Orden";
            oBrowser._Campo_Imagen = "";
            oBrowser._Seleccion_Multiple = false;
            oBrowser._ShowDialog();
        }

        //------------------------------------------------------------------
        private void btDocAceptar1_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // DialogResult None cancels closing the dialog.
            if (string.IsNullOrWhiteSpace(txtTiquet.Text))
            {
                _MessageBox("Debe introducir el código de ticket asociado al vale.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                DialogResult = System.Windows.Forms.DialogResult.None;
                txtTiquet.Focus();
                return;
            }
            // Reached when the series changed after a lookup, or no lookup has succeeded yet
            // (_Letra still ""). The lookup runs again, e.g. if _Letra is "A" and the combo now
            // shows "B", a successful lookup sets _Letra to "B". If it is still different, the
            // lookup failed or was cancelled.
            if (_Letra != cmbSerie._Codigo)
            {
                txtTiquet_Validating(txtTiquet, new CancelEventArgs());
                if (_Letra != cmbSerie._Codigo)
                {
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    txtTiquet.Focus();
                    return;
                }
            }
            _Letra = cmbSerie._Codigo;
            _Ticket = txtTiquet.Text;
        }

        //------------------------------------------------------------------
        private void txtTiquet_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            // The current text goes to the keyboard dialog and is replaced only if that dialog
            // returns OK.
            if (_Tactil)
            {
                Tactil_LetrasIntro ltbTactil = new Tactil_LetrasIntro();
                ltbTactil._Texto = Convert.ToString(txtTiquet.Text);
                ltbTactil._ShowDialog();
                if (ltbTactil.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    txtTiquet.Text = ltbTactil._Texto;
                }
            }
        }
    }
}
