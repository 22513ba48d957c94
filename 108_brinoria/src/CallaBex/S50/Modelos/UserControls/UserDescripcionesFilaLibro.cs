/*
 * Builds a one-row legend for a book's descriptions, placing a 10-pixel coloured square followed
 * by a label in the same colour for each entry. The constructor that takes a book first runs the
 * designer setup and then fills the table panel from that book's `_Descripciones`. The designer's
 * twelve preset column widths remain only when that list is null or empty.
 */
using System.Windows.Forms;
using CallaBex.S50.Modelos.Interficies;
using System.Drawing;
using brinoria.objetos;

namespace CallaBex.S50.Modelos.UserControls
{
    public class UserDescripcionesFilaLibro : UserControl
    {
        private ILibro _oLibro;
        private System.ComponentModel.IContainer components;
        private ewtablelayoutpanel ewtablelayoutpanelDescripciones;

        public UserDescripcionesFilaLibro()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so the table panel already exists
        /// when AddDescripciones fills it.
        /// </summary>
        public UserDescripcionesFilaLibro(ILibro toLibro)
            : this()
        {
            _oLibro = toLibro;
            AddDescripciones();
        }

        private void AddDescripciones()
        {
            if (_oLibro._Descripciones != null && _oLibro._Descripciones.Count > 0)
            {
                // The designer's preset widths are replaced. Each description then adds two
                // absolute columns, the square and then its label, so colIndex advances by two per
                // entry.
                ewtablelayoutpanelDescripciones.ColumnStyles.Clear();

                int colIndex = 0;
                int tamPalabra = 0;

                foreach (ILibroDescripcionFila desc in _oLibro._Descripciones)
                {
                    ewtablelayoutpanelDescripciones.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10));

                    //Añadimos el color
                    ewpanel colorPanel = new ewpanel();
                    colorPanel.Size = new Size(10, 10);
                    colorPanel.Margin = new Padding(0, 2, 0, 0);
                    colorPanel.BackColor = desc._Color;
                    ewtablelayoutpanelDescripciones.Controls.Add(colorPanel, colIndex, 0);
                    colIndex++;

                    //Label del texto
                    ewlabel label = new ewlabel();
                    label.AutoSize = true;
                    label.Margin = new Padding(0);
                    label.Font = new Font("Segoe UI", 8.25F);
                    label._PropiedadesDeEstilos._AplicarEstilos = false;
                    label.Text = desc._Texto;
                    label.ForeColor = desc._Color;
                    // The column fits the rendered text plus 10 pixels of slack. For example, text
                    // that measures 50 pixels in 8.25pt Segoe UI gets a 60-pixel column.
                    tamPalabra = TextRenderer.MeasureText(label.Text, label.Font).Width + 10;
                    ewtablelayoutpanelDescripciones.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, tamPalabra));
                    ewtablelayoutpanelDescripciones.Controls.Add(label, colIndex, 0);
                    colIndex++;
                }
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

        private void InitializeComponent()
        {
            ewtablelayoutpanelDescripciones = new brinoria.objetos.ewtablelayoutpanel();
            SuspendLayout();
            // 
            // ewtablelayoutpanelDescripciones
            // 
            ewtablelayoutpanelDescripciones.ColumnCount = 12;
            ewtablelayoutpanelDescripciones.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 16F));
            ewtablelayoutpanelDescripciones.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            ewtablelayoutpanelDescripciones.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 16F));
            ewtablelayoutpanelDescripciones.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            ewtablelayoutpanelDescripciones.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 16F));
            ewtablelayoutpanelDescripciones.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            ewtablelayoutpanelDescripciones.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 16F));
            ewtablelayoutpanelDescripciones.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            ewtablelayoutpanelDescripciones.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 16F));
            ewtablelayoutpanelDescripciones.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            ewtablelayoutpanelDescripciones.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 16F));
            ewtablelayoutpanelDescripciones.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            ewtablelayoutpanelDescripciones.Dock = DockStyle.Fill;
            ewtablelayoutpanelDescripciones.Font = new Font("Segoe UI", 9.5F);
            ewtablelayoutpanelDescripciones.Location = new Point(0, 0);
            ewtablelayoutpanelDescripciones.Margin = new Padding(0);
            ewtablelayoutpanelDescripciones.Name = "ewtablelayoutpanelDescripciones";
            ewtablelayoutpanelDescripciones.RowCount = 1;
            ewtablelayoutpanelDescripciones.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            ewtablelayoutpanelDescripciones.Size = new Size(800, 24);
            ewtablelayoutpanelDescripciones.TabIndex = 0;
            // 
            // UserDescripcionesFilaLibro
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ewtablelayoutpanelDescripciones);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "UserDescripcionesFilaLibro";
            Size = new Size(800, 24);
            ResumeLayout(false);
        }
    }
}
