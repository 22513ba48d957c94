/*
 * Provides a detail panel under a supplier browser that shows the selected supplier's code and
 * name, its purchase document message and its observations. Each time the current cell changes,
 * the value of the key column named by _Clave is read from the current row, a Proveedor is built
 * from it, and its fields fill read-only text boxes; with no row or no such column, the panel is
 * cleared. Required-field validation falls back to the comma-separated key columns when no
 * required fields are set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.formul.UserControls;

namespace brinoria.docscompra.UserControls
{
	/// <summary>
	/// Comentario para la clase "ProveedoresBrowserExtension".
	/// </summary>
	public class ProveedoresBrowserExtension : BrowserPropiedadesExtendidas
    {
        private DataRow previousRow;

        private IContainer components;
        private ewlabel ewlabelProveedor;
        private ewlabel ewlblObservaciones;
        private ewtextbox ewtxtObservaciones;
        private ewlabel ewlblMensaAlbaPedCompra;
        private ewtextbox ewtxtMensajeDocCompra;
        
        public ProveedoresBrowserExtension()
        {
            InitializeComponent();
        }

        public override bool _ValidateRequiredFields(DataGridViewColumnCollection gridcolumns)
        {
            // For example, a _Clave of "A,B" with no required fields makes A and B required before
            // the base check runs; a blank _Clave leaves the list empty.
            if (_RequiredFields.Count == 0 && !string.IsNullOrWhiteSpace(_Clave))
            {
                _RequiredFields = _Clave.Split(',').ToList<String>();
            }
            return base._ValidateRequiredFields(gridcolumns);
        }

        /// <summary>
        /// Se produce cuando hay un cambio en la fila seleccionada del browser
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (_CurrentRow != null)
                {
                    if (previousRow == null || previousRow != _CurrentRow)
                    {
                        string lcProveedor = "";
                        Proveedor oProveedor = null;
                        
                        // The key is looked up as a single column name, so a _Clave that lists
                        // several columns matches none and the panel is cleared.
                        if (_CurrentRow.Table.Columns.Contains(_Clave))
                        {
                            lcProveedor = _CurrentRow[_Clave].ToString().Trim();
                            oProveedor = new Proveedor(lcProveedor);
                        }
                        
                        if (oProveedor != null)
                        {
                            ewlabelProveedor.Text = lcProveedor + " - " + oProveedor._Nombre;
                            ewtxtMensajeDocCompra.Text = oProveedor._MensajePedAlba;
                            ewtxtObservaciones.Text = oProveedor._Observaciones;
                        }                            
                        else
                        {
                            ewlabelProveedor.Text = "";
                            ewtxtMensajeDocCompra.Text = "";
                            ewtxtObservaciones.Text = "";
                        }
                    }
                }
                else
                {
                    ewlabelProveedor.Text = "";
                    ewtxtMensajeDocCompra.Text = "";
                    ewtxtObservaciones.Text = "";
                }
            }
            catch (Exception ex)
            {
                // Errors while loading the supplier are logged through DB.Registrar_Error and not
                // rethrown, so the browser keeps working and the panel keeps whatever text it had.
                DB.Registrar_Error(ex);
            }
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProveedoresBrowserExtension));
            this.ewlabelProveedor = new brinoria.objetos.ewlabel();
            this.ewlblObservaciones = new brinoria.objetos.ewlabel();
            this.ewtxtObservaciones = new brinoria.objetos.ewtextbox();
            this.ewlblMensaAlbaPedCompra = new brinoria.objetos.ewlabel();
            this.ewtxtMensajeDocCompra = new brinoria.objetos.ewtextbox();
            this.SuspendLayout();
            // 
            // ewlabelProveedor
            // 
            this.ewlabelProveedor.AutoSize = true;
            this.ewlabelProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelProveedor.Location = new System.Drawing.Point(4, 6);
            this.ewlabelProveedor.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelProveedor.Name = "ewlabelProveedor";
            this.ewlabelProveedor.Size = new System.Drawing.Size(69, 17);
            this.ewlabelProveedor.TabIndex = 24;
            this.ewlabelProveedor.Text = "Proveedor";
            // 
            // ewlblObservaciones
            // 
            this.ewlblObservaciones.AutoSize = true;
            this.ewlblObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblObservaciones.Location = new System.Drawing.Point(8, 58);
            this.ewlblObservaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblObservaciones.Name = "ewlblObservaciones";
            this.ewlblObservaciones.Size = new System.Drawing.Size(97, 17);
            this.ewlblObservaciones.TabIndex = 22;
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
            this.ewtxtObservaciones.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewtxtObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtObservaciones.Location = new System.Drawing.Point(230, 58);
            this.ewtxtObservaciones.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtxtObservaciones.Multiline = true;
            this.ewtxtObservaciones.Name = "ewtxtObservaciones";
            this.ewtxtObservaciones.ReadOnly = true;
            this.ewtxtObservaciones.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtObservaciones.Size = new System.Drawing.Size(508, 84);
            this.ewtxtObservaciones.TabIndex = 23;
            // 
            // ewlblMensaAlbaPedCompra
            // 
            this.ewlblMensaAlbaPedCompra.AutoSize = true;
            this.ewlblMensaAlbaPedCompra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMensaAlbaPedCompra.Location = new System.Drawing.Point(8, 32);
            this.ewlblMensaAlbaPedCompra.Name = "ewlblMensaAlbaPedCompra";
            this.ewlblMensaAlbaPedCompra.Size = new System.Drawing.Size(216, 17);
            this.ewlblMensaAlbaPedCompra.TabIndex = 20;
            this.ewlblMensaAlbaPedCompra.Text = "Mensaje en documento de compra:";
            // 
            // ewtxtMensajeDocCompra
            // 
            this.ewtxtMensajeDocCompra._CanChangeStyle = false;
            this.ewtxtMensajeDocCompra._NoMostrarTecladoTactil = false;
            this.ewtxtMensajeDocCompra._PasswordChar = '\0';
            this.ewtxtMensajeDocCompra._SoloNumeros = false;
            this.ewtxtMensajeDocCompra._Tactil_Teclat_Numeric = false;
            this.ewtxtMensajeDocCompra._Tooltip = "";
            this.ewtxtMensajeDocCompra.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewtxtMensajeDocCompra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtMensajeDocCompra.Location = new System.Drawing.Point(230, 28);
            this.ewtxtMensajeDocCompra.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtxtMensajeDocCompra.Name = "ewtxtMensajeDocCompra";
            this.ewtxtMensajeDocCompra.ReadOnly = true;
            this.ewtxtMensajeDocCompra.Size = new System.Drawing.Size(508, 24);
            this.ewtxtMensajeDocCompra.TabIndex = 21;
            // 
            // ProveedoresBrowserExtension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewlabelProveedor);
            this.Controls.Add(this.ewlblObservaciones);
            this.Controls.Add(this.ewtxtObservaciones);
            this.Controls.Add(this.ewlblMensaAlbaPedCompra);
            this.Controls.Add(this.ewtxtMensajeDocCompra);
            this.Name = "ProveedoresBrowserExtension";
            this.Size = new System.Drawing.Size(754, 148);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
