/*
 * Copies the header of a destination document, received as a dynamic object, into this form's
 * header controls. Reflection on the header's runtime type checks whether each field exists before
 * it is read. A field that is missing or blank is shown as spaces of that field's configured
 * length. Form flags decide which fields take part: sales fields are skipped when converting into
 * a sale, and obra and operario each have their own switch.
 */
using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : FormDialog, IProgresoObserver<ProgresoProceso>
    {
        #region Metodos

        #region Metodos de Cabecera

        /// <summary>
        /// Metodo que realiza la carga de los datos de la cabecera a la pantalla
        /// </summary>
        /// <param name="toDocDestino">Objeto del documento de destino</param>

        private void Actualizar_Campos_Cabecera_Destino_En_Pantalla(dynamic toDocDestino)
        {
            // Each GetMember call below returns an empty array when the header type has no member
            // of that name, which lets the form handle header classes that lack some fields.
            Type oTipoObjetoCabecera = Type.GetType(toDocDestino._Cabecera.GetType().AssemblyQualifiedName);

            Boolean lFinde = false;

            #region Informacion de cabecera del documento

            #region Fecha

            // The date always uses the global custom format.
            ewdate1.Text = ((String)toDocDestino._Cabecera._Fecha.ToString(EW_GLOBAL._CustomFormatDate));

            #endregion

            #region Campos exclusivos de ventas

            // When converting into a sale, vendedor, forma de pago and obra keep whatever values
            // the controls already hold.
            if (!this._lConvertirEnVenta)
            {
                if (this._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
                {
                    #region Vendedor

                    lFinde = (oTipoObjetoCabecera.GetMember("_Vendedor").Length != 0);
                    // The && short-circuits, so a missing _Vendedor is never read through dynamic,
                    // which would throw a binder exception. A blank value with _lnLenVendedor 4
                    // gives "    ".
                    this.txtVendedor1._Codigo = ((String)((lFinde && (!String.IsNullOrWhiteSpace((toDocDestino._Cabecera._Vendedor)))) ? toDocDestino._Cabecera._Vendedor : new String(' ', this._lnLenVendedor)));

                    #endregion
                }

                #region FormaPago

                lFinde = (oTipoObjetoCabecera.GetMember("_FormaPago").Length != 0);
                this.txtFormaPago1._Codigo = ((String)((lFinde && (!String.IsNullOrWhiteSpace((toDocDestino._Cabecera._FormaPago)))) ? toDocDestino._Cabecera._FormaPago : new String(' ', this._lnLenFpago)));

                #endregion

                if (this._lObra)
                {
                    #region Obra

                    lFinde = (oTipoObjetoCabecera.GetMember("_Obra").Length != 0);
                    this.txtObra1._Codigo = ((String)((lFinde && (!String.IsNullOrWhiteSpace((toDocDestino._Cabecera._Obra)))) ? toDocDestino._Cabecera._Obra : new String(' ', this._lnLenObra)));

                    #endregion
                }
            }
            #endregion

            if (this._lOperario)
            {
                #region Operario

                lFinde = (oTipoObjetoCabecera.GetMember("_Operario").Length != 0);
                // Unlike the other fields, the blank operario uses a fixed width of 2.
                this.txtOperario1._Codigo = ((String)((lFinde && (!String.IsNullOrWhiteSpace((toDocDestino._Cabecera._Operario)))) ? toDocDestino._Cabecera._Operario : new String(' ', 2)));

                #endregion
            }

            #region Almacen

            // Almacen is filled whatever the flags are.
            lFinde = (oTipoObjetoCabecera.GetMember("_Almacen").Length != 0);
            this.txtAlmacen1._Codigo = ((String)((lFinde && (!String.IsNullOrWhiteSpace((toDocDestino._Cabecera._Almacen)))) ? toDocDestino._Cabecera._Almacen : new String(' ', this._lnLenAlmacen)));

            #endregion
            #endregion
        }

        #endregion

        #endregion
    }
}
