/*
 * Opens a forms.net form registered for a legacy form name, using an addon module whose connection
 * has a FORMSNET table and a matching registry row. CommandModulo turns the stored class name into
 * a type and creates it by reflection. It then runs _Init and the caller's InitAccesoDirecto
 * callback, and picks how to show the form. Once a form is handled it sets ret to 1, which Return
 * hands back and Exit reports.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CallaBex.S50.Addons
{
    class EjecutarFormularioCommand : Command
    {
        #region Variables cabecera
        /// <summary>
        /// Stays 0 unless a form was created and handled, so the caller gets 0 when no module could
        /// open it; each CommandManager call builds a new command, so the value never carries over.
        /// </summary>
        private int ret = 0;
        #endregion

        public EjecutarFormularioCommand(IAddonsManager addons) : base(addons) { Name = "EjecutarFormulario"; }

        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {          
            // Modules without a FORMSNET table are skipped and leave ret untouched.
            if (brinoria.db.DB._SQLExisteTablaBBDD(modulo._NombreConexion, "FORMSNET"))
            {                             
                string tcFormularioFox = parameters[0].ToString();
                var ExisteFormNet = parameters[1] as Func<Dictionary<string, Object>, bool>;
                var InitAccesoDirecto = parameters[2] as Func<brinoria.interficies.IFormBase, Object[], bool>;
                var toParametros = parameters[3] as Object[];
                // Parameter positions follow GetExpectedParameters; the two flags only change
                // which show method is used at the end.
                bool tlAccesoDirecto = Convert.ToBoolean(parameters[4]);
                bool IsTaskSchedulling = Convert.ToBoolean(parameters[5]);

                Dictionary<string, Object> mdbRegistro = new Dictionary<string, Object>();
                String gc_Assembly = "";
                String gc_NomForm = "";
                // Looks up the FORMSNET row whose FORMVFP column matches the legacy name in this
                // module's database; a null or empty result means this module has no mapping.
                mdbRegistro = brinoria.db.DB.SQLREGValor("FORMSNET", "FORMVFP", tcFormularioFox, modulo._AliasDB);
                if (mdbRegistro != null && mdbRegistro.Count > 0)
                {
                    gc_NomForm = Convert.ToString(mdbRegistro["formnet"]).Trim(); // "Nomassembly.clases.forms....."; //obtiene nombre libreria                        
                    // The caller's callback receives the whole row and can stop the form from
                    // opening even when a mapping exists.
                    if (ExisteFormNet(mdbRegistro))
                    {
                        //casificar el nombre del asembly que solo queremos la primera parte CallaBex.S50.Clientes.clasesformulario.formCliFich
                        int posPosterior = gc_NomForm.IndexOf('.', gc_NomForm.IndexOf('.', gc_NomForm.IndexOf('.') + 1) + 1); //obtenemos la posicion del tercer punto
                        // The nested IndexOf calls find the third dot: for
                        // "CallaBex.S50.Clientes.clasesformulario.formCliFich" the dots sit at 8,
                        // 12 and 21, so the assembly part is "CallaBex.S50.Clientes". Only a
                        // positive position sets gc_Assembly; otherwise it stays empty.
                        if (posPosterior > 0)
                        {
                            // For example, "CallaBex.S50.Clientes.clasesformulario.formCliFich"
                            // gives "CallaBex.S50" as the assembly.
                            gc_Assembly = gc_NomForm.Substring(0, posPosterior); //CallaBex.S50
                        }
                        // Builds a "class,assembly" name so that Type.GetType can look for the
                        // type in the named assembly.
                        Type type = System.Type.GetType(gc_NomForm + "," + gc_Assembly); //es necesario establecerle previamente el assembly
                        dynamic o = Activator.CreateInstance(type);
                        // Mostramos el formulario
                        if (o != null)
                        {
                            // IFormBase forms get the caller's InitAccesoDirecto and the plain
                            // ShowDialog or Show, while other forms are shown through _ShowDialog.
                            Boolean Lformulario = o is brinoria.interficies.IFormBase;



                            Boolean bLlamarShowDialog = true;
                            if (toParametros != null && toParametros.Length > 0)
                            {
                                string tcPrimerParametro = toParametros[0].ToString().Trim().ToUpper();
                                if (type.GetMethod("_Init") != null)
                                {
                                    // && binds tighter than ||, so ICLISPRO always runs _Init, and
                                    // any other form skips it when the trimmed, upper-cased first
                                    // parameter is AUTOMATICO or ACCESODIRECTO.
                                    if ((tcPrimerParametro != "AUTOMATICO") && (tcPrimerParametro != "ACCESODIRECTO") || (tcFormularioFox == "ICLISPRO"))
                                    {
                                        // A false result from _Init makes the form close instead
                                        // of being shown.
                                        bLlamarShowDialog = o._Init(toParametros);
                                    }
                                }

                                if (Lformulario)
                                {
                                    InitAccesoDirecto(o, toParametros);
                                }

                            }

                            // The form is shown modally only for direct access outside a scheduled
                            // task; scheduled and normal runs use the modeless Show.
                            if (!bLlamarShowDialog)
                            {
                                ((Form)o).Close();
                            }
                            else if (!Lformulario)
                            {
                                o._ShowDialog(); // para que aparezca con vistas
                            }
                            else if (tlAccesoDirecto && !IsTaskSchedulling)
                            {
                                o.ShowDialog();
                            }
                            else
                            {
                                o.Show();
                            }

                            // Also set when _Init rejected the form and it was closed, so a closed
                            // form still counts as executed.
                            this.ret = 1;

                        }
                    }
                }

            }

        }

        /// <summary>
        /// The types are in the same order as the array built in CommandManager.EjecutarFormulario.
        /// </summary>
        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(
                  new Type[] { typeof(string), typeof(Func<Dictionary<string, Object>, bool>), typeof(Func<brinoria.interficies.IFormBase, Object[], bool>), typeof(Object[]), typeof(bool), typeof(bool)}
            );
        }

        protected override object Return(params object[] parameters)
        {
            return this.ret;
        }
        /// <summary>
        /// Reports true once a form has been handled.
        /// </summary>
        protected override bool Exit()
        {
            return this.ret == 1;
        }

    }
}
