/*
 * Borderless popup form that lets the user pick one of two DST modes and closes itself with
 * DialogResult.OK when a choice is clicked. Clicks do nothing until SetDSTTimeList is called;
 * GetDSTIndex then returns 0 or 1.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace DllSearchViewMan
{
    public partial class TimeDuplicateBox : Form
    {
        /// <summary>
        /// 0 for Under DST, 1 for Out of DST; remains 0 if no choice is made.
        /// </summary>
        private int m_nDSTMode;
        private bool m_bInit;

        public TimeDuplicateBox()
        {
            m_bInit = false;
            m_nDSTMode = 0;

            InitializeComponent();

            // Placement comes from the cursor position passed through PointToClient; StartPosition
            // is Manual, so this value is used as set.
            this.Location = this.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
        }

        public void SetDSTTimeList()
        {
            m_bInit = true;
        }

        public int GetDSTIndex()
        {
            return m_nDSTMode;
        }

        public void SetDuplicateTimeList()
        {

        }

        private void TimeDuplicateBox_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(Color.Black);
            // Line along the top edge, since the form has no border.
            e.Graphics.DrawLine(pen,new Point(0,0),new Point(this.Width,0));
            pen.Dispose();
        }

        private void UnderDSTRadioBtn_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_bInit)
            {
                 UnderDSTRadioBtn.Checked = true;
                OutofDSTRadioBtn.Checked = false;
                m_nDSTMode = 0;

                DialogResult = DialogResult.OK;
                this.Close();
            }
          
        }

        private void OutofDSTRadioBtn_MouseClick(object sender, MouseEventArgs e)
        {
             if (m_bInit)
             {
                 UnderDSTRadioBtn.Checked = false;
                 OutofDSTRadioBtn.Checked = true;
                 m_nDSTMode = 1;
                 DialogResult = DialogResult.OK;
                 this.Close();
             }
        }
  
    }
}
