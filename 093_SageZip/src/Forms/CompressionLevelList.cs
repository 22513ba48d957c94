using System;
using System.Collections.Generic;

namespace Sage.Zip.Forms
{
    /// <summary>
    /// Información del nivel de compresión
    /// </summary>
    [RelatedEnum(typeof(CompressionLevel))]
    public class CompressionLevelList : TypeList
    {
        #region Constructors

        /// <summary>
        /// The value is boxed into TypeList.Value, so readers must unbox it back to
        /// CompressionLevel.
        /// </summary>
        public CompressionLevelList(CompressionLevel value, string description) :base(value, description)
        {
        }

        #endregion

        #region Métodos Estáticos

        /// <summary>
        /// Obtiene el nombre del valor del enumerado.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetName(Object value)
        {
            // For a number that matches no member of CompressionLevel, this returns null.
            return Enum.GetName(typeof(CompressionLevel), value);
        }

        /// <summary>
        /// Propiedad que devuelve la lista de campos con la descripción y el valor correspondiente.
        /// </summary>
        public static List<CompressionLevelList> GetList()
        {
            List<CompressionLevelList> lista = new List<CompressionLevelList>();

            // The order of these entries is the order users see in the control.
            lista.Add(new CompressionLevelList(CompressionLevel.NoCompression, "No comprimir"));
            lista.Add(new CompressionLevelList(CompressionLevel.BestSpeed, "El más rápido"));
            lista.Add(new CompressionLevelList(CompressionLevel.Normal, "Normal"));
            lista.Add(new CompressionLevelList(CompressionLevel.BestCompression, "El mejor"));

            return lista;
        }

        #endregion

    }

    /// <summary>
    /// Información del enumerado con los datos de las carpetas.
    /// </summary>
    [RelatedEnum(typeof(CompressionFolderInfo))]
    public class CompressionFolderInfoList : TypeList
    {
        #region Constructors

        /// <summary>
        /// Value holds the boxed CompressionFolderInfo, so it has to be cast back before use.
        /// </summary>
        public CompressionFolderInfoList(CompressionFolderInfo value, string description)
            : base(value, description)
        {
        }

        #endregion

        #region Métodos Estáticos

        /// <summary>
        /// Obtiene el nombre del valor del enumerado.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetName(Object value)
        {
            return Enum.GetName(typeof(CompressionFolderInfo), value);
        }

        /// <summary>
        /// Propiedad que devuelve la lista de campos con la descripción y el valor correspondiente.
        /// </summary>
        public static List<CompressionFolderInfoList> GetList()
        {
            List<CompressionFolderInfoList> lista = new List<CompressionFolderInfoList>();

            lista.Add(new CompressionFolderInfoList(CompressionFolderInfo.SaveRelativePath, "Almacenar rutas relativas"));
            lista.Add(new CompressionFolderInfoList(CompressionFolderInfo.SaveFullPath, "Almacenar rutas completas"));
            lista.Add(new CompressionFolderInfoList(CompressionFolderInfo.DontSavePath, "No almacenar rutas"));

            return lista;
        }

        #endregion

    }
}
