/*
 * Checks which header and detail rows of the customer document grids may be picked while capturing
 * documents for a transfer, and re-ticks headers chosen earlier once the grid is refilled. It also
 * decides whether shipping charges (portes) go with the transfer. Outside ModoCapturaParaTraspaso
 * every validator accepts and the re-ticking does nothing. The validators clear
 * MotivoCabeceraInvalida or MotivoDetalleInvalido first and then overwrite it on each failed
 * check, so the last failing check's message is the one kept. The portes methods set
 * _traspasarPortes from how many source documents carry a positive portes amount and from the type
 * and portes of _DocumentoOrigen, asking the user through _MessageBox when there is a choice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.formul.Forms;
using brinoria.interficies;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
    {
        private void GestionarRecuperacionDeCabecerasSeleccionadas()
        {
            if (ModoCapturaParaTraspaso == false)
            {
                return;
            }

            // Nothing is ticked unless earlier selections exist and the bound grid has rows, since
            // each row is cast to the DataRowView it is bound to.
            if (dicCabecerasSeleccionadas.Count > 0 && ewgridDatos.DataSource != null && ewgridDatos.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in ewgridDatos.Rows)
                {
                    DataRowView rowView = (DataRowView)row.DataBoundItem;
                    string key = LineaCabeceraId.GetKeyDocumento(rowView);

                    // A row is ticked when any stored header has the same document key, so
                    // matching survives reloads that change row order.
                    if (dicCabecerasSeleccionadas.Values
                            .Where(v=>v.GetKeyDocumento()==key)
                            .ToList().Any())
                    {
                        ewgridDatos[_cNomColSeleccionar, ewgridDatos.Rows.IndexOf(row)].Value = true;
                    }
                }
            }
        }
        private bool IsValidCabecera(int indexRow)
        {
            MotivoCabeceraInvalida = string.Empty;
            if (this.ModoCapturaParaTraspaso == false)
            {
                return true;
            }

            bool isValid = true;

            // A missing column skips its check; when both cancelado and traspasado are true, the
            // traspasado message replaces the cancelado one.
            if (ewgridDatos.Columns.Contains("cancelado") &&
                     Convert.ToBoolean(ewgridDatos[ewgridDatos.Columns["cancelado"].Index, indexRow].Value) == true)
            {
                MotivoCabeceraInvalida = "No se pueden seleccionar documentos cancelados.";
                isValid = false;
            }

            if (ewgridDatos.Columns.Contains("traspasado") &&
                     Convert.ToBoolean(ewgridDatos[ewgridDatos.Columns["traspasado"].Index, indexRow].Value) == true)
            {
                MotivoCabeceraInvalida = "No se pueden seleccionar documentos traspasados.";
                isValid = false;
            }

            return isValid;
        }

        private bool IsValidDetalle(int indexRow)
        {
            MotivoDetalleInvalido = string.Empty;
            if (this.ModoCapturaParaTraspaso == false)
            {
                return true;
            }

            bool isValid = true;

            if (ewgridDetalle.Columns.Contains("cancelado") &&
                Convert.ToBoolean(ewgridDetalle[ewgridDetalle.Columns["cancelado"].Index, indexRow].Value) == true)
            {
                MotivoDetalleInvalido = "No se pueden seleccionar líneas canceladas.";
                isValid = false;
            }
            // These two checks read the header grid's current row rather than indexRow, so a
            // detail line is refused whenever the header selected above it is cancelled or
            // transferred.
            if (ewgridDatos.Columns.Contains("cancelado") &&
                        Convert.ToBoolean(ewgridDatos[ewgridDatos.Columns["cancelado"].Index, ewgridDatos.CurrentRow.Index].Value) == true)
            {
                MotivoDetalleInvalido = "No se pueden seleccionar lineas que pertenecen a documentos cancelados.";
                isValid = false;
            }

            if (ewgridDetalle.Columns.Contains("traspasado") &&
                Convert.ToBoolean(ewgridDetalle[ewgridDetalle.Columns["traspasado"].Index, indexRow].Value) == true)
            {
                MotivoDetalleInvalido = "No se pueden seleccionar líneas traspasadas.";
                isValid = false;
            }
            if (ewgridDatos.Columns.Contains("traspasado") &&
                        Convert.ToBoolean(ewgridDatos[ewgridDatos.Columns["traspasado"].Index, ewgridDatos.CurrentRow.Index].Value) == true)
            {
                MotivoDetalleInvalido = "No se pueden seleccionar lineas que pertenecen a documentos traspasados.";
                isValid = false;
            }

            //Unidades servidas
            if (ewgridDetalle.Columns.Contains("servidas") &&
                Convert.ToDecimal(ewgridDetalle[ewgridDetalle.Columns["servidas"].Index, indexRow].Value) != 0)
            {
                MotivoDetalleInvalido = "No se pueden seleccionar líneas con unidades servidas.";
                isValid = false;
            }

            // Component lines are refused when escandal, after trimming trailing spaces, ends with
            // "LIN"; "XLIN  " becomes "XLIN" and is refused. This comparison is case-sensitive,
            // unlike the one in EsUnEscandallo.
            if (ewgridDetalle.Columns.Contains("escandal") &&
                !string.IsNullOrWhiteSpace(Convert.ToString(ewgridDetalle[ewgridDetalle.Columns["escandal"].Index, indexRow].Value))
                && Convert.ToString(ewgridDetalle[ewgridDetalle.Columns["escandal"].Index, indexRow].Value).TrimEnd().EndsWith("LIN"))
            {
                MotivoDetalleInvalido = "No se pueden seleccionar individualmente líneas de componentes.";
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Any non-blank escandal value counts as a kit except one ending in "TYC" in any case
        /// after trimming: "abc tyc " gives false, "LIN" gives true, and blank gives false. The
        /// column test is made on ewgridDetalle while the value comes from the row passed in.
        /// </summary>
        private bool EsUnEscandallo(DataGridViewRow row)
        {
            if (ewgridDetalle.Columns.Contains("escandal") && !string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["escandal"].Value)))
            {
                if (Convert.ToString(row.Cells["escandal"].Value).TrimEnd().ToUpper().EndsWith("TYC"))
                    return false;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive test for "AMP" at either end with no trimming, so "ampX" and "XAmp" are
        /// true and "XAmp " is false; a null argument throws on ToUpper.
        /// </summary>
        private bool EsEscandalloDeDefinicionAmpliada(string tcEscandal)
        {
            return tcEscandal.ToUpper().EndsWith("AMP") || tcEscandal.ToUpper().StartsWith("AMP");
        }

        private bool LosDocumentosOrigenSonDepositos()
        {
            return TipoDeDocumentoCapturable == eTipoDocumento.DepositoCompra || TipoDeDocumentoCapturable == eTipoDocumento.DepositoVenta;
        }

        /// <summary>
        /// Returns true only when the user answers anything other than Yes. _traspasarPortes is set
        /// to false as soon as the question applies, whatever the answer.
        /// </summary>
        private bool CancelarPorDestinoSinGestionDePortes(List<dynamic> documentosOrigen)
        {
            bool OperacionCancelada = false;

            if (DocumentoDestinoSinGestionDePortes() && documentosOrigen.Any(d => DocumentoConPortes(d)))
            {
                _traspasarPortes = false;
                const string question = "El documento destino no soporta gestión de portes y los documentos seleccionados tienen portes. Los portes no se traspasarán." +
                                        "¿desea continuar con la operación de traspaso?";
                OperacionCancelada = _MessageBox(question, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) != DialogResult.Yes;
            }

            return OperacionCancelada;
        }

        private bool DocumentoDestinoSinGestionDePortes()
        {
            return _DocumentoOrigen._TipoDocumento == eTipoDocumento.Ticket;
        }

        private void GestionDePortes(List<dynamic> documentosOrigen)
        {
            // A Ticket in _DocumentoOrigen never receives portes, so no source is counted.
            if (DocumentoDestinoSinGestionDePortes())
            {
                _traspasarPortes = false;
                return;
            }

            int numDocsConPortes = documentosOrigen.Where(d => DocumentoConPortes(d)).ToList().Count;

            // The count chooses the outcome: none means nothing to carry; exactly one may be
            // carried; two or more are never carried because only one amount can be kept.
            switch (numDocsConPortes)
            {
                case 0:
                    _traspasarPortes = false;
                    return;
                case 1:
                    // If _DocumentoOrigen already has portes, answering Yes keeps them
                    // (_traspasarPortes false) and No replaces them with the source's; if it has
                    // none, the single source's portes are carried.
                    if (DocumentoConPortes(_DocumentoOrigen))
                    {
                        const string question = "El documento destino ya tiene portes, ¿desea conservar los portes del documento destino?";
                        DialogResult response = _MessageBox(question, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                        _traspasarPortes = response != DialogResult.Yes;
                        return;
                    }

                    _traspasarPortes = true;
                    return;
                default:
                    // The default branch is reached only with two or more documents, so this test
                    // always holds there; the user is warned and nothing is carried.
                    if (numDocsConPortes > 1)
                    {
                        _traspasarPortes = false;
                        string aviso = "Se han detectado varios documentos orígen con portes. " + Environment.NewLine + " Los portes no se traspasarán.";
                        _MessageBox(aviso, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }

                    return;
            }
        }

        private bool DocumentoConPortes(dynamic documento)
        {
            // True only for an amount above zero: 5.00 gives true, while 0 and -2 give false.
            return decimal.Zero.CompareTo(GetPortes(documento)._Importe) < 0;
        }

        /// <summary>
        /// The document is dynamic, so a missing _Portes or _Pie member or a value that is not
        /// IPortes fails only at run time, with an exception.
        /// </summary>
        private IPortes GetPortes(dynamic documento)
        {
            return ((IPortes)documento._Portes._Pie);
        }
    }
}
