using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.@global;
using brinoria.objetos;
using brinoria.docscompra;
using brinoria.contabilidad;

namespace brinoria.contabilidad
{
    public class frmAsientosRetencionRepercutida : frmAsientosRetencion
    {
        // Fields
        private System.ComponentModel.IContainer components;
        private ewpanel ewpanel3;
        private ewlabel ewlblClave;
        private ewpanel ewpanelSubClave;
        private ewlabel ewlblSubClave;
        private ewpanel ewpanelRefCatastral;
        private txtReferenciaCatastral txtReferenciaCatastral;
        private ewlabel ewlblRefCatastral;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo190;
        private ewpanel ewpanel190;
        private txtNumfactCompraAsiento txtFactura;
        private txtClaveAsiento txtClave;
        private txtSubclaveAsiento txtSubclave;
        private string _cClave = string.Empty;
        private string _cSubClave = string.Empty;

        // Methods
        public frmAsientosRetencionRepercutida()
        {
            this.InitializeComponent();
        }

        private void LoadClaves190()
        {
            string value = "";
            string subClave = "";

            ((AsientosDatosRetencion)this._oAsientoLineaBind._DatosRetencion)._ObtenerClaves190(out value, out subClave);

            if (!string.IsNullOrWhiteSpace(value) && !string.IsNullOrWhiteSpace(subClave))
            {
                _oAsientoLineaBind._DatosRetencion._Clave = value;
                _oAsientoLineaBind._DatosRetencion._Subclave = subClave;
            }
        }

        private bool AceptarBindingsClaves()
        {
            if (string.IsNullOrWhiteSpace(_oAsientoLineaBind._DatosRetencion._Clave + _oAsientoLineaBind._DatosRetencion._Subclave))
            {
                return true;
            }

            string cClave = "";
            string subClave = "";

            ((AsientosDatosRetencion)this._oAsientoLineaBind._DatosRetencion)._ObtenerClaves190(out cClave, out subClave);

            if (cClave == _oAsientoLineaBind._DatosRetencion._Clave.Trim() &&
                subClave == _oAsientoLineaBind._DatosRetencion._Subclave.Trim())
            {
                _oAsientoLineaBind._DatosRetencion._Clave = string.Empty;
                _oAsientoLineaBind._DatosRetencion._Subclave = string.Empty;

                return true;
            }

            if (string.IsNullOrWhiteSpace(cClave + subClave) || _MessageBox("Los campos 'CLAVE' y 'SUBCLAVE' declarados en relación al modelo 190 no corresponden con los calculados por el programa según grupo contribuyente, importe base y retención." + Environment.NewLine + Environment.NewLine +
                                                             "Valores actuales: 'CLAVE': " + _oAsientoLineaBind._DatosRetencion._Clave.Trim() + " 'SUBCLAVE': " + _oAsientoLineaBind._DatosRetencion._Subclave.Trim() + Environment.NewLine +
                                                             "Nuevos valores calculados: 'CLAVE': " + cClave + " 'SUBCLAVE': " + subClave + Environment.NewLine + Environment.NewLine +
                                                             "¿Desea sustituir los valores actuales por los nuevos valores calculados?", MessageBoxButtons.YesNo,
                                                             MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.Yes)
            {
                _oAsientoLineaBind._DatosRetencion._Clave = string.Empty;
                _oAsientoLineaBind._DatosRetencion._Subclave = string.Empty;
            }

            return true;
        }

        private void ReferenciaCastrastalProveedor()
        {
            if (!string.IsNullOrWhiteSpace(_oAsientoLineaBind._DatosRetencion._Referencia) &&
                _oAsientoLinea._DatosRetencion._Referencia.Trim() != _oAsientoLineaBind._DatosRetencion._Referencia.Trim() &&
                CONTABILIDAD._EsProveedor(_oAsientoLineaBind._DatosRetencion._Cuenta))
            {

                using (Proveedor oProveedor = new Proveedor(_oAsientoLineaBind._DatosRetencion._Cuenta))
                {
                    if (string.IsNullOrWhiteSpace(oProveedor._ReferCatastral) && oProveedor._RetencionFiscal)
                    {
                        if (_MessageBox("¿Desea asignar la referencia catastral introducida como referencia catastral por defecto del proveedor?", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                        {
                            oProveedor._ReferCatastral = _oAsientoLineaBind._DatosRetencion._Referencia;

                            oProveedor._Save();
                        }
                    }
                }
            }
        }

        private bool ValidarFactura()
        {
            int iLenFactura = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
            string cFactura = _oAsientoLineaBind._Factura.Trim().PadLeft(iLenFactura);

            if (_oAsientoLinea._EsRetencion)
            {
                if (_oAsientoLinea._Factura != cFactura && ((Asientos)_oAsiento)._EsUltimoRegistroIva(_oAsientoLinea._Linea, _oAsientoLinea._Factura) &&
                    !((Asientos)_oAsiento)._ConsultarPrevisionesAlbaranes(_oAsientoLinea._Factura, _oAsientoLinea._DatosRetencion._Cuenta, false, false))
                {
                    _MessageBox(_oAsiento._Mensaje_Error, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                    _oAsiento._Mensaje_Error = string.Empty;
                    txtFactura.Focus();
                    return false;
                }
            }

            if (((Asientos)_oAsientoBind)._ExisteFacturaAsiento(eTipoCuenta.IVASoportado, cFactura, _oAsientoLineaBind._DatosRetencion._Cuenta))
            {
                _MessageBox(_oAsientoBind._Mensaje_Error, MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                _oAsientoBind._Mensaje_Error = string.Empty;
                txtFactura.Focus();
                return false;
            }

            return true;
        }

        protected override void _VisibleChanged()
        {
            if (!IsDisposed && !Disposing && !Visible)
            {
                return;
            }
            base._VisibleChanged();

            if (null != _oAsientoBind && eTipoAsiento.AsientoDefecto != ((Asientos)_oAsientoBind)._eTipoAsiento)
            {
                _eTipoAsiento = ((Asientos)_oAsientoBind)._eTipoAsiento;
            }
            else
            {
                _eTipoAsiento = eTipoAsiento.AsientoFacturaCompra;
            }
            this._cRetencion = "soportada";
            this.txtFactura._ValidarFacturaExistente = false;
        }

        protected override void _SuscripcionEventosRetencion()
        {
            base._SuscripcionEventosRetencion();

            if (_lFactucom)
            {
                txtFactura.txtFacturaCompra.Leave += new EventHandler(txtFacturaCompra_Leave);
            }
            txtFactura.txtFacturaCompra.TextChanged += new EventHandler(this.TxtFacturaCompra_TextChanged);
            txtFactura._SumaNumeroBefore += new txtNumfactCompraAsiento._SumaNumeroBeforeHandler(this.TxtFactura__SumaNumeroBefore);
            this.txtReferenciaCatastral._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(TxtReferCatastral__Codigo_Cambiado_Before_Extended);
        }

        private void TxtReferCatastral__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (!string.IsNullOrWhiteSpace(tcValorCandidato))
            {
                RefCatastral loRef = new RefCatastral(tcValorCandidato);

                if (3 != loRef._Situacion && string.IsNullOrWhiteSpace(loRef._Referencia))
                {
                    FUNCTIONS._MessageBox("No es posible seleccionar una referencia catastral sin referencia.", "Referencia catastral",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    tlOk = false;
                }
                loRef = null;
            }
        }

        private void TxtFactura__SumaNumeroBefore(object sender, KeyPressEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_cFactura) && txtFactura._Factura != _cFactura)
            {
                CONTABILIDAD._Resta_Numero_Factura_Compra(_oAsientoLineaBind._Empresa, _cFactura);
                _cFactura = string.Empty;
            }
        }

        private void TxtFacturaCompra_TextChanged(object sender, EventArgs e)
        {
            if (_oAsientoLinea._Factura != txtFactura._Factura && !_ModificarNumeroFactura())
            {
                txtFactura._Factura = _oAsientoLinea._Factura;
                return;
            }
        }

        private void txtFacturaCompra_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_cFactura) && txtFactura._Factura != _cFactura)
            {
                CONTABILIDAD._Resta_Numero_Factura_Compra(_oAsientoLineaBind._Empresa, _cFactura);
                _cFactura = string.Empty;
            }
            if (txtFactura._ContadorAutomatico && !string.IsNullOrWhiteSpace(txtFactura._Factura))
            {
                _cFactura = txtFactura._Factura;
            }

            if (string.IsNullOrWhiteSpace(txtFactura._Factura) && txtFactura._ContadorAutomatico)
            {
                txtFactura._ContadorAutomatico = false;
            }
        }

        protected override void _Binding()
        {
            base._Binding();

            if (txtFactura.DataBindings.Count > 0)
            {
                txtFactura.DataBindings.RemoveAt(0);
            }
            txtFactura.DataBindings.Add("_Factura", _oAsientoLineaBind, "_Factura", true);

            //Referencia catastral
            if (txtReferenciaCatastral.DataBindings.Count > 0)
            {
                txtReferenciaCatastral.DataBindings.RemoveAt(0);
            }
            txtReferenciaCatastral.DataBindings.Add("_Codigo", _oAsientoLineaBind._DatosRetencion, "_Referencia", true);

            //Clave
            if (txtClave.DataBindings.Count > 0)
            {
                txtClave.DataBindings.RemoveAt(0);
            }
            txtClave.DataBindings.Add("_Codigo", _oAsientoLineaBind._DatosRetencion, "_Clave", true);

            //Subclave
            if (txtSubclave.DataBindings.Count > 0)
            {
                txtSubclave.DataBindings.RemoveAt(0);
            }
            txtSubclave.DataBindings.Add("_Codigo", _oAsientoLineaBind._DatosRetencion, "_Subclave", true);

            if (string.IsNullOrWhiteSpace(this._oAsientoLineaBind._DatosRetencion._Subclave) && string.IsNullOrWhiteSpace(this._oAsientoLineaBind._DatosRetencion._Clave))
            {
                LoadClaves190();
            }
        }

        protected override bool _Validar()
        {
            if (!base._Validar())
            {
                return false;
            }

            if (((AsientosLinea)_oAsientoLineaBind)._EsSueldosSalarios)
            {
                if (!CONTABILIDAD._EsTrabajador(_oAsientoLineaBind._DatosRetencion._Cuenta))
                {
                    _MessageBox("Es necesario informar una cuenta de remuneraciones pendientes de pago.", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                    return false;
                }
                else if (String.IsNullOrWhiteSpace(_oAsientoLineaBind._Factura) && !String.IsNullOrWhiteSpace(_oAsientoLineaBind._DatosRetencion._Cuenta))
                {
                    _oAsientoLineaBind._Factura = ((AsientosLinea)_oAsientoLineaBind)._LineaAsientos._NumeroFacturaNomina(_oAsientoLinea._Empresa, _oAsientoLineaBind._DatosRetencion._Cuenta);
                }
            }

            if (string.IsNullOrWhiteSpace(_oAsientoLineaBind._Factura))
            {
                _MessageBox("Es necesario indicar la factura.", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                txtFactura.Focus();
                return false;
            }

            if (!ValidarFactura())
            {
                return false;
            }

            if (!AceptarBindingsClaves())
            {
                return false;
            }

            ReferenciaCastrastalProveedor();

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosRetencionRepercutida));
            this.ewPanelTitulo190 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel190 = new brinoria.objetos.ewpanel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.txtClave = new brinoria.contabilidad.txtClaveAsiento();
            this.ewlblClave = new brinoria.objetos.ewlabel();
            this.ewpanelSubClave = new brinoria.objetos.ewpanel();
            this.txtSubclave = new brinoria.contabilidad.txtSubclaveAsiento();
            this.ewlblSubClave = new brinoria.objetos.ewlabel();
            this.ewpanelRefCatastral = new brinoria.objetos.ewpanel();
            this.txtReferenciaCatastral = new brinoria.txtbox.UserControls.txtReferenciaCatastral();
            this.ewlblRefCatastral = new brinoria.objetos.ewlabel();
            this.txtFactura = new brinoria.contabilidad.txtNumfactCompraAsiento();
            this.ewPanelTituloDatosFactura.SuspendLayout();
            this.ewpanelDatosFactura.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewpanelFacturaRetencion.SuspendLayout();
            this.ewPanelTituloDatosRetencion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo190.SuspendLayout();
            this.ewpanel190.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanelSubClave.SuspendLayout();
            this.ewpanelRefCatastral.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloDatosFactura
            // 
            // 
            // ewPanelTituloDatosFactura.Panel
            // 
            this.ewPanelTituloDatosFactura._Panel.Size = new System.Drawing.Size(643, 29);
            // 
            // ewpanelFacturaRetencion
            // 
            this.ewpanelFacturaRetencion.Controls.Add(this.txtFactura);
            // 
            // ewPanelTituloDatosRetencion
            // 
            // 
            // ewPanelTituloDatosRetencion.Panel
            // 
            this.ewPanelTituloDatosRetencion._Panel.Size = new System.Drawing.Size(645, 29);
            // 
            // ewchkRelacion
            // 
            this.ewchkRelacion.Location = new System.Drawing.Point(9, 462);
            // 
            // btBorrar
            // 
            this.btBorrar.Location = new System.Drawing.Point(8, 490);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(532, 490);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(311, 495);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(411, 490);
            this.btDocAceptar1.TabIndex = 4;
            // 
            // ewPanelTitulo190
            // 
            // 
            // ewPanelTitulo190.Panel
            // 
            this.ewPanelTitulo190._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo190._Panel.Name = "_Panel";
            this.ewPanelTitulo190._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTitulo190._Panel.TabIndex = 1;
            this.ewPanelTitulo190._Titulo = "Datos del modelo 190";
            this.ewPanelTitulo190.AllowDrop = true;
            this.ewPanelTitulo190.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.ewPanelTitulo190.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo190.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo190.Location = new System.Drawing.Point(9, 322);
            this.ewPanelTitulo190.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo190.Name = "ewPanelTitulo190";
            this.ewPanelTitulo190.Size = new System.Drawing.Size(642, 29);
            this.ewPanelTitulo190.TabIndex = 12;
            // 
            // ewpanel190
            // 
            this.ewpanel190.Controls.Add(this.ewpanel3);
            this.ewpanel190.Controls.Add(this.ewpanelSubClave);
            this.ewpanel190.Controls.Add(this.ewpanelRefCatastral);
            this.ewpanel190.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanel190.Location = new System.Drawing.Point(9, 351);
            this.ewpanel190.Name = "ewpanel190";
            this.ewpanel190.Size = new System.Drawing.Size(645, 101);
            this.ewpanel190.TabIndex = 2;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.txtClave);
            this.ewpanel3.Controls.Add(this.ewlblClave);
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanel3.Location = new System.Drawing.Point(3, 35);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(638, 30);
            this.ewpanel3.TabIndex = 1;
            // 
            // txtClave
            // 
            this.txtClave.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtClave.Location = new System.Drawing.Point(111, 3);
            this.txtClave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtClave.Name = "txtClave";
            this.txtClave.Size = new System.Drawing.Size(26, 25);
            this.txtClave.TabIndex = 1;
            // 
            // ewlblClave
            // 
            this.ewlblClave.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblClave.Location = new System.Drawing.Point(10, 7);
            this.ewlblClave.Name = "ewlblClave";
            this.ewlblClave.Size = new System.Drawing.Size(42, 17);
            this.ewlblClave.TabIndex = 0;
            this.ewlblClave.Text = "Clave:";
            // 
            // ewpanelSubClave
            // 
            this.ewpanelSubClave.Controls.Add(this.txtSubclave);
            this.ewpanelSubClave.Controls.Add(this.ewlblSubClave);
            this.ewpanelSubClave.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanelSubClave.Location = new System.Drawing.Point(3, 68);
            this.ewpanelSubClave.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelSubClave.Name = "ewpanelSubClave";
            this.ewpanelSubClave.Size = new System.Drawing.Size(638, 30);
            this.ewpanelSubClave.TabIndex = 2;
            // 
            // txtSubclave
            // 
            this.txtSubclave.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSubclave.Location = new System.Drawing.Point(111, 2);
            this.txtSubclave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSubclave.Name = "txtSubclave";
            this.txtSubclave.Size = new System.Drawing.Size(52, 26);
            this.txtSubclave.TabIndex = 1;
            // 
            // ewlblSubClave
            // 
            this.ewlblSubClave.AutoSize = true;
            this.ewlblSubClave.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblSubClave.Location = new System.Drawing.Point(10, 6);
            this.ewlblSubClave.Name = "ewlblSubClave";
            this.ewlblSubClave.Size = new System.Drawing.Size(62, 17);
            this.ewlblSubClave.TabIndex = 0;
            this.ewlblSubClave.Text = "Subclave:";
            // 
            // ewpanelRefCatastral
            // 
            this.ewpanelRefCatastral.Controls.Add(this.txtReferenciaCatastral);
            this.ewpanelRefCatastral.Controls.Add(this.ewlblRefCatastral);
            this.ewpanelRefCatastral.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelRefCatastral.Location = new System.Drawing.Point(3, 4);
            this.ewpanelRefCatastral.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRefCatastral.Name = "ewpanelRefCatastral";
            this.ewpanelRefCatastral.Size = new System.Drawing.Size(638, 30);
            this.ewpanelRefCatastral.TabIndex = 0;
            // 
            // txtReferenciaCatastral
            // 
            this.txtReferenciaCatastral._Alto_Despleg_Combo = 106;
            this.txtReferenciaCatastral._Ancho_Despleg_Combo = 197;
            this.txtReferenciaCatastral._Autoload_Mante_FirstValue = false;
            this.txtReferenciaCatastral._CaracterAncho = 'X';
            this.txtReferenciaCatastral._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtReferenciaCatastral._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferenciaCatastral._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtReferenciaCatastral._ListaTodosCodigos")));
            this.txtReferenciaCatastral._Mostrar_Mensaje = true;
            this.txtReferenciaCatastral._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtReferenciaCatastral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferenciaCatastral.Location = new System.Drawing.Point(111, 3);
            this.txtReferenciaCatastral.Margin = new System.Windows.Forms.Padding(2);
            this.txtReferenciaCatastral.Name = "txtReferenciaCatastral";
            this.txtReferenciaCatastral.Size = new System.Drawing.Size(520, 25);
            this.txtReferenciaCatastral.TabIndex = 6;
            // 
            // ewlblRefCatastral
            // 
            this.ewlblRefCatastral.AutoSize = true;
            this.ewlblRefCatastral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRefCatastral.Location = new System.Drawing.Point(10, 7);
            this.ewlblRefCatastral.Name = "ewlblRefCatastral";
            this.ewlblRefCatastral.Size = new System.Drawing.Size(86, 17);
            this.ewlblRefCatastral.TabIndex = 5;
            this.ewlblRefCatastral.Text = "Ref. catastral:";
            // 
            // txtFactura
            // 
            this.txtFactura._Documento = null;
            this.txtFactura._Factura = "";
            this.txtFactura._ReadOnly = false;
            this.txtFactura._txtNumero = null;
            this.txtFactura.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura.Location = new System.Drawing.Point(-1, -3);
            this.txtFactura.MinimumSize = new System.Drawing.Size(0, 28);
            this.txtFactura.Name = "txtFactura";
            this.txtFactura.Size = new System.Drawing.Size(140, 29);
            this.txtFactura.TabIndex = 0;
            // 
            // frmAsientosRetencionRepercutida
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(661, 541);
            this.Controls.Add(this.ewPanelTitulo190);
            this.Controls.Add(this.ewpanel190);
            this.Name = "frmAsientosRetencionRepercutida";
            this.Text = "Cuadro de retención repercutida";
            this.Controls.SetChildIndex(this.btBorrar, 0);
            this.Controls.SetChildIndex(this.ewchkRelacion, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosRetencion, 0);
            this.Controls.SetChildIndex(this.ewpanelDatosFactura, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosFactura, 0);
            this.Controls.SetChildIndex(this.ewpanelDatosRetencion, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewpanel190, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo190, 0);
            this.ewPanelTituloDatosFactura.ResumeLayout(false);
            this.ewpanelDatosFactura.ResumeLayout(false);
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewpanelFacturaRetencion.ResumeLayout(false);
            this.ewPanelTituloDatosRetencion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo190.ResumeLayout(false);
            this.ewpanel190.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanelSubClave.ResumeLayout(false);
            this.ewpanelSubClave.PerformLayout();
            this.ewpanelRefCatastral.ResumeLayout(false);
            this.ewpanelRefCatastral.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
