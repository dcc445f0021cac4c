// Part of the stand-in for the agent's infrastructure assemblies (README, "Stand-ins").
using System;

namespace FenbeRex.SAInfrastructure.Error
{
    /// <summary>The outcome of a call: success until SetError is called.</summary>
    public class Error
    {
        private bool m_bFailed;
        private int m_iErrorCode;
        private string m_szDescription;

        public bool Success { get { return !m_bFailed; } }

        public string FenbeRexErrorDescription { get { return m_szDescription; } }

        public void SetError(Exception a_Exception)
        {
            SetError(a_Exception.HResult, string.Format("{0}: {1}", a_Exception.GetType().Name, a_Exception.Message));
        }

        public void SetError(int a_iErrorCode, string a_szDescription)
        {
            m_bFailed = true;
            m_iErrorCode = a_iErrorCode;
            m_szDescription = a_szDescription;
        }

        public string BuildErrorReport()
        {
            return Success ? "Success" : string.Format("Error code {0}, Description: {1}", m_iErrorCode, m_szDescription);
        }
    }
}
