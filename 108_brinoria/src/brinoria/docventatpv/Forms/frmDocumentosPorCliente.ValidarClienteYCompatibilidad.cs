/*
 * Checks, for the customer-documents form, whether a source document belongs to the same customer
 * as the form's own source document, and whether it can be transferred into a given destination
 * document, telling the user why when it cannot.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.formul;
using brinoria.docventatpv;
using CallaBex.SII.Interfaces;

namespace brinoria.docventatpv.Forms
{
	public partial class frmDocumentosPorCliente : brinoria.formul.Forms.FormSalirClienteArticulo
	{
        private Boolean ValidarMismoCliente(dynamic documentoOrigen, dynamic documentoDestino)
        {
            // Client codes are compared after trimming trailing spaces only, so "C01  " matches
            // "C01" but " C01" does not.
            if (documentoOrigen._Cabecera._Cliente.TrimEnd() == ((dynamic)_DocumentoOrigen)._Cabecera._Cliente.TrimEnd())
            {
                return true;
            }
            else
                return false;
        }

        private Boolean ValidarCompatibilidadOrigenDestino(dynamic documentoOrigen, dynamic documentoDestino)
        {
            var query = new Dictionary<string,object>();

            string mensajeLog = "";

            // The returned dictionary must contain an "ok" entry, or the lookup below throws.
            query = documentoOrigen._Traspaso_DocDestino_Existente_Compatible(documentoDestino);
            
            // Devolvemos true o false según si el resultado es ok.
            var existe = System.Convert.ToBoolean(query["ok"]);

            if (!existe)
            {
                // The "mensajeerror" entry is read and shown to the user only on failure.
                mensajeLog = System.Convert.ToString(query["mensajeerror"]);
                this.NotificarAlUsuario(mensajeLog);
            }
            
            return existe;

        }

		}
	}
