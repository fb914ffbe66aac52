// Stand-in for CommonCustomControlLib.CustomDateTimePicker (the maker's UI library): a time picker with spin buttons, and the date field beside the calendar button.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonCustomControlLib.CustomDateTimePicker
{
    public class CustomDateTimePicker : DateTimePicker
    {
        public static class STYLE { public const int NORMAL = 0; }
        public static class DateTimePickerStyle { public const int LARGE = 1; }

        public CustomDateTimePicker()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "HH:mm:ss";
            ShowUpDown = true;
        }

        // A click gives the picker the keyboard, so typed digits set the part clicked (under Mono a click only selects within a window that
        // still holds the focus: after a popup such as the loading image closes, no window manager hands the focus back).
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        public event EventHandler UpdateChanged
        {
            add { ValueChanged += value; }
            remove { ValueChanged -= value; }
        }

        public Image[] SpinDownBackgroundImageSet { get; set; }
        public Image[] SpinUpBackgroundImageSet { get; set; }
        public Point SpinDownLocation { get; set; }
        public Size SpinUpBtSize { get; set; }
        public int Style { get; set; }

        public int m_nHour { get { return Value.Hour; } }
        public int m_nMinute { get { return Value.Minute; } }
        public int m_nSecond { get { return Value.Second; } }

        public DateTime GetTime()
        {
            return Value;
        }

        public void SetTime(DateTime time)
        {
            Value = time;
        }

        public void SetCurrentTime(DateTime time)
        {
            Value = time;
        }
    }

    // Shows the date chosen in the calendar popup ("yyyy-MM-dd").
    public class CustomCalendarPicker : Label
    {
        public CustomCalendarPicker()
        {
            BorderStyle = BorderStyle.FixedSingle;
            TextAlign = ContentAlignment.MiddleCenter;
        }

        public void SetCalendarText(string strDate)
        {
            Text = strDate;
        }

        public string GetCurrentDate()
        {
            return Text;
        }
    }
}
