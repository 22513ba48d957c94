/*
 * Handles control events on the service document form that react to changes of service type,
 * series and model. When the service type code changes, the additional-fields panel is reloaded;
 * while _IsShowing is false, the document also takes that type's default state and the state
 * browser is filtered to it. Series and model edits are written straight to their bound data
 * source. _cClave holds the key of the last loaded field list, so the fields are reloaded only
 * when exercise, letter, company or type change.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using gardenix.services.Negocio.Documentos;
using gardenix.services.Negocio.Mantes;
using System.Windows.Forms;

namespace gardenix.services.Visual.Forms
{
    public partial class frmServices : FormBaseDocumento
    {
        // Métodos y eventos

        private void ewlabelFech_End_Click( object sender, System.EventArgs e )
        {

        }

        private void ewlabelAgen_In_Click( object sender, System.EventArgs e )
        {

        }

        // CONTROLES DE USUARIO

        #region<txtTiposerv__Codigo_Cambiado

        private void txtTiposerv__Codigo_Cambiado()
        {
            _RefreshCamposAdicionales( txtTiposerv._Codigo );

            if ( !string.IsNullOrEmpty( txtTiposerv._Codigo ) )
                {
                    if ( !_IsShowing )
                        {
                            // The selected type is kept in a field so _EstableceFiltroEstados can
                            // build the state filter from it later.
                            _TipoServicioSeleccionado = new TipoServicio( txtTiposerv._Codigo );
                            _Documento._EstadoServicio = _TipoServicioSeleccionado._GetEstadoDefecto();

                            _EstableceFiltroEstados();
                        }
                }
            else
                {
                    // With no type selected, the state filter falls back to the original browser
                    // condition.
                    _TipoServicioSeleccionado = null;
                }
        }

        #endregion<txtTiposerv__Codigo_Cambiado

        #region<txtEstadoserv__Browser_Click_Before

        private void TxtEstadoserv__Browser_Click_Before( ref bool tlOk )
        {
            // Runs just before the state browser opens, so the filter always matches the current
            // type.
            _EstableceFiltroEstados();
        }

        #endregion<txtEstadoserv__Browser_Click_Before

        #region<_EstableceFiltroEstados

        private void _EstableceFiltroEstados()
        {
            txtEstadoserv._Browser_Condicion = ( _TipoServicioSeleccionado != null ? _TipoServicioSeleccionado._GetSQLFiltroEstados( _cBrownserEstadosCondicionOri ) : _cBrownserEstadosCondicionOri );
        }

        #endregion<_EstableceFiltroEstados

        #region <txtSerieArt1__Codigo_Cambiado

        private void txtSerieArt1__Codigo_Cambiado()
        {
            // WriteValue commits the code to the data source at once instead of waiting for
            // validation; this is skipped while _bCambiandoArticulo is set.
            if ( txtSerieArt1.DataBindings.Count > 0 && !_bCambiandoArticulo )
            {
                txtSerieArt1.DataBindings[0].WriteValue();
            }
        }

        #endregion <txtSerieArt1__Codigo_Cambiado

        #region<TxtModelos1__Codigo_Cambiado

        private void TxtModelos1__Codigo_Cambiado()
        {
            if ( txtModelos1.DataBindings.Count > 0 )
            {
                txtModelos1.DataBindings[0].WriteValue();
            }
        }

        #endregion<TxtModelos1__Codigo_Cambiado

        #region<TxtTiposerv__Mante_Click_After

        private void TxtTiposerv__Mante_Click_After()
        {
            // Clearing the cached key forces a reload even for the same type.
            _cClave = "";
            _RefreshCamposAdicionales( txtTiposerv._Codigo );
        }

        #endregion <TxtTiposerv__Mante_Click_After

        #region<_RefreshCamposAdicionales

        private void _RefreshCamposAdicionales( string tcTipoServicio )
        {
            ewCamposAdicionales1._ReadOnly = string.IsNullOrEmpty( tcTipoServicio.Trim() );

            if ( _Documento is Services && !string.IsNullOrEmpty( tcTipoServicio.Trim() ) )
                {
                    // For example, exercise 5, letter A, company 2 and type T1 give the key
                    // 5_A_2_T1.
                    string lcClave = string.Format( "{0}_{1}_{2}_{3}", _Documento._Ejercicio, _Documento._Letra, _Documento._Empresa, tcTipoServicio );

                    if ( _cClave != lcClave )
                        {
                            _cClave = lcClave;
                            // The old list is cleared and the new type stored before _Refresh is
                            // called, then the panel receives the refreshed list.
                            _Documento._ListCamposAdicionales = null;
                            _Documento._TipoServicio = tcTipoServicio;
                            _Documento._ListCamposAdicionales._Refresh();
                            ewCamposAdicionales1._ListCamposAdicionales = _Documento._ListCamposAdicionales;
                        }
                }
            else
                {
                    // Resetting the key makes a later selection of the same type reload its
                    // fields.
                    _cClave = "";
                    ewCamposAdicionales1._ListCamposAdicionales = null;
                }
        }

        #endregion<_RefreshCamposAdicionales
    }
}
