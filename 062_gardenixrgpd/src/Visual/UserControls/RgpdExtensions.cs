using brinoria.botones;

namespace gardenix.rgpd.Visual.UserControls
{
    /// <summary>
    /// Mante dinámico Categorias
    /// </summary>
    public class mantecategorias : btMante
    {
        /// <summary>
        /// Binds this button to the dynamic maintenance named "categoria".
        /// </summary>
        public mantecategorias()
        {
            this._NombreManteNet = "categoria";
        }
    }

    /// <summary>
    /// Mante dinámico Entidades conectador
    /// </summary>
    public class manteentidad_c : btMante
    {
        /// <summary>
        /// Binds this button to the dynamic maintenance named "entidad_c".
        /// </summary>
        public manteentidad_c()
        {
            this._NombreManteNet = "entidad_c";
        }
    }

    /// <summary>
    /// Mante dinámico Motivo supresión
    /// </summary>
    public class mantemotisupr : btMante
    {
        /// <summary>
        /// Binds this button to the dynamic maintenance named "motisupr".
        /// </summary>
        public mantemotisupr()
        {
            this._NombreManteNet = "motisupr";
        }
    }

    /// <summary>
    /// Mante dinámico Orígenes
    /// </summary>
    public class manteorigen : btMante
    {
        /// <summary>
        /// Binds this button to the dynamic maintenance named "origen".
        /// </summary>
        public manteorigen()
        {
            this._NombreManteNet = "origen";
        }
    }

    /// <summary>
    /// Mante dinámico Tratamientos
    /// </summary>
    public class mantetratamientos : btMante
    {
        /// <summary>
        /// Binds this button to the dynamic maintenance named "tratamientos".
        /// </summary>
        public mantetratamientos()
        {
            this._NombreManteNet = "tratamientos";
        }
    }

    /// <summary>
    /// Mante dinámico Base legal
    /// </summary>
    public class mantebaselegal : btMante
    {
        /// <summary>
        /// Binds this button to the dynamic maintenance named "baselegal".
        /// </summary>
        public mantebaselegal()
        {
            this._NombreManteNet = "baselegal";
        }
    }
}
