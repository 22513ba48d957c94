/*
 * A Windows Forms dialog for editing an invoice's additional data, hosting a
 * DatosFacturaContabilizacion control on the first page of a tab manager that can also take add-on
 * user controls. Assigning _DatosAdicionales and _Documento forwards them to the inner control,
 * and OnLoad then binds it, picks the title from the data origin and may jump to the last inner
 * tab. Accepting validates the inner control, sets its _lActualizarDatosBD flag and saves the
 * add-ons, while cancelling clears that flag. When bindings are accepted, the user may be offered
 * the invoice's catastral reference as the client's default, and the references are then copied
 * back into the form's data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.contabilidad.UserControls;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.contabilidad
{
    public class frmSIIAdicionalesFra : frmAsientosBaseTipo
    {
        #region Atributos

        private IDatosAdicionalesFactura _oDatosAdicionales;
        private object _oDocumento;
        private bool _lNoContabilizada;

        #endregion

        #region Propiedades

        /// <summary>
        /// The setter hands _ReadOnly to the inner control before the data, so the control already
        /// has its read-only state when it receives the data.
        /// </summary>
        public IDatosAdicionalesFactura _DatosAdicionales
        {
            get { return _oDatosAdicionales; }
            set
            {
                _oDatosAdicionales = value;
                datosFacturaContabilizacionFrm._ReadOnly = _ReadOnly;
                datosFacturaContabilizacionFrm._DatosAdicionalesFactura = _oDatosAdicionales;
            }
        }

        public object _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
                datosFacturaContabilizacionFrm._Documento = _oDocumento;
            }
        }

        #endregion

        #region Metodos

        public frmSIIAdicionalesFra()
        {
            InitializeComponent();

            // A eventos en el UserControoller de addons
            ewtcAdi._OnUserControlAdded += new AddOnsUserControlController.DelegateOnUserControlAdded(EwtcAdi__OnUserControlAdded);
        }

        /// <summary>
        /// Each add-on control added to ewtcAdi is loaded first and bound second.
        /// </summary>
        private void EwtcAdi__OnUserControlAdded(AddOnsUserControlController toSender, IAddOnsUserControl toUserControl)
        {
            toUserControl.Load();
            toUserControl.Binding();
        }

        /// <summary>
        /// Only the boolean from _Validar is used; the warning text it fills is discarded.
        /// </summary>
        private bool Valid()
        {
            string lcAviso = string.Empty;
            if (datosFacturaContabilizacionFrm._Validar(ref lcAviso) == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The client prompt runs first, then the inner control's catastral references replace the
        /// form's own, and the base binding step runs last.
        /// </summary>
        protected override void _AceptarBindings()
        {
            ReferenciaCastrastalCliente();

            _oDatosAdicionales._DatosReferenciasCatastrales = datosFacturaContabilizacionFrm._DatosAdicionalesFactura._DatosReferenciasCatastrales;
            
            base._AceptarBindings();
        }

        private void ReferenciaCastrastalCliente()
        {
            // Only references not marked deleted and with non-blank text count, both on the form's
            // data and on the inner data's _oAsiento; a null _oAsiento leaves referenciaAsiento
            // null and nothing happens.
            IEnumerable<IAsientosDatosReferenciaCatastral> referencias = _oDatosAdicionales._DatosReferenciasCatastrales._Referencias.Where(l => l._DeleteRef == false && !string.IsNullOrWhiteSpace(l._Referencia));
            IEnumerable<IAsientosDatosReferenciaCatastral> referenciaAsiento = ((DatosAdicionalesFactura)datosFacturaContabilizacionFrm._DatosAdicionalesFactura)._oAsiento?._DatosReferenciaCatastral.Where(l => l._DeleteRef == false && !string.IsNullOrWhiteSpace(l._Referencia));

            if (referencias != null && referenciaAsiento != null && referencias.Count() == 1)
            {
                // This reads as (one entry reference with a different code) or (no entry
                // references). Example: invoice code X with entry code Y prompts, entry code X
                // does not, and two entry references do not.
                if (referenciaAsiento.Count() == 1 && (referenciaAsiento.First()._Codigo != referencias.First()._Codigo) || referenciaAsiento.Count() == 0)
                {
                    using (Cliente oCliente = new Cliente(_oDatosAdicionales._Cuenta))
                    {
                        // An existing default on the client is never overwritten; the client is
                        // saved only on a Yes answer.
                        if (String.IsNullOrWhiteSpace(oCliente._ReferCatastral))
                        {
                            if (_MessageBox(
                                @"¿Desea asignar la referencia catastral introducida como referencia catastral por defecto del cliente?",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                            {
                                oCliente._ReferCatastral = referencias.First()._Codigo;
                                oCliente._Save();
                            }
                        }
                    }
                }
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            FormBorderStyle = FormBorderStyle.FixedSingle;

            // _FormCreado is set before _Binding so the control binds with the form marked as
            // created.
            datosFacturaContabilizacionFrm._FormCreado = true;
            datosFacturaContabilizacionFrm._Binding();

            if (((DatosAdicionalesFactura)_oDatosAdicionales)._lModoAsientos == true)
            {
                btBorrar.Text = "Borrar datos";
            }

            // Data counts as not posted when it is null or its origin is none of IvaReper,
            // IvaSopor and Iva_Exen.
            _lNoContabilizada = (_oDatosAdicionales == null || (_oDatosAdicionales._OrigenDatos != eOrigenDatosAdicionalesFactura.IvaReper && _oDatosAdicionales._OrigenDatos != eOrigenDatosAdicionalesFactura.IvaSopor && _oDatosAdicionales._OrigenDatos != eOrigenDatosAdicionalesFactura.Iva_Exen));

            if (_lNoContabilizada == true)
            {
                Text = "Datos adicionales de factura no contabilizada";
            }
            else
            {
                Text = "Datos adicionales de facturas/SII";
            }

            // When the entry is flagged with blocking incidences or warnings, the last inner tab
            // is selected; the count check avoids index -1 on an empty tab control.
            if (((DatosAdicionalesFactura)_oDatosAdicionales)._oAsiento != null && ((DatosAdicionalesFactura)_oDatosAdicionales)._oAsiento._lbIncidenciasBloqueantesAdvert == true)
            {
                ewtabcontrol _oTabCtrl = datosFacturaContabilizacionFrm._GetTabCtrDatosAdiAsientos();

                int numTabs = _oTabCtrl.TabPages.Count;

                if (numTabs > 0)
                {
                    _oTabCtrl.SelectedTab = _oTabCtrl.TabPages[numTabs - 1];
                }
            }
        }

        protected override void _Delete()
        {
            // Button2 (No) is the default button, so the data is cleared only on an explicit Yes.
            if (_MessageBox(@"¿Seguro que desea borrar los datos adicionales?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
            {
                datosFacturaContabilizacionFrm._Borrar(true);
            }
        }

        /// <summary>
        /// Validation runs first. Add-ons are saved with StopOnError, and any failed result sets
        /// DialogResult to None so the dialog stays open and base._Aceptar is skipped.
        /// </summary>
        protected override bool _Aceptar()
        {
            if (Valid() == false)
            {
                return false;
            }

            ((DatosAdicionalesFactura)datosFacturaContabilizacionFrm._DatosAdicionalesFactura)._lActualizarDatosBD = true;

            if (ewtcAdi.Save(AddOnsUserControlController.ActionType.StopOnError).Where(i => i.Result == false).ToList().Count() > 0)
            {
                DialogResult = DialogResult.None;
                return false;
            }

            return base._Aceptar();
        }

        /// <summary>
        /// Clears the flag that _Aceptar sets on the inner data before the base cancel runs.
        /// </summary>
        protected override void _Cancelar()
        {
            ((DatosAdicionalesFactura)datosFacturaContabilizacionFrm._DatosAdicionalesFactura)._lActualizarDatosBD = false;
            base._Cancelar();
        }
        #region OnControlEvents

        protected override void _VisibleChanged()
        {
            // Acts only when the form is visible, disposed or disposing; read-only is pushed one
            // way onto the inner control and never cleared here. The add-ons receive the inverse
            // of _ReadOnly.
            if (IsDisposed || Disposing || Visible)
            {
                if (_ReadOnly == true && datosFacturaContabilizacionFrm._ReadOnly == false)
                {
                    datosFacturaContabilizacionFrm._ReadOnly = true;
                }

                ewtcAdi.LockControls(!_ReadOnly);
                base._VisibleChanged();
            }
        }

        #endregion

        #region AddOns

        /// <summary>
        /// Only IAddOnsUserControl instances are accepted; they go to ewtcAdi, which raises the
        /// added event, and anything else throws.
        /// </summary>
        public override void _AddonsAddCustomObject(Control toControl)
        {
            if (toControl is IAddOnsUserControl)
            {
                ewtcAdi.AddUserControl(toControl as IAddOnsUserControl);
            }
            else
            {
                throw new Exception("Se intenta añadir un objeto que no cumple la interfaz IAddOnsUserControl");
            }
        }

        #endregion

        #region Codigo generado por el diseñador de Windows Forms

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Borrar button text set here is replaced in OnLoad when the data is in _lModoAsientos
        /// mode.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSIIAdicionalesFra));
            this.datosFacturaContabilizacionFrm = new brinoria.contabilidad.UserControls.DatosFacturaContabilizacion();
            this.ewtcAdi = new brinoria.objetos.ewTabControlAddOnsManager();
            this.tpContabilizacion = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtcAdi.SuspendLayout();
            this.tpContabilizacion.SuspendLayout();
            this.SuspendLayout();
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar.Location = new System.Drawing.Point(9, 637);
            this.btBorrar.Text = "&Borrar datos contabilización";
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(505, 637);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(505, 635);
            this.btSalir1.Size = new System.Drawing.Size(120, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(380, 637);
            // 
            // datosFacturaContabilizacionFrm
            // 
            this.datosFacturaContabilizacionFrm._DatosAdicionalesFactura = null;
            this.datosFacturaContabilizacionFrm._Documento = null;
            this.datosFacturaContabilizacionFrm._Factura = null;
            this.datosFacturaContabilizacionFrm._FormCreado = false;
            this.datosFacturaContabilizacionFrm._ModoEntregas = false;
            this.datosFacturaContabilizacionFrm._ReadOnly = false;
            this.datosFacturaContabilizacionFrm._TituloPagina = "";
            this.datosFacturaContabilizacionFrm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datosFacturaContabilizacionFrm.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datosFacturaContabilizacionFrm.Location = new System.Drawing.Point(3, 3);
            this.datosFacturaContabilizacionFrm.Name = "datosFacturaContabilizacionFrm";
            this.datosFacturaContabilizacionFrm.Size = new System.Drawing.Size(620, 597);
            this.datosFacturaContabilizacionFrm.TabIndex = 4;
            // 
            // ewtcAdi
            // 
            this.ewtcAdi._NavegacionTeclasEspeciales = false;
            this.ewtcAdi._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcAdi._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcAdi.Controls.Add(this.tpContabilizacion);
            this.ewtcAdi.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcAdi.Location = new System.Drawing.Point(1, -1);
            this.ewtcAdi.Name = "ewtcAdi";
            this.ewtcAdi.SelectedIndex = 0;
            this.ewtcAdi.Size = new System.Drawing.Size(634, 632);
            this.ewtcAdi.TabIndex = 11;
            // 
            // tpContabilizacion
            // 
            this.tpContabilizacion.BackColor = System.Drawing.SystemColors.Control;
            this.tpContabilizacion.Controls.Add(this.datosFacturaContabilizacionFrm);
            this.tpContabilizacion.Location = new System.Drawing.Point(4, 25);
            this.tpContabilizacion.Name = "tpContabilizacion";
            this.tpContabilizacion.Padding = new System.Windows.Forms.Padding(3);
            this.tpContabilizacion.Size = new System.Drawing.Size(626, 603);
            this.tpContabilizacion.TabIndex = 0;
            this.tpContabilizacion.Text = "Datos contabilización";
            // 
            // frmSIIAdicionalesFra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 691);
            this.Controls.Add(this.ewtcAdi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmSIIAdicionalesFra";
            this.Text = "frmSIIAdicionalesFra";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btBorrar, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewtcAdi, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtcAdi.ResumeLayout(false);
            this.tpContabilizacion.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Controles
        private brinoria.contabilidad.UserControls.DatosFacturaContabilizacion datosFacturaContabilizacionFrm;
        private ewTabControlAddOnsManager ewtcAdi;
        private System.Windows.Forms.TabPage tpContabilizacion;
        #endregion

        #endregion
    }
}
