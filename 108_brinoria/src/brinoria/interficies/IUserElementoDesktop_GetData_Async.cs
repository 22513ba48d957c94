using System.Drawing;

namespace brinoria.interficies
{
    /// <summary>
    /// A desktop element that loads its data in the background.
    /// </summary>
    public interface IUserElementoDesktop_GetData_Async
    {
        // Devuelve si el proceso en segundo plano está en ejecución
        bool _BackgroudWorkerIsRunning { get; }
        void _GetData_Async();
        /// <summary>
        /// The image shown while the background work is running.
        /// </summary>
        void _SetWorkingImage(Bitmap toBitmap);
    }
}
