/*
 * A toolbar button with a context menu to create, view or delete the electronic invoice file of
 * the document on screen, and to edit its administrative centres. Each menu handler first runs
 * ValidaDocumento, then calls the document's _ExisteFacturaElectronica, which returns whether a
 * file exists and fills the file path and the shared signed flag llFacturaFirmada by reference.
 * Creation collects data in a modal form, stores it on the document and then calls _EFactura on
 * the document's print object. OnPaint repeats the existence query on every repaint and draws a
 * check mark when a file exists. Deleting removes the file and its sibling .xsig file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul;
using brinoria.netvfp;
using System.IO;
using brinoria.objetos;

namespace brinoria.docsven.Clases
{
    public class btFacturaElectronica : ewbutton, interficies.IObjetoDocumento, interficies.IObjetoRefresh, interficies.IAddonBotonSubmenuDoc
    {
        /// <summary>
        /// Written by reference on every _ExisteFacturaElectronica call, including each repaint.
        /// VisualizarFacturaElectronica reads it, so the caller must query existence just before
        /// viewing to get the current signed state.
        /// </summary>
        private bool llFacturaFirmada;
        /// <summary>
        /// Declared dynamic, so every member used on it is resolved at run time, and a missing
        /// member throws when it is called.
        /// </summary>
        private dynamic _oDocumento;
        private System.ComponentModel.IContainer components;
        private ContextMenuStrip _oOpcionesMenu = new ContextMenuStrip();

        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                // Null assignments are ignored, so once a document is set this property cannot
                // clear it.
                if (value != null)
                {
                    _oDocumento = value;
                }                
            }
        }

        public ContextMenuStrip _OpcionesMenu
        {
            set
            {
                _oOpcionesMenu = value;
            }
            get
            {
                // The getter rebuilds the menu on every read, and clearing first keeps items from
                // piling up. Each read creates new items with their own Click handlers.
                _oOpcionesMenu.Items.Clear();

                // With no document the menu is returned empty.
                if (_Documento != null)
                {
                    _oOpcionesMenu.Items.Add("Crear");
                    // The indexes 0 to 3 follow the order of the Add calls, so inserting or
                    // reordering an item means changing every index below it.
                    _oOpcionesMenu.Items[0].Name = "CrearFacturaE";
                    _oOpcionesMenu.Items[0].BackColor = SystemColors.Menu;
                    _oOpcionesMenu.Items[0].Click += new EventHandler(BtFacturaElectronicaCrear_Click);                    

                    _oOpcionesMenu.Items.Add("Visualizar");
                    _oOpcionesMenu.Items[1].Name = "VisualizarFacturaE";
                    _oOpcionesMenu.Items[1].BackColor = SystemColors.Menu;
                    _oOpcionesMenu.Items[1].Click += new EventHandler(BtFacturaElectronicaVisualizar_Click);

                    _oOpcionesMenu.Items.Add("Eliminar");
                    _oOpcionesMenu.Items[2].Name = "EliminarFacturaE";
                    _oOpcionesMenu.Items[2].BackColor = SystemColors.Menu;
                    _oOpcionesMenu.Items[2].Click += new EventHandler(BtFacturaElectronicaEliminar_Click);

                    _oOpcionesMenu.Items.Add("Centros administrativos");
                    _oOpcionesMenu.Items[3].Name = "CentrosFacturaE";
                    _oOpcionesMenu.Items[3].BackColor = SystemColors.Menu;
                    _oOpcionesMenu.Items[3].Click += new EventHandler(BtFacturaElectronicaCentros_Click);                    
                }

                return _oOpcionesMenu;
            }
        }
        /// <summary>
        /// The Description text of each value is inserted into validation messages through
        /// __GetDescription, for example "Para crear la factura electrónica ...". Numbering starts
        /// at 1.
        /// </summary>
        enum Accion
        {
            [Description("crear")]
            Crear = 1,
            [Description("visualizar")]
            Visualizar,
            [Description("eliminar")]
            Eliminar,
            [Description("abrir centros administrativos de")]
            Centros
        }
        private void BtFacturaElectronicaCrear_Click(object sender, EventArgs e)
        {
            string lcFichero = string.Empty;

            if (ValidaDocumento(Accion.Crear) == true)
            {
                // ValidaDocumento has already rejected a null document, so this call always runs
                // here. It also refreshes the file path and the signed flag.
                if (_Documento?._ExisteFacturaElectronica(ref lcFichero, ref llFacturaFirmada))
                {
                    Dictionary<eBotonesMessagebox, string> loBotones = new Dictionary<eBotonesMessagebox, string>()
                    {
                        {eBotonesMessagebox.Ok, "Continuar" },
                        {eBotonesMessagebox.Cancel, "Cancelar" }
                    };

                    // Cancel leaves the existing file untouched. Continuar goes on to
                    // _CrearFacturaElectronica.
                    if (FUNCTIONS._MessageBox("Ya existe fichero de factura electrónica para la factura, si pulsa continuar se eliminará el fichero existente y se creará de nuevo.", "Factura electrónica", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, loBotones) == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                _CrearFacturaElectronica();                
            }
        }
        /// <summary>
        /// Does no validation of its own. Both callers (Crear and the centres handler) validate
        /// before reaching it.
        /// </summary>
        private void _CrearFacturaElectronica()
        {
            DatosFraElectronicaDoc loDatos = new DatosFraElectronicaDoc();

            loDatos._Documento = _Documento;
            using (Forms.frmDatosFraElectronicaDoc loForm = new Forms.frmDatosFraElectronicaDoc(loDatos, true))
            {
                loForm._ShowDialog();
                // The data is stored on the document only when the form closes with OK. If
                // _DocPrint is not a DocPrintVentaFRA, the cast throws InvalidCastException.
                if (loForm.DialogResult == DialogResult.OK)
                {
                    _Documento._DatosFraElectronicaDoc = loDatos;
                    ((DocPrintVentaFRA)_Documento._DocPrint)._EFactura();
                }
            }
        }
        private void BtFacturaElectronicaCentros_Click(object sender, EventArgs e)
        {
            if (ValidaDocumento(Accion.Centros) == true)
            {
                using (cliente.Forms.frmCentrosAdministrativosEFactura loForm = new cliente.Forms.frmCentrosAdministrativosEFactura(_Documento))
                {
                    loForm._ShowDialog();
                    // Uses the overload without reference arguments. Regeneration is offered only
                    // if a file already exists and the centres form reports changes. The dialog's
                    // default answer is No.
                    if (_Documento._ExisteFacturaElectronica() && loForm._ExistenCambios == true)
                    {
                        if (FUNCTIONS._MessageBox("Se han realizado cambios en los centros asociados a la factura." + Environment.NewLine + Environment.NewLine + "¿Desea generar de nuevo la factura electrónica?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true) == DialogResult.Yes)
                        {
                            _CrearFacturaElectronica();
                        }
                    }
                }
            }
        }
        private void BtFacturaElectronicaVisualizar_Click(object sender, EventArgs e)
        {
            string lcFichero = string.Empty;

            if (ValidaDocumento(Accion.Visualizar) == true)
            {
                // Viewing needs the file to exist. The signed check happens inside
                // VisualizarFacturaElectronica, using the flag this call has just refreshed.
                if (_Documento?._ExisteFacturaElectronica(ref lcFichero, ref llFacturaFirmada))
                {
                    VisualizarFacturaElectronica(lcFichero);
                }
                else
                {
                    FUNCTIONS._MessageBox("Imposible visualizar factura electrónica. No se ha creado fichero de factura electrónica para la factura.", "Factura electrónica", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }
        private void BtFacturaElectronicaEliminar_Click(object sender, EventArgs e)
        {
            string lcFichero = string.Empty;

            if (ValidaDocumento(Accion.Eliminar) == true)
            {
                if (_Documento?._ExisteFacturaElectronica(ref lcFichero, ref llFacturaFirmada))
                {
                    // The confirmation goes through the document's _MessageBox and has No as its
                    // default result, so only an explicit Yes deletes anything.
                    if (_Documento._MessageBox("¿Está seguro de eliminar la factura electrónica?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                    {
                        EliminarFacturaElectronica(lcFichero);                        
                    }
                }
                else
                {
                    FUNCTIONS._MessageBox("Imposible eliminar factura electrónica. No se ha creado fichero de factura electrónica para la factura.", "Factura electrónica", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }
        public btFacturaElectronica()
        {
            InitializeComponent();

            Text = "Factura electrónica";
            Image = global::brinoria.images.Properties.Resources.efactura1;
            // Visible in the designer and while profiles are being edited. Otherwise it is hidden
            // only when _EsAsesorContable is true.
            Visible = DesignMode || global::brinoria.@global.EW_GLOBAL._EdicionPerfiles || !global::brinoria.@global.EW_GLOBAL._EsAsesorContable;
        }
        /// <summary>
        /// Refrescar el botón
        /// </summary>
        public void _Refresh()
        {
            // Refresh repaints the button at once, so OnPaint queries existence again and the
            // check mark follows the current file state.
            Refresh();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_Documento == null)
            {
                return;
            }

            string lcFichero = string.Empty;

            // The cast is needed because the call on the dynamic document returns dynamic. The
            // check image sits 5 pixels in from the right and top edges. For example, with a width
            // of 120 and a 16-pixel-wide image, it is drawn at x = 120 - 16 - 5 = 99.
            if ((bool)_Documento._ExisteFacturaElectronica(ref lcFichero, ref llFacturaFirmada))
            {
                e.Graphics.DrawImage(images.Properties.Resources.check, ClientRectangle.Width - images.Properties.Resources.check.Width - 5, ClientRectangle.Y + 5);
            }
        }
        private void GenerarFacturaE()
        {
            // Uses the same validation as Crear. When __Abrir_Formulario_En returns 2, the
            // document signs the invoice itself and returns the file path, and nothing is shown
            // afterwards. Otherwise the function FACTURA_ELECTRONICA_NET is called with the
            // customer code and the invoice number.
            if (ValidaDocumento(Accion.Crear) == true)
            {
                string lcFichero = string.Empty;

                if (this.__Abrir_Formulario_En() == 2)
                {
                    lcFichero = (string)_oDocumento._FirmarFactura();
                }
                else
                {
                    object[] loParam = new object[2];

                    loParam[0] = _Documento._Cabecera._Cliente;
                    loParam[1] = _Documento._Cabecera._Factura;

                    // The function's result is compared as text, without regard to case. Any
                    // answer other than "true" leaves the path empty, so no viewing is offered.
                    if (NETVFP._Ejecutar_Funcion_VFP("FACTURA_ELECTRONICA_NET", loParam, false).ToLower() == "true")
                    {
                        _Documento._ExisteFacturaElectronica(ref lcFichero, ref llFacturaFirmada);
                    }
                    else
                    {
                        lcFichero = string.Empty;
                    }
                    // Queries existence again, which refreshes both the path and the signed flag
                    // before viewing is offered with the question variant.
                    if (string.IsNullOrWhiteSpace(lcFichero) == false && _Documento._ExisteFacturaElectronica(ref lcFichero, ref llFacturaFirmada))
                    {
                        VisualizarFacturaElectronica(lcFichero, true);
                    }
                }
                _Refresh();
            }
        }
        private void EliminarFacturaElectronica(string lcFichero)
        {
            try
            {
                // The signature path keeps the folder and base name and swaps the extension. For
                // example, C:\fe\F001.xml becomes C:\fe\F001.xsig.
                string lcXsig = Path.Combine(Path.GetDirectoryName(lcFichero), Path.GetFileNameWithoutExtension(lcFichero)) + ".xsig";
              
                // Both deletions share one try block, so if the first one throws, the .xsig file
                // is left in place. The error message includes the exception text.
                if (File.Exists(lcFichero))
                {
                    File.Delete(lcFichero);
                }
                if (File.Exists(lcXsig))
                {
                    File.Delete(lcXsig);
                }
            }
            catch (Exception ex)
            {
                _Documento._MessageBox("No se ha podido eliminar la factura electrónica (" + ex.Message + ").", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }
        /// <summary>
        /// The checks run in a fixed order and only the first one that fails sets the message, so
        /// the user sees one error at a time. Returns true only when no message was set.
        /// </summary>
        private Boolean ValidaDocumento(Accion toAccion)
        {
            string lcMensaje = "";            

            // A document without a number is treated the same as having no document.
            if (_oDocumento == null || (_oDocumento != null && string.IsNullOrWhiteSpace(_oDocumento._Numero)))
            {
                lcMensaje = "Para " + toAccion.__GetDescription() + " la factura electrónica debe haber un documento en pantalla.";
            }
            else if (!global::brinoria.@global.EW_GLOBAL._Empresa._EFactura)
            {
                lcMensaje = "La empresa no tiene activo el tratamiento de factura electrónica, para poder gestionar facturas electrónicas debe activar en el mantenimiento de empresa, Facturación, Factura electrónica la opción Tratamiento de factura electrónica.";
            }
            else if (string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Cliente))
            {
                lcMensaje = "Para " + toAccion.__GetDescription() + " la factura electrónica debe haber código de cliente.";
            }
            else if (!_Documento._Cabecera._oCliente._ImprimirFacturaElectronica)
            {
                lcMensaje = "Actualmente el cliente " + _Documento._Cabecera._Cliente + " no tiene marcada la opción de 'Crear facturas electrónicas' en la página de Condiciones - Factura electrónica de la ficha del cliente." + Environment.NewLine + Environment.NewLine 
                          + "Para poder realizar facturas electrónicas para este cliente deberá activar esta opción.";
            }
            else if (_oDocumento._EnUso && toAccion != Accion.Visualizar && toAccion != Accion.Centros)
            {
                lcMensaje = "No se puede " + toAccion.__GetDescription() + " factura electrónica, el documento está en uso.";
            }
            else if (toAccion == Accion.Crear && _oDocumento._oAsiento._Numero <= 0)
            {
                lcMensaje = "No se puede crear factura electrónica si la factura no está contabilizada, para crear factura electrónica contabilice la factura.";
            }
            if (string.IsNullOrEmpty(lcMensaje) == false)
            {
                FUNCTIONS._MessageBox(lcMensaje, "Factura electrónica", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            return string.IsNullOrEmpty(lcMensaje);
        }
        /// <summary>
        /// With tlPregunta false (the menu path), an unsigned file produces an information message
        /// and a signed one opens directly. With tlPregunta true (after generation), an unsigned
        /// file is skipped silently and a signed one asks first.
        /// </summary>
        private void VisualizarFacturaElectronica(string tcFichero, bool tlPregunta = false)
        {
            if (llFacturaFirmada == false)
            {
                if (tlPregunta == false)
                {
                    _Documento._MessageBox("La factura electrónica no está firmada." + Environment.NewLine + "No puede visualizarse.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            else
            {
                if (tlPregunta == true)
                {
                    // The default result is Yes, so the report opens unless the user answers No.
                    if ((DialogResult)_Documento._MessageBox("Se ha firmado electrónicamente la factura " + Environment.NewLine + "¿Desea ver el informe de la factura electrónica?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.No)
                    {
                        return;
                    }
                }
                FUNCTIONS.VisualizarFacturaElectronica(tcFichero);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container only when disposing explicitly, then lets the base
            // class free its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
