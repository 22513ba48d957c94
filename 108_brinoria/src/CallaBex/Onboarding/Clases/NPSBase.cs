// Written from its callers: the base of the program's satisfaction survey (NPS) that
// brinoria.ewbase.Clases.NPSSage50 derives from (constructor on the onboarding controller,
// _Show overridden to open the survey window) and that OnBoardingControllerSage50 hands to the
// onboarding controller as its INPS; the onboarding survey control (027's UserNPSPoll) reads the
// poll and sends or cancels it through it.
// Nothing in the tree loads a poll (_NPSPoll stays empty until someone sets it) nor names the
// address the answers go to, so the survey is offered only when a poll with questions is set,
// and sending or cancelling reports that the answers could not be sent.
using System;
using CallaBex.Onboarding.Interfaces;

namespace CallaBex.Onboarding.Clases
{
    public abstract class NPSBase : INPS
    {
        protected readonly IOnBoardingController _oOnBoardingController;

        protected NPSBase(IOnBoardingController toOnBoardingController)
        {
            _oOnBoardingController = toOnBoardingController;
        }

        public INPSPoll _NPSPoll { get; set; }

        public string _Mensaje_Error { get; set; } = string.Empty;

        /// <summary>
        /// The survey is shown only when a poll with questions is loaded and was not cancelled.
        /// </summary>
        public virtual bool _MustSHowNPSPoll()
        {
            return _NPSPoll != null && !_NPSPoll._Cancelado && _NPSPoll._NPSQuestions != null && _NPSPoll._NPSQuestions.Count > 0;
        }

        public abstract void _Show();

        public virtual bool _Send()
        {
            _Mensaje_Error = "No hay una dirección configurada para enviar la encuesta.";
            return false;
        }

        public virtual bool _Cancel()
        {
            if (_NPSPoll != null)
            {
                _NPSPoll._Cancelado = true;
            }
            _Mensaje_Error = "No hay una dirección configurada para enviar la encuesta.";
            return false;
        }

        public virtual void _OnError(Exception e)
        {
            _Mensaje_Error = e?.Message ?? string.Empty;
        }
    }
}
