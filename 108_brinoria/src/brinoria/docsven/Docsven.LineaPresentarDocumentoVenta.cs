/*
 * Opens the sales document or documents linked to this line from a table of candidates. With a
 * single row the document opens directly. With several rows a read-only selection dialog is shown
 * repeatedly, so the user can open one document after another until they cancel. Each opening
 * follows the same sequence. The owning document is saved and its form locked, the chosen document
 * is presented, and the in-use flag is cleared if it was editing before. The owning document is
 * then unloaded and reloaded, and its form unlocked.
 */
using System;
using System.Data;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : Docsven.IDocVentaLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
        {
            #region CAMPOS PRIVADOS
            /// <summary>
            /// Row 0 is read before the row count is checked, so an empty table throws. The table
            /// needs the columns numero, letra and tipo, and also unidades and cajas when it has
            /// more than one row.
            /// </summary>
            private void Presentar_Documento_Venta(DataTable ldtDocumentos)
            {
                // The company is captured once at entry, and every reload below uses this value.
                string lEmpresa = _Empresa;
                string lNumero = Convert.ToString(ldtDocumentos.Rows[0]["numero"]);
                string lLetra = Convert.ToString(ldtDocumentos.Rows[0]["letra"]);
                if (ldtDocumentos.Rows.Count > 1)
                {
                    brinoria.formul.Forms.Seleccionar oSeleccionar = new formul.Forms.Seleccionar();
                    oSeleccionar._Boto_Aceptar = true;
                    oSeleccionar._Width = 580;
                    oSeleccionar._Height = 300;
                    oSeleccionar._Texto_Cancelar = "Salir";
                    oSeleccionar._Solo_lectura = true;
                    oSeleccionar._Redimensionable = false;
                    oSeleccionar._Titulo = "Documento de venta de la línea";
                    ldtDocumentos.Columns["numero"].Caption = "Número";
                    oSeleccionar._Texto_Aceptar = "Ver documento";
                    // When boxes are not in use, the cajas column is dropped before the table is
                    // bound. Otherwise it gets a caption from a global variable and a 999,999
                    // mask.
                    if (!_oDocVentaRef._llCajas)
                        ldtDocumentos.Columns.Remove("cajas");
                    else
                    {
                        ldtDocumentos.Columns["cajas"].Caption = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_descajas"));
                        ldtDocumentos.Columns["cajas"].ExtendedProperties.Add("Mascara", new ewbase.ewMascara("999,999")._Mascara_Net);
                    }
                    ldtDocumentos.Columns["unidades"].ExtendedProperties.Add("Mascara", new ewbase.ewMascara(@global.Diccionarios.KeyDiccionarioMascara.wc_unidades)._Mascara_Net);
                    oSeleccionar._DataTable = ldtDocumentos;
                    bool loSalir = false;
                    // The loop exits only when the dialog returns something other than OK or no
                    // row is selected. Each successful view brings the dialog back.
                    do
                    {
                        oSeleccionar._ShowDialog();
                        if (System.Windows.Forms.DialogResult.OK == oSeleccionar.DialogResult && oSeleccionar._DataRowSelect != null)
                        {
                            lNumero = Convert.ToString(oSeleccionar._DataRowSelect["numero"]);
                            lLetra = Convert.ToString(oSeleccionar._DataRowSelect["letra"]);
                            // A selected row with a blank number opens nothing and just shows the
                            // dialog again.
                            if (!string.IsNullOrWhiteSpace(lNumero))
                            {
                                _oDocVentaRef._Save();
                                if (_oDocVentaRef._LinkForm)
                                    functions.FUNCTIONS._BloquearFormulario(_oDocVentaRef._oForm, true);
                                // The editing state is read before presenting, because afterwards
                                // the in-use flag is reset only if the document was editing at
                                // that point.
                                bool lEditando = _oDocVentaRef._loEnUso._Editando;
                                Presentar_Documento(Convert.ToString(oSeleccionar._DataRowSelect["tipo"]), lEmpresa, lNumero, lLetra, string.Empty);
                                if (_oDocVentaRef._EnUso && lEditando)
                                    _oDocVentaRef._EnUso = false;
                                // The reload key comes from this line's _Letra and _Numero, not
                                // from the row that was selected.
                                lLetra = _Letra;
                                lNumero = _Numero;
                                // Unloading before _Load makes the owning document read its data
                                // again after the other document has been shown.
                                _oDocVentaRef._DescargarDatos();
                                _oDocVentaRef._Load(lEmpresa, lNumero, lLetra);
                                if (_oDocVentaRef._LinkForm)
                                    functions.FUNCTIONS._BloquearFormulario(_oDocVentaRef._oForm, false);
                            }
                        }
                        else
                        {
                            loSalir = true;
                        }
                    } while (!loSalir);
                }
                else
                {
                    // This is the single-row path, with the same save, lock, present, reload and
                    // unlock sequence. A blank number does nothing.
                    if (!string.IsNullOrWhiteSpace(lNumero))
                    {
                        _oDocVentaRef._Save();
                        if (_oDocVentaRef._LinkForm)
                            functions.FUNCTIONS._BloquearFormulario(_oDocVentaRef._oForm, true);
                        bool lEditando = _oDocVentaRef._loEnUso._Editando;
                        Presentar_Documento(Convert.ToString(ldtDocumentos.Rows[0]["tipo"]), lEmpresa, lNumero, lLetra, string.Empty);
                        if (_oDocVentaRef._EnUso && lEditando)
                            _oDocVentaRef._EnUso = false;
                        lLetra = _Letra;
                        lNumero = _Numero;
                        _oDocVentaRef._DescargarDatos();
                        _oDocVentaRef._Load(lEmpresa, lNumero, lLetra);
                        if (_oDocVentaRef._LinkForm)
                            functions.FUNCTIONS._BloquearFormulario(_oDocVentaRef._oForm, false);
                    }
                }
            }
            #endregion
        }
    }
}
