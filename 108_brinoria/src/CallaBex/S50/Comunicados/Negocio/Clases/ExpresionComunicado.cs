/*
 * Holds one named expression for a communication: a name, its expression text and a bracketed
 * label built lazily from the name, plus a random id assigned at construction.
 */
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Data.SqlTypes;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public class ExpresionComunicado : IExpresionComunicado
    {
        public string _Id { get; set; }
        private string _cNombre = "";
        public string _Nombre { get { return _cNombre; }
                                set { 
                                    // Clearing the cached label makes the next read of _Etiqueta
                                    // rebuild it from the new name.
                                    _cNombre = value;
                                    _cEtiqueta = "";
                                }
        }
        
        private string _cEtiqueta = "";
        /// <summary>
        /// Kept out of JavaScriptSerializer output, since it is derived on read.
        /// </summary>
        [System.Web.Script.Serialization.ScriptIgnore]
        public string _Etiqueta
        {
            get {
                //Si Estiqueta está íncialidaza se datos es que la línea está cargada
                if (string.IsNullOrEmpty(_cEtiqueta) && !string.IsNullOrEmpty(_cNombre)) 
                    _cEtiqueta = _ToEditor();  
            
                return _cEtiqueta;
            }
        }
        
        private string _cExpresion = "";
        public string _Expresion { get { return _cExpresion; }
                                    set { _cExpresion = value;}
        }

        //Método que devuelve la etiqueta formateada con corchetes abiertos y cerrados
        private string _ToEditor()
        {
            // Adds only the missing brackets after trimming: " Total]" gives "[Total]", and
            // "[Total]" stays as it is.
            string lcEstiqueta = _Nombre.Trim();
            if (!string.IsNullOrEmpty(lcEstiqueta))
            {
                if (!lcEstiqueta.StartsWith("["))
                    lcEstiqueta = "[" + lcEstiqueta;
                if (!lcEstiqueta.EndsWith("]"))
                    lcEstiqueta += "]";
            }
            return lcEstiqueta;
        }

        /// <summary>
        /// True only while both name and expression are null or empty.
        /// </summary>
        public bool _IsNew => string.IsNullOrEmpty(_Nombre) && string.IsNullOrEmpty(_Expresion);

        public ExpresionComunicado()
        {
            _Id = Guid.NewGuid().ToString();
        }
    }
}
