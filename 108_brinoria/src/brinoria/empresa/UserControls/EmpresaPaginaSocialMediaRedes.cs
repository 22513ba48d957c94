using System;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.formul.UserControls;
using brinoria.objetos;


namespace brinoria.empresa.UserControls
{
    /// <summary>
    /// Página de social media de una empresa
    /// </summary>
    public partial class EmpresaPaginaSocialMediaRedes : PaginaManteBase, brinoria.interficies.ITabMante
    {
        #region propiedad

        /// <summary>
        /// Casts the base mante object, so it throws if the page was built with an object that is
        /// not an Empresa.
        /// </summary>
        public Empresa _oEmpresa
        {
            //Obtiene el elemento principal en el que nos encontramos
            get { return (Empresa)this._ewMante; }
        }

        public string _Empresa
        {
            get { return _ewMante._Codigo; }
        }

        #endregion

        
        bool _lReadOnly = false;

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;

            // The account fields use the control's own "_ReadOnly" while the user and password
            // boxes use the standard ReadOnly property.
            txtFacebookUrl._ReadOnly = llReadOnlyPaginas;
            txtFacebookUsuario.ReadOnly = llReadOnlyPaginas;
            txtFacebookPassword.ReadOnly = llReadOnlyPaginas;

            txtTwitterUrl._ReadOnly = llReadOnlyPaginas;
            txtTwitterUsuario.ReadOnly = llReadOnlyPaginas;
            txtTwitterPassword.ReadOnly = llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            // Bindings are cleared first because this runs again each time the company changes;
            // adding a binding to a property that already has one throws, and old bindings would
            // keep writing to the previous company.
            txtFacebookUrl.DataBindings.Clear();
            txtFacebookUsuario.DataBindings.Clear();
            txtFacebookPassword.DataBindings.Clear();
            txtTwitterUrl.DataBindings.Clear();
            txtTwitterUsuario.DataBindings.Clear();
            txtTwitterPassword.DataBindings.Clear();

            // With no company code the fields are blanked by hand instead of bound, so a page left
            // over from a previous company shows no stale values; bindings were already cleared
            // above, so these blanks are never written back to the company.
            if (String.IsNullOrWhiteSpace(this._oEmpresa._Codigo))
            {
                txtFacebookUrl._Web = "";
                txtFacebookUsuario.Text = "";
                txtFacebookPassword.Text = "";
                txtTwitterUrl._Web = "";
                txtTwitterUsuario.Text = "";
                txtTwitterPassword.Text = "";
            }
            else
            {
                // The account fields bind to "_Web" rather than "Text" because they are txtWeb
                // controls; the final true enables formatting so null values from the company show
                // as empty.
                txtFacebookUrl.DataBindings.Add("_Web", this._oEmpresa, "_Facebook_URL", true);
                txtFacebookUsuario.DataBindings.Add("Text", this._oEmpresa, "_Facebook_Usuario", true);
                txtFacebookPassword.DataBindings.Add("Text", this._oEmpresa, "_Facebook_Password", true);
                txtTwitterUrl.DataBindings.Add("_Web", this._oEmpresa, "_Twitter_URL", true);
                txtTwitterUsuario.DataBindings.Add("Text", this._oEmpresa, "_Twitter_Usuario", true);
                txtTwitterPassword.DataBindings.Add("Text", this._oEmpresa, "_Twitter_Password", true);
            }
        }

        /// <summary>
        /// Este método devuelve objetos que están accesibles desde el formulario, como por ejemplo las funciones
        /// que son accesibles desde el formulario. En este caso posibles parámetros son: NmbreDatoConsultar
        /// </summary>
        /// <param name="tcNombreDato">Nombre del objeto a devolver</param>
        /// <returns>Devuelve el objeto que se necesite</returns>
        public override object _ObtenerDato(string tcNombreDato)
        {
            // No name yields a value yet; every call returns null.
            switch (tcNombreDato)
            {
                case "NmbreDatoConsultar":
                    break;
            }
                
            return null;
        }

        #region construccion
        public EmpresaPaginaSocialMediaRedes()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  Per entrar paràmetres addicionals.
        /// </summary>
        /// <param name="toEmpresa">Empresa del provider</param>
        /// <param name="loForm">Formulari origen</param>
        public EmpresaPaginaSocialMediaRedes(ewMante toEmpresa, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();

            // Skipped in the designer, where no company object exists; the parameterless
            // constructor leaves _ewMante unset, so _Binding must not run on such an instance.
            if (!this.DesignMode)
            {
                // Mapejar events i comandaments del menú
                this.eventosControles();

                //Paso el objeto por referencia
                this._ewMante = toEmpresa;

                // Referència al formulari pare
                this._oForm = loForm;

                // Constructor propi del formulari
                this.constructorVarios();    
            }
        }

        #region protected methods

        // Constructor  propi del formulari
        private void constructorVarios()
        {
        }

        protected override void eventosControles()
        {
        }

        #endregion

        #endregion
    }
}
