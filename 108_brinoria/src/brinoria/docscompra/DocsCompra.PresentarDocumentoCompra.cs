using Diccionarios = brinoria.@global.Diccionarios;
#pragma warning disable 1591

namespace brinoria.docscompra
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using brinoria.@global;
    using brinoria.functions;
    using brinoria.interficies;
    using brinoria.ewbase;
    using brinoria.formul;
    using brinoria.formul.Forms;

    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
#region Metodos privados
            // 22/12/2011 Problemes amb visualitzar. En cas de duplicitats l'ha d'obrir buscant per tipus i ID de document. 
            // #22427 Sage 50 - caixes i unitats a albarans no s'actualitzen
            private void Presentar_Documento_Compra(System.Data.DataTable ldtDocumentos)
            {
                // Row 0 is read before the count is checked, so an empty table throws here; the
                // caller must pass at least one row.
                string lcEmpresa = _Empresa;
                string lcNumero = Convert.ToString(ldtDocumentos.Rows[0]["numero"]);
                string lcProveedor = Convert.ToString(ldtDocumentos.Rows[0]["proveedor"]);

                // With one row it is opened directly; only duplicates need the user to pick by
                // type and number.
                if (ldtDocumentos.Rows.Count > 1)
                {
                    // Presentar un desplegable amb els documents de compra
                    Seleccionar loFormSel = new Seleccionar();
                    loFormSel._Boto_Aceptar = true;
                    loFormSel._Width = 580;
                    loFormSel._Height = 300;
                    loFormSel._Texto_Cancelar = "Salir";
                    loFormSel._Solo_lectura = true;
                    loFormSel._Redimensionable = false;
                    loFormSel._Titulo = "Documento de compra de la línea";

                    // Ocultar campos innecesarios
                    ldtDocumentos.Columns["numero"].Caption = "Número";
                    //-Ticket #2018080610000225 - Cambiar texto
                    loFormSel._Texto_Aceptar = "Ver documento";

                    // The boxes column is dropped from the list when the document does not use
                    // boxes, so the grid never shows an empty column.
                    if (!_oDocumentoRef._llCajas)
                        ldtDocumentos.Columns.Remove("cajas");
                    else
                    {
                        ldtDocumentos.Columns["cajas"].Caption = Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas"));
                        ldtDocumentos.Columns["cajas"].ExtendedProperties.Add("Mascara", new brinoria.ewbase.ewMascara("999,999")._Mascara_Net);
                    }
                    ldtDocumentos.Columns["unidades"].ExtendedProperties.Add("Mascara", new brinoria.ewbase.ewMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades)._Mascara_Net);

                    loFormSel._DataTable = ldtDocumentos;
                    bool llCerrar = false;

                    // The list stays open after each view so several documents can be opened in
                    // turn; only Cancel or no selected row leaves the loop.
                    do
                    {
                        loFormSel._ShowDialog();

                        if (DialogResult.OK == loFormSel.DialogResult && loFormSel._DataRowSelect != null)
                        {
                            lcNumero = Convert.ToString(loFormSel._DataRowSelect["numero"]);
                            lcProveedor = Convert.ToString(loFormSel._DataRowSelect["proveedor"]);

                            // A selected row with a blank number does nothing and the list is
                            // shown again.
                            if (!string.IsNullOrWhiteSpace(lcNumero))
                            {
                                // #00020283. Comprobar si el documento se visualiza del documento activo
                                _oDocumentoRef._Save();

                                //#27578 - Fill quiebras: La linea donde se muestra el documento de compra de referencia se queda abierto y no se puede salir'
                                if (_oDocumentoRef._LinkForm)
                                    FUNCTIONS._BloquearFormulario(_oDocumentoRef._oForm, true);

                                //Ticket #2018122710001350 - Se produce un error donde el usuario no deja seleccionar en la pantalla de seleccion en caso que sea una factura rectificativa o anulada
                                //Un error inesperado guarda con datos sin validar 
                                bool llEditando = _oDocumentoRef._loEnUso._Editando;
                                // The editing flag is read before the view, because viewing can
                                // change the in-use state of the current document.
                                Presentar_Documento(Convert.ToString(loFormSel._DataRowSelect["tipo"]), lcEmpresa, lcNumero, lcProveedor, "");

                                // In-use is cleared only if the document was being edited before
                                // the view, so a document that was not in edit mode is not
                                // touched.
                                if (_oDocumentoRef._EnUso && llEditando)
                                    _oDocumentoRef._EnUso = false;

                                // Number and supplier are taken again from this line rather than
                                // from the selected row, so the reload reopens the current
                                // document, not the one just viewed.
                                lcProveedor = _Proveedor;
                                lcNumero = _Numero;

                                // The data is unloaded before loading, so the reload reads fresh
                                // values, including boxes and units changed while viewing.
                                _oDocumentoRef._DescargarDatos();
                                _oDocumentoRef._Load(lcEmpresa, lcNumero, lcProveedor);

                                // The form is unlocked only after the reload, so the user cannot
                                // edit while the data is being replaced.
                                if (_oDocumentoRef._LinkForm)
                                    FUNCTIONS._BloquearFormulario(_oDocumentoRef._oForm, false);
                            }
                        }
                        else
                            llCerrar = true;
                    } while (!llCerrar);
                }
                else
                {
                    // Same save, lock, view, reload and unlock steps as inside the loop, for the
                    // single-document case.
                    if (!string.IsNullOrWhiteSpace(lcNumero))
                    {
                        // #00020283. Comprobar si el documento se visualiza del documento activo
                        _oDocumentoRef._Save();

                        if (_oDocumentoRef._LinkForm)
                            FUNCTIONS._BloquearFormulario(_oDocumentoRef._oForm, true);

                        //Ticket #2018122710001350 - Se produce un error donde el usuario no deja seleccionar en la pantalla de seleccion en caso que sea una factura rectificativa o anulada
                        //Un error inesperado guarda con datos sin validar 
                        bool llEditando = _oDocumentoRef._loEnUso._Editando;
                        Presentar_Documento(Convert.ToString(ldtDocumentos.Rows[0]["tipo"]), lcEmpresa, lcNumero, lcProveedor, "");

                        if (_oDocumentoRef._EnUso && llEditando)
                            _oDocumentoRef._EnUso = false;

                        lcProveedor = _Proveedor;
                        lcNumero = _Numero;

                        _oDocumentoRef._DescargarDatos();
                        _oDocumentoRef._Load(lcEmpresa, lcNumero, lcProveedor);

                        if (_oDocumentoRef._LinkForm)
                            FUNCTIONS._BloquearFormulario(_oDocumentoRef._oForm, false);
                    }
                }
            }
#endregion
        }
    }
}
#pragma warning restore 1591
