/*
 * Opens the service document linked to a sales line in an external VFP form. If the line maps to
 * several documents, the user first picks one from a list. Before the external form opens, the
 * owning sales document is saved and, when linked to a form, that form is locked. Afterwards the
 * sales document is unloaded, reloaded from this line's own number and letter, and unlocked, so
 * the reload reflects the data as it stands after the external form. With several rows, this cycle
 * repeats for each accepted pick until the user cancels.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using brinoria.functions;
using log4net;
using Newtonsoft.Json;
using brinoria.formul.Forms;
using brinoria.netvfp;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin
        {
            private void Presentar_Documento_Servicio(DataTable ldtDocumentos)
            {
                var lcEmpresa = _Empresa;
                // The defaults come from the first row, so the table must hold at least one row.
                // With exactly one row, that row's numero is the one opened.
                var documento = new { numero = Convert.ToString(ldtDocumentos.Rows[0]["numero"]), letra = Convert.ToString(ldtDocumentos.Rows[0]["letra"]) };
                if (ldtDocumentos.Rows.Count > 1)
                {
                    Seleccionar lForm = new Seleccionar();
                    lForm._Boto_Aceptar = true;
                    lForm._Width = 580;
                    lForm._Height = 300;
                    lForm._Texto_Cancelar = "Salir";
                    lForm._Solo_lectura = true;
                    lForm._Redimensionable = false;

                    lForm._Titulo = "Documento de venta de la línea";
                    ldtDocumentos.Columns["numero"].Caption = "Número";
                    lForm._Texto_Aceptar = "Ver documento";
                    // These columns are removed from the passed table itself, so the caller's
                    // table loses them too.
                    ldtDocumentos.Columns.Remove("letra");
                    ldtDocumentos.Columns.Remove("cajas");
                    ldtDocumentos.Columns.Remove("unidades");
                    lForm._DataTable = ldtDocumentos;
                    // Repetir stays false while the user keeps accepting a row. Cancelling, or
                    // accepting with no row selected, sets it and ends the loop. Accepting a row
                    // whose numero is blank just shows the dialog again.
                    bool Repetir = false;
                    do
                    {
                        lForm._ShowDialog();
                        if (DialogResult.OK == lForm.DialogResult && lForm._DataRowSelect != null)
                        {
                            // Only numero changes with the selection; letra keeps the first row's
                            // value and is never passed to the external form.
                            documento = new { numero = Convert.ToString(lForm._DataRowSelect["numero"]), letra = documento.letra };
                            if (!string.IsNullOrWhiteSpace(documento.numero))
                            {
                                _oDocVentaRef._Save();
                                if (_oDocVentaRef._LinkForm)
                                    FUNCTIONS._BloquearFormulario(_oDocVentaRef._oForm, true);
                                // The editing flag is read before the external form opens. If it
                                // was set, and the document is still marked in use afterwards, the
                                // in-use mark is cleared.
                                bool lPasarEnUso = _oDocVentaRef._loEnUso._Editando;
                                var parametros = new object[] { documento.numero };
                                NETVFP._Abrir_Formulario_VFP("SERVICIO", parametros);
                                if (_oDocVentaRef._EnUso && lPasarEnUso)
                                    _oDocVentaRef._EnUso = false;

                                // The key is reset to this line's own document rather than the
                                // service number, so the reload restores the sales document.
                                documento = new { numero = this._Numero, letra = this._Letra };
                                _oDocVentaRef._DescargarDatos();
                                _oDocVentaRef._Load(lcEmpresa, documento.numero, documento.letra);
                                if (_oDocVentaRef._LinkForm)
                                    FUNCTIONS._BloquearFormulario(_oDocVentaRef._oForm, false);
                            }
                        }
                        else
                            Repetir = true;
                    }
                    while (Repetir == false);
                }
                else
                {
                    // A blank numero on the single row means nothing is saved, locked or opened.
                    if (!string.IsNullOrWhiteSpace(documento.numero))
                    {
                        _oDocVentaRef._Save();
                        if (_oDocVentaRef._LinkForm)
                            FUNCTIONS._BloquearFormulario(_oDocVentaRef._oForm, true);
                        bool lPasarEnUso = _oDocVentaRef._loEnUso._Editando;
                        var parametros = new object[] { documento.numero };
                        NETVFP._Abrir_Formulario_VFP("SERVICIO", parametros);

                        if (_oDocVentaRef._EnUso && lPasarEnUso)
                            _oDocVentaRef._EnUso = false;

                        documento = new { numero = this._Numero, letra = this._Letra };
                        _oDocVentaRef._DescargarDatos();
                        _oDocVentaRef._Load(lcEmpresa, documento.numero, documento.letra);
                        if (_oDocVentaRef._LinkForm)
                            FUNCTIONS._BloquearFormulario(_oDocVentaRef._oForm, false);
                    }
                }
            }
        }
    }
}
