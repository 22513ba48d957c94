/*
 * Windows Forms dialog that edits one voucher object, which must be assigned through _Vales before
 * the form is shown because the Shown handler reads it without a null check. On Shown it picks the
 * visual mode of the definition picker, binds the expiry date, amount, definition code and concept
 * to the object, fills the read-only ticket and order fields, then locks editing when
 * configuration or voucher state forbid it. Accept validates, saves the voucher and then the
 * add-on tabs, prints, and closes with OK. An amount of 0 can instead delete the voucher and close
 * with Cancel. Add-on controls reach the tab manager through _AddonsAddCustomObject and are loaded
 * and bound as they are added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.botones.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.interficies;
using brinoria.@global;
using brinoria.objetos;

namespace brinoria.tpv.Forms
{
    public class frmVales : FormSatelite
    {
        #region Variables Globales
        private Vales _oVales;
        /// <summary>
        /// The same object the bindings write to; Cancel sets its _Importe to -1.
        /// </summary>
        public Vales _Vales
        {
            get { return _oVales; }
            set { _oVales = value; }
        }

        #endregion

        public frmVales()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so it overrides the "ENTVALE" value the designer
            // code assigns.
            _Pantalla = "VALES";

            ewtcVales._OnUserControlAdded += new AddOnsUserControlController.DelegateOnUserControlAdded(EwtcVales__OnUserControlAdded);
        }

        private void EwtcVales__OnUserControlAdded(AddOnsUserControlController toSender, interficies.IAddOnsUserControl toUserControl)
        {
            // Load runs before Binding for every add-on control added to ewtcVales.
            toUserControl.Load();
            toUserControl.Binding();
        }

        /// <summary>
        /// Each binding is cleared before being added, because WinForms throws when the same
        /// control property is bound twice, which would happen if this ran again.
        /// </summary>
        private void _PrepararFormulario()
        {
            // control tactil de importes
            btNumerosTactiles1._otxtBox = txtImporte1;

            ewdateTPV1.DataBindings.Clear();
            ewdateTPV1.DataBindings.Add("Value", _oVales, "_Caducidad", true);

            txtImporte1.DataBindings.Clear();
            txtImporte1.DataBindings.Add("Value", _oVales, "_Importe", true);
            
            txtDefVales1.DataBindings.Clear();
            txtDefVales1.DataBindings.Add("_codigo", _oVales, "_Mensaje", true);
                        
            txtConcepto.DataBindings.Clear();
            txtConcepto.DataBindings.Add("Text", _oVales, "_Concepto", true);
            

            // texto del ticket
            txtTiquet.Text = _oVales._Ticket;
            if (!string.IsNullOrWhiteSpace(_oVales._Letra))
            {
                // The ticket number is trimmed only when a letter is present, e.g. _Letra "A" and
                // _Ticket " 123 " give "A-123".
                txtTiquet.Text = _oVales._Letra + "-" + txtTiquet.Text.Trim();
            }

            // orden
            ewnumOrden.Value = _oVales._Orden;

            // Bloquear los controles que sean necesarios
            _BloquearControles();
           
        }


        /// <summary>
        /// Editing is locked if the "wc_CajaTPV" variable is blank, if "wl_sage50" is set while the
        /// "TPV" module is inactive, if the voucher has a nonzero _Arqueo, if _ExportadoMurano is
        /// set, or if the form is in _ReadOnly mode. Printing stays enabled in every case.
        /// </summary>
        private void _BloquearControles()
        {
            bool lReadOnly = false;
			string cCajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV"));

            // Flags de configuracion
            bool lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")); //Sage50 - local o cloud con o sin modulo "TPV"

			// propiedad
            if (string.IsNullOrWhiteSpace(cCajaTPV) || (lSage50 && !EW_GLOBAL._ModuloActivo("TPV")))
            {
                lReadOnly = true;
            }
            // tiquet arqueado
            lReadOnly = lReadOnly || _Vales._Arqueo != 0;

            // Control de exportacion - Murano
            lReadOnly = lReadOnly || _Vales._ExportadoMurano;

            // Modo consulta
            lReadOnly = lReadOnly || _ReadOnly;

			// imprimir
			btImprimirVale.Enabled = true;
       
			// importe - Numeros táctiles
			btNumerosTactiles1.Enabled = !lReadOnly;
         
			// caducidad
			ewdateTPV1.Enabled = !lReadOnly;

            // definicion de vale
			txtDefVales1._ReadOnly = lReadOnly;
                        
			// concepto
			txtConcepto.ReadOnly = lReadOnly;

            //boton aceptar
			btDocAceptar1.Enabled = !lReadOnly;

			txtImporte1._ReadOnly = lReadOnly;
			// Must follow the _ReadOnly assignment it reads; an increment of 0 makes the spin
			// steps do nothing while locked.
			txtImporte1.Increment = (!txtImporte1._ReadOnly ? 1 : 0);

            ewtcVales.LockControls(!lReadOnly);

        }

        /// <summary>
        /// Printing saves the voucher first, even when the form is locked, but does not save the
        /// add-on tabs.
        /// </summary>
        private void btImprimirVale_Click(object sender, EventArgs e)
        {
            _oVales._Save();
            _oVales._Print();
        }


        private void frmVales_Shown(object sender, EventArgs e)
        {
            btNumerosTactiles1.Visible = true;

            if (_TipoFormulario == _TiposFormulario.Tactil)
            {
                txtDefVales1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Hibrido;
                txtDefVales1._Tactil = true;                
            }
			else
			{
				txtDefVales1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
			}


            txtImporte1._Refresh();
            // Bindings are made here rather than in the constructor, because _Vales is only
            // assigned after construction.
            _PrepararFormulario();

            // The amount gets focus with select-on-entry on, so the first keystroke replaces the
            // current value.
            txtImporte1._SelectOnEntry = true;
            txtImporte1.Select();
            txtImporte1.Focus();
            
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {

            // Validar datos.
            if (!_ValidarDatos())
            {
                // DialogResult.None keeps the modal dialog open.
                DialogResult = DialogResult.None;
                return;
            }

            // A 0 amount reaching this point means validation has already deleted the voucher, so
            // the form closes with Cancel.
            if (txtImporte1.Value != 0)
            {
                _oVales._Save();
                // The voucher is already saved here. If any add-on returns a false Result, the
                // form stays open and nothing is printed.
                if (this.ewtcVales.Save(AddOnsUserControlController.ActionType.StopOnError).ToList().Where(validation => !validation.Result).Count() > 0)
                {
                    DialogResult = DialogResult.None;
                    return;
                }

                _oVales._Print();
                DialogResult = DialogResult.OK;
            }
            else
                DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// Returns false to keep the form open. The question defaults to No (Button2). A voucher is
        /// deleted only when _Consultar_Restos returns true; otherwise the user is told it has
        /// associated remnants.
        /// </summary>
        private bool _ValidarDatos()
        {
            bool lResult = true;

            if (txtImporte1.Value == 0)
            {
                DialogResult cvRespuesta = _MessageBox("El importe del vale es 0." + Environment.NewLine + "¿Desea borrar el vale?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes);
                if (cvRespuesta == DialogResult.No)
                {
                    lResult = false;
                }
                else
                {
                    if (_oVales._Consultar_Restos())
                    {
                        _oVales._Delete();
                    }
                    else
                    {
                        _MessageBox("No puede borrar este vale." + Environment.NewLine + "Tiene restos de vale asociados.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                        lResult = false;
                    }
                }
            }
            return lResult;
        }

		private void btDocCancelar1_Click(object sender, EventArgs e)
		{
			_Vales._Importe = -1;
            DialogResult = DialogResult.Cancel;
		}

        /// <summary>
        /// Only IUserControlCobroTicket controls are accepted; any other control throws.
        /// </summary>
        public override void _AddonsAddCustomObject(Control toControl)
        {
            if (toControl is IUserControlCobroTicket)
            {
                ewtcVales.AddUserControl(toControl as IUserControlCobroTicket);
            }
            else
            {
                throw new Exception("Se intenta añadir un objeto que no cumple la interfaz IUserControlCobroTicket");
            }
        }

        #region Código generado por el Diseñador de Windows Forms

        private System.ComponentModel.IContainer components = null;

        private btNumerosTactiles btNumerosTactiles1;
        private ewdate ewdateTPV1;
        private ewlabel lblCaducidad;
        private ewlabel ewlabel4;
        private ewpanel ewRecuadro1;
        private ewlabel lblTicket;
        private brinoria.objetos.txtImporte txtImporte1;
        private ewlabel lblOrden;
        private ewbutton btImprimirVale;
        private ewtextbox txtTiquet;
        private ewlabel lblDescripcion;
        private ewtextbox txtConcepto;
        private ewnumericupdown ewnumOrden;
        private txtDefVales txtDefVales1;
        private ewTabControlAddOnsManager ewtcVales;
        private System.Windows.Forms.TabPage tpVale;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The amount field is limited to the range -500 to 500 with 2 decimals on the touch
        /// keypad; the order field is read-only with an increment of 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVales));
            this.btNumerosTactiles1 = new brinoria.botones.UserControls.btNumerosTactiles();
            this.ewdateTPV1 = new brinoria.objetos.ewdate();
            this.lblCaducidad = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewRecuadro1 = new brinoria.objetos.ewpanel();
            this.txtDefVales1 = new brinoria.txtbox.UserControls.txtDefVales();
            this.ewnumOrden = new brinoria.objetos.ewnumericupdown();
            this.txtConcepto = new brinoria.objetos.ewtextbox();
            this.lblDescripcion = new brinoria.objetos.ewlabel();
            this.txtTiquet = new brinoria.objetos.ewtextbox();
            this.lblTicket = new brinoria.objetos.ewlabel();
            this.lblOrden = new brinoria.objetos.ewlabel();
            this.txtImporte1 = new brinoria.objetos.txtImporte();
            this.btImprimirVale = new brinoria.objetos.ewbutton();
            this.ewtcVales = new brinoria.objetos.ewTabControlAddOnsManager();
            this.tpVale = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumOrden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte1)).BeginInit();
            this.ewtcVales.SuspendLayout();
            this.tpVale.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(518, 504);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(167, 441);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(391, 504);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // btNumerosTactiles1
            // 
            this.btNumerosTactiles1._BotoIntro = false;
            this.btNumerosTactiles1._BotonsNumeric = true;
            this.btNumerosTactiles1._Decimals = 2;
            this.btNumerosTactiles1._MaxLenght = 10;
            this.btNumerosTactiles1._Numero = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btNumerosTactiles1._otxtBox = null;
            this.btNumerosTactiles1._SelectOnEntry = true;
            this.btNumerosTactiles1.Location = new System.Drawing.Point(388, 22);
            this.btNumerosTactiles1.Name = "btNumerosTactiles1";
            this.btNumerosTactiles1.Size = new System.Drawing.Size(213, 213);
            this.btNumerosTactiles1.TabIndex = 8;
            // 
            // ewdateTPV1
            // 
            this.ewdateTPV1._ErrorValidation = false;
            this.ewdateTPV1._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateTPV1._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateTPV1._Intervalo_Ejercicio = false;
            this.ewdateTPV1.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.ewdateTPV1.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateTPV1.Font = new System.Drawing.Font("Arial", 14F);
            this.ewdateTPV1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateTPV1.Location = new System.Drawing.Point(204, 127);
            this.ewdateTPV1.Name = "ewdateTPV1";
            this.ewdateTPV1.Size = new System.Drawing.Size(156, 29);
            this.ewdateTPV1.TabIndex = 5;
            // 
            // lblCaducidad
            // 
            this.lblCaducidad._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCaducidad.AutoSize = true;
            this.lblCaducidad.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblCaducidad.Location = new System.Drawing.Point(19, 131);
            this.lblCaducidad.Name = "lblCaducidad";
            this.lblCaducidad.Size = new System.Drawing.Size(106, 24);
            this.lblCaducidad.TabIndex = 4;
            this.lblCaducidad.Text = "Caducidad:";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.ewlabel4.Location = new System.Drawing.Point(19, 187);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(78, 24);
            this.ewlabel4.TabIndex = 6;
            this.ewlabel4.Text = "Importe:";
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.txtDefVales1);
            this.ewRecuadro1.Controls.Add(this.ewnumOrden);
            this.ewRecuadro1.Controls.Add(this.txtConcepto);
            this.ewRecuadro1.Controls.Add(this.lblDescripcion);
            this.ewRecuadro1.Controls.Add(this.txtTiquet);
            this.ewRecuadro1.Controls.Add(this.btNumerosTactiles1);
            this.ewRecuadro1.Controls.Add(this.ewdateTPV1);
            this.ewRecuadro1.Controls.Add(this.lblTicket);
            this.ewRecuadro1.Controls.Add(this.lblCaducidad);
            this.ewRecuadro1.Controls.Add(this.lblOrden);
            this.ewRecuadro1.Controls.Add(this.ewlabel4);
            this.ewRecuadro1.Controls.Add(this.txtImporte1);
            this.ewRecuadro1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewRecuadro1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(3, 3);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(616, 458);
            this.ewRecuadro1.TabIndex = 0;
            // 
            // txtDefVales1
            // 
            this.txtDefVales1._Alto_Despleg_Combo = 106;
            this.txtDefVales1._Ancho_Despleg_Combo = 197;
            this.txtDefVales1._AnchoCombo = 0;
            this.txtDefVales1._Autoload_Mante_FirstValue = false;
            this.txtDefVales1._Browser_Campo_Predet = "CODIGO";
            this.txtDefVales1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtDefVales1._Browser_Clave = "CODIGO";
            this.txtDefVales1._Browser_Database = "TPV";
            this.txtDefVales1._Browser_Tabla = "DEFVALES";
            this.txtDefVales1._Browser_Titulo = "Listado de definición de vales";
            this.txtDefVales1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtDefVales1._CaracterAncho = ' ';
            this.txtDefVales1._Clave = "CODIGO";
            this.txtDefVales1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtDefVales1._CrearManteSiCodigoNoExiste = true;
            this.txtDefVales1._Database = "TPV";
            this.txtDefVales1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDefVales1._Len = 2;
            this.txtDefVales1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtDefVales1._ListaTodosCodigos")));
            this.txtDefVales1._Mante = "DEFVALES";
            this.txtDefVales1._Mensaje_No_Existe = "El código de definición de vale no existe";
            this.txtDefVales1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtDefVales1._Mostrar_Mensaje = true;
            this.txtDefVales1._Nombre = "NOMBRE";
            this.txtDefVales1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtDefVales1._Relleno = '0';
            this.txtDefVales1._Tabla = "DEFVALES";
            this.txtDefVales1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtDefVales1._Valor_Vacio = true;
            this.txtDefVales1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDefVales1.Location = new System.Drawing.Point(204, 235);
            this.txtDefVales1.Margin = new System.Windows.Forms.Padding(2);
            this.txtDefVales1.Name = "txtDefVales1";
            this.txtDefVales1.Size = new System.Drawing.Size(397, 25);
            this.txtDefVales1.TabIndex = 10;
            // 
            // ewnumOrden
            // 
            this.ewnumOrden._ErrorValidation = false;
            this.ewnumOrden._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumOrden._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumOrden._ReadOnly = true;
            this.ewnumOrden._SelectOnEntry = false;
            this.ewnumOrden._Tooltip = "";
            this.ewnumOrden.BackColor = System.Drawing.SystemColors.Window;
            this.ewnumOrden.Font = new System.Drawing.Font("Arial", 14F);
            this.ewnumOrden.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewnumOrden.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewnumOrden.Location = new System.Drawing.Point(204, 73);
            this.ewnumOrden.Name = "ewnumOrden";
            this.ewnumOrden.ReadOnly = true;
            this.ewnumOrden.Size = new System.Drawing.Size(156, 29);
            this.ewnumOrden.TabIndex = 3;
            this.ewnumOrden.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtConcepto
            // 
            this.txtConcepto._CanChangeStyle = false;
            this.txtConcepto._ErrorValidation = false;
            this.txtConcepto._NoMostrarTecladoTactil = false;
            this.txtConcepto._PasswordChar = '\0';
            this.txtConcepto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtConcepto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtConcepto._SoloNumeros = false;
            this.txtConcepto._Tactil_Teclat_Numeric = false;
            this.txtConcepto._Tooltip = "";
            this.txtConcepto.Font = new System.Drawing.Font("Arial", 14F);
            this.txtConcepto.Location = new System.Drawing.Point(204, 282);
            this.txtConcepto.Multiline = true;
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtConcepto.Size = new System.Drawing.Size(397, 160);
            this.txtConcepto.TabIndex = 11;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblDescripcion.Location = new System.Drawing.Point(19, 236);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(115, 24);
            this.lblDescripcion.TabIndex = 9;
            this.lblDescripcion.Text = "Descripción:";
            // 
            // txtTiquet
            // 
            this.txtTiquet._CanChangeStyle = false;
            this.txtTiquet._ErrorValidation = false;
            this.txtTiquet._NoMostrarTecladoTactil = false;
            this.txtTiquet._PasswordChar = '\0';
            this.txtTiquet._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTiquet._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTiquet._SoloNumeros = false;
            this.txtTiquet._Tactil_Teclat_Numeric = false;
            this.txtTiquet._Tooltip = "";
            this.txtTiquet.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.txtTiquet.Location = new System.Drawing.Point(204, 22);
            this.txtTiquet.Name = "txtTiquet";
            this.txtTiquet.ReadOnly = true;
            this.txtTiquet.Size = new System.Drawing.Size(156, 29);
            this.txtTiquet.TabIndex = 1;
            // 
            // lblTicket
            // 
            this.lblTicket._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTicket.AutoSize = true;
            this.lblTicket.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblTicket.Location = new System.Drawing.Point(19, 25);
            this.lblTicket.Name = "lblTicket";
            this.lblTicket.Size = new System.Drawing.Size(65, 24);
            this.lblTicket.TabIndex = 0;
            this.lblTicket.Text = "Ticket:";
            // 
            // lblOrden
            // 
            this.lblOrden._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblOrden.AutoSize = true;
            this.lblOrden.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblOrden.Location = new System.Drawing.Point(19, 74);
            this.lblOrden.Name = "lblOrden";
            this.lblOrden.Size = new System.Drawing.Size(69, 24);
            this.lblOrden.TabIndex = 2;
            this.lblOrden.Text = "Orden:";
            // 
            // txtImporte1
            // 
            this.txtImporte1._Divisa = "";
            this.txtImporte1._ErrorValidation = false;
            this.txtImporte1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImporte1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtImporte1._ReadOnly = false;
            this.txtImporte1._SelectOnEntry = false;
            this.txtImporte1._Tooltip = "";
            this.txtImporte1.BackColor = System.Drawing.SystemColors.Window;
            this.txtImporte1.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtImporte1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtImporte1.Location = new System.Drawing.Point(204, 181);
            this.txtImporte1.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.txtImporte1.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            -2147483648});
            this.txtImporte1.Name = "txtImporte1";
            this.txtImporte1.Size = new System.Drawing.Size(156, 33);
            this.txtImporte1.TabIndex = 7;
            this.txtImporte1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImporte1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // btImprimirVale
            // 
            this.btImprimirVale._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btImprimirVale._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimirVale._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimirVale._Tooltip = "";
            this.btImprimirVale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btImprimirVale.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btImprimirVale.Image = ((System.Drawing.Image)(resources.GetObject("btImprimirVale.Image")));
            this.btImprimirVale.Location = new System.Drawing.Point(12, 504);
            this.btImprimirVale.Margin = new System.Windows.Forms.Padding(4);
            this.btImprimirVale.Name = "btImprimirVale";
            this.btImprimirVale.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btImprimirVale.Size = new System.Drawing.Size(154, 44);
            this.btImprimirVale.TabIndex = 1;
            this.btImprimirVale.Text = "&Imprimir Vale";
            this.btImprimirVale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimirVale.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btImprimirVale.UseVisualStyleBackColor = true;
            this.btImprimirVale.Click += new System.EventHandler(this.btImprimirVale_Click);
            // 
            // ewtcVales
            // 
            this.ewtcVales._NavegacionTeclasEspeciales = false;
            this.ewtcVales._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcVales._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcVales.Controls.Add(this.tpVale);
            this.ewtcVales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcVales.Location = new System.Drawing.Point(10, 4);
            this.ewtcVales.Name = "ewtcVales";
            this.ewtcVales.SelectedIndex = 0;
            this.ewtcVales.Size = new System.Drawing.Size(630, 493);
            this.ewtcVales.TabIndex = 4;
            // 
            // tpVale
            // 
            this.tpVale.BackColor = System.Drawing.SystemColors.Control;
            this.tpVale.Controls.Add(this.ewRecuadro1);
            this.tpVale.Location = new System.Drawing.Point(4, 25);
            this.tpVale.Name = "tpVale";
            this.tpVale.Padding = new System.Windows.Forms.Padding(3);
            this.tpVale.Size = new System.Drawing.Size(622, 464);
            this.tpVale.TabIndex = 0;
            this.tpVale.Text = "Vale";
            // 
            // frmVales
            // 
            this._Pantalla = "ENTVALE";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(649, 557);
            this.Controls.Add(this.ewtcVales);
            this.Controls.Add(this.btImprimirVale);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmVales";
            this.Text = "Vales";
            this.Shown += new System.EventHandler(this.frmVales_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btImprimirVale, 0);
            this.Controls.SetChildIndex(this.ewtcVales, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumOrden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte1)).EndInit();
            this.ewtcVales.ResumeLayout(false);
            this.tpVale.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
