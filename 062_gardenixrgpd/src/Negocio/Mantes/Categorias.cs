/*
 * Maintenance record for the categorias table of the RGPD database. Both constructors configure
 * key, table, screen and edit form through Inicializar, and the code-taking constructor then loads
 * that record.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;

namespace gardenix.rgpd.Negocio.Mantes
{
    public class categorias : ewMante
    {
        #region Propiedades

        public bool _EnUso;
        #endregion

        #region Constructores
        public categorias()
        {
            Inicializar();
        }
        public categorias(string tcCodigo)
        {
            // Inicializar must run before the code is set and loaded, because it fixes the table
            // and key the load reads and it resets the code to empty.
            Inicializar();
            this._Codigo = tcCodigo;
            base._Load();
        }

        #endregion

        #region Métodos

        private void Inicializar()
        {
            base._Clave = "Codigo";
            this._DataBase = "RGPD";
            this._Tabla = "categorias";
            base._TituloMantenimiento = "Mantenimiento de categoría";
            this._Pantalla = "rgpdcategorias";
            this._FormManteBaseType = typeof(Visual.Forms.frmcategorias);
            this._Codigo = string.Empty;
        }

        #endregion

    }
}
