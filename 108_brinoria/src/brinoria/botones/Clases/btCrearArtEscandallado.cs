/*
 * Adds a button that builds a composite article from a block of sales-document lines and opens a
 * form to create it. The host must assign _GridArt and _Documento before the click. The block
 * starts after the grid's current row and ends at the first later row with no article whose
 * definition starts with "-----". Lines in that block that have both a VAT type and an article go
 * to the form. The current row supplies the new article's name, family and VAT type.
 */
using brinoria.botones.Clases;
using brinoria.docsven;
using brinoria.docsven.UserControls;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;


namespace brinoria.botones.Clases
{
    public class btCrearArtEscandallado : ewbutton, IObjetoDocumento
    {
        private brinoria.docsven.UserControls.gridArtDocVenta _oGridArt = null;
        private object _oDocumento = null;
        public gridArtDocVenta _GridArt
        {
            get { return _oGridArt; }
            set { _oGridArt = value; }
        }
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

      

        public btCrearArtEscandallado()
        {
            this.Text = "Crear artículo escandallado";
            // Wiring and visibility run only outside the designer.
            if (!DesignMode)
            {
                this.Click += new System.EventHandler(btCrearArticuloEscandallado_Click);
                // The button is hidden for an accounting-adviser session unless profile editing is
                // active.
                if ((!brinoria.global.EW_GLOBAL._EdicionPerfiles) && (brinoria.global.EW_GLOBAL._EsAsesorContable))
                    this.Visible = false;
            }
        }

        private void btCrearArticuloEscandallado_Click(object sender, EventArgs e)
        {
            // All three conditions stop the operation before any form is created.
            if (_Documento == null || _oGridArt == null || _oGridArt._Grid.RowCount < 1)
            {
                //No tenemos documento - GridArticulos - no tenemos registros en el grid
                functions.FUNCTIONS._MessageBox("Se requiere tener cargado un documento con líneas suficientes para realizar esta operación.", "Crear artículo escandallado", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            brinoria.formul.Forms.frmCrearEscandallo Form = new brinoria.formul.Forms.frmCrearEscandallo();   
            int InicioBucle = 0;
            int FinBucle = 0;
            bool LineaEncontrada = false;

            // The current row marks the start of the block. A row index of 0 leaves InicioBucle at
            // 0 either way.
            if (_GridArt._Grid.CurrentRow.Index > InicioBucle)
                InicioBucle = _GridArt._Grid.CurrentRow.Index;



            // The scan starts one row below the current row. It stops at the first terminator, so
            // only the nearest one counts.
            for (int i = InicioBucle + 1; i < _GridArt._Grid.Rows.Count; i++)
            {
                Docsven.IDocVentaLin Lin = _GridArt._Grid.Rows[i].DataBoundItem as Docsven.IDocVentaLin;
                if (string.IsNullOrWhiteSpace(Lin._Articulo) && (Lin._Definicion.StartsWith("-----")))
                {
                    LineaEncontrada = true;
                    FinBucle = i;
                    break;
                }
            }

            if (!LineaEncontrada)
            {
                functions.FUNCTIONS._MessageBox("No es posible la creación de un artículo con escandallo debido a que no se ha encontrado " + Environment.NewLine + "la línea de terminación cuya definición debe empezar por '-----' " + Environment.NewLine + "o porque no hay líneas entre ésta y la línea actual.", "Crear artículo escandallado", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // Comprobar que quede al menos una linea con tipo de IVA y con articulo
            int NumLineasValidas = 0;
            // The range includes the terminator row itself. That row has no article, so the filter
            // drops it. For example, with the current row at 3 and the terminator at 7, rows 4 to
            // 7 are checked.
            for (int i = InicioBucle + 1; i <= FinBucle; i++)
            {
                // Each grid row index is used to read the document's own line at the same
                // position.
                if (!String.IsNullOrWhiteSpace(((dynamic)_Documento)._Lineas[i]._TipoIva) && !String.IsNullOrWhiteSpace(((dynamic)_Documento)._Lineas[i]._Articulo))
                {
                    Form._Lineas.Add(((dynamic)_Documento)._Lineas[i]);
                    NumLineasValidas++;
                }
            }

            if (NumLineasValidas < 1)
            {
                functions.FUNCTIONS._MessageBox("No es posible la creación de un artículo con escandallo debido a que no se han encontrado líneas validas entre la línea de terminación y la línea actual.", "Crear artículo escandallado", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The header row of the block describes the article being created.
            Docsven.IDocVentaLin LinArticulo = _GridArt._Grid.Rows[InicioBucle].DataBoundItem as Docsven.IDocVentaLin;
            if (LinArticulo != null)
            {
                // The article code joins the trimmed document number and letter, so "123 " and "A"
                // give "123A".
                Form._CodigoArticulo = ((dynamic)_Documento)._Numero.Trim() + ((dynamic)_Documento)._Letra.Trim();
                Form._NombreArticulo = LinArticulo._Definicion;
                Form._CodigoFamilia = LinArticulo._Familia;
                Form._CodigoTipoIva = LinArticulo._TipoIva;

                // The form only opens when the current row is bound to a document line.
                Form._Show();
            }
        }

       
    }
}
