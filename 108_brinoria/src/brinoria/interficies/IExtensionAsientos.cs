/*
 * Declares an extension attached to an IAsientos accounting entry. It holds the entry and a
 * TipoExecute phase, and hooks new, load, save, delete, unload and read-only checks.
 */
using brinoria.contabilidad;
using brinoria.ewbase;

namespace brinoria.interficies
{
    public interface IExtensionAsientos
    {
        IAsientos _Documento { get; set; }

        TipoExecute _eBeforeAfter { get; set; }

        #region Métodos

        bool _New();

        bool _Load();

        bool _Save();

        bool _Delete();

        bool _DescargarDatos();

        bool _Validar_Solo_Lectura();

        /// <summary>
        /// Indica que un asiento ha sido asignado a un FormAsientos/ExtensionAsientos
        /// </summary>
        void _Documento_Asignado();

        /// <summary>
        /// tcErrorMessage is an out parameter, so every implementation must assign it before
        /// returning.
        /// </summary>
        void _CamposLinChange(CamposAsientosLinea teCamposAsientos, IAsientosLinea toLinea, ewCampo toewCampo, out string tcErrorMessage);


        #endregion
    }
}
