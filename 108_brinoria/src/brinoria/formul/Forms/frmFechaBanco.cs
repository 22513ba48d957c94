/*
 * Dialog that asks for a date and a cash/bank account code, and returns them in _Fecha and _Banco.
 * A caller may set _Banco before showing it, because OnLoad copies that value into the account
 * selector. The accept handler will not close the dialog while no account is chosen, and the
 * cancel handler resets both values.
 */
using System;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public class frmFechaBanco : FormDialog
    {
        private System.ComponentModel.IContainer components;
        [System.ComponentModel.DefaultValue(null)]
        public DateTime? _Fecha { get; set; }
        public string _Banco { get; set; }
        protected brinoria.txtbox.UserControls.txtBanco txtBanco;
        protected brinoria.objetos.ewdate txtFecha;
        protected brinoria.objetos.ewlabel ewlabel10;
        protected brinoria.objetos.ewlabel ewlabel1;
        protected brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPetiDatos;

        private string _cBanco = "";
        private string _cEfec_dto = "";

        /// <summary>
        /// The global settings are read and the selector is refreshed only at run time, never
        /// inside the designer.
        /// </summary>
        public frmFechaBanco()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                _cBanco = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_banco"));
                _cEfec_dto = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_efec_dto"));

                txtBanco._Refresh();
            }
        }

        /// <summary>
        /// _Fecha is set before the account check, so a rejected accept still leaves the parsed
        /// date in it. Setting DialogResult to None keeps the dialog open after the warning.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _Fecha = Convert.ToDateTime(txtFecha.Text);

            if (string.IsNullOrWhiteSpace(txtBanco._Codigo))
            {
                _MessageBox("Debe declarar obligatoriamente una cuenta de caja/banco.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            _Banco = txtBanco._Codigo;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            _Fecha = null;
            _Banco = "";
        }
        /// <summary>
        /// Runs after the base load, so the code the caller put in _Banco is placed in the account
        /// selector when the dialog appears.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            txtBanco._Codigo = _Banco;
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFechaBanco));
            this.txtBanco = new brinoria.txtbox.UserControls.txtBanco();
            this.txtFecha = new brinoria.objetos.ewdate();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloPetiDatos = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloPetiDatos.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDocCancelar1.Location = new System.Drawing.Point(346, 106);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(182, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            //                        
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDocAceptar1.Location = new System.Drawing.Point(221, 106);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtBanco
            //            
            this.txtBanco._Alto_Despleg_Combo = 106;
            this.txtBanco._Ancho_Despleg_Combo = 197;
            this.txtBanco._Autoload_Mante_FirstValue = false;
            this.txtBanco._Browser_Campo_Predet = "NOMBRE";
            this.txtBanco._Browser_Campos = "CODIGO,NOMBRE";
            this.txtBanco._Browser_Clave = "CODIGO";
            this.txtBanco._Browser_Database = "GESTION";
            this.txtBanco._Browser_Tabla = "CUENTAS";
            this.txtBanco._Browser_Titulo = "Listado de cuentas de bancos";
            this.txtBanco._Browser_Titulos_Campos = "Código,Nombre";
            this.txtBanco._CaracterAncho = ' ';
            this.txtBanco._Clave = "CODIGO";
            this.txtBanco._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBanco._Database = "GESTION";
            this.txtBanco._Expandir = true;
            this.txtBanco._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBanco._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBanco._ListaTodosCodigos")));
            this.txtBanco._Mante = "CUENTAS";
            this.txtBanco._Mensaje_No_Existe = "El código de cuenta de banco no existe";
            this.txtBanco._Mostrar_Mensaje = true;
            this.txtBanco._Nombre = "NOMBRE";
            this.txtBanco._Relleno = '0';
            this.txtBanco._Tabla = "CUENTAS";
            this.txtBanco._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBanco._Valor_Vacio = true;
            this.txtBanco.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBanco.Location = new System.Drawing.Point(84, 72);
            this.txtBanco.Margin = new System.Windows.Forms.Padding(2);
            this.txtBanco.Name = "txtBanco";
            this.txtBanco.Size = new System.Drawing.Size(330, 26);
            this.txtBanco.TabIndex = 7;
            // 
            // txtFecha
            //
            this.txtFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFecha._Intervalo_Ejercicio = false;
            this.txtFecha.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFecha.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtFecha.Location = new System.Drawing.Point(84, 41);
            this.txtFecha.Name = "txtFecha";
            this.txtFecha.Size = new System.Drawing.Size(122, 25);
            this.txtFecha.TabIndex = 5;
            // 
            // ewlabel10
            // 
            this.ewlabel10.AutoSize = true;
            this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel10.Location = new System.Drawing.Point(32, 75);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new System.Drawing.Size(46, 17);
            this.ewlabel10.TabIndex = 6;
            this.ewlabel10.Text = "Banco:";
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.ForeColor = System.Drawing.Color.Black;
            this.ewlabel1.Location = new System.Drawing.Point(32, 43);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(44, 17);
            this.ewlabel1.TabIndex = 4;
            this.ewlabel1.Text = "Fecha:";
            // 
            // ewPanelTituloPetiDatos
            // 
            this.ewPanelTituloPetiDatos._Panel.AllowDrop = true;
            this.ewPanelTituloPetiDatos._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPetiDatos._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloPetiDatos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPetiDatos._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloPetiDatos._Panel.Name = "_Panel";
            this.ewPanelTituloPetiDatos._Panel.Size = new System.Drawing.Size(474, 30);
            this.ewPanelTituloPetiDatos._Panel.TabIndex = 1;
            this.ewPanelTituloPetiDatos._Titulo = "Introducción fecha y cuenta tesorería";
            this.ewPanelTituloPetiDatos.AllowDrop = true;
            this.ewPanelTituloPetiDatos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPetiDatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPetiDatos.Location = new System.Drawing.Point(2, 1);
            this.ewPanelTituloPetiDatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloPetiDatos.Name = "ewPanelTituloPetiDatos";
            this.ewPanelTituloPetiDatos.Size = new System.Drawing.Size(474, 30);
            this.ewPanelTituloPetiDatos.TabIndex = 8;
            // 
            // frmFechaBanco
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 158);
            this.Controls.Add(this.ewPanelTituloPetiDatos);
            this.Controls.Add(this.txtBanco);
            this.Controls.Add(this.txtFecha);
            this.Controls.Add(this.ewlabel10);
            this.Controls.Add(this.ewlabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmFechaBanco";
            this.Text = "Petición de datos";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.ewlabel10, 0);
            this.Controls.SetChildIndex(this.txtFecha, 0);
            this.Controls.SetChildIndex(this.txtBanco, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloPetiDatos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloPetiDatos.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion        
    }
}
