/*
 * Adds one entry to a fiscal dropdown menu; clicking it runs the listing named LBIENINV through a
 * btListados button. The menu comes from the constructor. _CargarMenuLibroBienes places the entry
 * right after one of two known items, or near a third item with a separator before it, or at the
 * end.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.amortiza.Negocio.Clases
{

    /// <summary>
    /// Clase donde se gestiona el menú del listado de Libro registro de bienes de inversión.
    /// </summary>
    public class MenuLibroBienesInversion
    {
        /// <summary>
        /// Stays null with the parameterless constructor, and then _CargarMenuLibroBienes returns
        /// without changing anything.
        /// </summary>
        System.Windows.Forms.ToolStripMenuItem _MenuFiscal;

        /// <summary>
        /// Sobrecarga del constructor de la clase
        /// </summary>
        public MenuLibroBienesInversion()
        {

        }

        /// <summary>
        /// Sobrecarga del constructor donde se lo pasa el menu a esta clase.
        /// </summary>
        /// <param name="tcMenuItem">Objeto menu.</param>
        public MenuLibroBienesInversion(ToolStripMenuItem tcMenuItem)
        {
            _MenuFiscal = tcMenuItem;
        }

        public void _CargarMenuLibroBienes()
        {
            if (_MenuFiscal == null)
            {
                return;
            }
            // Si la clave ya se encuentra en el menú no se vuelve a cargar
            if (_MenuFiscal.DropDownItems.ContainsKey("Libro Registro de Bienes de Inversión"))
            {
                return;
            }

            bool mSeparador = false;
            // IndexOfKey gives -1 for a missing key, so adding 1 yields 0 and fails the next test.
            // A found item at index 3 yields 4, the slot right after it.
            int mlIndex = _MenuFiscal.DropDownItems.IndexOfKey("Libro Registro de Ingresos") + 1;
            if (mlIndex <= 0)
            {
                mlIndex = _MenuFiscal.DropDownItems.IndexOfKey("Libro registro fact. emitidas y ventas e ingresos") + 1;
            }
            if (mlIndex <= 0)
            {
                // This fallback subtracts 1 instead. With INTRASTAT at index 5 the result is 4:
                // the separator goes to 4 and the entry to 5, both ahead of the item before
                // INTRASTAT. A missing key gives -2, so no separator is added and the entry is
                // appended.
                mlIndex = _MenuFiscal.DropDownItems.IndexOfKey("Generar fichero INTRASTAT") - 1;
                if (mlIndex >= -1)
                {
                    mSeparador = true;
                }
            }
            ToolStripMenuItem nuevoButton;
            if (mSeparador)
            {
                Color mcColor2 = Color.FromArgb(203, 203, 201);
                ToolStripItem mcToolStripItem = new brinoria.objetos.Menu50.ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), mcColor2)
                {
                    Text = "-"
                };

                // When INTRASTAT sits at index 0 or 1 the index is -1 or 0, so the separator and
                // then the entry are appended at the end.
                if (mlIndex > 0)
                {
                    _MenuFiscal.DropDownItems.Insert(mlIndex, mcToolStripItem);
                    // Moving the index past the separator puts the entry directly after it.
                    mlIndex++;
                }
                else
                {
                    _MenuFiscal.DropDownItems.Add(mcToolStripItem);
                }
            }
            nuevoButton = new ToolStripMenuItem
            {
                Text = "Libro registro de bienes de inversión",
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Alignment = System.Windows.Forms.ToolStripItemAlignment.Left,
            };
            nuevoButton.Click += loMenuBienes_Click;
            nuevoButton.Padding = new Padding(0, 3, 0, 3);


            if (mlIndex > 0)
            {
                _MenuFiscal.DropDownItems.Insert(mlIndex, nuevoButton);
            }
            else
            {
                _MenuFiscal.DropDownItems.Add(nuevoButton);
            }
        }

        void loMenuBienes_Click(object sender, EventArgs e)
        {
            // Each click creates a new btListados with the listing name set and triggers it.
            brinoria.botones.Clases.btListados loListados = new brinoria.botones.Clases.btListados()
            {
                _NombreListado = "LBIENINV"
            };
            loListados.PerformClick();
        }
    }
}
