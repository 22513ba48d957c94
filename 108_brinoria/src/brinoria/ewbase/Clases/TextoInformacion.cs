/*
 * Holds a title and a list of paragraph texts, both hidden from designer serialization. _Titulo
 * and _TextoParrafos are auto-properties with their own storage, separate from the private fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace brinoria.ewbase.Clases
{

    public class TextoInformacion : IDisposable
    {
        private string _cTitulo = string.Empty;
        private List<string> _lstTextoParrafos = new List<string>();

        #region PROPIEDADES
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _Titulo
        {
            get;
            set;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> _TextoParrafos
        {
            get;
            set;
        }

        #endregion
        #region CONSTRUCTORES
        public TextoInformacion() { }

        public TextoInformacion(string _Titulo, List<string> _TextoParrafos) { }
        #endregion

        #region DISPOSE
        /// <summary>
        /// Clears the private list, then sets it to null. Because of the null check, later calls,
        /// including the one from the finalizer, do nothing.
        /// </summary>
        public void Dispose()
        {
            if (_lstTextoParrafos!=null)
                _lstTextoParrafos.Clear();
            _lstTextoParrafos = null;
        }
        ~TextoInformacion()
        {
            this.Dispose();
        }
        #endregion
    }

}
