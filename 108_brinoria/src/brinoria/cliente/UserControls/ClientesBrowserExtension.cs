/*
 * Shows, under a customer browser grid, the name, sales-document message and observations of the
 * customer on the current row, looked up through the key column named in _Clave.
 * _ValidateRequiredFields falls back to the key columns as required fields. _CurrentCellChanged
 * reloads the read-only boxes only when the current row object changes. The Dispose methods
 * release the designer components and the base extension.
 */
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.cliente.UserControls
{
    public class ClientesBrowserExtension : brinoria.formul.UserControls.BrowserPropiedadesExtendidas
    {
        /// <summary>
        /// Row last shown, compared by reference, so moving between cells of the same row does not
        /// load the customer again.
        /// </summary>
        private System.Data.DataRow previousRow = null;

        private bool disposed = false;

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewlabel ewlblMensaAlbaPedVenta;
        private brinoria.objetos.ewtextbox ewtxtMensajeDocVenta;
        private brinoria.objetos.ewlabel ewlblObservaciones;
        private brinoria.objetos.ewtextbox ewtxtObservaciones;
        private brinoria.objetos.ewlabel ewlabelCliente;

        public ClientesBrowserExtension()
        {
            InitializeComponent();
        }
        /// <summary>
        /// With no required fields set, the comma-separated _Clave becomes the list: "Codigo,Serie"
        /// gives two entries. The base class then checks them against the grid columns.
        /// </summary>
        public override bool _ValidateRequiredFields(DataGridViewColumnCollection gridcolumns)
        {
            if (_RequiredFields.Count == 0 && !string.IsNullOrWhiteSpace(_Clave))
            {
                _RequiredFields = _Clave.Split(',').ToList();
            }

            return base._ValidateRequiredFields(gridcolumns);
        }

        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (_CurrentRow != null)
                {
                    if (previousRow == null || !Object.ReferenceEquals(previousRow, _CurrentRow))
                    {
                        Cliente tbCliente = null;
                        string clienteCodigo = "";

                        // A lookup happens only when _Clave names an existing column; otherwise
                        // tbCliente stays null and the boxes are cleared.
                        if (_CurrentRow.Table.Columns.Contains(_Clave))
                        {
                            clienteCodigo = _CurrentRow[_Clave].ToString().Trim();
                            tbCliente = new Cliente(clienteCodigo);

                        }



                        if (tbCliente != null)
                        {
                            ewlabelCliente.Text = clienteCodigo + " - " + tbCliente._Nombre;

                            ewtxtMensajeDocVenta.Text = tbCliente._MensajePedAlba;
                            ewtxtObservaciones.Text = tbCliente._Observaciones;

                            // The customer object is needed only for these three values, so it is
                            // disposed at once.
                            tbCliente.Dispose();
                            tbCliente = null;

                        }
                        else
                        {
                            ewlabelCliente.Text = "";
                            ewtxtMensajeDocVenta.Text = "";
                            ewtxtObservaciones.Text = "";
                        }

                        // Set even when the boxes were cleared, so the same row does not start
                        // another lookup.
                        previousRow = _CurrentRow;
                    }
                }
                else
                {
                    ewlabelCliente.Text = "";
                    ewtxtMensajeDocVenta.Text = "";
                    ewtxtObservaciones.Text = "";
                }
            }
            catch (Exception myError)
            {
                // Any failure during the lookup is logged and swallowed, so the grid event never
                // sees it; the boxes may keep earlier or partly updated values.
                db.DB.Registrar_Error(myError);
            }
        }
        /// <summary>
        /// Runs the designer-level Dispose(bool) first, then the extension's _Dispose, which ends
        /// with a forced garbage collection.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            _Dispose(true);
        }

        public override void _Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;
            }
            base._Dispose(disposing);
            GC.Collect();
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
        /// Designer layout: both text boxes are read-only, and the observations box is multiline
        /// and anchored on all sides so it grows with the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientesBrowserExtension));
            this.ewlblMensaAlbaPedVenta = new brinoria.objetos.ewlabel();
            this.ewtxtMensajeDocVenta = new brinoria.objetos.ewtextbox();
            this.ewlblObservaciones = new brinoria.objetos.ewlabel();
            this.ewtxtObservaciones = new brinoria.objetos.ewtextbox();
            this.ewlabelCliente = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewlblMensaAlbaPedVenta
            // 
            this.ewlblMensaAlbaPedVenta.AutoSize = true;
            this.ewlblMensaAlbaPedVenta.Location = new System.Drawing.Point(7, 30);
            this.ewlblMensaAlbaPedVenta.Name = "ewlblMensaAlbaPedVenta";
            this.ewlblMensaAlbaPedVenta.Size = new System.Drawing.Size(202, 17);
            this.ewlblMensaAlbaPedVenta.TabIndex = 2;
            this.ewlblMensaAlbaPedVenta.Text = "Mensaje en documento de venta:";
            // 
            // ewtxtMensajeDocVenta
            // 
            this.ewtxtMensajeDocVenta._CanChangeStyle = false;
            this.ewtxtMensajeDocVenta._NoMostrarTecladoTactil = false;
            this.ewtxtMensajeDocVenta._PasswordChar = '\0';
            this.ewtxtMensajeDocVenta._SoloNumeros = false;
            this.ewtxtMensajeDocVenta._Tactil_Teclat_Numeric = false;
            this.ewtxtMensajeDocVenta._Tooltip = "";
            this.ewtxtMensajeDocVenta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtMensajeDocVenta.Location = new System.Drawing.Point(213, 26);
            this.ewtxtMensajeDocVenta.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtxtMensajeDocVenta.Name = "ewtxtMensajeDocVenta";
            this.ewtxtMensajeDocVenta.ReadOnly = true;
            this.ewtxtMensajeDocVenta.Size = new System.Drawing.Size(524, 24);
            this.ewtxtMensajeDocVenta.TabIndex = 3;
            // 
            // ewlblObservaciones
            // 
            this.ewlblObservaciones.AutoSize = true;
            this.ewlblObservaciones.Location = new System.Drawing.Point(7, 56);
            this.ewlblObservaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblObservaciones.Name = "ewlblObservaciones";
            this.ewlblObservaciones.Size = new System.Drawing.Size(97, 17);
            this.ewlblObservaciones.TabIndex = 4;
            this.ewlblObservaciones.Text = "Observaciones:";
            // 
            // ewtxtObservaciones
            // 
            this.ewtxtObservaciones._CanChangeStyle = false;
            this.ewtxtObservaciones._NoMostrarTecladoTactil = false;
            this.ewtxtObservaciones._PasswordChar = '\0';
            this.ewtxtObservaciones._SoloNumeros = false;
            this.ewtxtObservaciones._Tactil_Teclat_Numeric = false;
            this.ewtxtObservaciones._Tooltip = "";
            this.ewtxtObservaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtObservaciones.Location = new System.Drawing.Point(213, 56);
            this.ewtxtObservaciones.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtxtObservaciones.Multiline = true;
            this.ewtxtObservaciones.Name = "ewtxtObservaciones";
            this.ewtxtObservaciones.ReadOnly = true;
            this.ewtxtObservaciones.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtObservaciones.Size = new System.Drawing.Size(524, 84);
            this.ewtxtObservaciones.TabIndex = 5;
            // 
            // ewlabelCliente
            // 
            this.ewlabelCliente.AutoSize = true;
            this.ewlabelCliente.Location = new System.Drawing.Point(3, 4);
            this.ewlabelCliente.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelCliente.Name = "ewlabelCliente";
            this.ewlabelCliente.Size = new System.Drawing.Size(47, 17);
            this.ewlabelCliente.TabIndex = 6;
            this.ewlabelCliente.Text = "Cliente";
            // 
            // ClientesBrowserExtension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewlabelCliente);
            this.Controls.Add(this.ewlblObservaciones);
            this.Controls.Add(this.ewtxtObservaciones);
            this.Controls.Add(this.ewlblMensaAlbaPedVenta);
            this.Controls.Add(this.ewtxtMensajeDocVenta);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "ClientesBrowserExtension";
            this.Size = new System.Drawing.Size(754, 148);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
