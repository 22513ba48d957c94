/*
 * Duplicates the last line of the bound sales document from a point-of-sale button. On click it
 * validates the document and refuses tickets, delivery notes and invoices that are already paid.
 * For those types it may also check stock for the last line's article before duplicating the line.
 * For document type 1 with lot or serial tracking, it finds the btLotes or btSeries button on the
 * same form, points it at the new last line and calls its assignment method.
 */
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.lote.UserControls;
using brinoria.objetos;
using brinoria.serie.UserControls;
using System;
using System.Windows.Forms;

namespace brinoria.tpv
{
    public class btRepetirLinea : ewbutton, IObjetoDocumento
    {

        private object _oDocumento;
        /// <summary>
        /// Held as dynamic, so each member call below is bound at run time; it must be set before
        /// the button is clicked.
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public btRepetirLinea()
        {
            Text = "Repetir última línea";
            Image = brinoria.images.Properties.Resources.duplicate_last_line;
            // The handler is attached in the constructor, so every instance reacts to its own
            // click.
            Click += btRepetirLinea_Click;
        }

        public void btRepetirLinea_Click(object sender, EventArgs e)
        {
            // Set to true only for the three sales types; it later gates the stock check, so other
            // document types skip it.
            bool consultarPermis = false;

            if (!_Documento._Botones._Validar_Documento()) return;
            if (_Documento._TipoDocumento == eTipoDocumento.Ticket || _Documento._TipoDocumento == eTipoDocumento.AlbaranVenta || _Documento._TipoDocumento == eTipoDocumento.Factura)
            {
                consultarPermis = true;
                if (_Documento._Documento_CobradoOPagado())
                {
                    _Documento._MessageBox("El documento ya está cobrado, no se puede añadir lineas ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

            }
            // A null result means the document has no line to copy, which leads to the error
            // message at the end.
            var LastLine = _Documento._FindUltimaLinea();
            if (LastLine != null)
            {
                bool VentaPorUnidades = true;
                // Stock is checked only for sales types, for lines with an article, and when the
                // global wl_stock flag is true; otherwise the flag stays true. When the check
                // fails, nothing is duplicated and no message is shown here.
                if (consultarPermis && !string.IsNullOrWhiteSpace(LastLine._Articulo) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock")))
                    VentaPorUnidades = LastLine._Validar_Stock(0, LastLine._Unidades);

                if (VentaPorUnidades)
                {
                    var IsWithLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
                    bool isLote = false;
                    bool isSerie = false;
                    if (IsWithLotes)
                        isLote = LastLine._oArticulo._Con_Lotes(_Documento._Cabecera._Fecha);
                    isSerie = LastLine._oArticulo._UsaSeries;
                    _Documento._Duplicar_Linea(LastLine._Linea);

                    // Refrescamos la linea
                    if ((isSerie || isLote) && _Documento._TipoDoc == 1)
                    {
                        Form parent = this.FindForm();
                        if (parent != null)
                        {
                            // Buscamos la última línea
                            int indexUltimaLinea = _Documento._Lineas.Count - 1;
                            // The code takes the last entry of _Lineas as the copy just made.
                            obveVanLinTPV l = _Documento._Lineas[indexUltimaLinea];

                            //Gestion de lotes
                            if (isLote)
                            {
                                // Find with true also searches nested controls. Only the first
                                // match is used, and if there is none, lot assignment is skipped
                                // silently.
                                Control[] foundControls = parent.Controls.Find("btLotes", true);
                                if (foundControls.Length > 0)
                                {
                                    var boton = (btLotes)foundControls[0];
                                    //Situamos la linea en el boton de lotes
                                    boton._DocLinea = l;
                                    var campo = new ewCampo();
                                    // New and old values are both 0.1 when the field is passed on
                                    // with true.
                                    campo._NewVal = campo._OldVal = 0.1m;
                                    boton._Asignacion_Lotes(campo, true);
                                }
                            }

                            //Gestion de series
                            if (isSerie)
                            {
                                Control[] foundControls = parent.Controls.Find("btSeries", true);
                                if (foundControls.Length > 0)
                                {
                                    var boton = (btSeries)foundControls[0];
                                    //Situamos la linea en el boton de series
                                    boton._DocLinea = l;
                                    // Mirrors the lot branch, passing 0.1 and true directly.
                                    boton._Asignacion_Series(0.1m, true);
                                }
                            }
                        }
                    }
                }
            }
            else
                _Documento._MessageBox("Para poder duplicar una línea no debe estar vacia.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }
    }
}
