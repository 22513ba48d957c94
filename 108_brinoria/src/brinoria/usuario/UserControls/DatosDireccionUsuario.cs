/*
 * Address page of the user maintenance screen. It loads the user's address from the usuarios table
 * of the group's COMU database into the shared _negocioUnificacion._ConfiguracionUsuario object.
 * It binds the address, postal code, town, province and country controls to that object and keeps
 * town and province in step with the postal-code control through its three events. Handlers write
 * to the business object first and then re-read the affected bindings, so the controls always show
 * the business values. _negocioUnificacion is never assigned here, so it must be set before
 * LoadIni, _Binding or any postal-code event runs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using System.Data;
using brinoria.formul;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.cliente;
using brinoria.interficies;
using brinoria.formul.UserControls;

namespace brinoria.usuario.UserControls
{
    /// <summary>
    /// Contiene :  
    /// txt : DireccionUsuario
    /// txtCodPos : CPostal
    /// txt : Poblacion  
    /// txt : Provincia
    /// txtPaises : Pais
    /// </summary>
    public partial class DatosDireccionUsuario : PaginaManteBase, ITabMante
    {
      

        /// <summary>
        /// Hooks the postal-code control's browser, code-changed and dictionary events; each
        /// handler dereferences _negocioUnificacion.
        /// </summary>
        public DatosDireccionUsuario()
        {
            InitializeComponent();

            //Eventos ciclos de vida del txtCodPos
            txtCodPos._Browser_Click_After += new ewtxtcodlabel.Delegar_Browser_After(txtCodPos__Browser_Click_After);
            txtCodPos._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCodPos__Codigo_Cambiado);
            txtCodPos._CodigoDiccionario_Establecido += new ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(txtCodPos__CodigoDiccionario_Establecido);
            
        }

        #region Eventos nativos

        /// <summary>
        /// Intentionally empty: in this code, read-only state for these fields is set only by
        /// ControlesCuentaVinculada.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {

        }

        public override void _Binding()
        {
            // Resets the flag that txtCodPos__Codigo_Cambiado reads. While it is false, a code
            // change does not overwrite the stored town and province from the postal-code lookup.
            txtCodPos._MostrarMenuContextual = false;

            #region Binding atributo _Direccion
            // Each block binds once and on later calls only re-reads the existing binding. Adding
            // a second binding to the same property throws in WinForms.
            if (txtDireccion.DataBindings["Text"] != null)
                txtDireccion.DataBindings[0].ReadValue();
            else
                txtDireccion.DataBindings.Add("Text", _negocioUnificacion._ConfiguracionUsuario, "_Direccion", true);
            #endregion

            #region Binding atributo _CodPostal
            // The postal-code and country controls bind their _Codigo property, not Text.
            if (txtCodPos.DataBindings["_Codigo"] != null)
                txtCodPos.DataBindings[0].ReadValue();
            else
                txtCodPos.DataBindings.Add("_Codigo", _negocioUnificacion._ConfiguracionUsuario, "_CodPostal", true);
            #endregion

            #region Binding atributo _Poblacion
            if (txtPoblacion.DataBindings["Text"] != null)
                txtPoblacion.DataBindings[0].ReadValue();
            else
                txtPoblacion.DataBindings.Add("Text", _negocioUnificacion._ConfiguracionUsuario, "_Poblacion", true);
            #endregion

            #region Binding atributo _Provincia
            if (txtProvincia.DataBindings["Text"] != null)
                txtProvincia.DataBindings[0].ReadValue();
            else
                txtProvincia.DataBindings.Add("Text", _negocioUnificacion._ConfiguracionUsuario, "_Provincia", true);
            #endregion

            #region Binding atributo _Pais
            if (txtPais.DataBindings["_Codigo"] != null)
                txtPais.DataBindings[0].ReadValue();
            else
                txtPais.DataBindings.Add("_Codigo", _negocioUnificacion._ConfiguracionUsuario, "_Pais", true);
            #endregion
        }
        #endregion

        #region Miembros ITabMante


        public void LoadIni()
        {
            // Filled through the ref argument of DB.SQLExec.
            DataTable dtDatosUsuario = new DataTable();
            string sGrupo = "";

            // With exactly one group, that group is used without looking at pripal.
            if (_negocioUnificacion._DatosUsuario._Grupos.Rows.Count == 1)
            {
                sGrupo = _negocioUnificacion._DatosUsuario._Grupos.Rows[0]["grupo"].ToString();
            }
            else // solicitud 5480
            {
                // With more than one group, only rows marked as main group (pripal) are
                // candidates. If one is marked it is used; if none, Rows[0] of the table is used,
                // so an empty _Grupos fails here.
                DataRow[] drGrupos = _negocioUnificacion._DatosUsuario._Grupos.Select("pripal = true");
                // Several groups marked as main: the lowest grupo wins, e.g. marked "03" and "01"
                // give "01".
                if(drGrupos.Length > 1)
                {
                    // Forzamos a seleccionar el de grupo valor más inferior
                    _negocioUnificacion._DatosUsuario._Grupos.DefaultView.Sort = "grupo ASC";
                    // Sorting replaces _Grupos with a sorted copy; the marked rows are selected
                    // again from it in group order.
                    _negocioUnificacion._DatosUsuario._Grupos = _negocioUnificacion._DatosUsuario._Grupos.DefaultView.ToTable();
                    sGrupo = _negocioUnificacion._DatosUsuario._Grupos.Select("pripal = true", "grupo ASC")[0]["grupo"].ToString();
                }
                else
                    sGrupo = (drGrupos.Length == 1 ? drGrupos[0] : _negocioUnificacion._DatosUsuario._Grupos.Rows[0])["grupo"].ToString();
            }

            // The database name is COMU plus the group with trailing spaces removed and "]"
            // doubled for a bracketed identifier, e.g. group "01  " gives [COMU01].dbo.[usuarios];
            // the user code goes through DB.SQLString.
            DB.SQLExec(" SELECT direccion, codpost, poblacion, provincia, pais " +          
                       "   FROM [COMU" + sGrupo.TrimEnd().Replace("]", "]]") + "].dbo.[usuarios] " +
                       "  WHERE CODIGO = " + DB.SQLString(_negocioUnificacion._DatosUsuario._Usuario),
                       ref dtDatosUsuario, 0, false);

            // Assumes the user row exists: an empty result throws here. Every value is trimmed
            // before it is stored.
            _negocioUnificacion._ConfiguracionUsuario._Direccion = dtDatosUsuario.Rows[0]["direccion"].ToString().Trim();
            _negocioUnificacion._ConfiguracionUsuario._CodPostal = dtDatosUsuario.Rows[0]["codpost"].ToString().Trim();
            _negocioUnificacion._ConfiguracionUsuario._Poblacion = dtDatosUsuario.Rows[0]["poblacion"].ToString().Trim();
            _negocioUnificacion._ConfiguracionUsuario._Provincia = dtDatosUsuario.Rows[0]["provincia"].ToString().Trim();
            _negocioUnificacion._ConfiguracionUsuario._Pais = dtDatosUsuario.Rows[0]["pais"].ToString().Trim();
        }

        #endregion

        #region Eventos subControles

        /// <summary>
        /// Gestiona la vinculación de la cuenta de cara a la búsqueda de datos en tablas. 
        /// </summary>
        /// <param name="lbVinculada"></param>
        public void ControlesCuentaVinculada(bool lbVinculada)
        {
            //Controles que no se deben permitir editar en modo enlazado
            this.txtDireccion.ReadOnly = lbVinculada;
            // The postal-code and country controls expose their own _ReadOnly rather than
            // ReadOnly.
            txtCodPos._ReadOnly = lbVinculada;
            this.txtPoblacion.ReadOnly = lbVinculada;
            this.txtProvincia.ReadOnly = lbVinculada;
            txtPais._ReadOnly = lbVinculada;

            //Desactivamos controles cuentavinculada
            this.txtDireccion.Enabled = !lbVinculada;
            // Linked accounts get the fields both read-only and disabled; unlinking re-enables all
            // five.
            txtCodPos.Enabled = !lbVinculada;
            this.txtPoblacion.Enabled = !lbVinculada;
            this.txtProvincia.Enabled = !lbVinculada;
            txtPais.Enabled = !lbVinculada;

            //se recogen los datos del usuario en los controles que estén vacíos
            if (String.IsNullOrEmpty(txtDireccion.Text))
                txtDireccion.Text = _negocioUnificacion._ConfiguracionUsuario._Direccion;
            // Only empty controls are filled, so typed values survive; the code controls are
            // tested on _Codigo, e.g. an empty postal code takes _CodPostal.
            if (String.IsNullOrEmpty(txtCodPos._Codigo))
                txtCodPos._Codigo = _negocioUnificacion._ConfiguracionUsuario._CodPostal;
            if (String.IsNullOrEmpty(txtPoblacion.Text))
                txtPoblacion.Text = _negocioUnificacion._ConfiguracionUsuario._Poblacion;
            if (String.IsNullOrEmpty(txtProvincia.Text))
                txtProvincia.Text = _negocioUnificacion._ConfiguracionUsuario._Provincia;
            if (String.IsNullOrEmpty(txtPais._Codigo))
                txtPais._Codigo = _negocioUnificacion._ConfiguracionUsuario._Pais;
        }


        /// <summary>
        /// Delegado al que se le asocia un evento de cuando el código ha cambiado.  
        /// </summary>
        private void txtCodPos__Codigo_Cambiado()
        {
            // solicitud 3057
            if (!txtCodPos.Visible) return;

            // A whitespace-only code counts as blank and goes to the else branch.
            string ls_cod = txtCodPos._Codigo;

            if (!string.IsNullOrWhiteSpace(txtCodPos._Codigo))
            {
                CPostal cpostal = new CPostal(ls_cod, "00000");

                // _MostrarMenuContextual utilizado aqui para ver si es el procedimiento que ha concluido la funcion o es el modo browser
                if (txtCodPos._MostrarMenuContextual == true)
                {
                    // Applied only once the flag is true, so the first change after _Binding keeps
                    // the loaded town and province.
                    _negocioUnificacion._ConfiguracionUsuario._Poblacion = cpostal._Poblacion;
                    _negocioUnificacion._ConfiguracionUsuario._Provincia = cpostal._Provincia;
                }
            }
            else
            {
                // Clearing the postal code also clears town and province.
                _negocioUnificacion._ConfiguracionUsuario._Poblacion = "";
                _negocioUnificacion._ConfiguracionUsuario._Provincia = "";
            }
            // Pushes the business values back into the two textboxes through their bindings.
            ActualizarControlVisualConValorDeNegocio(this.txtPoblacion);
            ActualizarControlVisualConValorDeNegocio(this.txtProvincia);

            // From now on, code changes replace town and province from the lookup.
            txtCodPos._MostrarMenuContextual = true;
        }

        private void txtCodPos__Browser_Click_After(bool tlAceptar)
        {
            //solicitud 10771
            if (tlAceptar)
            {
                // On accept, the picked row's CODIGO, POBLACION and PROVINCIA go to the controls
                // and to the business object, so both agree.
                txtCodPos._Codigo = txtCodPos._CodigosDiccionario["CODIGO"].ToString(); 
                this.txtPoblacion.Text = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                this.txtProvincia.Text = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                _negocioUnificacion._ConfiguracionUsuario._Poblacion = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                _negocioUnificacion._ConfiguracionUsuario._Provincia = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
            }
        }

        /// <summary>
        /// Copies each key the dictionary holds into the business object; a missing key leaves that
        /// field unchanged.
        /// </summary>
        void txtCodPos__CodigoDiccionario_Establecido()
        {
            //provocamos que el codigo postal cambie si se cambia en el diccionario
            if (txtCodPos._CodigosDiccionario.ContainsKey("CODIGO") && _negocioUnificacion._ConfiguracionUsuario._CodPostal.Trim() != txtCodPos._CodigosDiccionario["CODIGO"].ToString().Trim())
            {
                // Compared trimmed, so "08001 " and "08001" count as equal and no update happens;
                // when they differ, the untrimmed dictionary value is stored.
                _negocioUnificacion._ConfiguracionUsuario._CodPostal = txtCodPos._CodigosDiccionario["CODIGO"].ToString();
            }

            if (txtCodPos._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                _negocioUnificacion._ConfiguracionUsuario._Poblacion = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                ActualizarControlVisualConValorDeNegocio(this.txtPoblacion);
            }

            if (txtCodPos._CodigosDiccionario.ContainsKey("PROVINCIA"))
            {
                _negocioUnificacion._ConfiguracionUsuario._Provincia = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                ActualizarControlVisualConValorDeNegocio(this.txtProvincia);
            }
        }
        /// <summary>
        /// No-op for an unbound control, for example before _Binding has run; otherwise it reads
        /// the first binding back from its data source.
        /// </summary>
        private void ActualizarControlVisualConValorDeNegocio(Control toControl)
        {
            if (toControl.DataBindings.Count > 0)
                toControl.DataBindings[0].ReadValue();
        }
        #endregion


      



    }
}
