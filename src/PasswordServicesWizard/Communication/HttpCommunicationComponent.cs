using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using FenbeRex.SAAgentCommon;
using FenbeRex.SAInfrastructure.AgentConfiguration;
using FenbeRex.SAInfrastructure.PasswordServicesWizard.Communication;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using Newtonsoft.Json;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Communication
{
    /// <summary>
    /// Talks to the help-desk server over HTTP with JSON bodies (the wire classes of
    /// PasswordServicesCommunication.cs). The server's address is the ServerAddress property of the
    /// PasswordServicesHandler in the agent configuration. Endpoints: GET translations (PairValue
    /// list), domains, services (AvailableServices); POST {unlock|reset}/identify, /authenticate and
    /// reset/password with a PasswordServiceMainJsonObject. A refusal comes back as an ErrorObject
    /// with a non-2xx status. The manager hands the user, the domain and the service only to the
    /// first step, so they and the server's token are kept here for the steps after it. A refusal
    /// and a failed transport alike end in LastError, which the wizard shows.
    /// </summary>
    class HttpCommunicationComponent : ICommunicationComponent
    {
        #region Members

        protected const string                  HANDLER_NAME        = "PasswordServicesHandler";
        protected const string                  SERVER_ADDRESS      = "ServerAddress";
        protected const int                     REQUEST_TIMEOUT_MS  = 15000;

        protected Uri                           m_ServerAddress;
        protected ErrorObject                   m_LastError;

        // The attempt under way: user, domain, userId and token, sent again with every step.
        protected PasswordServiceMainJsonObject m_pSession;
        protected ePasswordServiceItemType      m_eServiceType;

        protected JsonSerializerSettings        m_JsonSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        #endregion

        #region ICommunicationComponent

        public ErrorObject LastError
        {
            get { return m_LastError; }
        }

        /// <summary>
        /// Reads the server address from the agent configuration; it does not call the server.
        /// </summary>
        public bool Init()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            bool    bSucceed        = true;
            string  szAddress       = null;

            SAInfrastructure.Error.Error pError = ConfigurationHelper.GetPropertiesValue(
                            CSingleton<AgentConfig>.CreateInstance(), HANDLER_NAME, SERVER_ADDRESS, ref szAddress);

            if (!pError.Success || !Uri.TryCreate((szAddress ?? string.Empty).TrimEnd('/') + "/", UriKind.Absolute, out m_ServerAddress))
            {
                Log4cplus.ERROR_LogMessage(string.Format("Error: No valid {0} of {1} in the agent configuration: {2}", SERVER_ADDRESS, HANDLER_NAME, szAddress));
                bSucceed = false;
            }
            else
            {
                Log4cplus.INFO_LogMessage(string.Format("Help-desk server: {0}", m_ServerAddress));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }

        /// <summary>
        /// Fills the manager's dictionary in place; keys the server adds are kept too.
        /// </summary>
        public bool GetTranslationsStrings(Dictionary<string, string> a_TranslationStrings)
        {
            PairValue[] arrPairs = null;

            if (!Request("GET", "translations", null, ref arrPairs) || arrPairs == null)
            {
                return false;
            }

            foreach (PairValue pPair in arrPairs)
            {
                a_TranslationStrings[pPair.key] = pPair.value ?? string.Empty;
            }

            return true;
        }

        public bool GetDomainsList(ref string[] a_pDomainsList)
        {
            string[] arrDomains = null;

            if (!Request("GET", "domains", null, ref arrDomains))
            {
                return false;
            }

            // An empty list would leave the domain box with nothing to select.
            a_pDomainsList = (arrDomains != null && arrDomains.Length > 0) ? arrDomains : null;
            return true;
        }

        public bool GetAvailableServices(ref AvailableServicesData a_pAvailableServicesData)
        {
            AvailableServices pAvailableServices = null;

            if (!Request("GET", "services", null, ref pAvailableServices) || pAvailableServices == null)
            {
                return false;
            }

            if (a_pAvailableServicesData == null)
            {
                a_pAvailableServicesData = new AvailableServicesData();
            }

            a_pAvailableServicesData.AvailableServices = pAvailableServices;
            return true;
        }

        /// <summary>
        /// Starts a new attempt. A refusal or a failed call is answered with IsUserValid false and
        /// LastError, and true, so the step shows the message instead of waiting for ever.
        /// </summary>
        public bool VerifyUserNameAndDomain(CommunicationObjectFlow a_InputDataToSend, ref CommunicationObjectFlow a_pResultData)
        {
            m_eServiceType              = a_InputDataToSend.PasswordServiceItemType;
            m_pSession                  = new PasswordServiceMainJsonObject();
            m_pSession.userName         = a_InputDataToSend.PasswordServiceJsonObject.userName;
            m_pSession.domainName       = a_InputDataToSend.PasswordServiceJsonObject.domainName;

            a_pResultData               = Exchange(m_eServiceType + "/identify", m_pSession);
            a_pResultData.IsUserValid   = a_pResultData.LastError == null;

            return true;
        }

        public bool AuthenticateUser(CommunicationObjectFlow a_InputDataToSend, ref CommunicationObjectFlow a_pResultData)
        {
            PasswordServiceMainJsonObject pRequest = NewSessionRequest();

            pRequest.userSecurityQuestionsList  = a_InputDataToSend.PasswordServiceJsonObject.userSecurityQuestionsList;

            a_pResultData               = Exchange(m_eServiceType + "/authenticate", pRequest);
            a_pResultData.IsUserValid   = a_pResultData.LastError == null;

            return a_pResultData.IsUserValid;
        }

        public bool RestPassword(CommunicationObjectFlow a_InputDataToSend, ref CommunicationObjectFlow a_pResultData)
        {
            PasswordServiceMainJsonObject pRequest = NewSessionRequest();

            pRequest.newPassword        = a_InputDataToSend.PasswordServiceJsonObject.newPassword;

            a_pResultData                       = Exchange("reset/password", pRequest);
            a_pResultData.IsPasswordWasReset    = a_pResultData.LastError == null;

            return a_pResultData.IsPasswordWasReset;
        }

        #endregion

        #region Protected

        /// <summary>
        /// A request that carries the kept identity and token of the attempt.
        /// </summary>
        protected PasswordServiceMainJsonObject NewSessionRequest()
        {
            PasswordServiceMainJsonObject pRequest = new PasswordServiceMainJsonObject();

            if (m_pSession != null)
            {
                pRequest.userName       = m_pSession.userName;
                pRequest.domainName     = m_pSession.domainName;
                pRequest.userId         = m_pSession.userId;
                pRequest.userRefId      = m_pSession.userRefId;
                pRequest.token          = m_pSession.token;
            }

            return pRequest;
        }

        /// <summary>
        /// One step: posts the request and returns the flow object the manager reads, with the
        /// server's reply or LastError. The token and ids of a reply are kept for the next step.
        /// </summary>
        protected CommunicationObjectFlow Exchange(string a_szPath, PasswordServiceMainJsonObject a_pRequest)
        {
            CommunicationObjectFlow         pResult     = new CommunicationObjectFlow();
            PasswordServiceMainJsonObject   pReply      = null;

            pResult.PasswordServiceItemType = m_eServiceType;

            if (!Request("POST", a_szPath, a_pRequest, ref pReply) || pReply == null)
            {
                pResult.LastError = m_LastError;
            }
            else
            {
                pResult.PasswordServiceJsonObject = pReply;

                if (m_pSession != null)
                {
                    m_pSession.userId       = pReply.userId ?? m_pSession.userId;
                    m_pSession.userRefId    = pReply.userRefId != 0 ? pReply.userRefId : m_pSession.userRefId;
                    m_pSession.token        = pReply.token ?? m_pSession.token;
                }
            }

            return pResult;
        }

        /// <summary>
        /// Sends one request and reads the JSON reply into a_Reply. On false m_LastError holds the
        /// server's ErrorObject, or a message of its own when the server sent none.
        /// </summary>
        protected bool Request<T>(string a_szMethod, string a_szPath, object a_pBody, ref T a_Reply)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            bool            bSucceed    = true;
            HttpWebRequest  pRequest    = null;
            string          szReply     = null;

            m_LastError = null;

            try
            {
                pRequest                    = (HttpWebRequest)WebRequest.Create(new Uri(m_ServerAddress, a_szPath));
                pRequest.Method             = a_szMethod;
                pRequest.Accept             = "application/json";
                pRequest.Timeout            = REQUEST_TIMEOUT_MS;
                pRequest.ReadWriteTimeout   = REQUEST_TIMEOUT_MS;

                if (a_pBody != null)
                {
                    byte[] arrBody          = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(a_pBody, m_JsonSettings));

                    pRequest.ContentType    = "application/json; charset=utf-8";
                    pRequest.ContentLength  = arrBody.Length;

                    using (Stream pStream = pRequest.GetRequestStream())
                    {
                        pStream.Write(arrBody, 0, arrBody.Length);
                    }
                }

                using (HttpWebResponse pResponse = (HttpWebResponse)pRequest.GetResponse())
                {
                    szReply = ReadBody(pResponse);
                }

                a_Reply = JsonConvert.DeserializeObject<T>(szReply);
            }
            catch (WebException e)
            {
                HttpWebResponse pResponse   = e.Response as HttpWebResponse;
                ErrorObject     pError      = null;

                if (pResponse != null)
                {
                    using (pResponse)
                    {
                        try
                        {
                            pError = JsonConvert.DeserializeObject<ErrorObject>(ReadBody(pResponse));
                        }
                        catch (JsonException)
                        {
                        }

                        if (pError == null || string.IsNullOrEmpty(pError.message))
                        {
                            pError = new ErrorObject { message = string.Format("The help-desk server refused the request ({0} {1}).", (int)pResponse.StatusCode, pResponse.StatusDescription) };
                        }
                    }
                }
                else
                {
                    pError = new ErrorObject { message = string.Format("The help-desk server cannot be reached: {0}", e.Message) };
                }

                Log4cplus.ERROR_LogMessage(string.Format("Error: {0} {1}: {2}", a_szMethod, a_szPath, pError.message));

                m_LastError = pError;
                bSucceed    = false;
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format("Error:  Exception Occurred, System error {0}, System Description {1}",
                                Marshal.GetLastWin32Error(), e.Message));

                m_LastError = new ErrorObject { message = string.Format("The help-desk server sent a reply that cannot be read: {0}", e.Message) };
                bSucceed    = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }

        protected static string ReadBody(HttpWebResponse a_pResponse)
        {
            using (StreamReader pReader = new StreamReader(a_pResponse.GetResponseStream(), Encoding.UTF8))
            {
                return pReader.ReadToEnd();
            }
        }

        #endregion
    }
}
