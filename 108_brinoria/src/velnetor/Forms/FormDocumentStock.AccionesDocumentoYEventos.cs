/*
 * Supplies the document-level behaviour of a stock document form, overriding base document hooks.
 * Creating or deleting a document sets the _ActualizarStocks flag after the base work completes.
 * Observations are edited in a dialog that is read-only when the document is in use or the form is
 * read-only. Configuration picks the observations icon and hands the current document to
 * navigation and browser controls. Event handlers are attached and detached in matching pairs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.botones.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.reports;

namespace velnetor.Forms {
    public partial class FormDocumentStock : brinoria.formul.FormBaseDocumento, brinoria.interficies.IProgresoObserver<brinoria.ewbase.ProgresoProceso> {
        /// <summary>
        /// Copies the mask's .NET format, decimal count and min/max range onto the column, so cells
        /// hold right-aligned decimals that step by 1 with no thousands separator.
        /// </summary>
        protected internal virtual void NumeriUpDownColProperties(brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn toCol, brinoria.ewbase.ewMascara toMascara) {
            toCol.ValueType = typeof(decimal);
            toCol.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            toCol.DefaultCellStyle.Format = toMascara._Mascara_Net;
            toCol.DecimalPlaces = toMascara._Num_Decimales;
            toCol.Maximum = toMascara._Rango_Max;
            toCol.Minimum = toMascara._Rango_Min;
            toCol.Increment = 1;
            toCol.ThousandsSeparator = false;
        }

        protected override void _Nuevo_Documento() {
            base._Nuevo_Documento();
            _ActualizarStocks = true;
        }

        protected override void _Borrar_Documento(bool llPreguntar = true) {
            base._Borrar_Documento(llPreguntar);
            _ActualizarStocks = true;
        }

        protected override void _Observaciones_Documento() {
            bool llObserva = false;
            if (_oDocumento == null) return;
            // When true, the dialog only shows the text, and any accepted result is not written
            // back.
            llObserva = _oDocumento._EnUso || _ReadOnly;
            using (var fObserv = new frmObserv(llObserva)) {
                fObserv._Text = _oDocumento._Observaciones;
                fObserv._ShowDialog();
                // Stores the text and refreshes only if the user accepted and editing is allowed.
                if (fObserv.Aceptar && !llObserva) {
                    _oDocumento._Observaciones = fObserv._Text;
                    _Refrescar_Observaciones();
                }
            }
        }

        protected override void _Configurar_Documento() {
            base._Configurar_Documento();
            // Convert.ToString turns a null value into an empty string, so a missing, empty or
            // whitespace-only observation shows the first icon.
            if (_oDocumento != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oDocumento._Observaciones))) {
                btObserva.Image = global::brinoria.images.Properties.Resources.doc_observa_2;
            } else {
                btObserva.Image = global::brinoria.images.Properties.Resources.doc_observa_1;
            }
            _SubscripcionEventosMantegrid();
            btNavegacion._Navegacion = (ewBonotera)_oDocumento._Navegacion;
            // Both browser controls receive the current document so lookups made from the toolbar
            // and from the grid column act on it.
            _btBrowArticulo._Documento = _Documento;
            ((btBrowser)mantegridLinies.Controls["btBrowserCol"])._Documento = _Documento;
        }

        protected override void _SubscripcionEventos() {
            base._SubscripcionEventos();
            btEtiquetasArt._Click_Before += new brinoria.botones.Clases.btEtiquetasArticulo._Click_Before_Handler(btEtiquetasArt__Click_Before);
            btObserva.Click += new EventHandler(btObserva_Click);
            mantegridLinies._Grid.CellEnter += new DataGridViewCellEventHandler(_Grid_CellEnter);
        }

        protected override void _CancelarSubscripcionEventos() {
            base._CancelarSubscripcionEventos();
            // Removing a new delegate instance works because delegates with the same target and
            // method compare equal.
            btEtiquetasArt._Click_Before -= new brinoria.botones.Clases.btEtiquetasArticulo._Click_Before_Handler(btEtiquetasArt__Click_Before);
            btObserva.Click -= new EventHandler(btObserva_Click);
            mantegridLinies._Grid.CellEnter -= new DataGridViewCellEventHandler(_Grid_CellEnter);
        }
    }
}
