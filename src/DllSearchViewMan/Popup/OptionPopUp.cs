/*
 * Shows a dialog of labelled check boxes, each tied by index to a value the caller supplies. The
 * constructor fills the list, Load places the dialog, the buttons and the title close set the
 * dialog result, and the caller then reads the checked values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommonLib;

namespace DllSearchViewMan.Popup
{
    // A check list of options; GetOptionValues gives the values of the checked ones.
    public partial class OptionPopUp : CommonMessageForms.BaseForm
    {
        public string WindowTitle
        {
            get { return TitleText; }
            set { TitleText = value; }
        }

        public string BtnOKText = "OK";
        public string BtnCancelText = "Cancel";
        private object[] m_optionValues;
        private Form m_ParentForm;

        /// <summary>
        /// The three arrays are matched by index; optionChecks must be at least as long as options,
        /// and optionValues must cover every index that can be checked.
        /// </summary>
        public OptionPopUp(string[] options, object[] optionValues, bool[] optionChecks, Screen send_ParentScreeen, Form parentForm)
        {
            InitializeComponent();

            m_optionValues = optionValues;
            m_ParentForm = parentForm;
            this.ParentScreeen = send_ParentScreeen;
            for (int i = 0; i < options.Length; i++)
                lstOption.Items.Add(options[i], optionChecks[i]);
        }

        public object[] GetOptionValues()
        {
            // CheckedIndices come in ascending order, so with options A, B, C and B and C checked
            // this returns optionValues[1], optionValues[2]; nothing checked gives an empty array.
            return lstOption.CheckedIndices.Cast<int>().Select(i => m_optionValues[i]).ToArray();
        }

        private void OptionPopUp_VisibleChanged(object sender, EventArgs e)
        {
            // Set on visibility so that texts assigned after construction still reach the buttons.
            btnOK.Text = BtnOKText;
            btnCancel.Text = BtnCancelText;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void OptionPopUp_Load(object sender, EventArgs e)
        {
            // With no parent, or a minimized one, the dialog centres on the given screen instead
            // of over the parent.
            if (m_ParentForm == null || m_ParentForm.WindowState == FormWindowState.Minimized)
                CommUtil.FormLocate_MonitorCenter(this, ParentScreeen);
            else
                CommUtil.SetCenterParent(this, m_ParentForm.Location.X, m_ParentForm.Location.Y, m_ParentForm.Width, m_ParentForm.Height);
        }

        public override void CloseTitle()
        {
            // Closing from the title bar counts as Cancel.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
