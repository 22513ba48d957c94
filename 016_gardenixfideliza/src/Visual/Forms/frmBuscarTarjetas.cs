/*
 * Searches loyalty cards of one card type by NIF, phone, mobile or email through the loyalty web
 * service, lists the matches in a read-only selection window and keeps the chosen card code. The
 * constructor stores the card type and builds the controls, then makes the form read-only when the
 * subscription flag is set. Clicking Buscar is the only path that fills the card code, which
 * callers read through _Tarjeta.
 */
using brinoria.formul.Forms;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace gardenix.fideliza.Visual.Forms
{
    public class frmBuscarTarjetas : FormDialog
	{
		private IContainer components;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelParametros;
        private brinoria.objetos.ewtextbox ewtextNIF;
        private brinoria.objetos.ewlabel ewlabelNif;
        private brinoria.objetos.ewtextbox ewtextTelf;
        private brinoria.objetos.ewlabel ewlabelTel;
        private brinoria.objetos.ewtextbox ewtextMovil;
        private brinoria.objetos.ewlabel ewlabelMovil;
        private brinoria.objetos.ewtextbox ewtextEmail;
        private brinoria.objetos.ewlabel ewlabelMail;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSelec;
        private brinoria.objetos.ewtextbox ewtextTarjeta;
        private brinoria.objetos.ewlabel ewlabelTarjeta;
        private brinoria.objetos.ewbutton ewbuttonBuscar;

        /// <summary>
        /// Backed by _cTarjeta, so it stays an empty string until a search returns a selected row.
        /// </summary>
        public string _Tarjeta
        {
            get
            {
                return this._cTarjeta;
            }
            set
            {
                this._cTarjeta = value;
            }
        }

        private int _nTipoTarjeta = 1;

        /// <summary>
        /// String que contendra la tarjeta seleccionada
        /// </summary>
        private string _cTarjeta = "";
        /// <summary>
        /// Obtained during field initialization, which runs before the constructor body, so the
        /// subscription check below can already use it.
        /// </summary>
        private fideliza _ofideliza = FIDELIZA._Get_Objeto_Fideliza();
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="tnTipoTarjeta">Tipo de tarjeta que estamos consultando</param>
        public frmBuscarTarjetas(int tnTipoTarjeta)
        {
            this._nTipoTarjeta = tnTipoTarjeta;
            this.InitializeComponent();

            // When the subscription flag is set, the whole dialog becomes read-only while still
            // showing its controls.
            if (this._ofideliza._BajaSuscripcion)
            {
                this._ReadOnly = true;
            }
        }

        private void ewbuttonBuscar_Click(object sender, EventArgs e)
        {
            // The search runs only when at least one of the four criteria has non-blank text;
            // otherwise the click does nothing.
            if (!string.IsNullOrWhiteSpace(this.ewtextNIF.Text) || !string.IsNullOrWhiteSpace(this.ewtextTelf.Text) || !string.IsNullOrWhiteSpace(this.ewtextMovil.Text) || !string.IsNullOrWhiteSpace(this.ewtextEmail.Text))
            {
                DataTable ldt = this._ofideliza._FidelizaWS._BuscarTarjeta(this._nTipoTarjeta, this.ewtextNIF.Text
                    , this.ewtextTelf.Text, this.ewtextMovil.Text, this.ewtextEmail.Text, "", false);
                // With zero rows no window is shown and the previously selected card is kept.
                if (ldt.Rows.Count > 0)
                {
                    //Renombramos las columnas
                    ldt.Columns["telefono"].ColumnName = "Teléfono";
                    // Each rename needs the column to exist under its original name, since the
                    // indexer returns null for an unknown name and setting ColumnName on null
                    // throws.
                    ldt.Columns["movil"].ColumnName = "Móvil";
                    ldt.Columns["direccion"].ColumnName = "Dirección";
                    ldt.Columns["poblacion"].ColumnName = "Población";
                    ldt.Columns["nombre_solo"].ColumnName = "Nombre";
                    ldt.Columns["nif"].ColumnName = "NIF";
                    // The column was just renamed to "NIF", but the lookup still finds it because
                    // column names fall back to a case-insensitive match.
                    ldt.Columns["nif"].ExtendedProperties["Mayusc"] = true;
                    ldt.Columns["cp"].ColumnName = "Código postal";


                    ldt.Columns["pais"].ColumnName = "País";

                    //Mostramos la ventana
                    Seleccionar loSeleccionar = new Seleccionar();
                    loSeleccionar._DataTable = ldt;
                    loSeleccionar._Boto_Aceptar = true;
                    loSeleccionar._Solo_lectura = true;
                    loSeleccionar._Texto_Cancelar = "&Cerrar";
                    loSeleccionar._Titulo = "Tarjetas de fidelización";
                    loSeleccionar._ShowDialog();
                    // A returned row's "tarjeta" column was never renamed, so its original name
                    // still finds it below.
                    if (loSeleccionar._DataRowSelect != null)
                    {
                        this.ewtextTarjeta.Text = Convert.ToString(loSeleccionar._DataRowSelect["tarjeta"]);
                        // The text box and _Tarjeta are set together so the shown code and the
                        // exposed result agree.
                        this._Tarjeta = this.ewtextTarjeta.Text;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codigo generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelParametros = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtextEmail = new brinoria.objetos.ewtextbox();
            this.ewlabelMail = new brinoria.objetos.ewlabel();
            this.ewtextMovil = new brinoria.objetos.ewtextbox();
            this.ewlabelMovil = new brinoria.objetos.ewlabel();
            this.ewtextTelf = new brinoria.objetos.ewtextbox();
            this.ewlabelTel = new brinoria.objetos.ewlabel();
            this.ewtextNIF = new brinoria.objetos.ewtextbox();
            this.ewlabelNif = new brinoria.objetos.ewlabel();
            this.ewPanelTituloSelec = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtextTarjeta = new brinoria.objetos.ewtextbox();
            this.ewlabelTarjeta = new brinoria.objetos.ewlabel();
            this.ewbuttonBuscar = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelParametros._Panel.SuspendLayout();
            this.ewPanelParametros.SuspendLayout();
            this.ewPanelTituloSelec._Panel.SuspendLayout();
            this.ewPanelTituloSelec.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(398, 264);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(105, 280);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(273, 264);
            // 
            // ewPanelParametros
            // 
            this.ewPanelParametros._Panel.AllowDrop = true;
            this.ewPanelParametros._Panel.Controls.Add(this.ewtextEmail);
            this.ewPanelParametros._Panel.Controls.Add(this.ewlabelMail);
            this.ewPanelParametros._Panel.Controls.Add(this.ewtextMovil);
            this.ewPanelParametros._Panel.Controls.Add(this.ewlabelMovil);
            this.ewPanelParametros._Panel.Controls.Add(this.ewtextTelf);
            this.ewPanelParametros._Panel.Controls.Add(this.ewlabelTel);
            this.ewPanelParametros._Panel.Controls.Add(this.ewtextNIF);
            this.ewPanelParametros._Panel.Controls.Add(this.ewlabelNif);
            this.ewPanelParametros._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelParametros._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelParametros._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelParametros._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelParametros._Panel.Name = "_Panel";
            this.ewPanelParametros._Panel.Size = new System.Drawing.Size(508, 154);
            this.ewPanelParametros._Panel.TabIndex = 1;
            this.ewPanelParametros._Titulo = "Parámetros de búsqueda";
            this.ewPanelParametros.AllowDrop = true;
            this.ewPanelParametros.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelParametros.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelParametros.Location = new System.Drawing.Point(9, 9);
            this.ewPanelParametros.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelParametros.Name = "ewPanelParametros";
            this.ewPanelParametros.Size = new System.Drawing.Size(508, 154);
            this.ewPanelParametros.TabIndex = 3;
            // 
            // ewtextEmail
            // 
            this.ewtextEmail._CanChangeStyle = false;
            this.ewtextEmail._NoMostrarTecladoTactil = false;
            this.ewtextEmail._PasswordChar = '\0';
            this.ewtextEmail._SoloNumeros = false;
            this.ewtextEmail._Tactil_Teclat_Numeric = false;
            this.ewtextEmail.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextEmail.Location = new System.Drawing.Point(85, 117);
            this.ewtextEmail.Name = "ewtextEmail";
            this.ewtextEmail.Size = new System.Drawing.Size(366, 22);
            this.ewtextEmail.TabIndex = 7;
            // 
            // ewlabelMail
            // 
            this.ewlabelMail.AutoSize = true;
            this.ewlabelMail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelMail.Location = new System.Drawing.Point(15, 119);
            this.ewlabelMail.Name = "ewlabelMail";
            this.ewlabelMail.Size = new System.Drawing.Size(42, 17);
            this.ewlabelMail.TabIndex = 6;
            this.ewlabelMail.Text = "Email:";
            // 
            // ewtextMovil
            // 
            this.ewtextMovil._CanChangeStyle = false;
            this.ewtextMovil._NoMostrarTecladoTactil = false;
            this.ewtextMovil._PasswordChar = '\0';
            this.ewtextMovil._SoloNumeros = false;
            this.ewtextMovil._Tactil_Teclat_Numeric = false;
            this.ewtextMovil.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextMovil.Location = new System.Drawing.Point(85, 89);
            this.ewtextMovil.Name = "ewtextMovil";
            this.ewtextMovil.Size = new System.Drawing.Size(144, 22);
            this.ewtextMovil.TabIndex = 5;
            // 
            // ewlabelMovil
            // 
            this.ewlabelMovil.AutoSize = true;
            this.ewlabelMovil.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelMovil.Location = new System.Drawing.Point(15, 91);
            this.ewlabelMovil.Name = "ewlabelMovil";
            this.ewlabelMovil.Size = new System.Drawing.Size(43, 17);
            this.ewlabelMovil.TabIndex = 4;
            this.ewlabelMovil.Text = "Móvil:";
            // 
            // ewtextTelf
            // 
            this.ewtextTelf._CanChangeStyle = false;
            this.ewtextTelf._NoMostrarTecladoTactil = false;
            this.ewtextTelf._PasswordChar = '\0';
            this.ewtextTelf._SoloNumeros = false;
            this.ewtextTelf._Tactil_Teclat_Numeric = false;
            this.ewtextTelf.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextTelf.Location = new System.Drawing.Point(85, 61);
            this.ewtextTelf.Name = "ewtextTelf";
            this.ewtextTelf.Size = new System.Drawing.Size(144, 22);
            this.ewtextTelf.TabIndex = 3;
            // 
            // ewlabelTel
            // 
            this.ewlabelTel.AutoSize = true;
            this.ewlabelTel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTel.Location = new System.Drawing.Point(15, 63);
            this.ewlabelTel.Name = "ewlabelTel";
            this.ewlabelTel.Size = new System.Drawing.Size(62, 17);
            this.ewlabelTel.TabIndex = 2;
            this.ewlabelTel.Text = "Teléfono:";
            // 
            // ewtextNIF
            // 
            this.ewtextNIF._CanChangeStyle = false;
            this.ewtextNIF._NoMostrarTecladoTactil = false;
            this.ewtextNIF._PasswordChar = '\0';
            this.ewtextNIF._SoloNumeros = false;
            this.ewtextNIF._Tactil_Teclat_Numeric = false;
            this.ewtextNIF.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextNIF.Location = new System.Drawing.Point(85, 33);
            this.ewtextNIF.Name = "ewtextNIF";
            this.ewtextNIF.Size = new System.Drawing.Size(144, 22);
            this.ewtextNIF.TabIndex = 1;
            // 
            // ewlabelNif
            // 
            this.ewlabelNif.AutoSize = true;
            this.ewlabelNif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNif.Location = new System.Drawing.Point(15, 35);
            this.ewlabelNif.Name = "ewlabelNif";
            this.ewlabelNif.Size = new System.Drawing.Size(30, 17);
            this.ewlabelNif.TabIndex = 0;
            this.ewlabelNif.Text = "NIF:";
            // 
            // ewPanelTituloSelec
            // 
            this.ewPanelTituloSelec._Panel.AllowDrop = true;
            this.ewPanelTituloSelec._Panel.Controls.Add(this.ewtextTarjeta);
            this.ewPanelTituloSelec._Panel.Controls.Add(this.ewlabelTarjeta);
            this.ewPanelTituloSelec._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloSelec._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloSelec._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSelec._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloSelec._Panel.Name = "_Panel";
            this.ewPanelTituloSelec._Panel.Size = new System.Drawing.Size(508, 78);
            this.ewPanelTituloSelec._Panel.TabIndex = 1;
            this.ewPanelTituloSelec._Titulo = "Tarjeta seleccionada";
            this.ewPanelTituloSelec.AllowDrop = true;
            this.ewPanelTituloSelec.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSelec.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSelec.Location = new System.Drawing.Point(9, 175);
            this.ewPanelTituloSelec.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloSelec.Name = "ewPanelTituloSelec";
            this.ewPanelTituloSelec.Size = new System.Drawing.Size(508, 78);
            this.ewPanelTituloSelec.TabIndex = 4;
            // 
            // ewtextTarjeta
            // 
            this.ewtextTarjeta._CanChangeStyle = false;
            this.ewtextTarjeta._NoMostrarTecladoTactil = false;
            this.ewtextTarjeta._PasswordChar = '\0';
            this.ewtextTarjeta._SoloNumeros = false;
            this.ewtextTarjeta._Tactil_Teclat_Numeric = false;
            this.ewtextTarjeta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextTarjeta.Location = new System.Drawing.Point(85, 35);
            this.ewtextTarjeta.Name = "ewtextTarjeta";
            this.ewtextTarjeta.ReadOnly = true;
            this.ewtextTarjeta.Size = new System.Drawing.Size(144, 22);
            this.ewtextTarjeta.TabIndex = 7;
            // 
            // ewlabelTarjeta
            // 
            this.ewlabelTarjeta.AutoSize = true;
            this.ewlabelTarjeta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTarjeta.Location = new System.Drawing.Point(15, 37);
            this.ewlabelTarjeta.Name = "ewlabelTarjeta";
            this.ewlabelTarjeta.Size = new System.Drawing.Size(51, 17);
            this.ewlabelTarjeta.TabIndex = 6;
            this.ewlabelTarjeta.Text = "Código";
            // 
            // ewbuttonBuscar
            // 
            this.ewbuttonBuscar._Tooltip = "";
            this.ewbuttonBuscar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbuttonBuscar.Location = new System.Drawing.Point(158, 264);
            this.ewbuttonBuscar.Name = "ewbuttonBuscar";
            this.ewbuttonBuscar.Size = new System.Drawing.Size(109, 44);
            this.ewbuttonBuscar.TabIndex = 5;
            this.ewbuttonBuscar.Text = "Buscar";
            this.ewbuttonBuscar.UseVisualStyleBackColor = true;
            this.ewbuttonBuscar.Click += new System.EventHandler(this.ewbuttonBuscar_Click);
            // 
            // frmBuscarTarjetas
            // 
            this._MostrarAccesoFavoritos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 320);
            this.Controls.Add(this.ewbuttonBuscar);
            this.Controls.Add(this.ewPanelTituloSelec);
            this.Controls.Add(this.ewPanelParametros);
            this.Name = "frmBuscarTarjetas";
            this.Text = "Buscar tarjetas";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelParametros, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloSelec, 0);
            this.Controls.SetChildIndex(this.ewbuttonBuscar, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelParametros._Panel.ResumeLayout(false);
            this.ewPanelParametros._Panel.PerformLayout();
            this.ewPanelParametros.ResumeLayout(false);
            this.ewPanelTituloSelec._Panel.ResumeLayout(false);
            this.ewPanelTituloSelec._Panel.PerformLayout();
            this.ewPanelTituloSelec.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
