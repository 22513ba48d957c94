/*
 * Holds part of a generic sales document class: routing messages to the user and building helper
 * objects only when first needed. _MessageBox shows a message in one of two cases. If a form is
 * linked or message display is enabled, it goes through the form or a shared helper. Otherwise the
 * text is stored in _Mensaje_Error and the caller's default result is returned. The printing,
 * navigation, delivery, extra-field and client-reference properties each create their object on
 * first read and keep it in a field, and a setter replaces that object. Extra fields and
 * references are keyed on the document type, company, number and letter, so those must be set
 * before the first read.
 */
namespace brinoria.docsven
{
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.formul;
    using brinoria.functions;
    using brinoria.interficies;
    using brinoria.perfiles.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using static brinoria.docsven.Docsven;

    public partial class Docsven
    {
        /// <summary>
        /// Documento de venta
        /// </summary>
        /// <typeparam name="_TipoDocCab"></typeparam>
        /// <typeparam name="_TipoDocLin"></typeparam>
        /// <typeparam name="_TipoDocPie"></typeparam>
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDisposable, IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>, IDocumentoTipado, IDocumentoImprimible, IDivisaOperable, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDivisaOperableTipoCambio, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            /// <summary>
            /// [Protected] Funcion de utilidad que gestiona los mensajes en función si esta asociado a un formulario o no
            /// </summary>
            /// <param name="tcMensaje"></param>
            /// <param name="toBotones"></param>
            /// <param name="toIcono"></param>
            /// <param name="toBotonDefecto"></param>
            /// <param name="toResultadoDefecte"></param>
            /// <returns></returns>
            public DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte, MessageBoxAutomatico toMsgAutomatico, string tcGuid = "")
            {
                DialogResult toResultado = DialogResult.None;
                string tcProg = "";

                // A message can be shown only when the document is linked to a form or
                // _MostrarMensajes is set. Otherwise the else branch below records it and answers
                // with the default.
                if (this._LinkForm != false || this._MostrarMensajes != false)
                {
                    /// <summary>
                    /// Omitir mensajes cuando estamos cargando/pintando el documento para la importación de pedidos (mediante filtros)
                    /// </summary>
                    if (this.OmitirMensajes == false)
                    {
                        /// <summary>
                        /// Averiguar desde que programa se llama a los mensajes
                        /// </summary>
                        if (this._oForm is brinoria.perfiles.Forms.frmGestionPerfil)
                        {
                            // Only profile-management forms provide a program name: their trimmed
                            // caption, read through dynamic. For any other form, tcProg stays
                            // empty.
                            tcProg = Convert.ToString(((dynamic)this._oForm)._Caption).Trim();
                        }

                        // Three conditions must all hold here: a non-empty guid, a form deriving
                        // from FormBase, and that form's _MessageBoxAutomatic flag. In that case
                        // the form's own _MessageBox receives a new MessageBoxAutomatico built
                        // from the guid and the upper-cased _Pantalla, and the toMsgAutomatico
                        // argument is not used.
                        if ((!string.IsNullOrEmpty(tcGuid) &&
                            this._oForm is FormBase &&
                            ((FormBase)(this._oForm))._MessageBoxAutomatic)
                            )
                        {
                            toResultado = ((dynamic)this._oForm)._MessageBox(tcMensaje, toBotones, toIcono, toBotonDefecto,
                            toResultadoDefecte, new MessageBoxAutomatico
                            {
                                _Guid = tcGuid,
                                _Pantalla = ((dynamic)this._oForm)._Pantalla.ToUpper(),
                            });
                        }
                        else
                        {
                            // In every other case the shared helper gets the toMsgAutomatico
                            // argument, the program name found above and the form as dynamic.
                            toResultado = FUNCTIONS._MessageBox(toMsgAutomatico, tcMensaje, tcProg,
                                toBotones, toIcono, toBotonDefecto, (dynamic)this._oForm);
                        }
                    }
                    else
                    {
                        // When OmitirMensajes is set, nothing is shown. The text is kept in
                        // _Mensaje_Error for the caller to read, and the default result stands in
                        // for the user's answer.
                        this._Mensaje_Error = tcMensaje;
                        toResultado = toResultadoDefecte;
                    }
                }
                else
                {
                    this._Mensaje_Error = tcMensaje;
                    toResultado = toResultadoDefecte;
                }
                return toResultado;
            }

            /// <summary>
            /// Clase que gestiona la impresión de los documentos
            /// </summary>
            public virtual IDocPrint _DocPrint
            {
                get
                {
                    // The print handler is created on first read with this document as its owner.
                    if (this._oDocPrint == null)
                        this._oDocPrint = new DocPrintVenta(this);
                    // The getter casts to DocPrintVenta, so a value assigned through the setter
                    // must be of that type or later reads throw InvalidCastException.
                    return (DocPrintVenta)this._oDocPrint;
                }
                set { this._oDocPrint = value; }
            }

            /// <summary>
            /// Bonotera de navegacion de documentos
            /// </summary>
            public ewBonotera _Navegacion
            {
                // The assignment inside the conditional creates and caches an ewBonotera on the
                // first read only.
                get { return this._oNavegacion == null ? this._oNavegacion = new ewBonotera() : this._oNavegacion; }
                set { this._oNavegacion = value; }
            }

            /// <summary>
            /// Devuelve el tipo de documento en cuestión
            /// </summary>
            public virtual eTipoDocumento _TipoDocumento
            {
                get
                {
                    // The match is exact on the full runtime type name, namespace included. For
                    // example, brinoria.docsven.obveVanFRA gives FacturaVenta, while any name not
                    // listed falls to Indeterminado.
                    switch (this.GetType().ToString())
                    {
                        // The TPV type is mapped explicitly to the same value as the default case.
                        case "brinoria.docventatpv.obveVanTPV":
                            return eTipoDocumento.Indeterminado;

                        // The same class name in either of these two namespaces counts as a sales
                        // order.
                        case "brinoria.docsped.obveVanPED":
                        case "brinoria.docsven.obveVanPED":
                            return eTipoDocumento.PedidoVenta;

                        case "brinoria.docsven.obveVanFRA":
                            return eTipoDocumento.FacturaVenta;

                        case "brinoria.docsven.obveVanPRESUP":
                            return eTipoDocumento.PresupuestoVenta;

                        case "brinoria.docsven.obveVanDEPOSITO":
                            return eTipoDocumento.DepositoVenta;

                        default:
                            return eTipoDocumento.Indeterminado;

                    }
                }
            }

            /// <summary>
            /// Lista de entregassociadas al documento
            /// </summary>
            public virtual BindingList<IEntregasDoc> _Entregas
            {
                get
                {
                    // The first read asks _GetEntregas for a single (number, letter) pair, this
                    // document's own, and caches the list. Later changes to the number or letter
                    // are not reflected until the setter replaces the list.
                    return this._oEntregas == null ? this._oEntregas = this._GetEntregas(new List<Tuple<string, string>>() {
                        new Tuple<string, string>(this._Numero, this._Letra)
                    }) : this._oEntregas;
                }

                set
                {
                    this._oEntregas = value;
                }
            }

            public virtual bool _Entregas_Parciales
            {
                get
                {
                    // This is true only when a footer exists and at least one delivery is listed.
                    // Reading _Entregas here can trigger its first load.
                    return this._oPie != null && this._Entregas.Count > 0;
                }
            }

            protected virtual BindingList<IEntregasDoc> _GetEntregas(List<Tuple<string, string>> toNumeroLetras)
            {
                // By default there are no deliveries. Subclasses can override this method, and its
                // parameter carries a list of number/letter pairs.
                return new BindingList<IEntregasDoc>();
            }

            /// <summary>
            /// Gestion de campos adicionales del documento
            /// </summary>
            public ListCamposAdicionales _ListCamposAdicionales
            {
                get
                {
                    if (this._oListCamposAdicionales == null)
                    {
                        // The header must be set before the first read, since its client is part
                        // of the key. _Load runs once, right after construction.
                        this._oListCamposAdicionales = new ListCamposAdicionales(this._TipoDocumento, this._Empresa, this._Numero, this._Letra, this._oCabecera._Cliente);
                        this._oListCamposAdicionales._Load();
                    }
                    return this._oListCamposAdicionales;

                }
                set
                {
                    this._oListCamposAdicionales = value;
                }
            }

            /// <summary>
            /// Gestion de referencias de cliente
            /// </summary>
            public ReferenciasCliente _ReferenciasCliente
            {
                get
                {
                    if (this._oReferenciasCliente == null)
                    {
                        // References use the same key as the extra fields but without the client,
                        // and they also load only once.
                        this._oReferenciasCliente = new ReferenciasCliente(this._TipoDocumento, this._Empresa, this._Numero, this._Letra);
                        this._oReferenciasCliente._Load();
                    }
                    return this._oReferenciasCliente;
                }
                set
                {
                    this._oReferenciasCliente = value;
                }
            }
        }
    }

}
