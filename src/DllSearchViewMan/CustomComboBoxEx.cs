/*
 * Gives a skinned combo box whose Style number picks either a visual skin or a fixed set of list
 * entries, on top of CustomComboBox. The constructor assigns Style 0, so each instance starts with
 * the dark header skin and no entries. Later assignments run the setter's switch: styles 0 and 15
 * replace images, colours and search settings, and styles 1 to 13 append entries through Add.
 * Style 14, style -1 and any unlisted number only store the value. The two getters read entries
 * back from _ObjectList and return an empty string when there is nothing to read.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using CommonCustomControlLib;
using DllSearchViewMan;

namespace DllSearchViewMan
{
    public class CustomComboBoxEx : CustomComboBox
    {

        public CustomComboBoxEx()
        {

            // Going through the Style property rather than the field runs case 0, so the skin
            // images and colours are applied as soon as the control is built.
            this.Style = 0;

        }

        /// <summary>
        /// Only the list's emptiness is checked, so callers need a valid SelectedIndex whenever
        /// entries exist; an empty list gives an empty string.
        /// </summary>
        public string GetSelectedItemText()
        {

            if (this._ObjectList.Count > 0)
            {
                return this._ObjectList[this.SelectedIndex].ToString();
            }

            return "";
        }

        public string GetItemText(int nIndex)
        {

            // Both bounds are checked: with three entries, an index of -1 or 3 returns an empty
            // string and 0 to 2 return the entry's text.
            if (nIndex >= 0 && this._ObjectList.Count > nIndex)
            {
                return this._ObjectList[nIndex].ToString();
            }

            return "";
        }

        /// <summary>
        /// 탐색모드 상단 재생컨트롤 SPEED 콤보박스용 스타일
        /// </summary>
        int _Sytle;
        /// <summary>
        /// The setter stores the value before acting on it and never clears entries already added.
        /// Assigning the same list style twice appends its entries a second time, and switching
        /// list styles keeps the earlier entries.
        /// </summary>
        public int Style
        {
            get
            {
                return _Sytle;
            }
            set
            {
                _Sytle = value;
                switch (_Sytle)
                {
                    //SPEED컨트롤박스 배경색상
                    case 0:

                        this.BackgroundImageSet = new Image[3] { 
                    DllSearchViewMan.Properties.Resources.mapview_header_dropdown_bg_left,
                    DllSearchViewMan.Properties.Resources.mapview_header_dropdown_bg_center,
                    DllSearchViewMan.Properties.Resources.mapview_header_dropdown_bg_right
                    };
                        // The first slot of the drop-down area set is left null and only the
                        // second holds the button image; case 15 uses the same layout.
                        this.DropDownAreaImageSet = new Image[2] {
                     null,
                     DllSearchViewMan.Properties.Resources.mapview_header_dropdown_btn
                     };

                        // The list colours and the text colours below are each arrays of exactly
                        // four; case 15 supplies arrays of the same length with a light palette.
                        this.DropDownListColor = new Color[4] {
                        Color.FromArgb(94,94,94),
                        Color.FromArgb(44,44,44),
                        Color.FromArgb(69,69,69),
                        Color.FromArgb(0,110,224) };

                        this.ForeColorSet = new Color[4] {
                        Color.FromArgb(223,223,223),Color.FromArgb(223,223,223),
                        Color.FromArgb(223,223,223),Color.FromArgb(161,161,161) };

                        // Only this case sets HorizontalMargin and the scroll images, so case 15
                        // keeps whatever values the constructor's case 0 left in place.
                        this.HorizontalMargin = 10;
                        this.ScrollAreaImage = DllSearchViewMan.Properties.Resources.scroll_control_bg;
                        this.ThumbBottomImage = DllSearchViewMan.Properties.Resources.scroll_control_bottom;
                        this.ThumbBottomSpanImage = DllSearchViewMan.Properties.Resources.scroll_control_bg;
                        this.ThumbMiddleImage = DllSearchViewMan.Properties.Resources.scroll_control_dot;
                        this.ThumbTopImage = DllSearchViewMan.Properties.Resources.scroll_control_top;
                        this.ThumbTopSpanImage = DllSearchViewMan.Properties.Resources.scroll_control_bg;
                        this.SearchEnabled = true;

                        break;
                    case 1:
                        //오늘의 날짜를 년-월-일, 월-일-년, 일-월-년
                        DateTime time = DateTime.Now;
                        // Each format comes from its own DateTime.Now reading, and the third uses
                        // a two-digit year, unlike the first two.
                        this.Add(time.ToString("yyyy-MM-dd"));
                        DateTime time1 = DateTime.Now;
                        this.Add(time1.ToString("MM-dd-yyyy"));
                        DateTime time2 = DateTime.Now;
                        this.Add(time2.ToString("dd-MM-yy"));

                        break;
                    case 2:
                        //오늘의 시간을 15:04:06, 15:04
                        DateTime time3 = DateTime.Now;
                        this.Add(time3.ToString("hh:mm:ss"));
                        DateTime time4 = DateTime.Now;
                        this.Add(time4.ToString("hh:mm"));
                        break;
                    case 3:
                        // The names are added in a fixed order, so on a list that starts empty,
                        // index 0 is the first name and 16 the last of the seventeen.
                        this.Add("한국어");
                        this.Add("English");
                        this.Add("中文");
                        this.Add("Český");
                        this.Add("Danske");
                        this.Add("Français");
                        this.Add("Deutsch");
                        this.Add("Italiano"); ;
                        this.Add("日本語");
                        this.Add("Polski");
                        this.Add("Português"); ;
                        this.Add("Română"); ;
                        this.Add("Русский"); ;
                        this.Add("Српски"); ;
                        this.Add("Español"); ;
                        this.Add("Svenska"); ;
                        this.Add("Türk"); ;

                        break;
                    case 4:
                        this.Add("Sunday");
                        this.Add("Monday");
                        this.Add("Tuesday");
                        this.Add("Wednesday");
                        this.Add("Thursday");
                        this.Add("Friday");
                        this.Add("Saturday");
                        break;

                    case 5:
                        this.Add("Everymonth");
                        this.Add("Everyweek");
                        this.Add("Everyday");
                        break;

                    case 6:
                        // Shares two labels with case 5 but in reverse order, so the same text
                        // sits at a different index depending on the style.
                        this.Add("Everyday");
                        this.Add("Everyweek");
                        break;
                    case 7:
                        // Cases 7 to 13 add only label strings; the numbers inside them are
                        // display text, and nothing here parses them back.
                        this.Add("7일");
                        this.Add("15일");
                        this.Add("30일");
                        break;

                    case 8:
                        this.Add("5초");
                        this.Add("10초");
                        this.Add("15초");
                        this.Add("20초");
                        this.Add("30초");
                        this.Add("40초");
                        this.Add("50초");
                        this.Add("60초");
                        break;
                    case 9:
                        this.Add("10초");
                        this.Add("20초");
                        this.Add("30초");

                        break;

                    case 10:
                        this.Add("1분");
                        this.Add("2분");
                        this.Add("3분");
                        this.Add("4분");
                        this.Add("5분");

                        break;

                    case 11:
                        this.Add("On");
                        this.Add("Off");
                        break;

                    case 12:
                        this.Add("10초");
                        this.Add("15초");
                        this.Add("20초");
                        this.Add("30초");
                        this.Add("40초");
                        this.Add("50초");
                        this.Add("60초");
                        break;
                    case 13:
                        this.Add("10분");
                        this.Add("15분");
                        this.Add("20분");
                        this.Add("25분");
                        this.Add("30분");
                        break;

                    // Styles 14 and -1 fall through to a bare break, which leaves the skin and the
                    // entries untouched while _Sytle still holds the value.
                    case 14:
                    case -1:
                        break;

                    case 15:

                        // Style 15 switches to the popup input-box images and a light palette with
                        // dark text, and also calls SetTextColor with black.
                        this.BackgroundImageSet = new Image[3] {
                    DllSearchViewMan.Properties.Resources.popup_inputbox_left,
                    DllSearchViewMan.Properties.Resources.popup_inputbox_center,
                    DllSearchViewMan.Properties.Resources.popup_inputbox_right
                    };
                        this.DropDownAreaImageSet = new Image[2] {
                     null,
                     DllSearchViewMan.Properties.Resources.popup_input_dropdown_btn
                     };

                        this.DropDownListColor = new Color[4] {
                        Color.FromArgb(205,205,205),
                        Color.FromArgb(177,177,177),
                        Color.FromArgb(220,220,220),
                        Color.FromArgb(31,141,226) };

                        this.ForeColorSet = new Color[4] {
                        Color.FromArgb(0,0,0),Color.FromArgb(0,0,0),
                        Color.FromArgb(0,0,0),Color.FromArgb(153,153,153) };

                        this.SearchEnabled = true;
                        this.SetTextColor(Color.Black);

                        break;
                }

            }
        }
    }

}
