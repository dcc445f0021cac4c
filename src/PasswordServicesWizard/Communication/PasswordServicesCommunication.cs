/*
 * Plain data holders for a password-service exchange: PasswordServiceMainJsonObject carries the
 * user's identity, an array of SecurityQuestion items, captcha and token values, a Settings
 * object, the password policy as a RestPasswordScheme, and a new password. PairValue is a
 * standalone key/value pair that none of the other classes here refer to. Every property simply
 * reads and writes its backing field, except actionMessage, whose setter passes the value through
 * ManagedToolLib.BreakLinesInString.
 */
using System;
using FenbeRex.SAAgentCommon;

namespace FenbeRex.SAInfrastructure.PasswordServicesWizard.Communication
{
    /// <summary>
    /// Key and value are both free strings; nothing here checks for null or duplicate keys.
    /// </summary>
    public class PairValue 
    {
        protected string m_Key;
        protected string m_Value;
        public string key { get { return m_Key; } set { m_Key = value; } }

        public string value { get { return m_Value; } set { m_Value = value; } }


    }//public class PairValue 
    
    public class Settings
    {
        private int m_itemporaryPasswordValidity;
        private string m_resetPasswordMethod;

        public int temporaryPasswordValidity
        {
            get { return m_itemporaryPasswordValidity; }
            set { m_itemporaryPasswordValidity = value; }
        }

        public string resetPasswordMethod
        {
            get { return m_resetPasswordMethod; }
            set { m_resetPasswordMethod = value; }
        }
    } //public class   Settings

    /// <summary>
    /// Exposed on the main object as policy; until they are set, complexity is false and both
    /// lengths are 0.
    /// </summary>
    public class RestPasswordScheme
    {
        protected bool m_bPasswordComplexityEnabled;
        protected int m_MinimumPasswordLength;
        protected int m_HistoryLength;
        public bool complexity { get { return m_bPasswordComplexityEnabled; } set { m_bPasswordComplexityEnabled = value; } }
        public int minLength { get { return m_MinimumPasswordLength; } set { m_MinimumPasswordLength = value; } }
        public int historyLength { get { return m_HistoryLength; } set { m_HistoryLength = value; } }
    }//public class RestPasswordScheme

    /// <summary>
    /// The id, question and answer are independent fields; nothing links an answer to its question
    /// beyond sitting in the same instance.
    /// </summary>
    public class SecurityQuestion
    {
        private int m_QuestionID;
        private string m_Question;
        private string m_Answer;

        public int id
        {
            get { return m_QuestionID; }
            set { m_QuestionID = value; }
        }

        public string question
        {
            get { return m_Question; }
            set { m_Question = value; }
        }

        public string answer
        {
            get { return m_Answer; }
            set { m_Answer = value; }
        }
    }//public class SecurityQuestion

    public class PasswordServiceMainJsonObject
    {
        protected string m_UserName;
        protected string m_DomainName;
        protected int m_UserRefID;
        protected string m_UserID;
        /// <summary>
        /// Null until assigned; the setter stores the reference it is given, so the caller's array
        /// is shared and not copied.
        /// </summary>
        protected SecurityQuestion[] m_pSecurityQuestion;
        protected string m_PasswordServiceResult;
        protected bool m_EnableCaptcha;
        protected Settings m_pSettings;
        protected String m_Token;
        protected RestPasswordScheme m_pRestPasswordScheme;
        protected string m_NewPassword;

        public string userName { get { return m_UserName; } set { m_UserName = value; } }

        public string domainName { get { return m_DomainName; } set { m_DomainName = value; } }

        /// <summary>
        /// The user is carried both as the int userRefId and as the string userId, kept side by
        /// side with no link between them.
        /// </summary>
        public int userRefId { get { return m_UserRefID; } set { m_UserRefID = value; } }

        public string userId { get { return m_UserID; } set { m_UserID = value; } }
        public SecurityQuestion[] userSecurityQuestionsList { get { return m_pSecurityQuestion; } set { m_pSecurityQuestion = value; } }  
       
        public bool enableCaptcha { get { return m_EnableCaptcha; } set { m_EnableCaptcha = value; } }  

        /// <summary>
        /// The setter does not store value directly: it passes value and the backing field by ref
        /// to BreakLinesInString, so the getter returns whatever that call wrote.
        /// </summary>
        public string actionMessage {  get { return m_PasswordServiceResult; } set { ManagedToolLib.BreakLinesInString(value, ref m_PasswordServiceResult); } }
        public Settings settings { get { return m_pSettings; } set {m_pSettings = value;  }  }
        public string token { get { return m_Token; } set { m_Token = value; } }
        /// <summary>
        /// The property is named policy, although its type is RestPasswordScheme, and the value is
        /// held by reference like settings.
        /// </summary>
        public RestPasswordScheme policy { get { return m_pRestPasswordScheme; } set { m_pRestPasswordScheme = value; } }
        public string newPassword { get { return m_NewPassword; } set { m_NewPassword = value; } }


    }//public class PasswordServiceMainJsonObject
}//namespace FenbeRex.SAInfrastructure.PasswordServicesWizard.Communication
