using System.Collections.Generic;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Communication
{
    // PLACEHOLDER (issue 7 replaces it): talks to the help-desk server over HTTP + JSON.
    class HttpCommunicationComponent : ICommunicationComponent
    {
        public ErrorObject LastError { get; private set; }

        public bool Init() { return false; }
        public bool GetTranslationsStrings(Dictionary<string, string> a_TranslationStrings) { return false; }
        public bool GetDomainsList(ref string[] a_pDomainsList) { return false; }
        public bool GetAvailableServices(ref AvailableServicesData a_pAvailableServicesData) { return false; }
        public bool VerifyUserNameAndDomain(CommunicationObjectFlow a_InputDataToSend, ref CommunicationObjectFlow a_pResultData) { return false; }
        public bool AuthenticateUser(CommunicationObjectFlow a_InputDataToSend, ref CommunicationObjectFlow a_pResultData) { return false; }
        public bool RestPassword(CommunicationObjectFlow a_InputDataToSend, ref CommunicationObjectFlow a_pResultData) { return false; }
    }
}
