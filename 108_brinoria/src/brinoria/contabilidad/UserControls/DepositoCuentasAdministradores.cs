/*
 * A maintenance page lays out ten administrator text boxes and binds each one's Text to the
 * property _Administrador1 through _Administrador10 of the administrators sub-object of a
 * DepositoCuentas entity. The parameterized constructor stores the entity and that sub-object, and
 * _Binding then relies on the stored sub-object. _BloquearControles switches all ten boxes between
 * read-only and editable together. _Cancelar asks the sub-object to cancel and then rebinds. Every
 * box starts read-only and shares one Enter handler.
 */
using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.contabilidad.UserControls
{
    public class DepositoCuentasAdministradores : PaginaManteBase, ITabMante
    {
        /// <summary>
        /// Set only by the parameterized constructor, so _Binding and _Cancelar require that
        /// constructor to have been used.
        /// </summary>
        private DepositoCuentas_Administradores _oDepositoCuentas_Administradores = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Casts the base class's _ewMante, so it throws InvalidCastException if a different
        /// ewMante subtype was stored.
        /// </summary>
        public DepositoCuentas _oDeposito
        {
            get
            {
                return (DepositoCuentas)_ewMante;
            }
        }

        /// <summary>
        /// Only builds the controls. No entity is attached and no events are wired.
        /// </summary>
        public DepositoCuentasAdministradores()
        {
            this.InitializeComponent();
        }

        public DepositoCuentasAdministradores(brinoria.ewbase.ewMante toDepositoCuentas, brinoria.formul.FormBase loForm = null)
        {
            this.InitializeComponent();
            // When DesignMode is true, the entity assignment and event wiring are skipped.
            if (!DesignMode)
            {
                this.eventosControles();
                _ewMante = toDepositoCuentas;
                // A null argument passes the cast but throws on the member access. A
                // non-DepositoCuentas argument throws InvalidCastException.
                this._oDepositoCuentas_Administradores = ((DepositoCuentas)toDepositoCuentas)._DepositoCuentas_Administradores;
                _oForm = loForm;
                this.constructorVarios();
            }
        }

        /// <summary>
        /// Passing true locks all ten boxes and passing false unlocks them. The labels are
        /// untouched.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtAdministrador1.ReadOnly = llReadOnlyPaginas;
            txtAdministrador2.ReadOnly = llReadOnlyPaginas;
            txtAdministrador3.ReadOnly = llReadOnlyPaginas;
            txtAdministrador4.ReadOnly = llReadOnlyPaginas;
            txtAdministrador5.ReadOnly = llReadOnlyPaginas;
            txtAdministrador6.ReadOnly = llReadOnlyPaginas;
            txtAdministrador7.ReadOnly = llReadOnlyPaginas;
            txtAdministrador8.ReadOnly = llReadOnlyPaginas;
            txtAdministrador9.ReadOnly = llReadOnlyPaginas;
            txtAdministrador10.ReadOnly = llReadOnlyPaginas;
        }

        /// <summary>
        /// Properties are named by string, so each name must match a property on the sub-object
        /// exactly or the binding fails at runtime.
        /// </summary>
        public override void _Binding()
        {
            this.bindearControlPropiedadMante(txtAdministrador1, _oDepositoCuentas_Administradores, "Text", "_Administrador1");
            this.bindearControlPropiedadMante(txtAdministrador2, _oDepositoCuentas_Administradores, "Text", "_Administrador2");
            this.bindearControlPropiedadMante(txtAdministrador3, _oDepositoCuentas_Administradores, "Text", "_Administrador3");
            this.bindearControlPropiedadMante(txtAdministrador4, _oDepositoCuentas_Administradores, "Text", "_Administrador4");
            this.bindearControlPropiedadMante(txtAdministrador5, _oDepositoCuentas_Administradores, "Text", "_Administrador5");
            this.bindearControlPropiedadMante(txtAdministrador6, _oDepositoCuentas_Administradores, "Text", "_Administrador6");
            this.bindearControlPropiedadMante(txtAdministrador7, _oDepositoCuentas_Administradores, "Text", "_Administrador7");
            this.bindearControlPropiedadMante(txtAdministrador8, _oDepositoCuentas_Administradores, "Text", "_Administrador8");
            this.bindearControlPropiedadMante(txtAdministrador9, _oDepositoCuentas_Administradores, "Text", "_Administrador9");
            this.bindearControlPropiedadMante(txtAdministrador10, _oDepositoCuentas_Administradores, "Text", "_Administrador10");
        }

        private void constructorVarios()
        {
        }

        /// <summary>
        /// The cancel must run before the rebind, so the boxes show the values the sub-object holds
        /// after cancelling.
        /// </summary>
        public void _Cancelar()
        {
            this._oDepositoCuentas_Administradores._Cancel();
            this._Binding();
        }

        /// <summary>
        /// All ten boxes use this handler. On entering a read-only box it places the caret at 0
        /// with an empty selection, so no text appears highlighted.
        /// </summary>
        private void txtAdministrador1_Enter(object sender, EventArgs e)
        {
            ewtextbox loControl = (ewtextbox)sender;
            if (loControl.ReadOnly)
            {
                loControl.SelectionStart = 0;
                loControl.SelectionLength = 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows are spaced 30 pixels apart: boxes sit at y = 54, 84, up to 324, and each label is 3
        /// pixels lower. Boxes accept at most 80 characters and stretch with the panel's width.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelAdministradores = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtAdministrador10 = new brinoria.objetos.ewtextbox();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.txtAdministrador9 = new brinoria.objetos.ewtextbox();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.txtAdministrador8 = new brinoria.objetos.ewtextbox();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.txtAdministrador7 = new brinoria.objetos.ewtextbox();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.txtAdministrador6 = new brinoria.objetos.ewtextbox();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.txtAdministrador5 = new brinoria.objetos.ewtextbox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtAdministrador4 = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtAdministrador3 = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtAdministrador2 = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtAdministrador1 = new brinoria.objetos.ewtextbox();
            this.lblApellidos = new brinoria.objetos.ewlabel();
            this.panelAdministradores._Panel.SuspendLayout();
            this.panelAdministradores.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAdministradores._Panel
            // 
            this.panelAdministradores._Panel.AllowDrop = true;
            this.panelAdministradores._Panel.Controls.Add(this.txtAdministrador10);
            this.panelAdministradores._Panel.Controls.Add(this.ewlabel5);
            this.panelAdministradores._Panel.Controls.Add(this.txtAdministrador9);
            this.panelAdministradores._Panel.Controls.Add(this.ewlabel6);
            this.panelAdministradores._Panel.Controls.Add(this.txtAdministrador8);
            this.panelAdministradores._Panel.Controls.Add(this.ewlabel7);
            this.panelAdministradores._Panel.Controls.Add(this.txtAdministrador7);
            this.panelAdministradores._Panel.Controls.Add(this.ewlabel8);
            this.panelAdministradores._Panel.Controls.Add(this.txtAdministrador6);
            this.panelAdministradores._Panel.Controls.Add(this.ewlabel9);
            this.panelAdministradores._Panel.Controls.Add(this.txtAdministrador5);
            this.panelAdministradores._Panel.Controls.Add(this.ewlabel4);
            this.panelAdministradores._Panel.Controls.Add(this.txtAdministrador4);
            this.panelAdministradores._Panel.Controls.Add(this.ewlabel3);
            this.panelAdministradores._Panel.Controls.Add(this.txtAdministrador3);
            this.panelAdministradores._Panel.Controls.Add(this.ewlabel2);
            this.panelAdministradores._Panel.Controls.Add(this.txtAdministrador2);
            this.panelAdministradores._Panel.Controls.Add(this.ewlabel1);
            this.panelAdministradores._Panel.Controls.Add(this.txtAdministrador1);
            this.panelAdministradores._Panel.Controls.Add(this.lblApellidos);
            this.panelAdministradores._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAdministradores._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelAdministradores._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelAdministradores._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelAdministradores._Panel.Name = "_Panel";
            this.panelAdministradores._Panel.Size = new System.Drawing.Size(839, 441);
            this.panelAdministradores._Panel.TabIndex = 1;
            this.panelAdministradores._Titulo = "Administradores";
            // 
            // panelAdministradores
            // 
            this.panelAdministradores.AllowDrop = true;
            this.panelAdministradores.BackColor = System.Drawing.SystemColors.Control;
            this.panelAdministradores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAdministradores.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelAdministradores.Location = new System.Drawing.Point(0, 0);
            this.panelAdministradores.Margin = new System.Windows.Forms.Padding(0);
            this.panelAdministradores.Name = "panelAdministradores";
            this.panelAdministradores.Size = new System.Drawing.Size(839, 441);
            this.panelAdministradores.TabIndex = 0;
            // 
            // txtAdministrador10
            // 
            this.txtAdministrador10._CanChangeStyle = false;
            this.txtAdministrador10._DescripcionError = "";
            this.txtAdministrador10._DescripcionOpcional = null;
            this.txtAdministrador10._EditMode = false;
            this.txtAdministrador10._ErrorValidation = false;
            this.txtAdministrador10._EsOpcionalConfigUser = false;
            this.txtAdministrador10._NoMostrarTecladoTactil = false;
            this.txtAdministrador10._PasswordChar = '\0';
            this.txtAdministrador10._PermitirConfigUser = true;
            this.txtAdministrador10._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtAdministrador10._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtAdministrador10._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAdministrador10._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtAdministrador10._SoloNumeros = false;
            this.txtAdministrador10._Tactil_Teclat_Numeric = false;
            this.txtAdministrador10._Tooltip = "";
            this.txtAdministrador10._UsuarioPermiteConfigUser = false;
            this.txtAdministrador10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdministrador10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAdministrador10.Location = new System.Drawing.Point(165, 324);
            this.txtAdministrador10.MaxLength = 80;
            this.txtAdministrador10.Name = "txtAdministrador10";
            this.txtAdministrador10.ReadOnly = true;
            this.txtAdministrador10.Size = new System.Drawing.Size(636, 24);
            this.txtAdministrador10.TabIndex = 19;
            this.txtAdministrador10.Enter += new System.EventHandler(this.txtAdministrador1_Enter);
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(34, 327);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(118, 17);
            this.ewlabel5.TabIndex = 19;
            this.ewlabel5.Text = "Administrador 10º:";
            // 
            // txtAdministrador9
            // 
            this.txtAdministrador9._CanChangeStyle = false;
            this.txtAdministrador9._DescripcionError = "";
            this.txtAdministrador9._DescripcionOpcional = null;
            this.txtAdministrador9._EditMode = false;
            this.txtAdministrador9._ErrorValidation = false;
            this.txtAdministrador9._EsOpcionalConfigUser = false;
            this.txtAdministrador9._NoMostrarTecladoTactil = false;
            this.txtAdministrador9._PasswordChar = '\0';
            this.txtAdministrador9._PermitirConfigUser = true;
            this.txtAdministrador9._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtAdministrador9._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtAdministrador9._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAdministrador9._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtAdministrador9._SoloNumeros = false;
            this.txtAdministrador9._Tactil_Teclat_Numeric = false;
            this.txtAdministrador9._Tooltip = "";
            this.txtAdministrador9._UsuarioPermiteConfigUser = false;
            this.txtAdministrador9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdministrador9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAdministrador9.Location = new System.Drawing.Point(165, 294);
            this.txtAdministrador9.MaxLength = 80;
            this.txtAdministrador9.Name = "txtAdministrador9";
            this.txtAdministrador9.ReadOnly = true;
            this.txtAdministrador9.Size = new System.Drawing.Size(636, 24);
            this.txtAdministrador9.TabIndex = 18;
            this.txtAdministrador9.Enter += new System.EventHandler(this.txtAdministrador1_Enter);
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(34, 297);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(111, 17);
            this.ewlabel6.TabIndex = 17;
            this.ewlabel6.Text = "Administrador 9º:";
            // 
            // txtAdministrador8
            // 
            this.txtAdministrador8._CanChangeStyle = false;
            this.txtAdministrador8._DescripcionError = "";
            this.txtAdministrador8._DescripcionOpcional = null;
            this.txtAdministrador8._EditMode = false;
            this.txtAdministrador8._ErrorValidation = false;
            this.txtAdministrador8._EsOpcionalConfigUser = false;
            this.txtAdministrador8._NoMostrarTecladoTactil = false;
            this.txtAdministrador8._PasswordChar = '\0';
            this.txtAdministrador8._PermitirConfigUser = true;
            this.txtAdministrador8._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtAdministrador8._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtAdministrador8._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAdministrador8._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtAdministrador8._SoloNumeros = false;
            this.txtAdministrador8._Tactil_Teclat_Numeric = false;
            this.txtAdministrador8._Tooltip = "";
            this.txtAdministrador8._UsuarioPermiteConfigUser = false;
            this.txtAdministrador8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdministrador8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAdministrador8.Location = new System.Drawing.Point(165, 264);
            this.txtAdministrador8.MaxLength = 80;
            this.txtAdministrador8.Name = "txtAdministrador8";
            this.txtAdministrador8.ReadOnly = true;
            this.txtAdministrador8.Size = new System.Drawing.Size(636, 24);
            this.txtAdministrador8.TabIndex = 16;
            this.txtAdministrador8.Enter += new System.EventHandler(this.txtAdministrador1_Enter);
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(34, 267);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(111, 17);
            this.ewlabel7.TabIndex = 15;
            this.ewlabel7.Text = "Administrador 8º:";
            // 
            // txtAdministrador7
            // 
            this.txtAdministrador7._CanChangeStyle = false;
            this.txtAdministrador7._DescripcionError = "";
            this.txtAdministrador7._DescripcionOpcional = null;
            this.txtAdministrador7._EditMode = false;
            this.txtAdministrador7._ErrorValidation = false;
            this.txtAdministrador7._EsOpcionalConfigUser = false;
            this.txtAdministrador7._NoMostrarTecladoTactil = false;
            this.txtAdministrador7._PasswordChar = '\0';
            this.txtAdministrador7._PermitirConfigUser = true;
            this.txtAdministrador7._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtAdministrador7._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtAdministrador7._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAdministrador7._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtAdministrador7._SoloNumeros = false;
            this.txtAdministrador7._Tactil_Teclat_Numeric = false;
            this.txtAdministrador7._Tooltip = "";
            this.txtAdministrador7._UsuarioPermiteConfigUser = false;
            this.txtAdministrador7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdministrador7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAdministrador7.Location = new System.Drawing.Point(165, 234);
            this.txtAdministrador7.MaxLength = 80;
            this.txtAdministrador7.Name = "txtAdministrador7";
            this.txtAdministrador7.ReadOnly = true;
            this.txtAdministrador7.Size = new System.Drawing.Size(636, 24);
            this.txtAdministrador7.TabIndex = 14;
            this.txtAdministrador7.Enter += new System.EventHandler(this.txtAdministrador1_Enter);
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(34, 237);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(111, 17);
            this.ewlabel8.TabIndex = 13;
            this.ewlabel8.Text = "Administrador 7º:";
            // 
            // txtAdministrador6
            // 
            this.txtAdministrador6._CanChangeStyle = false;
            this.txtAdministrador6._DescripcionError = "";
            this.txtAdministrador6._DescripcionOpcional = null;
            this.txtAdministrador6._EditMode = false;
            this.txtAdministrador6._ErrorValidation = false;
            this.txtAdministrador6._EsOpcionalConfigUser = false;
            this.txtAdministrador6._NoMostrarTecladoTactil = false;
            this.txtAdministrador6._PasswordChar = '\0';
            this.txtAdministrador6._PermitirConfigUser = true;
            this.txtAdministrador6._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtAdministrador6._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtAdministrador6._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAdministrador6._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtAdministrador6._SoloNumeros = false;
            this.txtAdministrador6._Tactil_Teclat_Numeric = false;
            this.txtAdministrador6._Tooltip = "";
            this.txtAdministrador6._UsuarioPermiteConfigUser = false;
            this.txtAdministrador6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdministrador6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAdministrador6.Location = new System.Drawing.Point(165, 204);
            this.txtAdministrador6.MaxLength = 80;
            this.txtAdministrador6.Name = "txtAdministrador6";
            this.txtAdministrador6.ReadOnly = true;
            this.txtAdministrador6.Size = new System.Drawing.Size(636, 24);
            this.txtAdministrador6.TabIndex = 12;
            this.txtAdministrador6.Enter += new System.EventHandler(this.txtAdministrador1_Enter);
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(34, 207);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(111, 17);
            this.ewlabel9.TabIndex = 11;
            this.ewlabel9.Text = "Administrador 6º:";
            // 
            // txtAdministrador5
            // 
            this.txtAdministrador5._CanChangeStyle = false;
            this.txtAdministrador5._DescripcionError = "";
            this.txtAdministrador5._DescripcionOpcional = null;
            this.txtAdministrador5._EditMode = false;
            this.txtAdministrador5._ErrorValidation = false;
            this.txtAdministrador5._EsOpcionalConfigUser = false;
            this.txtAdministrador5._NoMostrarTecladoTactil = false;
            this.txtAdministrador5._PasswordChar = '\0';
            this.txtAdministrador5._PermitirConfigUser = true;
            this.txtAdministrador5._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtAdministrador5._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtAdministrador5._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAdministrador5._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtAdministrador5._SoloNumeros = false;
            this.txtAdministrador5._Tactil_Teclat_Numeric = false;
            this.txtAdministrador5._Tooltip = "";
            this.txtAdministrador5._UsuarioPermiteConfigUser = false;
            this.txtAdministrador5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdministrador5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAdministrador5.Location = new System.Drawing.Point(165, 174);
            this.txtAdministrador5.MaxLength = 80;
            this.txtAdministrador5.Name = "txtAdministrador5";
            this.txtAdministrador5.ReadOnly = true;
            this.txtAdministrador5.Size = new System.Drawing.Size(636, 24);
            this.txtAdministrador5.TabIndex = 10;
            this.txtAdministrador5.Enter += new System.EventHandler(this.txtAdministrador1_Enter);
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(34, 177);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(111, 17);
            this.ewlabel4.TabIndex = 9;
            this.ewlabel4.Text = "Administrador 5º:";
            // 
            // txtAdministrador4
            // 
            this.txtAdministrador4._CanChangeStyle = false;
            this.txtAdministrador4._DescripcionError = "";
            this.txtAdministrador4._DescripcionOpcional = null;
            this.txtAdministrador4._EditMode = false;
            this.txtAdministrador4._ErrorValidation = false;
            this.txtAdministrador4._EsOpcionalConfigUser = false;
            this.txtAdministrador4._NoMostrarTecladoTactil = false;
            this.txtAdministrador4._PasswordChar = '\0';
            this.txtAdministrador4._PermitirConfigUser = true;
            this.txtAdministrador4._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtAdministrador4._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtAdministrador4._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAdministrador4._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtAdministrador4._SoloNumeros = false;
            this.txtAdministrador4._Tactil_Teclat_Numeric = false;
            this.txtAdministrador4._Tooltip = "";
            this.txtAdministrador4._UsuarioPermiteConfigUser = false;
            this.txtAdministrador4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdministrador4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAdministrador4.Location = new System.Drawing.Point(165, 144);
            this.txtAdministrador4.MaxLength = 80;
            this.txtAdministrador4.Name = "txtAdministrador4";
            this.txtAdministrador4.ReadOnly = true;
            this.txtAdministrador4.Size = new System.Drawing.Size(636, 24);
            this.txtAdministrador4.TabIndex = 8;
            this.txtAdministrador4.Enter += new System.EventHandler(this.txtAdministrador1_Enter);
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(34, 147);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(111, 17);
            this.ewlabel3.TabIndex = 7;
            this.ewlabel3.Text = "Administrador 4º:";
            // 
            // txtAdministrador3
            // 
            this.txtAdministrador3._CanChangeStyle = false;
            this.txtAdministrador3._DescripcionError = "";
            this.txtAdministrador3._DescripcionOpcional = null;
            this.txtAdministrador3._EditMode = false;
            this.txtAdministrador3._ErrorValidation = false;
            this.txtAdministrador3._EsOpcionalConfigUser = false;
            this.txtAdministrador3._NoMostrarTecladoTactil = false;
            this.txtAdministrador3._PasswordChar = '\0';
            this.txtAdministrador3._PermitirConfigUser = true;
            this.txtAdministrador3._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtAdministrador3._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtAdministrador3._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAdministrador3._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtAdministrador3._SoloNumeros = false;
            this.txtAdministrador3._Tactil_Teclat_Numeric = false;
            this.txtAdministrador3._Tooltip = "";
            this.txtAdministrador3._UsuarioPermiteConfigUser = false;
            this.txtAdministrador3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdministrador3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAdministrador3.Location = new System.Drawing.Point(165, 114);
            this.txtAdministrador3.MaxLength = 80;
            this.txtAdministrador3.Name = "txtAdministrador3";
            this.txtAdministrador3.ReadOnly = true;
            this.txtAdministrador3.Size = new System.Drawing.Size(636, 24);
            this.txtAdministrador3.TabIndex = 6;
            this.txtAdministrador3.Enter += new System.EventHandler(this.txtAdministrador1_Enter);
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(34, 117);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(111, 17);
            this.ewlabel2.TabIndex = 5;
            this.ewlabel2.Text = "Administrador 3º:";
            // 
            // txtAdministrador2
            // 
            this.txtAdministrador2._CanChangeStyle = false;
            this.txtAdministrador2._DescripcionError = "";
            this.txtAdministrador2._DescripcionOpcional = null;
            this.txtAdministrador2._EditMode = false;
            this.txtAdministrador2._ErrorValidation = false;
            this.txtAdministrador2._EsOpcionalConfigUser = false;
            this.txtAdministrador2._NoMostrarTecladoTactil = false;
            this.txtAdministrador2._PasswordChar = '\0';
            this.txtAdministrador2._PermitirConfigUser = true;
            this.txtAdministrador2._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtAdministrador2._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtAdministrador2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAdministrador2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtAdministrador2._SoloNumeros = false;
            this.txtAdministrador2._Tactil_Teclat_Numeric = false;
            this.txtAdministrador2._Tooltip = "";
            this.txtAdministrador2._UsuarioPermiteConfigUser = false;
            this.txtAdministrador2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdministrador2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAdministrador2.Location = new System.Drawing.Point(165, 84);
            this.txtAdministrador2.MaxLength = 80;
            this.txtAdministrador2.Name = "txtAdministrador2";
            this.txtAdministrador2.ReadOnly = true;
            this.txtAdministrador2.Size = new System.Drawing.Size(636, 24);
            this.txtAdministrador2.TabIndex = 4;
            this.txtAdministrador2.Enter += new System.EventHandler(this.txtAdministrador1_Enter);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(34, 87);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(111, 17);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Administrador 2º:";
            // 
            // txtAdministrador1
            // 
            this.txtAdministrador1._CanChangeStyle = false;
            this.txtAdministrador1._DescripcionError = "";
            this.txtAdministrador1._DescripcionOpcional = null;
            this.txtAdministrador1._EditMode = false;
            this.txtAdministrador1._ErrorValidation = false;
            this.txtAdministrador1._EsOpcionalConfigUser = false;
            this.txtAdministrador1._NoMostrarTecladoTactil = false;
            this.txtAdministrador1._PasswordChar = '\0';
            this.txtAdministrador1._PermitirConfigUser = true;
            this.txtAdministrador1._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtAdministrador1._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtAdministrador1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAdministrador1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtAdministrador1._SoloNumeros = false;
            this.txtAdministrador1._Tactil_Teclat_Numeric = false;
            this.txtAdministrador1._Tooltip = "";
            this.txtAdministrador1._UsuarioPermiteConfigUser = false;
            this.txtAdministrador1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdministrador1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAdministrador1.Location = new System.Drawing.Point(165, 54);
            this.txtAdministrador1.MaxLength = 80;
            this.txtAdministrador1.Name = "txtAdministrador1";
            this.txtAdministrador1.ReadOnly = true;
            this.txtAdministrador1.Size = new System.Drawing.Size(636, 24);
            this.txtAdministrador1.TabIndex = 2;
            this.txtAdministrador1.Enter += new System.EventHandler(this.txtAdministrador1_Enter);
            // 
            // lblApellidos
            // 
            this.lblApellidos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblApellidos.AutoSize = true;
            this.lblApellidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblApellidos.Location = new System.Drawing.Point(34, 57);
            this.lblApellidos.Name = "lblApellidos";
            this.lblApellidos.Size = new System.Drawing.Size(111, 17);
            this.lblApellidos.TabIndex = 1;
            this.lblApellidos.Text = "Administrador 1º:";
            // 
            // DepositoCuentasAdministradores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelAdministradores);
            this.Name = "DepositoCuentasAdministradores";
            this.Size = new System.Drawing.Size(839, 441);
            this.panelAdministradores._Panel.ResumeLayout(false);
            this.panelAdministradores._Panel.PerformLayout();
            this.panelAdministradores.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private brinoria.objetos.UserControls.ewPanelTitulo panelAdministradores;
        private ewtextbox txtAdministrador1;
        private ewlabel lblApellidos;
        private ewtextbox txtAdministrador10;
        private ewlabel ewlabel5;
        private ewtextbox txtAdministrador9;
        private ewlabel ewlabel6;
        private ewtextbox txtAdministrador8;
        private ewlabel ewlabel7;
        private ewtextbox txtAdministrador7;
        private ewlabel ewlabel8;
        private ewtextbox txtAdministrador6;
        private ewlabel ewlabel9;
        private ewtextbox txtAdministrador5;
        private ewlabel ewlabel4;
        private ewtextbox txtAdministrador4;
        private ewlabel ewlabel3;
        private ewtextbox txtAdministrador3;
        private ewlabel ewlabel2;
        private ewtextbox txtAdministrador2;
        private ewlabel ewlabel1;
    }
}
