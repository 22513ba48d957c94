using brinoria.enumerations;
using brinoria.ewbase;
using System.Collections.Generic;

namespace velnetor
{
    /// <summary>
    /// Objecte per al manteniment de la taula de Tipus de Regularitzacio.
    /// </summary>
    public class TipoReg : brinoria.ewbase.ewMante
    {
        /// <summary>
        /// Construeix l'objecte inicialitzant els seus valors per defecte.
        /// </summary>
        public TipoReg()
        {
            this._lTodos = true; //Habilita el botó de "Tots".
            this._Clave = "Codigo";
            this._DataBase = "Comunes";
            this._Tabla = "tipo_reg";
            //Títol de la finestra.
            this._TituloMantenimiento = "Mantenimiento de Tipos de Regularización";
        }

        #region Objetos Especiales

        #region Comportamientos de botones

        /// <summary>
        /// Evita el borrado si hay alguna tabla donde se esté utilizando el código
        /// </summary>
        /// <returns>Resultado del borrado</returns>
        public override bool _Delete()
        {
            bool wlResultado = false;

            // Tables checked for existing use of the code before deletion is allowed.
            List<string> wlAvisos = new List<string>
            {
                "C_ALBARE"
            };

            // A true result means the code is still in use, so the record is kept and the method
            // returns false.
            wlResultado = base._Existen_Registros("GESTION", wlAvisos,"tipo_reg");

            if(!wlResultado)
            {
                return base._Delete();
            }
            else
            {
                // The base delete is never reached while references remain.
                this._Error_Message = "Este código de Tipo_reg está en uso en otras tablas. No se puede borrar el tipo de regularización.";
                return false;
            }
        }
        #endregion

        #endregion
    }
}
