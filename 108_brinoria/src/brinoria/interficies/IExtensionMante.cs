/*
 * Declares the extension contract for a maintenance screen: the IMante record, form, database,
 * table, new flag, error text and TipoExecute phase. It hooks the lifecycle through init, new,
 * load, refresh, save, delete, cancel and clone. It also covers locking controls, duplication,
 * read-only checks and carrying data to the next fiscal year.
 */
namespace brinoria.interficies
{
    public interface IExtensionMante
    {
        TipoExecute _eBeforeAfter { get; set; }

        // Propiedades

        IMante _Mante { get; set; }

        brinoria.formul.FormBase _FormMante { get; set; }

        string _DataBase { get; set; }

        string _Error_Message { get; set; }

        string _Tabla { get; set; }

        bool _IsNew { get; set; }

        #region Métodos

        bool _Init();

        bool _New(string tcCodigo = "");

        bool _Load();

        bool _Refresh();

        bool _Save();

        bool _Delete();

        void _Cancel();

        bool _Clonar();
        #endregion


        void _Error(IEWException toException);

        #region Métodos

        // Establece que bloqueen los controles
        void _Bloquear_Controles(bool tlReadOnly);

        bool _Duplicar(IDuplicador duplicador);

        /// <summary>
        /// Establece el estado de Solo lectura
        /// </summary>
        /// <returns></returns>
        bool _Validar_Solo_Lectura();

        bool _TraspasarSiguienteEjercicio(string tcEjerActual, string tcEjerSig, bool tbIsNew);
        #endregion
    }
}
