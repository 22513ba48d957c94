/*
 * Holds helper logic for a sales document line: a one-shot flag for the maximum-amount warning,
 * renumbering this line's references in linked sales documents when its line number changes, and a
 * check for whether an assembly article's breakdown should be skipped. The warning helper only
 * reads and writes the _lSemafAviso and _lPreguntarAviso fields. The renumbering helper builds SQL
 * from the referenced document's type and this line's company, number and letter, then runs it
 * through DB.
 */
using System;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.db;
using brinoria.interficies;
using brinoria.reports;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        /// <summary>Clase Linea</summary>
        /// <remarks>Control de datos e información de las líneas</remarks>
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// With action 1 the flag is set only if it is not already set, and true is returned
            /// only on that call, so two calls in a row return true then false until action 2 with
            /// tlDesactivar true clears it. Any other action changes nothing and returns false.
            /// </summary>
            private bool ControlImporteMaximo(int tnAccion, bool tlDesactivar = false)
            {
                bool lMostrarMensaje = false;
                switch (tnAccion)
                {
                    case 1:	//Activar: poner a true
                        if (!this._lSemafAviso)
                        {
                            this._lSemafAviso = true;
                            _lPreguntarAviso = true;
                            lMostrarMensaje = true;
                        }
                        break;
                    case 2:	//Desactivar: poner a false.
                        if (tlDesactivar)
                        {
                            this._lSemafAviso = false;
                        }
                        break;
                }
                return lMostrarMensaje;
            }

            /// <summary>
            /// When _Servidas is 0 this returns before any database work.
            /// </summary>
            private void Actualizacion_Linea_Documentos_Relacionados(int tnLineaAnterior, int tnLineaActual)
            {
                if (this._Servidas == 0)
                    return;

                List<String> lstDocumentosMosela = new List<String>();
                int lnDocRef = 0;
                bool lContinuar = true;
                // The referenced document type picks the linked tables and the doc code they
                // store: a deposit gives d_albdep and d_albven with 2, a quote gives d_pedive and
                // d_albven with 3, and an order gives d_albdep and d_albven with 1. Any other type
                // stops here.
                switch ((eTipoDocumento)((dynamic)this._oDocVentaRef)._TipoDocumento)
                {
                    case eTipoDocumento.DepositoVenta:
                        {
                            lstDocumentosMosela.Add("d_albdep");
                            lstDocumentosMosela.Add("d_albven");
                            lnDocRef = 2;
                            break;
                        }
                    case eTipoDocumento.PresupuestoVenta:
                        {
                            lstDocumentosMosela.Add("d_pedive");
                            lstDocumentosMosela.Add("d_albven");
                            lnDocRef = 3;
                            break;
                        }
                    case eTipoDocumento.PedidoVenta:
                        {
                            lstDocumentosMosela.Add("d_albdep");
                            lstDocumentosMosela.Add("d_albven");
                            lnDocRef = 1;
                            break;
                        }
                    default:
                        {
                            lContinuar = false;
                            break;
                        }
                }
                if (lContinuar)
                {
                    string lsSQL = "";
                    // Every table gets the same clause, which matches rows on company, doc code,
                    // number joined to letter, and the old line number, then writes the new line
                    // number and the current time.
                    string lsD_doc = "Set doc_lin = " + DB.SQLString(tnLineaActual) + ", modified = " + DB.SQLString(DateTime.Now) + " Where empresa= " + DB.SQLString(_Empresa) + " and doc = " + DB.SQLString(lnDocRef) + " and doc_num = " + DB.SQLString(this._Numero + this._Letra) + " and doc_lin = " + DB.SQLString(tnLineaAnterior);
                    foreach (string lsTabla in lstDocumentosMosela)
                    {
                        if (!string.IsNullOrWhiteSpace(lsSQL))
                            lsSQL += ";";
                        // The updates are joined with semicolons and sent in one DB.SQLExec call,
                        // so two tables give " Update A ... ; Update B ...".
                        lsSQL += " Update " + DB.SQLDatabase(lsTabla) + " " + lsD_doc + " ";
                    }

                    if (!string.IsNullOrWhiteSpace(lsSQL))
                    {
                        DB.SQLExec(lsSQL);
                    }
                }
            }
            /// <summary>
            /// Returns true only when the article is an assembly and its desglose field converts to
            /// an integer above zero. Subclasses can override this rule.
            /// </summary>
            protected virtual bool _Evitar_Desglose_Montaje()
            {
                if (this._oArticulo._EsMontaje && Convert.ToInt32(_oArticulo._Campo("desglose")) > 0)
                    return true;

                return false;
            }
        }
    }
}
