/*
 * Wraps a single Label inside a bordered UserControl and forwards text, colours, name, tag,
 * alignment and auto-size to that inner label. SetEvt routes the label's mouse events to a
 * TimeLineInfoItem, and Dispose detaches them from the same item.
 */
using System.Drawing;
using System.Windows.Forms;
using CommonLib;

namespace DllSearchViewMan
{
    public partial class TimeLineLabel : UserControl
    {
        private TimeLineInfoItem m_parent = null;

        public override string Text
        {
            get { return Label.Text; }
            set { Label.Text = value; }
        }
        /// <summary>
        /// ForeColor, Name and Tag hide the inherited members instead of overriding them, so they
        /// reach the inner label only through a TimeLineLabel-typed reference; Text is a true
        /// override and works through any reference.
        /// </summary>
        public Color ForeColor
        {
            get { return Label.ForeColor; }
            set { Label.ForeColor = value; }
        }

        public Color BgColor
        {
            get { return Label.BackColor; }
            set { Label.BackColor = value; }
        }

        public string Name
        {
            get { return Label.Name; }
            set { Label.Name = value; }
        }

        public object Tag
        {
            get { return Label.Tag; }
            set { Label.Tag = value; }
        }

        public ContentAlignment TextAlign
        {
            get { return Label.TextAlign; }
            set { Label.TextAlign = value; }
        }

        public bool AutoSizeChange
        {
            get { return Label.AutoSize; }
            set { Label.AutoSize = value; }
        }

        public TimeLineLabel()
        {
            InitializeComponent();

           
        }

        /// <summary>
        /// Each call adds another subscription, and a null parent wires nothing. The handlers sit
        /// on the inner label, which covers the whole control except its 1-pixel border.
        /// </summary>
        public void SetEvt(TimeLineInfoItem parent)
        {
            m_parent = parent;
            if (m_parent != null)
            {
                Label.MouseClick += m_parent.Box_Click;
                Label.MouseDoubleClick += m_parent.Box_DClick;
                Label.AllowDrop = true;
                Label.MouseDown += m_parent.Item_MouseDown;
                Label.MouseUp += m_parent.Item_MouseUp;
            }
        }


        private void TimeLineLabel_Paint(object sender, PaintEventArgs e)
        {
            // The inner label is inset by one pixel, so this black outline shows around it as a
            // border.
            e.Graphics.DrawRectangle(Pens.Black, new Rectangle(new Point(0, 0), new Size(this.Width, this.Height)));
            Label.BringToFront();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                // Detaches the handlers using the item stored by SetEvt; without a parent there is
                // nothing to remove.
                if (m_parent != null)
                {
                    Label.MouseClick -= m_parent.Box_Click;
                    Label.MouseDoubleClick -= m_parent.Box_DClick;
                    Label.MouseDown -= m_parent.Item_MouseDown;
                    Label.MouseMove -= m_parent.Item_MouseMove;
                    Label.MouseUp -= m_parent.Item_MouseUp;
                }
                this.Paint -= TimeLineLabel_Paint;
            }
            
            base.Dispose(disposing);
        }

     
    }
}
