using System;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.interficies.Diccionario;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.functions;
using System.Linq;
using System.Linq.Expressions;
using System.Xml;
using System.Reflection;
using System.Data;
using brinoria.db;
using brinoria.botones.UserControls;
using brinoria.botones;
using System.Drawing;
using static brinoria.@global.EW_GLOBAL;

namespace brinoria.objetos
    {
    public static class FUNCIONESESTILOS
        {
        //Hay que poner un boolean en true antes de cargar el perfil y luego de haber cargado el perfil en el 
        //botones._Cargar_Plantilla()  volver a ponerlo en false
        public static bool _CargandoPerfil = false;

        /// <summary>
        /// Cache of appearance nodes keyed by full type name, shared by every form. The key
        /// "NoExisteFicheroConfig" acts as a marker that turns off every lookup.
        /// </summary>
        private static IDiccionarioAppearence _diccionarioAppearence = DiccionarioFactory.GetDiccionarioAppearence();

        /// <summary>
        /// Devuelve en forma de XMLNODE el apareence config del objeto.
        /// Si no lo encuentra el el xml del perfil, pondra un predeterminado 
        /// le pase como parametro.
        /// </summary>
        /// <param name="toClasseBase"></param>
        /// <param name="tcNombreEstilo"></param>
        /// <param name="tcClasseBase"></param>
        /// <returns></returns>
        public static XmlNode _Get_Aparence_Config(dynamic toClasseBase, string tcNombreEstilo = "", string tcClasseBase = "")
            {

            XmlNode loNode = null;
            string lcClasseActual;

            if (toClasseBase == null)
                return null;

            if (_diccionarioAppearence.ContainsKey("NoExisteFicheroConfig"))
                return null;

            if (!string.IsNullOrWhiteSpace(tcClasseBase))
                {
                lcClasseActual = tcClasseBase;
                }
            else
                {
                //El acceso al que se le ha hecho mas hincapié fui a posta, es una comparativa de strings.
                //Es mucho mas liviano horizontalmente.
                lcClasseActual = toClasseBase.GetType().ToString();
                }

            // A cached node is returned without touching the database or files.
            _diccionarioAppearence.TryGetValue(lcClasseActual, out loNode);
            if (loNode != null)
                return loNode;

            if (!string.IsNullOrWhiteSpace(tcNombreEstilo))
                {
                // > Nos quedaremos con el ultimo estilo, esto es para cuando queremos pille el confg desde onload de un mantenimiento en el ultimo estilo cargado
                if (!_Get_EstiloPorNombre(tcNombreEstilo))
                    return null;

                // The style was just reloaded by name, so the cache is read directly. The class
                // may still be absent, which gives null.
                loNode = _diccionarioAppearence.GetValue(lcClasseActual);
                }
            else
                {
                // Passing the class name as the stop class limits the type walk so it does not
                // climb past it.
                loNode = _Get_Aparence_Config(toClasseBase, lcClasseActual);
                }

            return loNode;
            }

        public static bool _Get_EstiloPorNombre(string tcNombreEstilo)
            {
            // In wl_privolia mode, asking again for the style already cached skips the reload.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_privolia")))
                {
                if (_diccionarioAppearence.ContainsKey("Name") && (tcNombreEstilo == _diccionarioAppearence.GetValue("Name").InnerText))
                    return true;
                }

            // The cache is emptied before the name is checked. A blank name therefore leaves no
            // style loaded and returns false.
            _diccionarioAppearence.Clear();
            if (String.IsNullOrWhiteSpace(tcNombreEstilo))
                return false;

            bool ok;
            DataTable loStyle = new DataTable();

            ok = false;
            if (DB.SQLExec("Select * From " + DB.SQLDatabase("COMUNES", "ESTILOS") + " Where NOMBRE = " + DB.SQLString(tcNombreEstilo), ref loStyle)
                && loStyle.Rows.Count > 0)
                {
                XmlDocument xml = new XmlDocument();
                try
                    {
                    string lcStyleXml = Convert.ToString(loStyle.Rows[0]["XML"]);
                    xml.LoadXml(lcStyleXml);

                    foreach (XmlNode node in xml["Apariencia"].ChildNodes)
                        {
                        try
                            {
                            // If the XML repeats a class node, the first one wins and later ones
                            // are ignored.
                            if (!_diccionarioAppearence.ContainsKey(node.Name))
                                {
                                _diccionarioAppearence.SetValue(node.Name, node);
                                }
                            }
                        catch (Exception e)
                            {
                            // A failure on one node is logged and the remaining nodes still load.
                            // The method still reports true.
                            DB.Registrar_Error(e);
                            }
                        }

                    ok = true;
                    }
                catch (Exception e)
                    {
                    DB.Registrar_Error(e);
                    ok = false;
                    }
                }


            FUNCTIONS._DisposeDatatable(loStyle);

            return ok;
            }



        /// <summary>
        /// Recibe el nombre del estilo en base de datos y la ruta dondeDeberia se guardara el fichero
        /// </summary>
        /// <param name="tcNombreEstilo"></param>
        /// <param name="tcFicheroEstilo"></param>
        public static bool _Save_Estilo_To_File(string tcNombreEstilo, string tcFicheroEstilo)
            {
            if (String.IsNullOrWhiteSpace(tcNombreEstilo) || String.IsNullOrWhiteSpace(tcFicheroEstilo))
                return false;

            // The old file is deleted before the style is looked up. A missing style or empty XML
            // therefore leaves no file at all.
            if (System.IO.File.Exists(tcFicheroEstilo))
                {
                System.IO.File.Delete(tcFicheroEstilo);
                }

            bool ok = false;
            DataTable loStyle = new DataTable();
            if (DB.SQLExec("Select * From " + DB.SQLDatabase("COMUNES", "ESTILOS") + " Where NOMBRE = " + DB.SQLString(tcNombreEstilo), ref loStyle)
                && loStyle.Rows.Count > 0)
                {
                string lcStyleXml = Convert.ToString(loStyle.Rows[0]["XML"]);
                if (!String.IsNullOrWhiteSpace(lcStyleXml))
                    {
                    XmlDocument xml = new XmlDocument();
                    xml.LoadXml(lcStyleXml);
                    // PreserveWhitespace is set after LoadXml, so it affects only how the document
                    // is written.
                    xml.PreserveWhitespace = true;
                    xml.Save(tcFicheroEstilo);
                    ok = true;
                    }
                }

            return ok;
            }

        /// <summary>
        /// Nos recupera el nombre del estilo guardado en el fichero. 
        /// Si no encuentra la clave de Name, ira a la base de datos a recuperar el estilo, forzando la clave name.
        /// </summary>
        /// <param name="tcFicheroEstilo"></param>
        /// <param name="tbEsNou"></param>
        /// <param name="tcNombrePerfil">Nos llega en caso de sea un estilo sin la clave "Name" definida y no este en la tabla de estilos de base de datos.</param>
        /// <returns></returns>
        public static string _GetEstilosNameFromFile(string tcFicheroEstilo, out bool tbEsNou, string tcNombrePerfil = "")
            {
            string lcRetorno = "";

            tbEsNou = false;
            // A missing file returns "" and tbEsNou false.
            if (!System.IO.File.Exists(tcFicheroEstilo))
                return "";

            XmlDocument xml = new XmlDocument();
            xml.Load(tcFicheroEstilo);
            XmlNode xes_name = null;
            XmlNode toroot = xml.SelectSingleNode("Apariencia");
            if (toroot != null)
                xes_name = toroot["Name"];

            if (xes_name != null)
                {
                lcRetorno = xes_name.InnerText.Trim();
                }
            else
                {
                DataTable loStyle = new DataTable();

                // The generated name depends only on the profile. If a style with that name
                // already exists, it is returned as is and tbEsNou stays false.
                lcRetorno = "Estilo recuperado " + tcNombrePerfil;
                //Nos aseguramos que no exista ya un estilo con este dombre
                DB.SQLExec("Select * From " + DB.SQLDatabase("COMUNES", "ESTILOS") + " Where NOMBRE = " + DB.SQLString(lcRetorno), ref loStyle);
                if (loStyle != null && loStyle.Rows.Count > 0)
                    {
                    return lcRetorno;
                    }

                //Llega aquí si no lo ha encontrado, pues lo hara su nuevo estilo
                xes_name = xml.CreateElement("Name");
                xes_name.InnerText = lcRetorno;
                // The Name element is added so that the saved file and the inserted XML both carry
                // it, and later reads take the first branch.
                toroot.AppendChild(xes_name);

                int lnIndex = 0;
                if (DB.SQLExec("Select * From " + DB.SQLDatabase("COMUNES", "ESTILOS") + " Order By NOMBRE", ref loStyle))
                    {
                    // The next ID is the highest existing ID plus one. For IDs 3 and 7 it gives 8.
                    // With no rows, Max over object returns null, which converts to 0, so it gives
                    // 1. Convert.ToInt16 limits IDs to 32767.
                    lnIndex = Convert.ToInt16(loStyle.AsEnumerable().Max(row => row["ID"])) + 1;
                    }

                // lnIndex stays 0 only when the ID query fails. In that case nothing is inserted
                // or saved, and the caller gets "".
                if (lnIndex > 0)
                    {

                    DB.SQLExec("Insert Into " + DB.SQLDatabase("COMUNES", "ESTILOS") + " (ID, Nombre, XML, Predet) Values(" +
                        DB.SQLString(lnIndex) + "," + DB.SQLString(lcRetorno) + "," + DB.SQLString(xml.InnerXml) + "," + DB.SQLString(false)+ ")");

                    xml.PreserveWhitespace = true;
                    xml.Save(tcFicheroEstilo);
                    tbEsNou = true;
                    }
                else
                    {
                    lcRetorno = "";
                    }
                }

            return lcRetorno;
            }

        public static string _GetValueProperty(string tcObjeto, string tcPropiedad)
            {
            string lcRetorno = "";
            XmlNode toNode = null;
            // Nothing is cached, so there is no style to read from.
            if (_diccionarioAppearence.Count() == 0)
                return lcRetorno;

            _diccionarioAppearence.TryGetValue(tcObjeto, out toNode);
            if (toNode != null)
                {
                // tcPropiedad is used as an XPath relative to the class node.
                toNode = toNode.SelectSingleNode(tcPropiedad);
                if (toNode != null)
                    lcRetorno = toNode.InnerText;
                }

            return lcRetorno;
            }


        /// <summary>
        /// Recupereem els estils
        /// </summary>
        /// <param name="tdEstilos"></param>
        /// <returns></returns>
        public static bool _GetEstilos(ref DataTable tdEstilos)
            {
            // Returns true only when at least one style row was read.
            DB.SQLExec("SELECT *  FROM " + DB.SQLDatabase("COMUNES", "estilos") + " ORDER By nombre ", ref tdEstilos);

            if (tdEstilos != null && tdEstilos.Rows.Count > 0)
                return true;

            return false;
            }

        /// <summary>
        /// Nos comenta si un estilo esta informado en algun perfil
        /// </summary>
        /// <param name="tnIdEstilo"></param>
        /// <returns></returns>
        public static bool _IsEstiloInAnyPerfil(int tnIdEstilo)
            {
            DataTable lTabla = new DataTable();

            // The ID is compared as a string value against the estilo column of the profiles.
            DB.SQLExec("Select codigo "
                + " From " + DB.SQLDatabase("COMUNES", "perfiles")
                + " Where estilo = " + DB.SQLString(tnIdEstilo), ref lTabla);


            if (lTabla != null && lTabla.Rows.Count > 0)
                {
                return true;
                }

            return false;
            }

        /// <summary>
        /// This overload takes the runtime type of the instance and delegates to the type-walk
        /// overload.
        /// </summary>
        public static XmlNode _Get_Aparence_Config(object toClasse, string tcClasseBase)
            {
            return _Get_Aparence_Config(toClasse.GetType(), tcClasseBase);
            }

        public static XmlNode _Get_Aparence_Config(Type toType, string tcClasseBase)
            {
            // Outside the executable, no appearance is ever resolved.
            if (!EW_GLOBAL._EsEjecutable)
                return null;

            if (_diccionarioAppearence.ContainsKey("NoExisteFicheroConfig"))
                return null;

            // Si el primer control del tipo de clase no existe, buscamos el base y así sucesivamente hasta llegar a la clase base.
            XmlNode loNode = null;
            string lcClasseActual = null;
            bool lbCargarPerfil = true;

            // This runs at most twice. The first pass searches the cache and, on a miss, loads the
            // style of the loaded profile. The second pass searches the refreshed cache and then
            // breaks out to the file fallback.
            while (true == true)
                {
                Type loParam = toType;
                while (loParam != null)
                    {
                    lcClasseActual = loParam.ToString();
                    _diccionarioAppearence.TryGetValue(lcClasseActual, out loNode);

                    if (loNode != null)
                        return loNode;

                    //Llega hasta estos tipus, pues no queremos seguir buscando, ya que es inutil seguir buscando en las clasesBase fuera de ew.
                    if (lcClasseActual == tcClasseBase)
                        break;

                    loParam = loParam.BaseType;
                    }

                // With no profile loaded, only wl_privolia mode goes on, using the default code
                // ".predet". Otherwise nothing is found.
                if (string.IsNullOrWhiteSpace(_CodiPerfilCarregat))
                    {
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_privolia")))
                        {
                        _CodiPerfilCarregat = ".predet";
                        }
                    else
                        {
                        return null;
                        }
                    }

                //Cuando cargue una profile haremos que entre y busque el fichero que le pertoca
                if (!lbCargarPerfil)
                    break;

                int iEstil = 0;
                string Nom_Estil = "";
                if (_CodiPerfilCarregat == ".predet")
                    {
                    DataTable dEstilo = new DataTable();
                    // For ".predet", the style marked as default is taken. If several are marked,
                    // the first row returned is used.
                    DB.SQLExec("Select nombre From " + DB.SQLDatabase("comunes", "estilos") + " Where predet = 1 ", ref dEstilo);
                    if (dEstilo != null && dEstilo.Rows.Count > 0)
                        {
                        Nom_Estil = dEstilo.Rows[0]["nombre"].ToString();
                        }
                    }
                else
                    {
                    /*
                    -> Este bloque estubo una semana entera para que este asi, iba de perlas que encontraba en el XT que estaba
                    siendo cargado.Un problemon
                    */
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_privolia")))
                        {
                        iEstil = 1;
                        Nom_Estil = "PRIVOLIA";
                        }
                    else
                        {
                        // The profile code is one leading character, the document type, '_', then
                        // the profile code. For ".3_12", x is 2, xTipoDoc is 3 and xCodiPerfil is
                        // 12. A code without '_' after the first character makes Substring throw.
                        int x = _CodiPerfilCarregat.IndexOf('_', 1);
                        int xTipoDoc = Convert.ToInt32(_CodiPerfilCarregat.Substring(1, x - 1));
                        int xCodiPerfil = Convert.ToInt32(_CodiPerfilCarregat.Substring(x + 1));
                        iEstil = Convert.ToInt16(DB.SQLValor("perfiles", "TipoDoc = " + DB.SQLString(xTipoDoc) + " And codigo", DB.SQLString(xCodiPerfil), "estilo", "comunes"));
                        if (iEstil != 0)
                            {
                            Nom_Estil = DB.SQLValor("estilos", "id", Convert.ToString(iEstil), "nombre", "comunes").ToString().Trim();
                            }
                        }
                    }

                if (String.IsNullOrWhiteSpace(Nom_Estil))
                    break;

                // This replaces the whole cache with the profile's style before the cache is
                // searched again.
                _Get_EstiloPorNombre(Nom_Estil);

                lbCargarPerfil = false;
                }

            string tcFile;
            // The fallback file is named after the profile code. For ".3_12" it is
            // Config\brinoria.tpv.3_12.xml. A missing file yields null.
            tcFile = _Get_Estil_File();
            if (String.IsNullOrWhiteSpace(tcFile))
                return null;

            Type loType = toType;
            while (loType != null)
                {
                lcClasseActual = loType.ToString();
                loNode = _Get_XmlConfig_Node(tcFile, lcClasseActual);

                if ((loNode != null) || (lcClasseActual == tcClasseBase))
                    break;

                loType = loType.BaseType;
                }

            if (loNode != null)
                {
                XmlNode lcNode = null;
                // A file node without a _Control child is neither returned nor cached.
                lcNode = loNode.SelectSingleNode("_Control");
                if (lcNode == null)
                    return null;
                

                // Nodes found in the file are cached, so later lookups for this class do not read
                // the file again.
                if (!_diccionarioAppearence.ContainsKey(lcClasseActual))
                    {
                    _diccionarioAppearence.SetValue(lcClasseActual, loNode);
                    }
                }

            return loNode;
            }

        /// <summary>
        /// Devuelve el tipus de estilo que tiene el perfil, pasando como parametro el nombre del estilo.
        /// </summary>
        /// <param name="tcCodiPerfil"></param>
        /// <param name="tcNomEstil"></param>
        /// <returns></returns>
        public static int _Get_IdEstil_del_Perfil(string tcCodiPerfil, out string tcNomEstil)
            {
            // The code has the same format as in the type walk. For ".3_12", this looks up profile
            // 12 of document type 3.
            int x = tcCodiPerfil.IndexOf('_', 1);
            int xTipoDoc = Convert.ToInt32(tcCodiPerfil.Substring(1, x - 1));
            int xCodiPerfil = Convert.ToInt32(tcCodiPerfil.Substring(x + 1));
            int iEstil = 0;
            tcNomEstil = "";

            iEstil = Convert.ToInt16(DB.SQLValor("perfiles", "TipoDoc = " + DB.SQLString(xTipoDoc) + " And codigo", DB.SQLString(xCodiPerfil), "estilo", "comunes"));
            // The style name is looked up only when the profile has a non-zero style ID.
            if (iEstil != 0)
                tcNomEstil = DB.SQLValor("estilos", "id", Convert.ToString(iEstil), "nombre", "comunes").ToString().Trim();
            
            return iEstil;
            }

        /// <summary>
        /// Nos devuelve la ruta que se esta utilizando para recuperar los estilos de la tabla estilos del XML
        /// </summary>
        /// <param name="tcCodiPerfil"></param>
        /// <returns></returns>
        public static string _Get_Estil_File(string tcCodiPerfil = "")
            {
            string fitxerProd, tcFile;

            if (String.IsNullOrWhiteSpace(tcCodiPerfil))
                tcFile = _CodiPerfilCarregat;
            else
                tcFile = tcCodiPerfil;

            // Messages are turned off while the path is built and restored afterwards. The Config
            // folder is created as a side effect.
            bool mostrarMensaje = _lMostrarMensajes;
            _lMostrarMensajes = false;

            fitxerProd = System.IO.Path.Combine(FUNCTIONS.GetSage50Path(), "Config");

            if (!System.IO.Directory.Exists(fitxerProd))
                System.IO.Directory.CreateDirectory(fitxerProd);

            // Only a path to an existing file is returned. Otherwise the result is "".
            fitxerProd = System.IO.Path.Combine(fitxerProd, "brinoria.tpv" + tcFile + ".xml");

            if (!System.IO.File.Exists(fitxerProd))
                {
                fitxerProd = "";
                }

            _lMostrarMensajes = mostrarMensaje;

            return fitxerProd;
            }

        /// <summary>
        /// Le pasamos la ruta del xml a leer y el nombre de la clase del diccionario
        /// </summary>
        /// <param name="tcFitxer"></param>
        /// <param name="tcClasse"></param>
        /// <returns></returns>
        public static XmlNode _Get_XmlConfig_Node(string tcFitxer, string tcClasse)
            {
            XmlNode loNode = null;

            XmlDocument doc = new XmlDocument();
            doc.Load(tcFitxer);

            // Only the top-level Apariencia element is searched, and the first child whose name
            // matches is returned.
            foreach (XmlNode node in doc.ChildNodes)
                {
                if (node.Name == "Apariencia")
                    {
                    foreach (XmlNode Item in node.ChildNodes)
                        {
                        if (Item.Name == tcClasse)
                            {
                            loNode = Item;
                            break;
                            }
                        }
                    }
                }

            return loNode;
            }

        public static bool _CargarEstilo(Control toControl, string tcClaseBase, string tcNombreEstilo = "")
            {
            bool tbRetorno = true;
            // Nothing is done outside the executable, for a null control or for a blank class
            // name. These cases still report true.
            if (EW_GLOBAL._EsEjecutable && toControl != null && !String.IsNullOrWhiteSpace(tcClaseBase))
                {
                XmlNode loNode = _Get_Aparence_Config(toControl, tcNombreEstilo, tcClaseBase);
                if (loNode == null)
                    {
                    tbRetorno = false;
                    }
                else
                    {
                    XmlElement toElemento;

                    // Every child must be an element, because the loop casts each child to
                    // XmlElement. Element names are matched to public properties of the control,
                    // and names that match no property are skipped.
                    foreach (XmlElement xNode in loNode)
                        {
                        toElemento = xNode;
                        PropertyInfo prop = toControl.GetType().GetProperty(toElemento.Name);
                        if (prop != null)
                            {
                            if (prop.PropertyType == typeof(int) || prop.PropertyType == typeof(int))
                                {
                                prop.SetValue(toControl, Convert.ToInt32(toElemento.InnerText), null);
                                }
                            else if (prop.PropertyType == typeof(Int16))
                                {
                                prop.SetValue(toControl, Convert.ToInt16(toElemento.InnerText), null);
                                }
                            else if (prop.PropertyType == typeof(Int64))
                                {
                                prop.SetValue(toControl, Convert.ToInt64(toElemento.InnerText), null);
                                }
                            else if (prop.PropertyType == typeof(Color))
                                {
                                // Colors are stored as names and converted with Name_To_Color.
                                prop.SetValue(toControl, FUNCTIONS.Name_To_Color(toElemento.InnerText), null);
                                }
                            else if (prop.PropertyType == typeof(bool))
                                {
                                prop.SetValue(toControl, Convert.ToBoolean(toElemento.InnerText), null);
                                }
                            else if (prop.PropertyType == typeof(DateTime))
                                {
                                prop.SetValue(toControl, Convert.ToDateTime(toElemento.InnerText), null);
                                }
                            else if (prop.PropertyType == typeof(decimal))
                                {
                                prop.SetValue(toControl, Convert.ToDecimal(toElemento.InnerText), null);
                                }
                            else if (prop.PropertyType == typeof(char))
                                {
                                prop.SetValue(toControl, Convert.ToChar(toElemento.InnerText), null);
                                }
                            else if (prop.PropertyType == typeof(Double))
                                {
                                prop.SetValue(toControl, Convert.ToDouble(toElemento.InnerText), null);
                                }
                            else if (prop.PropertyType == typeof(float))
                                {
                                prop.SetValue(toControl, Convert.ToSingle(toElemento.InnerText), null);
                                }
                            else if (prop.PropertyType == typeof(string))
                                {
                                prop.SetValue(toControl, Convert.ToString(toElemento.InnerText), null);
                                }
                            else
                                {
                                // A matched property of any type not listed here aborts the whole
                                // load with this exception.
                                throw new Exception("No se ha controlado un tipo de conversión en FUNCIONESESTILOS._CargarEstilo()");
                                }
                            }
                        }
                    }
                }

            return tbRetorno;
            }

        /*
         Cuando se cargue un profile, lanzara este método para repintar a ciegas los objetos que estan dentro de las 
         propietats de estil. Buscara los controles .net y los repintara
         */
        
        /// <summary>
        /// Aquest mètode esta per aplicar el estil seleccionat en el perfil (profile), cridarem l'estil de nous amb el codi:
        /// _RepintarObjectesForm(this, false);
        /// Amb l'us del paramtre tbForzarAplicarEstilos aconseguirem que el estil "nou" de base de dades lanci el mètode "_AplicarEstilos" per poder realitzar algún canvi exterior sobre aquest objecte
        /// </summary>
        public static void _RepintarObjectesForm(dynamic toCtrl, bool tbRestablecer = false, bool tbForzarAplicarEstilos = false)
            {
            bool lbEstilos;
            // Forms either reset all their properties or reload their own style, and in both cases
            // apply it afterwards.
            if (toCtrl is FormBase)
                {
                //Una granja a estasia, no caldria passar per aqui a cada moment i el _CargarEstilos() propi, ja es suficient...per desgracia es necessari per poder restablir un estil...
                if (tbRestablecer)
                    {
                    dynamic toFormCtrl = toCtrl;
                    toFormCtrl._ResetAllProperties();
                    }
                else 
                    {
                    lbEstilos = toCtrl._AplicarEstilos;
                    toCtrl._CargarEstilo();
                    // The apply flag changes only when forcing or restoring. Forcing sets it true,
                    // and restoring alone sets it false.
                    if (tbForzarAplicarEstilos || tbRestablecer)
                        toCtrl._AplicarEstilos = (tbForzarAplicarEstilos || !tbRestablecer);
                    }
                toCtrl._AplicarEstilo();
                }

            foreach (dynamic toControls in toCtrl.Controls)
                {
                if (toControls is UserControl)
                    {
                    // A UserControl takes its parent's back color before its own style is applied
                    // on top.
                    toControls.BackColor = toCtrl.BackColor;
                    }

                if (toControls.GetType().GetProperty("_PropiedadesDeEstilos") != null)
                    {
                    //Como es un objeto nuestrom nos encargaremos nosotros de repintarlo disparando su estilo
                    lbEstilos = toControls._PropiedadesDeEstilos._AplicarEstilos;
                    if (tbRestablecer)
                        {
                        toControls._PropiedadesDeEstilos._ResetAllProperties();
                        }
                    else
                        {
                        toControls._PropiedadesDeEstilos._AplicarEstilos = true;

                        // These buttons load the style of their exact class name instead of the
                        // default lookup.
                        if (toControls is btDocAceptar)
                            toControls._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");
                        else if (toControls is btDocCancelar)
                            toControls._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocCancelar");
                        else if (toControls is btTabsMantes)
                            toControls._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btTabsMantes");
                        else if (toControls is btNavegacionewbutton)
                            toControls._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btNavegacionewbutton");
                        else
                            toControls._PropiedadesDeEstilos._CargarEstilo();
                        }

                    // _CargandoEstilo stays true only while the apply flag is changed, and is set
                    // back to false right after.
                    toControls._PropiedadesDeEstilos._CargandoEstilo = true;
                    if (tbForzarAplicarEstilos || tbRestablecer)
                        toControls._PropiedadesDeEstilos._AplicarEstilos = (tbForzarAplicarEstilos || !tbRestablecer);
                    toControls._PropiedadesDeEstilos._CargandoEstilo = false;

                    // Only these control types apply their style right away. Other styled controls
                    // only load it.
                    if (toControls is ewtextbox
                        || toControls is ewlabel
                        || toControls is ewnumericupdown
                        || toControls is ewmaskedtextbox)
                        {
                        toControls._PropiedadesDeEstilos._AplicarEstilo();
                        }

                    if (toControls is ewgrid)
                        {
                        if (tbRestablecer)
                            {
                            toControls._ResetAllProperties();
                            toControls._AplicarEstilos = (tbForzarAplicarEstilos || !tbRestablecer);
                            }
                        else
                            {
                            lbEstilos = toControls._AplicarEstilos;
                            ((ewgrid)toControls)._CargarEstilo();
                            // A grid keeps its previous apply flag unless forcing turns it on.
                            toControls._AplicarEstilos = (lbEstilos || tbForzarAplicarEstilos);
                            }
                        }
                    }
                else if (toControls.GetType().GetProperty("_StripBase") != null)
                    {
                    lbEstilos = toControls._StripBase._AplicarEstilos;
                    if (tbRestablecer)
                        {
                        toControls._StripBase._ResetAllProperties();
                        }
                    else
                        {
                        toControls._StripBase._CargarEstilo();
                        toControls._StripBase._AplicarEstilo();
                        }

                    // Strips always get the flag set. Without forcing, it is true unless
                    // restoring.
                    toControls._StripBase._AplicarEstilos = (tbForzarAplicarEstilos || !tbRestablecer);
                    }
                else if (tbRestablecer)
                    {
                    // When restoring, plain controls are reset only if they expose
                    // _ResetAllProperties.
                    if (toControls.GetType().GetMethod("_ResetAllProperties") != null)
                        {
                        toControls._ResetAllProperties();
                        if (toControls.GetType().GetProperty("_AplicarEstilos") != null)
                            {
                            toControls._AplicarEstilos = (tbForzarAplicarEstilos || !tbRestablecer);
                            }
                        }
                    }
                else //Alcanzo un control que no tiene su _PropiedadesDeEstilos activas, entonces lo forzaremos a que se sincronize con el estilo cargado (global).
                    {
                    if (toControls.GetType().GetMethod("_CargarEstilo") != null)
                        {
                        lbEstilos = toControls._AplicarEstilos;
                        toControls._CargarEstilo();
                        // Controls without style properties are forced onto the loaded global
                        // style.
                        toControls._AplicarEstilos = true;
                        }

                    if (toControls.GetType().GetMethod("_AplicarEstilo") != null)
                        {
                        toControls._AplicarEstilo();
                        }
                    }

                // Child controls are repainted depth-first with the same flags.
                if (toControls.Controls.Count > 0)
                    {
                    _RepintarObjectesForm(toControls, tbRestablecer, tbForzarAplicarEstilos);
                    }
                }

            }
        }
    }
