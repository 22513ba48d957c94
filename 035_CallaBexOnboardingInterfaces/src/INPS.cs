/*
 * Declares a survey flow. INPS holds one INPSPoll and offers show, send and cancel steps plus an
 * error hook. The poll carries display texts and colours, the user's comments and contact details,
 * and the lists of questions and answers.
 */
using System;
using System.Collections.Generic;

namespace CallaBex.Onboarding.Interfaces
{
    public interface INPS
    {
        INPSPoll _NPSPoll { get; set; }
        string _Mensaje_Error { get; set; }
        /// <summary>
        /// Returns whether the poll is due. It takes no arguments, so the decision rests on the
        /// implementer's own state.
        /// </summary>
        bool _MustSHowNPSPoll();
        void _Show();
        bool _Send();
        bool _Cancel();

        void _OnError(Exception e);
    }

    public interface INPSAnswer
    {
        int _Id { get; set; }
        int _NPS { get; set; }
    }

    public interface INPSPoll
    {
        string _Licencia { get; set; }
        string _Usuario { get; set; }
        string _Titulo { get; set; }
        string _TituloCampana { get; set; }
        string _Imagen { get; set; }
        string _BackColor { get; set; }
        string _ForeColor { get; set; }
        string _PreguntaComentarios { get; set; }
        string _PoliticaUso { get; set; }
        string _Comentarios { get; set; }
        bool _Cancelado { get; set; }
        bool _Contactar { get; set; }
        string _PersonaContacto { get; set; }
        string _EmailContacto { get; set; }
        string _TelefonoContacto { get; set; }

        List<INPSAnswer> _NPSAnswers { get; set; }
        List<INPSQuestion> _NPSQuestions { get; set; }

    }

    public interface INPSQuestion
    {
        int _Id { get; set; }
        string _Pregunta { get; set; }
        int _NumEstrellas { get; set; }
        string _MasInfo {get;set;}
        int _IdNoticia { get; set; }
        string _Imagen { get;set; }

    }
}
