/*
 * Shows the wizard's main menu: a header, an information line, two service items and a hidden
 * error panel, all laid out in the designer part of the class. A caller first passes the wizard
 * manager through Init, then hands a MenuFromTranslation to SetStringsData, which fills the texts
 * and passes the manager, each item's strings and the reading direction to both items.
 * SetErrorMode later puts the items into error mode and shows the error panel. Each resize
 * recomputes the padding and label widths from the control's current size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Translations;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    internal partial class MainMenuForm : UserControl , IPasswordServicesForm
    {
        /// <summary>
        /// Matches SetStringsDataCallBack, so that method can be marshalled through Control.Invoke.
        /// </summary>
        private delegate void SetStringsDataDelegate(object a_pStringData);

        /// <summary>
        /// Set by Init and passed to both service items in SetStringsDataCallBack, so Init has to
        /// run before the strings are set.
        /// </summary>
        protected PasswordServicesWizardManager m_pPasswordServicesWizardManager;
        /// <summary>
        /// Kept after SetStringsDataCallBack so SetErrorMode can read its RTL flag; it stays null
        /// until strings have been set.
        /// </summary>
        protected MenuFromTranslation m_pMenuFromTranslation;
        public MainMenuForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// initial the form. should be called right after creating 
        /// </summary>
        /// <param name="a_pPasswordServicesWizardManager"></param>
        public void Init(PasswordServicesWizardManager a_pPasswordServicesWizardManager)
        {
            this.m_pPasswordServicesWizardManager = a_pPasswordServicesWizardManager;
        }

        private void m_MenuLayoutPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        private void MainMenuForm_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Initial strings data
        /// </summary>
        public void SetStringsData(object a_pStringData)
        {
            SetStringsDataDelegate l_SetStringsDataDelegate = null;

            try
            {
                // While the control is not visible, the callback runs on the calling thread. Once
                // it is visible, Invoke runs the callback on the thread that owns the control's
                // handle and blocks until it returns.
                if (!this.Visible)
                {
                    SetStringsDataCallBack(a_pStringData);
                }
                else
                {
                    l_SetStringsDataDelegate = new SetStringsDataDelegate(SetStringsDataCallBack);
                    this.Invoke(l_SetStringsDataDelegate, new object[] { a_pStringData });
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown by Invoke ends here, and the texts stay as they were.
                string l_debug = ex.Message;
            }
        }

        /// <summary>
        /// Setting Strings data - Callback function
        /// </summary>
        /// <param name="a_pStringData"></param>
        protected void SetStringsDataCallBack(object a_pStringData)
        {

            try
            {
                // The data must be a MenuFromTranslation. Any other type throws here, and the
                // catch logs it and leaves the texts unchanged.
                m_pMenuFromTranslation= (MenuFromTranslation)a_pStringData;
                m_HeaderLabel.Text = m_pMenuFromTranslation.MainMenuHeader;
                m_InformationLabel.Text = m_pMenuFromTranslation.MainMenuInformation;
                // RightToLeft is only ever switched to Yes here, so a later translation with RTL
                // false leaves the direction as it was.
                if (m_pMenuFromTranslation.RTL)
                {
                    RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                }

                // Both items get the same manager and direction but each gets its own translated
                // strings.
                m_pUnlockItemForm.SetStringData(m_pPasswordServicesWizardManager, m_pMenuFromTranslation.UnlockAccountItem, m_pMenuFromTranslation.RTL);
                m_ResetItemForm.SetStringData(m_pPasswordServicesWizardManager, m_pMenuFromTranslation.ResetPasswordItem, m_pMenuFromTranslation.RTL);
            }
            catch (Exception ex)
            {
                string l_debug = ex.Message;
                SAInfrastructure.UnmanagedInterface.Log4cplus.ERROR_LogMessage(String.Format("Error: Failed to set the menu strings, {0}", l_debug));
            }
        }

        public void SetErrorMode(object a_pStringData , bool a_FatalError)
        {
            // Only a fatal error puts the two service items into error mode; a non-fatal one only
            // shows the message.
            if (a_FatalError)
            {
                m_ResetItemForm.SetErrorMode();
                m_pUnlockItemForm.SetErrorMode();
            }

            // Before any strings have been set there is no translation to read a direction from,
            // so the message is laid out left to right.
            if (m_pMenuFromTranslation != null)
            {
                // a_pStringData must not be null, because its ToString supplies the message text.
                m_ErrorUserControl.Init(a_pStringData.ToString(), m_pMenuFromTranslation.RTL);
            }
            else
            {
                m_ErrorUserControl.Init(a_pStringData.ToString(), false);
            }

            // The error panel starts hidden in the designer, and this class only ever sets it to
            // visible.
            m_ErrorUserControl.Visible = true;
        }

        public bool RunNextStep(object a_pStringData)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// We need to check form on resize - remap size positions
        /// </summary>
        private void MainMenuForm_Resize(object sender, EventArgs e)
        {
            Rectangle l_NewBounds = this.Bounds;
            // Left padding is a quarter of the width and top padding a tenth of the height; at the
            // designer size of 1473 by 504 that gives 368 and 50.
            this.m_MainFlowLayoutPanel.Padding = new Padding(l_NewBounds.Width / 4, l_NewBounds.Height / 10, 0, 0);
            // A height of 0 leaves the height unbounded. The information label therefore wraps at
            // the remaining width (1473 - 368 = 1105), and the header label is at least that wide.
            Size l_Size = new Size(this.Width - m_MainFlowLayoutPanel.Padding.Left , 0);
            this.m_InformationLabel.MaximumSize = l_Size;
            this.m_HeaderLabel.MinimumSize = l_Size;
        }
    }
}
