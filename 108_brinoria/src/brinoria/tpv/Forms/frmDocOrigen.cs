/*
 * A modal dialog asks for the year, series and number of an existing invoice and links it to the
 * document held in _Documento. On load, the properties fill the year and invoice controls, falling
 * back to the document's letter and the global current year. On accept, the values are copied back
 * and _ValidarDatos runs; if it fails, the properties are cleared and the dialog stays open.
 * Validation checks the required fields, checks that the invoice exists, and asks for confirmation
 * when its customer differs from the current document's. Set _Documento before showing the dialog,
 * because the series getter and validation read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.docsven;

namespace brinoria.tpv.Forms
{
    public class frmDocOrigen : FormDialog
    {
        #region Propiedades

        /// <summary>
        /// With no series set, the getter takes the document's letter, or its default letter when
        /// that is blank, and stores it. Every read and write normalises the value, so "A" reads
        /// back as "A " when both flags are on.
        /// </summary>
        public string _Serie
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_cSerie))
                {
                    if (!string.IsNullOrWhiteSpace(_Documento._Letra))
                    {
                        _cSerie = _Documento._Letra;
                    }
                    else
                    {
                        _cSerie = _Documento._Letra_Defecto;
                    }
                }
                // Si el fichero de configuración 'COF.INI', tiene las variables (Factser=S;Serfact=S)
                // rellenar la serie hasta 2 digitos.
                if (ll_FactSer && ll_SerFact)
                {
                    _cSerie = _cSerie.Trim().PadRight(2);
                }
                else
                {
                    _cSerie = _cSerie.Trim();

                }

                return _cSerie;
            }

            set
            {
                // Si el fichero de configuración 'COF.INI', tiene las variables (Factser=S;Serfact=S)
                // rellenar la serie hasta 2 digitos.
                if (ll_FactSer && ll_SerFact)
                {
                    _cSerie = value.Trim().PadRight(2);
                }
                else
                {
                    _cSerie = value.Trim();

                }
            }
        }

        public string _Numero
        {
            get
            {

                // Null is kept as null, so an unset number stays distinguishable. Otherwise the
                // number is padded with spaces on the left: "123" becomes five spaces plus "123"
                // when both flags are on.
                _cNumero = _cNumero == null ? _cNumero : _cNumero.Trim();

                if (_cNumero != null)
                {
                    // Si el fichero de configuración 'COF.INI', tiene las variables (Factser=S;Serfact=S)
                    // rellenar el numero hasta 8 digitos.
                    if (ll_FactSer && ll_SerFact)
                    {
                        _cNumero = _cNumero.PadLeft(8);
                    }
                    // Si el fichero de configuración 'COF.INI', tiene Factser=N, el numero se rellena a 10 digitos
                    else
                    {
                        _cNumero = _cNumero.PadLeft(10);
                    }
                }

                return _cNumero;
            }
            set
            {
                // Si el fichero de configuración 'COF.INI', tiene las variables (Factser=S;Serfact=S)
                // rellenar el numero hasta 8 digitos.
                if (ll_FactSer && ll_SerFact)
                {
                    _cNumero = value.Trim().PadLeft(8);
                }
                // Si el fichero de configuración 'COF.INI', tiene Factser=N, el numero se rellena a 10 digitos
                else
                {
                    _cNumero = value.Trim().PadLeft(10);
                }
            }
        }

        /// <summary>
        /// Blank or "0" is replaced by the global current year, and that year is stored. Setting
        /// the property to empty therefore makes the next read return the current year again.
        /// </summary>
        public string _Ejercicio
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_cEjercicio) || _cEjercicio == "0")
                {
                    _cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
                }
                return _cEjercicio;
            }
            set
            {
                _cEjercicio = value;
            }
        }

        #endregion

        private string _cSerie;
        private string _cNumero;
        private string _cEjercicio;

        /// <summary>
        /// The members _Letra, _Letra_Defecto, _Empresa and _Cabecera._Cliente are resolved at run
        /// time, so a missing member only fails when it is read.
        /// </summary>
        public dynamic _Documento;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the padded number shown when the dialog opened. If it is not blank, validation
        /// accepts a blank number.
        /// </summary>
        private string _cNumeroInicial = "";
        /// <summary>
        /// Both flags are read once, when the form is created, so later changes to the globals do
        /// not alter this form's padding.
        /// </summary>
        private Boolean ll_FactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
        private Boolean ll_SerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));

        public frmDocOrigen()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _MostrarAccesoFavoritos = false;
                _MostrarCrearAccesoDirecto = false;
            }
        }

        #region Eventos de formulario

        private void frmDocOrigen_Load(object sender, EventArgs e)
        {
            txtEjercicio1._Codigo = _Ejercicio;
            txtFacturaDoc._Letra = _Serie;
            txtFacturaDoc._Numero = _Numero;

            // Read after the controls are filled, so it holds the same padded form that validation
            // compares.
            _cNumeroInicial = _Numero;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // The control values go through the property setters, so the series and number are
            // trimmed and padded before validation sees them.
            _Ejercicio = txtEjercicio1._Codigo;
            _Serie = txtFacturaDoc._Letra;
            _Numero = txtFacturaDoc._Numero;

            // Setting DialogResult to None keeps the modal dialog open. The cleared year reads
            // back as the current year.
            if (!_ValidarDatos())
            {
                _Serie = string.Empty;
                _Ejercicio = string.Empty;
                _Numero = string.Empty;

                DialogResult = DialogResult.None;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        #endregion

        #region Métodos y Funciones públicas

        #endregion

        #region Métodos y Funciones privadas

        private bool _ValidarDatos()
        {
            string txtError = string.Empty;

            if (string.IsNullOrWhiteSpace(_Ejercicio))
            {
                // Each missing field is appended as " Name, ". The trailing ", " is later swapped
                // for ".", so " Ejercicio, " becomes " Ejercicio.".
                txtError += " Ejercicio, ";
            }

            // A blank number is an error only if the dialog also opened without one. A blank
            // number with an initial one passes with no existence check.
            if (string.IsNullOrWhiteSpace(_Numero) && string.IsNullOrWhiteSpace(_cNumeroInicial))
            {
                txtError += " Número del documento, ";
            }

            if (!string.IsNullOrWhiteSpace(txtError))
            {
                txtError = txtError.Substring(0, txtError.Length - 2) + ".";

                _MessageBox("Datos introducidos incompletos." + Environment.NewLine + @"Revise los siguientes campos: " + txtError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

                return false;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(_Numero))
                {
                    obveVanFRA _Temp;
                    bool existe_documento;
                    string factura;
                    bool ClienteOk = false;

                    // The query below matches on this invoice code from the control, not on _Serie
                    // and _Numero.
                    factura = txtFacturaDoc._Factura;

                    _Temp = new obveVanFRA();

                    // The year is passed to _Existe only when it differs from the global current
                    // year.
                    bool ejercicio_actual = EW_GLOBAL._GetVariable("wc_any").ToString() == _Ejercicio;

                    if (!ejercicio_actual)
                    {
                        existe_documento = _Temp._Existe(_Documento._Empresa, _Numero, _Serie, _Ejercicio);
                    }
                    else
                    {
                        existe_documento = _Temp._Existe(_Documento._Empresa, _Numero, _Serie);
                    }

                    if (existe_documento)
                    {
                        // Only current-year invoices are loaded through obveVanFRA. For another
                        // year, or if the load fails, the customer is read from that year's
                        // c_albven table by the invoice code from the control.
                        if (ejercicio_actual && _Temp._Load(_Documento._Empresa, _Numero, _Serie))
                        {
                            // ClienteOk is true when the two customers differ. It is what triggers
                            // the confirmation question below.
                            ClienteOk = _Documento._Cabecera._Cliente != _Temp._Cabecera._Cliente;
                        }
                        else
                        {
                            // The table name comes from the chosen year through DB.SQLDatabase.
                            // The company and invoice code are quoted with DB.SQLString.
                            string TXT_CLIENTE = "SELECT empresa, letra, numero, cliente FROM " + DB.SQLDatabase(_Ejercicio, "c_albven") + " WHERE empresa = " + DB.SQLString(_Documento._Empresa) + @" AND factura = " + DB.SQLString(factura);

                            DataTable TABLE_CLIE = new DataTable();
                            DB.SQLExec(TXT_CLIENTE, ref TABLE_CLIE);
                            // If no row is found, ClienteOk stays false, so the invoice is linked
                            // without asking.
                            ClienteOk = TABLE_CLIE.Rows.Count > 0 && _Documento._Cabecera._Cliente != TABLE_CLIE.Rows[0]["cliente"].ToString();
                            TABLE_CLIE = null;
                        }

                        // The question is asked only on a customer mismatch. Answering No rejects
                        // the invoice; answering Yes falls through to return true.
                        if ((ClienteOk) && (_MessageBox("El cliente del documento actual y el cliente del documento indicado no coinciden." + Environment.NewLine
                               + "¿Desea utilizar el documento?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK) == DialogResult.No))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // The series and number are shown joined in their padded form, so the text
                        // may contain spaces.
                        _MessageBox("No se ha podido asociar el documento a la línea, ya que el documento '" + _Serie + _Numero + "' no existe en el ejercicio " + _Ejercicio + ".", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion                                                

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// The year control is a combo that browses the ejercici table in the comunes database. The
        /// accept button's Click and the form's Load handlers are wired here, and the base-class
        /// buttons are only repositioned.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocOrigen));
            this.ewlblejercicio = new brinoria.objetos.ewlabel();
            this.ldtTemp = new System.Data.DataTable();
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.ewlblfactura = new brinoria.objetos.ewlabel();
            this.txtFacturaDoc = new brinoria.docsven.UserControls.txtFacturaDoc();
            this.txtEjercicio1 = new brinoria.txtbox.UserControls.txtEjercicio();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ldtTemp)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btDocCancelar1.Location = new System.Drawing.Point(266, 109);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(185, 228);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btDocAceptar1.Location = new System.Drawing.Point(141, 109);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewlblejercicio
            // 
            this.ewlblejercicio.AutoSize = true;
            this.ewlblejercicio.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblejercicio.Location = new System.Drawing.Point(16, 23);
            this.ewlblejercicio.Name = "ewlblejercicio";
            this.ewlblejercicio.Size = new System.Drawing.Size(54, 15);
            this.ewlblejercicio.TabIndex = 4;
            this.ewlblejercicio.Text = "Ejercicio";
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.ewlblfactura);
            this.ewRecuadro1.Controls.Add(this.txtFacturaDoc);
            this.ewRecuadro1.Controls.Add(this.txtEjercicio1);
            this.ewRecuadro1.Controls.Add(this.ewlblejercicio);
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(10, 7);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(375, 92);
            this.ewRecuadro1.TabIndex = 11;
            this.ewRecuadro1.TabStop = false;
            // 
            // ewlblfactura
            // 
            this.ewlblfactura.AutoSize = true;
            this.ewlblfactura.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblfactura.Location = new System.Drawing.Point(16, 59);
            this.ewlblfactura.Name = "ewlblfactura";
            this.ewlblfactura.Size = new System.Drawing.Size(48, 15);
            this.ewlblfactura.TabIndex = 12;
            this.ewlblfactura.Text = "Factura";
            // 
            // txtFacturaDoc
            // 
            this.txtFacturaDoc._Documento = null;
            this.txtFacturaDoc._Factura = "";
            this.txtFacturaDoc._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFacturaDoc._Letra = "";
            this.txtFacturaDoc._Numero = "";
            this.txtFacturaDoc._ReadOnly = false;
            this.txtFacturaDoc._Valor_Vacio = false;
            this.txtFacturaDoc.BackColor = System.Drawing.Color.Transparent;
            this.txtFacturaDoc.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFacturaDoc.Location = new System.Drawing.Point(73, 52);
            this.txtFacturaDoc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFacturaDoc.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtFacturaDoc.Name = "txtFacturaDoc";
            this.txtFacturaDoc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFacturaDoc.Size = new System.Drawing.Size(184, 28);
            this.txtFacturaDoc.TabIndex = 11;
            // 
            // txtEjercicio1
            // 
            this.txtEjercicio1._Alto_Despleg_Combo = 106;
            this.txtEjercicio1._Ancho_Despleg_Combo = 68;
            this.txtEjercicio1._Autoload_Mante_FirstValue = false;
            this.txtEjercicio1._Browser_Campo_Predet = "ano";
            this.txtEjercicio1._Browser_Campos = "[any] as ano";
            this.txtEjercicio1._Browser_Clave = "ano";
            this.txtEjercicio1._Browser_Database = "comunes";
            this.txtEjercicio1._Browser_Tabla = "ejercici";
            this.txtEjercicio1._Browser_Titulo = "Listado de ejercicios";
            this.txtEjercicio1._Browser_Titulos_Campos = "Año";
            this.txtEjercicio1._Clave = "ano";
            this.txtEjercicio1._Concepto = "ruta";
            this.txtEjercicio1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtEjercicio1._Database = "comunes";
            this.txtEjercicio1._Expandir = false;
            this.txtEjercicio1._Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEjercicio1._Len = 4;
            this.txtEjercicio1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEjercicio1._ListaTodosCodigos")));
            this.txtEjercicio1._Mensaje_No_Existe = "El código del ejercicio no existe";
            this.txtEjercicio1._Mostrar_Mante = false;
            this.txtEjercicio1._Mostrar_Mensaje = true;
            this.txtEjercicio1._Nombre = "[any]";
            this.txtEjercicio1._Tabla = "ejercici";
            this.txtEjercicio1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtEjercicio1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEjercicio1.Location = new System.Drawing.Point(77, 18);
            this.txtEjercicio1.Margin = new System.Windows.Forms.Padding(2);
            this.txtEjercicio1.Name = "txtEjercicio1";
            this.txtEjercicio1.Size = new System.Drawing.Size(68, 24);
            this.txtEjercicio1.TabIndex = 10;
            // 
            // frmDocOrigen
            // 
            this._MostrarGestionAccesos = false;
            this.ClientSize = new System.Drawing.Size(395, 161);
            this.Controls.Add(this.ewRecuadro1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmDocOrigen";
            this.Text = "Solicitud de factura rectificativa";
            this.Load += new System.EventHandler(this.frmDocOrigen_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ldtTemp)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private brinoria.objetos.ewlabel ewlblejercicio;
        private DataTable ldtTemp;
        private brinoria.txtbox.UserControls.txtEjercicio txtEjercicio1;
        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.docsven.UserControls.txtFacturaDoc txtFacturaDoc;
        private brinoria.objetos.ewlabel ewlblfactura;
    }
}
