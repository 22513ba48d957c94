/*
 * Controls which stamp overlays a TPV sales document header shows on its form. The two
 * _Mostrar_Sellos overloads draw on the base display and then, only when the referenced document
 * has _LinkForm set, show or hide the Aparcado, Cobrado and Reservado stamp controls.
 * _ShowDocumentoForm must run first so the form is stored on both this header and the referenced
 * document.
 */
using System.Windows.Forms;
using brinoria.@global;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.objetos.UserControls;

namespace brinoria.docventatpv
{
    /// <summary>
    /// docVentaCabTPV: CLASE Cabasera DE DOCUMENTOS de TIPO DOCVENTATPV
    /// </summary>
    public partial class obveVanCabTPV : Docsven.obveVanCab, IMarcaFacturable
    {
        public override void _Activar_Sello(_TipoSello teSello, bool tlActivo)
        {
            // The Cobrado stamp skips base activation and only changes what is shown; every other
            // stamp type goes through the base logic.
            if (teSello == _TipoSello.Cobrado)
            {
                _Mostrar_Sellos(teSello, tlActivo);
                return;
            }
            base._Activar_Sello(teSello, tlActivo);
        }

        protected internal override void _Mostrar_Sellos()
        {
            base._Mostrar_Sellos();

            // Evaluar_SelloCobrado sits between the two flag-driven stamps, so the Cobrado state
            // is worked out rather than read from a field.
            if (this._oDocVentaRef._LinkForm)
            {
                this._Mostrar_Sellos(_TipoSello.Aparcado, this._lAparcado);
                this.Evaluar_SelloCobrado();
                this._Mostrar_Sellos(_TipoSello.Reservado, this._lReservar);
            }
        }

        protected internal override void _ShowDocumentoForm(Form tofrmDocumento)
        {
            // The form is stored on both objects before the base shows it, so later stamp calls
            // can reach it through either one.
            this._oForm = tofrmDocumento;
            this._oDocVentaRef._oForm = tofrmDocumento;
            base._ShowDocumentoForm(tofrmDocumento);
        }

        protected internal override void _Mostrar_Sellos(_TipoSello teSello, bool tlActivo)
        {
            base._Mostrar_Sellos(teSello, tlActivo);

            if (this._oDocVentaRef._LinkForm)
            {
                switch (teSello)
                {
                    case _TipoSello.Aparcado:
                        // Stamp controls are loaded lazily: a null control triggers
                        // _Cargar_Sellos(false), which is expected to set the field before Visible
                        // is assigned.
                        if (this._loSelloAparcado == null)
                        {
                            this._Cargar_Sellos(false);
                        }
                        this._loSelloAparcado.Visible = tlActivo;
                        break;
                    case _TipoSello.Cobrado:
                        if (this._loSelloCobrado == null)
                        {
                            this._Cargar_Sellos(false);
                        }
                        this._loSelloCobrado.Visible = tlActivo;
                        break;
                    case _TipoSello.Reservado:
                        if (this._loSelloReservado == null)
                        {
                            this._Cargar_Sellos(false);
                        }
                        this._loSelloReservado.Visible = tlActivo;
                        break;
                }
            }
        }
    }
}
