/*
 * Supports the dialog for modifying a Verifactu-certified document. It builds the list of
 * exemption causes a user can pick, serializes an exemption breakdown into a string, and shows,
 * hides or disables tab pages. When the form is first shown it fills the header from an invoice,
 * binds the pages, stores a copy of the starting data and only then subscribes the events. The
 * cause list depends on the _lIGIC flag, on the operation stored in the document's additional data
 * and on the emitted-operation type, in that order of precedence.
 */
using gardenix.factucert.Negocio.Clases;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmModifDocuCertifVerifactu : brinoria.formul.Forms.FormDialog
    {
        #region Métodos

        /// <summary>
        /// Copies each exemption's cause and base into a two-column table (causa as int, base as
        /// decimal) and returns the library's string serialization of that table. Each element must
        /// be a brinoria.contabilidad.ExencionesSII, because the foreach casts every item to that
        /// concrete class.
        /// </summary>
        private string _SerializeDesgloseExenciones(BindingList<brinoria.interficies.IExencionesSII> toNoSujetas)
        {
            string lcNoSujetas = "";

            // An empty list returns an empty string, not a serialized empty table.
            if (toNoSujetas.Count > 0)
            {
                DataTable tmp = new DataTable();
                tmp.Columns.Add("causa", typeof(int));
                tmp.Columns.Add("base", typeof(decimal));  //Usar decimal, para evitar error de redondeo

                foreach (brinoria.contabilidad.ExencionesSII item in toNoSujetas)
                {
                    DataRow row = tmp.NewRow();
                    row["causa"] = item._Causa;
                    row["base"] = item._Base;
                    tmp.Rows.Add(row);
                }

                lcNoSujetas = brinoria.functions.FUNCTIONS.SerializeTableToString(tmp);
            }
            return lcNoSujetas;
        }

        /// <summary>
        /// Builds a codigo/nombre table of the exemption causes allowed for the given operation
        /// type. Callers must rely on the integer key, not the text prefix, because they do not
        /// match. Key 7 is labelled E6 without IGIC and E8 with IGIC, and key 6 is labelled E5
        /// without IGIC. Example: no IGIC, an operation that is neither interior nor
        /// intra-community, and ComunitariaSujetaExenta give two rows, (6, E5-Art.25…) and (7,
        /// E6…).
        /// </summary>
        public DataTable _ObtenerCausasExencionSII(brinoria.contabilidad.eTipoOperacionEmitidasSII toTipoOper)
        {
            var tmp = new System.Collections.Generic.Dictionary<int, string>();

            brinoria.contabilidad.eTipoOperacionEmitidasSII tipoOper = toTipoOper;
            // A zero type means none was passed, so the business object's own emitted-operation
            // type is used instead.
            if (tipoOper == 0)
            {
                tipoOper = _Negocio._TipoOperacionEmitidasSII._TipoOperacionEmitidasSII();
            }

            if (!_lIGIC)
            {
                // An interior or intra-community operation in the document's additional data takes
                // priority over tipoOper and always yields only causes 1 and 7.
                if (EsTipoOperacion(brinoria.contabilidad.eOperacionesAsientos.Intracomunitarias) ||
                    EsTipoOperacion(brinoria.contabilidad.eOperacionesAsientos.Interiores))
                {
                    tmp.Add(1, "E1-Art.20. Exenciones en operaciones interiores");
                    tmp.Add(7, "E6-Exenciones por otros");
                }
                else
                {
                    // Type values with no case here leave the dictionary empty, so the returned
                    // table has columns but no rows.
                    switch (tipoOper)
                    {
                        case brinoria.contabilidad.eTipoOperacionEmitidasSII.NacionalSujetaExenta: // Sujeto a Facturación
                            {
                                tmp.Add(1, "E1-Art.20. Exenciones en operaciones interiores");
                                tmp.Add(2, "E2-Art.21. Exenciones en las exportaciones de bienes");
                                tmp.Add(3, "E3-Art.22. Exenciones en las operaciones asimiladas a las exportaciones");
                                tmp.Add(4, "E4-Art.23. Exenciones relativas a las zonas francas, depósitos francos y otros");
                                tmp.Add(7, "E6-Exenciones por otros");
                                break;
                            }
                        case brinoria.contabilidad.eTipoOperacionEmitidasSII.ComunitariaSujetaExenta: // Exenta por Directiva
                            {
                                tmp.Add(6, "E5-Art.25. Exenciones en las entregas de bienes a otro estado miembro");
                                tmp.Add(7, "E6-Exenciones por otros");
                                break;
                            }
                        case brinoria.contabilidad.eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta: // Por Inversión del Sujeto Pasivo
                            {
                                tmp.Add(2, "E2-Art.21. Exenciones en las exportaciones de bienes");
                                tmp.Add(3, "E3-Art.22. Exenciones en las operaciones asimiladas a las exportaciones");
                                tmp.Add(4, "E4-Art.23. Exenciones relativas a las zonas francas, depósitos francos y otros");
                                tmp.Add(5, "E4-Art.24. Exenciones relativas a regímenes aduaneros y fiscales");
                                tmp.Add(7, "E6-Exenciones por otros");
                                break;
                            }
                    }
                }
            }
            else
            {
                if (EsTipoOperacion(brinoria.contabilidad.eOperacionesAsientos.Intracomunitarias) ||
                    EsTipoOperacion(brinoria.contabilidad.eOperacionesAsientos.Interiores))
                {
                    tmp.Add(1, "E1-Art.50. Exenciones en operaciones interiores");
                    tmp.Add(7, "E8-Exenciones por otros");
                }
                else
                {
                    // The IGIC branch has no community case, so ComunitariaSujetaExenta also
                    // returns an empty table here.
                    switch (tipoOper)
                    {
                        case brinoria.contabilidad.eTipoOperacionEmitidasSII.NacionalSujetaExenta: // Sujeto a Facturación
                            {
                                tmp.Add(1, "E1-Art.50. Exenciones en operaciones interiores");
                                tmp.Add(4, "E4-Art.13. Exenciones relativas a las zonas francas, depósitos francos y regímenes arancelarios no sujetos");
                                tmp.Add(5, "E5-Art.25. Exenciones por incentivos a la inversión");
                                tmp.Add(6, "E6-Art.47. Exenciones en el IGIC (Entidades Zona Especial Canaria – ZEC)");
                                tmp.Add(7, "E8-Exenciones por otros");
                                break;
                            }
                        case brinoria.contabilidad.eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta: // Por Inversión del Sujeto Pasivo
                            {
                                tmp.Add(2, "E2-Art.11. Exenciones en las exportaciones de bienes");
                                tmp.Add(3, "E3-Art.12. Exenciones en las operaciones asimiladas a las exportaciones");
                                tmp.Add(7, "E8-Exenciones por otros");
                                break;
                            }
                    }
                }
            }

            // The dictionary pairs are copied into a DataTable so the result carries named
            // columns, codigo and nombre.
            DataTable lstCausa = new DataTable();
            lstCausa.Columns.Add("codigo", typeof(int));
            lstCausa.Columns.Add("nombre", typeof(string));
            foreach (var item in tmp)
            {
                DataRow row = lstCausa.NewRow();
                row["codigo"] = item.Key;
                row["nombre"] = item.Value;
                lstCausa.Rows.Add(row);
            }

            return lstCausa;
        }

        private bool EsTipoOperacion(brinoria.contabilidad.eOperacionesAsientos toOpe)
        {
            return OperacionAsiento() == toOpe;
        }

        /// <summary>
        /// Reads the operation code through dynamic, so the _DatosAdicionalesFactura,
        /// _DatosGenerales and _Operacion members are resolved only at run time.
        /// </summary>
        private brinoria.contabilidad.eOperacionesAsientos OperacionAsiento()
        {
            string operacion = string.Empty;

            //Si tenemos datos adicionales con la operación, la cogemos de ahí.
            if (((dynamic)_Negocio._Documento)._DatosAdicionalesFactura != null)
                operacion = Convert.ToString(((dynamic)_Negocio._Documento)._DatosAdicionalesFactura._DatosGenerales._Operacion);

            // A missing or blank operation becomes "0", which parses to the enum's zero value.
            // That value matches neither Interiores nor Intracomunitarias unless one of them is
            // defined as zero.
            if (string.IsNullOrWhiteSpace(operacion))
                operacion = "0";
            // Enum.Parse accepts either a member name or a numeric string; text that is neither
            // throws ArgumentException.
            return (brinoria.contabilidad.eOperacionesAsientos)Enum.Parse(typeof(brinoria.contabilidad.eOperacionesAsientos), operacion);
        }

        /// <summary>
        /// Showing a page always enables it, but re-attaches and selects it only when it is
        /// detached. A page that was merely disabled is therefore re-enabled without changing the
        /// selected tab. Hiding acts only on a page currently in the tab control, and it either
        /// disables the page or removes it, depending on tlDeshabilitar.
        /// </summary>
        private void MostrarOcultarPagina(TabPage toTabPage, bool tlMostrar, bool tlDeshabilitar = false)
        {
            if (tlMostrar)
            {
                toTabPage.Enabled = true;

                if (toTabPage.Parent == null)
                {
                    toTabPage.Parent = ewtabModifDocuCertifVerifactu;
                    ewtabModifDocuCertifVerifactu.SelectedTab = toTabPage;
                }
            }
            else
            {
                if (ewtabModifDocuCertifVerifactu.TabPages.Contains(toTabPage))
                {
                    if (tlDeshabilitar)
                        toTabPage.Enabled = false;
                    else
                        ewtabModifDocuCertifVerifactu.TabPages.Remove(toTabPage);
                }
            }
        }

        #endregion

        #region Eventos        
        /// <summary>
        /// Runs the form's start-up steps in a fixed order: header fields, then page binding, then
        /// the snapshot, then event subscription.
        /// </summary>
        private void frmModifDocuCertifVerifactu_Shown(object sender, EventArgs e)
        {
            // The header is filled only for an obveVanFRA document with a non-blank number; any
            // other document leaves the customer, type and number fields untouched.
            if (_Negocio._Documento != null && _Negocio._Documento is brinoria.docsven.obveVanFRA &&
                !string.IsNullOrWhiteSpace(((brinoria.docsven.obveVanFRA)_Negocio._Documento)._Numero))
            {
                txtCliente._Codigo = ((brinoria.docsven.obveVanFRA)_Negocio._Documento)._Cabecera._Cliente;
                txtTipoRegistro.Text = "Factura";
                txtNumero.Text = ((brinoria.docsven.obveVanFRA)_Negocio._Documento)._Cabecera._Factura;
            }

            Binding_Pagina();

            // The initial copy is taken after Binding_Pagina, so the snapshot reflects the data as
            // the pages were bound, and it is kept separate from the live
            // _ModifDocuCertifVerifactu object.
            _Negocio._ModifDocuCertifVerifactuDatosIniciales = new ModifDocuCertifVerifactu();
            _Negocio._ModifDocuCertifVerifactuDatosIniciales._Clonar(_Negocio._ModifDocuCertifVerifactu);

            // Events are subscribed last, after binding and the snapshot.
            suscripcionEventos();
        }
        #endregion
    }
}
