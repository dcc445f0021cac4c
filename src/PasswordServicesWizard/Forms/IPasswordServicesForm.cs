/*
 * Lists wizard commands numbered 0 to 5 and the contract each wizard form meets: Init with the
 * wizard manager, take string data, enter an error mode that may be fatal, and run the next step.
 */
using System.Windows.Forms;

using FenbeRex.SessionUtilities.PasswordServicesWizard.Communication;


namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
  enum eFormsCommands
  {
    eNoComand = 0,
    eCancel = 1,
    eUserIdentification = 2,
    eUserVerify = 3,
    eAuthenticateUser = 4,
    eResetPassword = 5
  }

  interface IPasswordServicesForm
  {
    void Init(PasswordServicesWizardManager a_pPasswordServicesWizardManager);
    void SetStringsData(object a_pStringData);
    void SetErrorMode(object a_pStringData, bool a_FatalError);
    bool RunNextStep(object a_pStringData);
  }
}
