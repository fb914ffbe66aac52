/*
 * Shows a playback status strip with a direction icon, a speed label and a time label, laid out
 * left to right. When a public setter is called from another thread, it re-invokes itself on the
 * control's UI thread and then changes visibility or layout. A speed of "0" collapses the strip to
 * the time label alone. Any other speed brings the icon and speed back through PlayIconShow, which
 * relies on ResizeSpeedLabel to place the labels and size the control.
 */
using System.Drawing;
using System.Windows.Forms;
using DllSearchViewMan.Properties;

namespace DllSearchViewMan
{
    public partial class SeekTimeLabel : UserControl
    {
        /// <summary>
        /// Tracks whether the icon and speed are visible; it starts true because the designer shows
        /// all three children.
        /// </summary>
        bool m_bShowIcon = true;
        public SeekTimeLabel()
        {
            InitializeComponent();
        }


        delegate void PlayIconShowDelegate(bool bShow);
        public void PlayIconShow(bool bShow)
        {
            // Invoke blocks until the UI thread has run the re-entered call, so the rest of the
            // method only runs on that thread.
            if (PlayIcon.InvokeRequired)
            {
                PlayIconShowDelegate handler = new PlayIconShowDelegate(PlayIconShow);
                Invoke(handler, new object[] { bShow });
                return;
            }

            if (m_bShowIcon == bShow) return;
            m_bShowIcon = bShow;
            if (bShow == false)
            {
                PlayIcon.Hide();
                SpeedLabel.Hide();
                
                // With the icon and speed hidden, the time label moves to the left edge and the
                // control shrinks to the label's 60-pixel width.
                TimeLabel.Location = new Point(0, 0);
                TimeLabel.Size = new Size(60, 16);

                Size = new Size(TimeLabel.Width, Height);

                TimeLabel.Show();                
            }
            else
            {
                ResizeSpeedLabel();

                PlayIcon.Show();
                SpeedLabel.Show();
                TimeLabel.Show();
            }
        }

        public void ResizeSpeedLabel()
        {
            SpeedLabel.Location = new Point(PlayIcon.Location.X + PlayIcon.Width, 0);
            // Width grows by 8 pixels per character, so 2 characters give 23 and 6 give 55; text
            // shorter than 2 or longer than 6 keeps whatever width the label already had.
            if (SpeedLabel.Text.Length == 2)
            {
                SpeedLabel.Size = new Size(23, 16);
            }
            else if (SpeedLabel.Text.Length == 3)
            {
                SpeedLabel.Size = new Size(31, 16);
            }
            else if (SpeedLabel.Text.Length == 4)
            {
                SpeedLabel.Size = new Size(39, 16);
            }
            else if (SpeedLabel.Text.Length == 5)
            {
                SpeedLabel.Size = new Size(47, 16);
            }
            else if (SpeedLabel.Text.Length == 6)
            {
                SpeedLabel.Size = new Size(55, 16);
            }

            TimeLabel.Location = new Point(SpeedLabel.Location.X + SpeedLabel.Width, 0);
            TimeLabel.Size = new Size(60, 16);

            // With the designer's "x1/64" (5 characters), the 11-pixel icon sits at x 0, the
            // 47-pixel speed label at x 11 and the time label at x 58, for a total width of 11 +
            // 47 + 60 = 118.
            Size = new Size(PlayIcon.Width + SpeedLabel.Width + TimeLabel.Width, Height);
        }


        delegate void SetForwardDelegate();
        public void SetForward()
        {
            if (PlayIcon.InvokeRequired)
            {
                SetForwardDelegate handler = new SetForwardDelegate(SetForward);
                Invoke(handler, new object[] {});
                return;
            }

            // Choosing a direction also brings back an icon that a zero speed had hidden.
            if (m_bShowIcon == false)
            {
                PlayIconShow(true);
            }
            if (PlayIcon.BackgroundImage != Resources.ForwardPlayIcon)
            {
                PlayIcon.BackgroundImage = Resources.ForwardPlayIcon;
            }
        }

        delegate void SetBackwardDelegate();
        public void SetBackward()
        {
            if (PlayIcon.InvokeRequired)
            {
                SetBackwardDelegate handler = new SetBackwardDelegate(SetBackward);
                Invoke(handler, new object[] {});
                return;
            }

            if (m_bShowIcon == false)
            {
                PlayIconShow(true);
            }
            if (PlayIcon.BackgroundImage != Resources.BackwardPlayIcon)
            {
                PlayIcon.BackgroundImage = Resources.BackwardPlayIcon;
            }
        }

        
        delegate void SetSpeedDelegate(string strSpeed);
        public void SetSpeed(string strSpeed)
        {
            
            if (PlayIcon.InvokeRequired)
            {
                SetSpeedDelegate handler = new SetSpeedDelegate(SetSpeed);
                Invoke(handler, new object[] { strSpeed });
                return;
            }

            // Zero hides the icon and speed but leaves the old speed text in place; a later
            // non-zero call still re-lays out through PlayIconShow even when the text is
            // unchanged.
            if (strSpeed == "0")
            {
                PlayIconShow(false);
                return;
            }

            if (SpeedLabel.Text != strSpeed)
            {
                SpeedLabel.Text = strSpeed;
                ResizeSpeedLabel();
            }
            if (m_bShowIcon == false)
            {
                PlayIconShow(true);
            }
            
        }




        public void SetTime(string strTime)
        {
	        TimeLabel.Text = strTime;
        }


    }
}
