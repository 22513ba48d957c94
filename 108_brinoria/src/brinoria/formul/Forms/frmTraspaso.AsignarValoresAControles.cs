/*
 * Fills the header controls of the transfer dialog from the source document, the session's global
 * variables and related client, supplier or till records. The series letter comes first. Next,
 * client or supplier visibility and editability are set by document type. Codes are then copied
 * from the header, with blank padding or fallbacks where a value is missing. The client code is
 * set before the salesperson and payment-method lookups, because those lookups build a client from
 * txtCliente._ClienteEW.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.tpv;
using brinoria.docscompra;

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : FormDialog, brinoria.interficies.IProgresoObserver<brinoria.ewbase.ProgresoProceso>
    {
        void Asignar_Valores_A_Controles()
        {
            // Read once up front: obraVenta is the till code used later in the warehouse fallback,
            // and almacen is the default warehouse.
            string obraVenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
            string almacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
            Type tipoId;
            bool existeMember;
            if (_lConvertirEnVenta)
            {
                string letraSerie = Convert.ToString(EW_GLOBAL._GetVariable("wc_letra"));
                // A blank session letter falls back to the lowest code in the letras table. If the
                // query fails or returns no rows, the letter stays blank.
                if (String.IsNullOrWhiteSpace(letraSerie))
                {
                    DataTable dtPorA = new DataTable();
                    if (DB.SQLExec($"select codigo from {DB.SQLDatabase("comunes", "letras")} order by codigo", ref dtPorA) && dtPorA.Rows.Count > 0)
                    {
                        letraSerie = Convert.ToString(dtPorA.Rows[0]["codigo"]);
                    }
                }
                this.txtSerieDestino._Codigo = letraSerie;
            }
            else
            {
                // The source letter is copied only when the configuration asks for it; otherwise
                // two spaces are set, which later IsNullOrWhiteSpace checks treat as empty. The
                // destination series mirrors the origin.
                txtSerie1._Codigo = _ConfTraspaso._Control_Letra_Documento_Origen ? _Documento._Letra : new string(' ', 2);
                this.txtSerieDestino._Codigo = txtSerie1._Codigo;
            }

            if (_TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
            {
                this.txtCliente.Visible = true;
                this.txtProveed.Visible = false;

                if (_lConvertirEnVenta || _lClientePotencial)
                {
                    this.txtCliente._ReadOnly = false;

                    // These handlers are subscribed only when both the obra flag and the obra
                    // configuration are on, so in other cases editing client or obra runs no extra
                    // logic.
                    if (_lObra && _ConfTraspaso._Control_Obra)
                    {
                        this.txtCliente._Codigo_Cambiado_Before_Extended += txtCliente__Codigo_Cambiado_Before_Extended;
                        this.txtObra1._Codigo_Cambiado_Before_Extended += txtObra__Codigo_Cambiado_Before_Extended;
                    }
                }
                else
                    this.txtCliente._ReadOnly = true;
            }
            else
            {
                this.txtCliente.Visible = false;
                this.txtProveed.Visible = true;
                this.txtProveed._ReadOnly = true;
            }

            ewtxtFechaCab.Text = _oDocumento._Cabecera._Fecha.ToString(EW_GLOBAL._CustomFormatDate);

            switch (_TipoDocumentoGeneral)
            {
                case eTipoDocumentoGeneral.Ventas:

                    if (!_lConvertirEnVenta && !_lClientePotencial)
                    {
                        // EsUnTorbetro chooses between the header's ERP client code and its plain
                        // client code.
                        if (EsUnTorbetro)
                            txtCliente._Codigo = _oDocumento._Cabecera._ClienteERP;
                        else
                            txtCliente._Codigo = _oDocumento._Cabecera._Cliente;

                        // With obra control off, the obra control gets a client of _lnLenCuenta
                        // spaces instead of the header client.
                        this.txtObra1._Cliente = _ConfTraspaso._Control_Obra ? _oDocumento._Cabecera._Cliente : new string(' ', _lnLenCuenta);
                    }
                    break;

                case eTipoDocumentoGeneral.Compras:

                    this.txtProveed._Codigo = _oDocumento._Cabecera._Proveedor;

                    break;
            }

            if (_ConfTraspaso._Control_TraspSoloUnidStock)
            {
                // The stock warehouse takes the header warehouse, or the session warehouse when
                // the header one is blank.
                txtAlmacenStock._Codigo = string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Almacen) ? almacen : _oDocumento._Cabecera._Almacen;
                if (NoSePermiteVenderSiNoHayStock())
                {
                    // Existing bindings are cleared first, because adding a second binding to the
                    // same property throws. Binding each control to the other keeps both codes
                    // equal, and the read-only txtAlmacen1 then follows txtAlmacenStock.
                    txtAlmacen1.DataBindings.Clear();
                    txtAlmacen1.DataBindings.Add("_Codigo", txtAlmacenStock, "_Codigo", true);
                    txtAlmacenStock.DataBindings.Clear();
                    txtAlmacenStock.DataBindings.Add("_Codigo", txtAlmacen1, "_Codigo", true);
                    txtAlmacen1._ReadOnly = true;
                }
            }
            else
            {
                txtAlmacenStock._Codigo = new string(' ', _lnLenAlmacen);
            }



            // The header's runtime type may lack some members, so each optional field is probed by
            // name before it is read; a missing member yields a blank code padded to its
            // configured length.
            tipoId = Type.GetType(_oDocumento._Cabecera.GetType().AssemblyQualifiedName);
            existeMember = tipoId.GetMember("_Vendedor").Length != 0;
            txtVendedor1._Codigo = !existeMember ? new string(' ', _lnLenVendedor) : _oDocumento._Cabecera._Vendedor;

            // Only for sales that are not for a potential client, a blank salesperson is taken
            // from the client record's vendedor field.
            if (String.IsNullOrWhiteSpace(txtVendedor1._Codigo) && _TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas && !_lClientePotencial)
            {
                var cliente = new brinoria.cliente.Cliente(txtCliente._ClienteEW);
                txtVendedor1._Codigo = Convert.ToString(cliente._Campo("vendedor"));
            }

            if (_lObra)
            {
                existeMember = tipoId.GetMember("_Obra").Length != 0;
                // The obra code depends on the configuration flag, not on the member probe above.
                txtObra1._Codigo = !_ConfTraspaso._Control_Obra ? new string(' ', _lnLenObra) : _oDocumento._Cabecera._Obra;
            }
            if (_lOperario)
            {
                existeMember = tipoId.GetMember("_Operario").Length != 0;
                txtOperario1._Codigo = !existeMember ? new string(' ', 2) : _oDocumento._Cabecera._Operario;
            }

            existeMember = tipoId.GetMember("_Almacen").Length != 0;
            txtAlmacen1._Codigo = !existeMember ? new string(' ', _lnLenAlmacen) : _oDocumento._Cabecera._Almacen;

            // Warehouse fallback chain: header warehouse, then the till's warehouse for sales with
            // a till code, then the session warehouse. Example: blank header, a sale with till
            // "T1" whose warehouse is blank, so the session warehouse is used.
            if (String.IsNullOrWhiteSpace(txtAlmacen1._Codigo))
            {
                if (_TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas && !string.IsNullOrWhiteSpace(obraVenta))
                {
                    var cajaTPV = new CajaVenta(obraVenta);
                    if (!string.IsNullOrWhiteSpace(cajaTPV._Almacen))
                    {
                        txtAlmacen1._Codigo = cajaTPV._Almacen;
                    }
                    else
                    {
                        txtAlmacen1._Codigo = almacen;
                    }
                }
                else
                {
                    txtAlmacen1._Codigo = almacen;
                }
            }

            // When converting into a sale, the payment method is not copied from the header, so it
            // is filled by the lookup below.
            if (!_lConvertirEnVenta)
            {
                existeMember = tipoId.GetMember("_FormaPago").Length != 0;
                txtFormaPago1._Codigo = !existeMember ? new string(' ', _lnLenFpago) : _oDocumento._Cabecera._FormaPago;
            }

            if (_lConvertirEnVenta && _TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
            {
                this.txtAlmacen1._ReadOnly = true;
            }

            // A blank payment method comes from the client's fpag field for sales, or from the
            // header's supplier for purchases. For a potential client it stays blank.
            if (String.IsNullOrWhiteSpace(txtFormaPago1._Codigo))
            {
                if (_TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
                {
                    if (!_lClientePotencial)
                    {
                        var cliente = new brinoria.cliente.Cliente(txtCliente._ClienteEW);
                        txtFormaPago1._Codigo = Convert.ToString(cliente._Campo("fpag"));
                    }
                }
                else
                {
                    // Compras
                    Proveedor proveedor = _oDocumento._Cabecera._oProveedor;
                    txtFormaPago1._Codigo = Convert.ToString(proveedor._Campo("fpag"));
                }
            }

            ewtxtNumCab.Text = _Documento._Numero;

            // Date, number and origin series are locked, so only the destination fields stay
            // editable.
            ewtxtFechaCab.ReadOnly = true;
            ewtxtNumCab.ReadOnly = true;
            txtSerie1._ReadOnly = true;
        }
    }
}
