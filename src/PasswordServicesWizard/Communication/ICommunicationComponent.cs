/*
 * Defines what a password service back end provides: start-up, translation strings, domain list,
 * available services, then user verification, authentication and password reset. Each call returns
 * a success flag and returns its output through ref parameters or a supplied dictionary, and an
 * ErrorObject is available through LastError.
 */
using System.Collections.Generic;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Communication
{
    public enum ePasswordServiceItemType
    {
      notDefine,
      unlock,
      reset
    }

  interface ICommunicationComponent
  {
    bool Init();
    bool GetTranslationsStrings(Dictionary<string, string> a_TranslationStrings);
    bool GetDomainsList(ref string[] a_pDomainsList);
    bool GetAvailableServices(ref AvailableServicesData l_pAvailableServicesData);
    bool VerifyUserNameAndDomain(CommunicationObjectFlow a_InputDataToSend, ref CommunicationObjectFlow a_pResultData);
    bool AuthenticateUser(CommunicationObjectFlow a_InputDataToSend, ref CommunicationObjectFlow a_pResultData);
    bool RestPassword(CommunicationObjectFlow a_InputDataToSend, ref CommunicationObjectFlow a_pResultData);

    ErrorObject LastError {get;}
  }
}
