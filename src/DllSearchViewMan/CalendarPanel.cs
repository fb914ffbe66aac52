/*
 * Draws a month calendar as a 6×7 grid of day labels under year and month combo boxes, and turns
 * day clicks and month changes into date selections and record-day requests. It runs in two modes.
 * In date-picker mode it only redraws the grid and closes itself once a date is picked. In full
 * mode it asks m_calendarCtrl for the days that have recordings and shows a load animation,
 * disabling navigation until a 20-second timer restores it. The grid itself stays in step through
 * three calls made in order after each month change: Clear_AllLabelColor, then Init_DateLabel,
 * then SetTodayLabel. Changes of the selected date or track are passed on to the SearchViewMan
 * given through SetParent.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Timers;

using CommonLib;
using CommonLib.Channels;

namespace DllSearchViewMan
{
	/// <summary>
	/// A user control whose day labels are created in code, not by the designer; it depends on a
	/// SearchViewMan parent for strings, channel data and playback state in every mode except the
	/// pure date picker.
	/// </summary>
	public class CalendarPanel : UserControl
	{
		/// <summary>
		/// Time in milliseconds that RequestRecDay waits before ElapseTimeLimitForLoadRecDayRequest
		/// gives back the load button and navigation, which is 20 seconds.
		/// </summary>
		private const int TIME_LIMIT = 20000; // milli sec
		/// <summary>
		/// Holds the 42 day labels: index = row * 7 + column, and column 0 is the Sunday column
		/// under label_SUN.
		/// </summary>
		public ArrayList DatelabelList = new ArrayList();
		private IContainer components;
		private Panel PaneCalendar;
		private Label label_SUN;
		private Label label_MON;
		private Label label_TUE;
		private Label label_WED;
		private Label label_THU;
		private Label label_FRI;
		private Label label_SAT;
		public CustomComboBoxEx combo_Year;
		public CustomComboBoxEx combo_Month;
		public CustomComboBoxEx combo_Overlap;
		private CommonCustomControlLib.CustomButtonEx TodayBtn;
		private CommonCustomControlLib.CustomButtonEx LoadRecDayBtn;
		private CustomAniButton LoadRecDayAniBtn;
		private CommonCustomControlLib.CustomButtonEx NextMonthBtn;
		private CommonCustomControlLib.CustomButtonEx PrevMonthBtn;
		private Label DateTimeLabel;
		/// <summary>
		/// Number of days in the month shown, rewritten by Init_DateLabel and Clear_AllLabelColor;
		/// the first cell after the month is at index endDay + first weekday.
		/// </summary>
		public int endDay = 31;
		/// <summary>
		/// Highlight of the chosen day; label_date_MouseClick and Init_LabelColor find the selected
		/// label by comparing its BackColor with this value.
		/// </summary>
		public Color SelectBakColor = Color.FromArgb(188, 0, 141, 250); // Select Color
		public Color DayLabelBakColor = Color.FromArgb(68, 68, 68);
		/// <summary>
		/// Background that marks a day as found by a search; label_date_MouseClick only shows a day
		/// as selected when it has this color.
		/// </summary>
		public Color SearchDayBackColor = Color.FromArgb(115,115,115);
		SearchViewMan m_parentMan = null;
		/// <summary>
		/// A System.Timers.Timer, so its Elapsed handler runs off the UI thread; this is why the
		/// methods it calls marshal through Invoke.
		/// </summary>
		public System.Timers.Timer m_LoadRecDayTimer = null;
        /// <summary>
        /// The checked cameras saved by the previous CheckSameSelectCamList call, compared against
        /// m_curCheckCamList on the next call.
        /// </summary>
        List<Guid> m_OldCheckCamList = new List<Guid>();
        List<Guid> m_curCheckCamList = new List<Guid>();

		/// for callback
		private CommonLib.IManager.DeleRequest Del_Request = null;


        public CalendarCtrl m_calendarCtrl = null;

		/// <summary>
		/// Set only through SetOnlyDatePickerMode; Init_Calendar reads it to choose label colors,
		/// so it has to be set before the grid is built.
		/// </summary>
		private bool m_bOnlyDatePickerMode;

		/// <summary>
		/// BackColor the selected label had before it was highlighted, restored by Init_LabelColor
		/// when another day is chosen.
		/// </summary>
		private Color prevColorOfSelectedDate;

		/// <summary>
		/// These delegate types let ShowLoadRecDayBtn, EnableComboYearMonthAndNextPrevMonthBtn and
		/// SetTodayLabel call themselves again on the UI thread through Invoke.
		/// </summary>
		private delegate void ShowLoadRecDayBtnDelegate();
		private delegate void DeleEnableComboYearMonthAndNextPrevMonthBtn(bool enable);
		private delegate void SetTodayLabelDelegate();

		/// <summary>
		/// The last date chosen by a click or by the today button, returned by GetSelDate; it
		/// starts as the moment of construction.
		/// </summary>
		public DateTime m_dtSelDate;
		/// <summary>
		/// Set to true when a click is refused because media is playing, and cleared at the start
		/// of every click.
		/// </summary>
		public bool m_bIgnore;

		/// <summary>
		/// Full-mode constructor with no parent; the grid is filled before the color and today
		/// passes, because both read the label texts that Init_DateLabel writes.
		/// </summary>
		public CalendarPanel(CalendarCtrl calendarCtrl)
		{
			InitializeComponent();

			Init_Calendar();
			Clear_AllLabelColor();	// init color
			SetTodayLabel();		//set Today Green Label

			m_calendarCtrl	= calendarCtrl;
			m_bOnlyDatePickerMode = false;
			m_dtSelDate = DateTime.Now;
			LoadRecDayAniBtn.SetParent(this);
			m_LoadRecDayTimer = new System.Timers.Timer();
			m_LoadRecDayTimer.Interval = TIME_LIMIT;
			m_LoadRecDayTimer.Elapsed += new ElapsedEventHandler(ElapseTimeLimitForLoadRecDayRequest);
		}

		/// <summary>
		/// Constructor with the date-picker flag; the mode is applied first because it changes
		/// DayLabelBakColor and the text colors that Init_Calendar uses for the new labels.
		/// </summary>
		public CalendarPanel(CalendarCtrl calendarCtrl, bool bOnlyDatePicker)
		{
			InitializeComponent();
			SetOnlyDatePickerMode(bOnlyDatePicker);
			Init_Calendar();
			Clear_AllLabelColor();	// init color
			SetTodayLabel();		//set Today Green Label

			this.combo_Year.SelectionChanged += new System.EventHandler(this.combo_Year_SelectedIndexChanged);
			this.combo_Month.SelectionChanged += new System.EventHandler(this.combo_Month_SelectedIndexChanged);
			this.combo_Overlap.SelectionChanged += new System.EventHandler(this.combo_Overlap_SelectedIndexChanged);

			m_calendarCtrl	= calendarCtrl;
			m_dtSelDate = DateTime.Now;

			m_LoadRecDayTimer = new System.Timers.Timer();
			m_LoadRecDayTimer.Interval = TIME_LIMIT;
			m_LoadRecDayTimer.Elapsed += new ElapsedEventHandler(ElapseTimeLimitForLoadRecDayRequest);
		}

		/// <summary>
		/// Constructor used with a SearchViewMan parent; it also loads the localized texts through
		/// SetParent.
		/// </summary>
		public CalendarPanel(CalendarCtrl calendarCtrl, bool bOnlyDatePicker, SearchViewMan parent)
		{
			InitializeComponent();
			SetOnlyDatePickerMode(bOnlyDatePicker);
			Init_Calendar();
			Clear_AllLabelColor();	// init color
			SetTodayLabel();		//set Today Green Label

            // Init_Calendar has already attached these handlers, so each one is removed before it
            // is added to keep a single subscription per combo.
            this.combo_Year.SelectionChanged -= new System.EventHandler(this.combo_Year_SelectedIndexChanged);
            this.combo_Year.SelectionChanged += new System.EventHandler(this.combo_Year_SelectedIndexChanged);
            this.combo_Month.SelectionChanged -= new System.EventHandler(this.combo_Month_SelectedIndexChanged);
            this.combo_Month.SelectionChanged += new System.EventHandler(this.combo_Month_SelectedIndexChanged);
            this.combo_Overlap.SelectionChanged -= new System.EventHandler(this.combo_Overlap_SelectedIndexChanged);
            this.combo_Overlap.SelectionChanged += new System.EventHandler(this.combo_Overlap_SelectedIndexChanged);

			m_calendarCtrl = calendarCtrl;
			m_dtSelDate = DateTime.Now;
			SetParent(parent);

			m_LoadRecDayTimer = new System.Timers.Timer();
			m_LoadRecDayTimer.Interval = TIME_LIMIT;
			m_LoadRecDayTimer.Elapsed += new ElapsedEventHandler(ElapseTimeLimitForLoadRecDayRequest);
		}

		/// <summary>
		/// Turns the today button on or off without hiding it.
		/// </summary>
		public bool DoesSupportTodayButton
		{
			set
			{
				this.TodayBtn.Enabled = value;
			}
			get
			{
				return this.TodayBtn.Enabled;
			}
		}

		/// <summary>
		/// Changes to a light theme for picker use; DayLabelBakColor becomes white here, and
		/// Init_Calendar and Clear_AllLabelColor then paint the grid with it.
		/// </summary>
		private void SetOnlyDatePickerMode(bool bOnlyDatePicker)
		{
			m_bOnlyDatePickerMode = bOnlyDatePicker;

			BackColor = Color.FromArgb(205,205,205);
			this.PaneCalendar.BackColor = Color.FromArgb(205,205,205);

			// Moves both combos 30 pixels to the right; the year combo is moved again below so
			// that it lines up with the Sunday column.
			this.combo_Year.Location = new System.Drawing.Point(this.combo_Year.Location.X + 30, this.combo_Year.Location.Y);
			this.combo_Month.Location = new System.Drawing.Point(this.combo_Month.Location.X + 30, this.combo_Month.Location.Y);
			this.label_SAT.ForeColor = Color.Black;
			this.label_FRI.ForeColor = Color.Black;
			this.label_MON.ForeColor = Color.Black;
			this.label_THU.ForeColor = Color.Black;
			this.label_TUE.ForeColor = Color.Black;
			this.label_WED.ForeColor = Color.Black;

			this.combo_Month.BackColor = Color.White;
			this.combo_Month.ForeColor = Color.Black;
			this.combo_Year.BackColor = Color.White;
			this.combo_Year.ForeColor = Color.Black;
		
			this.combo_Year.Style = 15;
			this.combo_Month.Style = 15;

			// The Sunday header keeps its red text, since only the other six headers are turned
			// black above.
			DayLabelBakColor = Color.White;

			this.combo_Year.Location = new System.Drawing.Point(this.label_SUN.Location.X,this.combo_Year.Location.Y);

			// The title, today button and load button have no role in picker mode, so they are
			// hidden.
			DateTimeLabel.Hide();
			TodayBtn.Hide();
			LoadRecDayBtn.Hide();

		}

		private void CalendarCtrl_Resize(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Needs m_calendarCtrl to be set already, and Init_Language reads its strings from the
		/// parent, so the parent must not be null.
		/// </summary>
		public void SetParent(SearchViewMan parentMan)
		{
			m_parentMan = parentMan;
			m_calendarCtrl.SetParentMan(parentMan);
            // Sets the calendar date on the parent's shared menu to now, so it starts out matching
            // the month the grid opens on.
            m_parentMan.m_CommonMenu.SetCurCalendarDate(DateTime.Now);
			Init_Language();
		}

		/// <summary>
		/// Copies the weekday names, the title and the button tooltips from the parent's string
		/// table; it must run after m_parentMan is set.
		/// </summary>
		public void Init_Language()
		{
			label_SUN.Text = m_parentMan.m_Strings.strSUN;
			label_MON.Text = m_parentMan.m_Strings.strMON;
			label_TUE.Text = m_parentMan.m_Strings.strTUE;
			label_WED.Text = m_parentMan.m_Strings.strWED;
			label_THU.Text = m_parentMan.m_Strings.strTHU;
			label_FRI.Text = m_parentMan.m_Strings.strFRI;
			label_SAT.Text = m_parentMan.m_Strings.strSAT;

			DateTimeLabel.Text = m_parentMan.m_Strings.strCALENDAR;
			TodayBtn.ToolTipText = m_parentMan.m_Strings.strTODAY;
			LoadRecDayBtn.ToolTipText = m_parentMan.m_Strings.strLOAD;
		}

		/// <summary>
		/// Initialize CalendarCtrl
		/// </summary>
		public void Init_Calendar()	// 초기화 년도와 달을 정보를 담아놓고. 정보는 1970 -2030년 까지
		{
			// Fills the year combo with 1970 through 2030 and the month combo with 1 through 12;
			// the day cells are later located by searching these item texts.
			for(int i=1970;i<=2030;i++)
				combo_Year.Add(i.ToString());
			combo_Year.SelectedIndex = 0;	// 처음은 1

			for(int i=1;i<=12;i++)
				combo_Month.Add(i.ToString());
			combo_Month.SelectedIndex = 0;	// 처음은 1
	
			// 42 labels make six weeks of seven days, enough for any month: a 31-day month that
			// starts on a Saturday needs 6 + 31 = 37 cells.
			for(int i=0; i<42; i++){
			Label m_day = new Label();	//생성
			DatelabelList.Add(m_day);	//Add

			}


			//Create Labels
			Color set_color = (m_bOnlyDatePickerMode == true) ? Color.Black : Color.White;
			#region Create Lables
			// A black panel behind the labels; it shows through the one-pixel gaps and draws the
			// grid lines.
			Panel PaneTemp = new Panel();
			for(int i=0; i<42; i++){
			Label m_day = (Label)DatelabelList[i];

			// Each column takes its x position from its header label, and row i / 7 is placed 25
			// pixels lower per row below that header; for example cell 9 is on row 1 under
			// label_TUE, 25 pixels below the header's bottom.
			switch(i%7)	//7일의 주별로 계산
			{
				// The Sunday column uses the same red as the label_SUN header.
				case 0:
					m_day.Size = new System.Drawing.Size(32, 25);
					m_day.Location = new System.Drawing.Point(label_SUN.Bounds.X, label_SUN.Bounds.Bottom + m_day.Height*(i/7));
					m_day.Name = "label_" + i;
					m_day.Text = "";
					m_day.ForeColor = Color.FromArgb(211, 49, 49);
					break;
				case 1:
					m_day.Size = new System.Drawing.Size(32, 25);
					m_day.Location = new System.Drawing.Point(label_MON.Bounds.X, label_MON.Bounds.Bottom + m_day.Height*(i/7));
					m_day.Name = "label_" + i;
					m_day.Text = "";
					m_day.ForeColor = set_color;
					break;
				case 2:
					m_day.Size = new System.Drawing.Size(32, 25);
					m_day.Location = new System.Drawing.Point(label_TUE.Bounds.X, label_TUE.Bounds.Bottom + m_day.Height*(i/7));
					m_day.Name = "label_" + i;
					m_day.Text = "";
					m_day.ForeColor = set_color;
					break;
				case 3:
					m_day.Size = new System.Drawing.Size(32, 25);
					m_day.Location = new System.Drawing.Point(label_WED.Bounds.X, label_WED.Bounds.Bottom + m_day.Height*(i/7));
					m_day.Name = "label_" + i;
					m_day.Text = "";
					m_day.ForeColor = set_color;
					break;
				case 4:
					m_day.Size = new System.Drawing.Size(32, 25);
					m_day.Location = new System.Drawing.Point(label_THU.Bounds.X, label_THU.Bounds.Bottom + m_day.Height*(i/7));
					m_day.Name = "label_" + i;
					m_day.Text = "";
					m_day.ForeColor = set_color;
					m_day.Size = new System.Drawing.Size(32, 25);
					break;
				case 5:
					m_day.Size = new System.Drawing.Size(32, 25);
					m_day.Location = new System.Drawing.Point(label_FRI.Bounds.X, label_FRI.Bounds.Bottom + m_day.Height*(i/7));
					m_day.Name = "label_" + i;
					m_day.Text = "";
					m_day.ForeColor = set_color;
					break;
				case 6:
					m_day.Size = new System.Drawing.Size(32, 25);
					m_day.Location = new System.Drawing.Point(label_SAT.Bounds.X, label_SAT.Bounds.Bottom + m_day.Height*(i/7));
					m_day.Name = "label_" + i;
					m_day.Text = "";
					m_day.ForeColor = set_color;
					break;
			}
			m_day.AutoSize = false;
			m_day.TextAlign = ContentAlignment.MiddleCenter;
			m_day.BackColor = DayLabelBakColor;
			// The one-pixel inset and shrink leave gaps where the black PaneTemp shows through as
			// borders.
			m_day.Location = new Point(m_day.Location.X+1,m_day.Location.Y+1);
			m_day.Size = new Size(m_day.Width-1,m_day.Height-1);
			m_day.BringToFront();
			PaneCalendar.Controls.Add(m_day);
				
			}
			// 225 × 151 covers seven 32-pixel columns (224) and six 25-pixel rows (150); it is
			// added after the labels, so it sits behind them.
			PaneTemp.Location = new Point(label_SUN.Bounds.X, label_SUN.Bounds.Bottom);
			PaneTemp.Size = new Size(225, 151);
			PaneTemp.BackColor = Color.Black;
			PaneCalendar.Controls.Add(PaneTemp);

			#endregion 	
			// Starts the combos on the current year and month; a year outside 1970–2030 matches no
			// item, so the year combo stays on 1970.
			DateTime Today = DateTime.Today;

			int getToday = Today.Year;
			int getSetCombo = Today.Month;

			//set index to Today
			for(int i=0;i<combo_Year.Count;i++){
				if(combo_Year.GetItemText(i)==getToday.ToString()){
                    // The handler is detached while the index is set, so this setup does not reach
                    // combo_Year_SelectedIndexChanged and start a record-day request; it is
                    // attached again afterwards.
                    combo_Year.SelectionChanged -= new System.EventHandler(this.combo_Year_SelectedIndexChanged);
                    combo_Year.SelectedIndex = i;
                    combo_Year.SelectionChanged += new System.EventHandler(this.combo_Year_SelectedIndexChanged);
                }
			}

			for(int i=0;i<combo_Month.Count;i++){
				if(combo_Month.GetItemText(i)==getSetCombo.ToString()){
                    combo_Month.SelectionChanged -= new System.EventHandler(this.combo_Month_SelectedIndexChanged);
                    combo_Month.SelectedIndex = i;
                    combo_Month.SelectionChanged += new System.EventHandler(this.combo_Month_SelectedIndexChanged);
                }
			}
            combo_Overlap.SelectionChanged -= new System.EventHandler(this.combo_Overlap_SelectedIndexChanged);
            combo_Overlap.SelectionChanged += new System.EventHandler(this.combo_Overlap_SelectedIndexChanged);
            // Calc_WeekDay with day 1 gives the column of the first day of the month, which
            // Init_DateLabel needs as its offset.
            Init_DateLabel(Calc_WeekDay(Int32.Parse(combo_Year.GetSelectedItemText()),Int32.Parse(combo_Month.GetSelectedItemText()),1),Int32.Parse(combo_Year.GetSelectedItemText()),Int32.Parse(combo_Month.GetSelectedItemText()));

		}//end Initialize

			//코드받아서 달력에 표시- 요일
		private void Init_DateLabel(int Weekday,int year,int month)
		{
			// Writes the day numbers: cells before Weekday get the last days of the previous
			// month, counting down from ltotalday, then 1..endDay follow, then numbering starts
			// over at 1 for the next month. Example: January 2024 has Weekday 1 and a previous
			// month of 31 days, so cell 0 is "31", cells 1–31 are "1"–"31", and cell 32 restarts
			// at "1".
			int k=1;
			int ltotalday = 31;	//이전 달의 총 일수
			for(int i=0;i<42;i++){
				Label m_day = (Label)DatelabelList[i];
				m_day.Text = "";
				DatelabelList[i] = m_day;

				if (m_bOnlyDatePickerMode)
				{
					m_day.MouseClick -= new System.Windows.Forms.MouseEventHandler(this.label_date_MouseClick);
				}
			}

			// Each case sets ltotalday to the length of the month before the one shown (e.g. case
			// 3 uses February, 28 or 29 days) and sets endDay to the length of the shown month.
			switch(month){ 
			case 1:
			case 8:
				ltotalday = 31; endDay = 31;
				break;
			// March: the previous month is February, which has 29 days in a Gregorian leap year
			// (divisible by 4, and not by 100 unless also by 400).
			case 3:	
				if( (year % 4) == 0 )
					if(((year % 100)!= 0) || (year%400)==0)
					{ ltotalday = 29; endDay = 31; break; }

				ltotalday = 28;
				endDay = 31;
				break;
			case 5:
			case 7:
			case 10:
			case 12:
				ltotalday = 30; 
				endDay = 31;
				break;
			// February: the previous month is January with 31 days, and this month has 29 days in
			// leap years and 28 otherwise, e.g. 2000 gives 29 and 1900 gives 28.
			case 2:
				ltotalday = 31;	//Default
				if( (year % 4) == 0 )
					if(((year % 100)!= 0) || (year%400)==0)
					{ endDay = 29; break; }

				endDay = 28;
				break;
			case 4:
			case 6:
			case 9:
			case 11:
				ltotalday = 31;	//Default
				endDay = 30;
				break;
			}

			// The click handler was removed from every cell above, so in picker mode it is added
			// again only to the cells of the month shown; cells of the previous and next months
			// cannot be clicked.
			for(int i=0;i<42;i++){
				Label m_day = (Label)DatelabelList[i];	//get label info
				if(i < Weekday){
					m_day.Text = (ltotalday - Weekday+i+1).ToString();
				}
				else if(i == (endDay + Weekday))
				{
					// The first cell after the month restarts k at 1; later cells keep counting 2,
					// 3, … in the else branch.
					k = 1;	
					m_day.Text = k.ToString();
					k++;
				}
				else{
					m_day.Text = k.ToString();
					k++;
					if (m_bOnlyDatePickerMode)
						if( i<(endDay+Weekday) )	//Only endday Calendar
							m_day.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_date_MouseClick);
				}	
				m_day.TextAlign = ContentAlignment.MiddleCenter;
				DatelabelList[i] = m_day;	//save label info
			}//end for

		}//end Init_DateLabel

		/// <summary>
		/// Returns the date stored by the last day click or today button press, or the construction
		/// time if there has been none.
		/// </summary>
		public DateTime GetSelDate()
		{
			return m_dtSelDate;
		}

		/// <summary>
		/// Returns true when the set of cameras now checked under the recorder nodes of the device
		/// tree matches the set from the previous call, and false when it differs. Either way the
		/// current set becomes the saved set, so a second call with no change in between returns
		/// true.
		/// </summary>
		public bool CheckSameSelectCamList()	//체크된 cam 리스트와 이전체크된 cam 리스트 비교
		{
			// Starts as "changed" and is only cleared when the two lists have the same length.
			bool	bChanged = true;
            bool lockTaken = false;
			try
			{
                // The device tree view object is the lock, so the checked state is read while any
                // other code holding that lock is kept out.
                Monitor.Enter(m_parentMan.m_CommonMenu.CustomDeviceTreeview, ref lockTaken);
                ///checking cam
                m_curCheckCamList.Clear();
                List<BaseUnit> listUnit = m_parentMan.m_DataCenter.GetChannelList(CHANNEL_TYPE.RECORDER);
                for (int i = 0; i < listUnit.Count; i++)
                {
                    Recorder recorder = listUnit[i] as Recorder;
                    TreeNode[] tvnd_Recorder = m_parentMan.m_CommonMenu.CustomDeviceTreeview.treeView.Nodes.Find(recorder.Uuid.ToString(), true);
                    if (tvnd_Recorder.Length > 0)
                    {
                        if (tvnd_Recorder[0].Nodes.Count > 0)
                        {
                            for (int j = 0; j < tvnd_Recorder[0].Nodes.Count; j++)
                            {
                                if (tvnd_Recorder[0].Nodes[j].Checked == true)
                                {
                                    // Camera node names are parsed as Guids; the child nodes of a
                                    // recorder node are its cameras.
                                    m_curCheckCamList.Add(Guid.Parse(tvnd_Recorder[0].Nodes[j].Name));
                                }
                            }
                        }
                    }
                }

				//compare(same list exist?)
				if(m_curCheckCamList.Count == m_OldCheckCamList.Count)
				{
					// With equal counts, each current id must occur in the old list; the first one
					// missing marks the set as changed.
					bChanged = false;
					for(int i=0; i<m_curCheckCamList.Count; i++)
					{
						bool bExist = false;
						for(int j=0; j<m_OldCheckCamList.Count; j++)
						{
							if(m_OldCheckCamList[j] == m_curCheckCamList[i])
							{
								bExist = true;
								break;
							}
						}
						if(bExist == false)
						{
							bChanged = true;
							break;
						}
					}
				}
			}
			finally
			{
                if (lockTaken) Monitor.Exit(m_parentMan.m_CommonMenu.CustomDeviceTreeview);
			}

			///save checked camlist
			m_OldCheckCamList.Clear();
			for(int i=0; i<m_curCheckCamList.Count; i++)
				m_OldCheckCamList.Add(m_curCheckCamList[i]);

			// The result is inverted: true means the lists are the same.
			if(bChanged == true)
				return false;

			return true;
		}

		/// <summary>
		/// Handles a click on a day cell. In full mode, a click on a day with no highlight is
		/// always accepted. Clicking the current search date refreshes it through the parent, and
		/// clicking another date is refused while media is playing. Once accepted, the old
		/// highlight is removed and the new date is stored.
		/// </summary>
		public void label_date_MouseClick(object sender, MouseEventArgs e)
		{
			m_bIgnore = false;
			System.Windows.Forms.Label l = (System.Windows.Forms.Label)sender;

			// Clicks are never refused while the parent is in its file mode.
			if (!m_parentMan.IsSECFileMode())
			{
				bool bPassConfirm = true;
				// A cell still in the plain day color has no search highlight, so the refresh and
				// playing checks are skipped for it.
				if(l.BackColor == this.DayLabelBakColor)
				{
					bPassConfirm = false;
				}
				if (bPassConfirm) {
					// The date is built from the selected year and month plus the cell's text,
					// e.g. "2024-5-17"; this requires the clicked cell to show a day of the month
					// in the combos.
					DateTime dtDate = Convert.ToDateTime(String.Format("{0}-{1}-{2}",combo_Year.GetSelectedItemText(), combo_Month.GetSelectedItemText(), l.Text.ToString()) );
					if (dtDate == m_parentMan.m_curDate.ToDateTime ()) {
						m_parentMan.DoLikeRefreshBtn_Click ();
					}
					else {
						// Playing??
						if (m_parentMan.CheckPlaying ())	{
							// Leaves the current selection unchanged and tells the caller, through
							// m_bIgnore, that the click was refused.
							m_bIgnore = true;
							return;
						}
					}
				}
			}


			// Has to run before prevColorOfSelectedDate is overwritten on the next line, because
			// it uses that field to restore the previously selected cell.
			Init_LabelColor();	// onece Init Color Laybel to save Selected Before One Color.
			prevColorOfSelectedDate = l.BackColor;
			m_dtSelDate = Convert.ToDateTime(String.Format("{0}-{1}-{2}",combo_Year.GetSelectedItemText(), combo_Month.GetSelectedItemText(), l.Text.ToString()) );

			// In picker mode the control disposes itself after the pick, and the owner reads the
			// result through GetSelDate.
			if (m_bOnlyDatePickerMode)
			{
				l.BackColor = this.SelectBakColor;
				this.Dispose();		// dialog close
			}
			else
			{
				// Only a day carrying the search-result color is highlighted; any other clicked
				// day is reset to the plain day color.
				if(l.BackColor == SearchDayBackColor)	///current search time
				{
					l.BackColor = this.SelectBakColor;			// set selected label color
				}else{	///touch day
					l.BackColor = this.DayLabelBakColor;
				}
			}
		}

		//Clear Background Color
		private void Init_LabelColor()
		{
			// Restores any cell in the selection color to its saved color (white in picker mode),
			// then repaints today's cell, because restoring may have removed today's blue text.
			for(int i=0;i<42;i++){
				Label m_day = (Label)DatelabelList[i];
				if(m_day.BackColor == SelectBakColor)	///current search time
				{
					m_day.BackColor = m_bOnlyDatePickerMode == true ? Color.White : prevColorOfSelectedDate;
				}
			}
			SetTodayLabel();
		}

		///Clear All BackColor
		public void Clear_AllLabelColor()
		{
			// Reads the displayed year and month and their first weekday from the combos, so the
			// combos must already hold the month to be drawn.
			int Weekday = Calc_WeekDay(Int32.Parse(combo_Year.GetSelectedItemText()),Int32.Parse(combo_Month.GetSelectedItemText()),1);
			// 현재 달의 마지막 날 수를 구함.
			// 코드상 31일까지 들어가 있기 때문에.
			int year = Int32.Parse(combo_Year.GetSelectedItemText());
			int month = Int32.Parse(combo_Month.GetSelectedItemText());
			int k = 1;
			switch(month){ 
				case 1:
				case 3: 
				case 5: 
				case 7: 
				case 8: 
				case 10:
				case 12:
					endDay = 31; 
					break;
				case 2:	// 28일
					if( (year % 4) == 0 )
						if(((year % 100)!= 0) || (year%400)==0){
							endDay = 29; 
							break;
						}

					endDay = 28;
					break;
				case 4:
				case 6:
				case 9:
				case 11:
					endDay = 30; 
					break;
			}

		// In full mode every background is reset to the plain day color, which clears the old
		// search and selection highlights; picker mode leaves the backgrounds alone.
		if(!m_bOnlyDatePickerMode)
			for(int i=0;i<42;i++){	// 표시 날짜 까지
				Label m_day = (Label)DatelabelList[i];
				m_day.BackColor = DayLabelBakColor;
			}

			// Cells before Weekday and from endDay + Weekday on belong to the next or previous
			// month and get gray text; in-month cells get red in the Sunday column (i % 7 == 0)
			// and black or white elsewhere.
			for(int i=0;i<42;i++) {
				if(i < Weekday) {
					Label m_day = (Label)DatelabelList[i];
					m_day.ForeColor = Color.FromArgb(105,105,105);	// prev_month
				} else if(i == (endDay+ Weekday)) {
					k = 1;	
					Label m_day = (Label)DatelabelList[i];
					m_day.ForeColor = Color.FromArgb(105, 105, 105);	// next_month
					k++;
				} else if(i > (endDay + Weekday)) {
					Label m_day = (Label)DatelabelList[i];
					m_day.ForeColor = Color.FromArgb(105, 105, 105);
					k++;
				} else {
					Label m_day = (Label)DatelabelList[i];
					if(i % 7 == 0)
						m_day.ForeColor = Color.FromArgb(211, 49, 49);
					else
						m_day.ForeColor = m_bOnlyDatePickerMode == true ? Color.Black : Color.White;
					k++;
				}
			}
		}// end of Clear_AllLabelColor

		/// <summary>
		/// Each change of year or month reloads the grid and, in full mode, requests the recorded
		/// days.
		/// </summary>
		private void combo_Year_SelectedIndexChanged(object sender, EventArgs e)
		{
			RequestRecDay();
		}

		private void combo_Month_SelectedIndexChanged(object sender, EventArgs e)
		{
			RequestRecDay();
		}

		/// <summary>
		/// Clears the parent's time search list and closes media before requesting the timeline for
		/// the selected date with the track ID at the same index as the chosen overlap item;
		/// m_lstTrackID must therefore line up with combo_Overlap's items.
		/// </summary>
		public void combo_Overlap_SelectedIndexChanged(object sender, EventArgs args)
		{
			int nIndex = m_parentMan.m_lstSearchTime.Count;

			// Order of the reset: clear the list, remember the playing channels and close the
			// stopped ones, start a new list, then close all media.
			m_parentMan.ClearTimeSearchList();
			m_parentMan.RememberPlayingChannelAndCloseStopedChannel();
			m_parentMan.InitTimeSearchList();
			m_parentMan.CloseAllMedia(false);

			m_parentMan.m_bRefreshMainTimeLineOK = true;
            m_parentMan.m_bIsRefreshMode = false;
			m_parentMan.m_nRefreshMainTimeLineUID = System.Guid.Empty;

			DateTime dtSelDate = GetSelDate();
			// The date comes from GetSelDate, so the track request uses the last clicked or
			// today-button date, not only the month shown.
			m_calendarCtrl.Request_TimeLineInfoWithOverlapTrackID(dtSelDate.Year, dtSelDate.Month, dtSelDate.Day, m_parentMan.m_lstTrackID[combo_Overlap.SelectedIndex]);
		}
		/// <summary>
		/// Performs the same parent reset as combo_Overlap_SelectedIndexChanged but sends no
		/// timeline request.
		/// </summary>
		public void combo_Overlap_SelectedIndexChangedForRefresh(object sender, EventArgs args)
		{
			int nIndex = m_parentMan.m_lstSearchTime.Count;

			m_parentMan.ClearTimeSearchList();
			m_parentMan.RememberPlayingChannelAndCloseStopedChannel();
			m_parentMan.InitTimeSearchList();
			m_parentMan.CloseAllMedia(false);

			m_parentMan.m_bRefreshMainTimeLineOK = true;
            m_parentMan.m_bIsRefreshMode = false;
			m_parentMan.m_nRefreshMainTimeLineUID = System.Guid.Empty;
		}

        /// <summary>
        /// Computes the weekday with a Zeller-style formula shifted so that 0 is Sunday and 6 is
        /// Saturday, which matches the grid columns. Despite the names, y holds the day, d the
        /// year, w the year of the century and c the month.
        /// </summary>
        public int Calc_WeekDay(int sendYear, int sendMonth, int sendDate)
        {
            int y = sendDate;
            int c;
            int w;

            int m = sendMonth;
            int d = sendYear;

            // January and February count as months 13 and 14 of the year before, as the formula
            // requires.
            if (m <= 2)
            {
                w = d - 1;
                c = m + 12;
            }
            else
            {
                w = d;
                c = m;
            }
            int x = w / 100;
            w = w % 100;

            // Example for 2024-01-01: c = 13, x = 20, w = 23, and 105 + 28 + 36 + 0 = 169, and 169
            // % 7 = 1, which is Monday.
            int week = (((21 * x) / 4) + ((5 * w) / 4) + ((26 * (c + 1)) / 10) + y - 1) % 7;

            return week;
        }

		#region Request & Callback
		/// <summary>
		/// Call Request of TimeSearch
		/// </summary>
		public Int32 Request(ref RequestObj reqobj)
		{
			// Forwards the request through the delegate given to Delegate_Request, which has to be
			// called first; the return value is always 0.
			Del_Request(ref reqobj);

			return (0);
		}

		/// <summary>
		/// Stores the callback that Request uses.
		/// </summary>
		public void Delegate_Request(IManager.DeleRequest send_Request)
		{
			Del_Request = send_Request;
		}
		#endregion Request & Callback

		private void LoadRecDayBtn_Click(object sender, EventArgs e)
		{
			RequestRecDay();
		}

		/// <summary>
		/// Stops the loading animation and shows the load button again; a call from another thread,
		/// such as the timer's, is sent to the UI thread first.
		/// </summary>
		public void ShowLoadRecDayBtn()
		{
			if (this.LoadRecDayBtn.InvokeRequired)
			{
				ShowLoadRecDayBtnDelegate d = new ShowLoadRecDayBtnDelegate(ShowLoadRecDayBtn);
				this.Invoke(d, new object[]{});
				return;
			}
			else
			{
				this.LoadRecDayAniBtn.Stop();
				this.LoadRecDayBtn.Show();
			}
		}

		/// <summary>
		/// Turns the year and month combos and the next and previous buttons on or off together, on
		/// the UI thread, so the month cannot change while a record-day request is pending.
		/// </summary>
		public void EnableComboYearMonthAndNextPrevMonthBtn(bool enable)
		{
			if (this.combo_Year.InvokeRequired)
			{
				DeleEnableComboYearMonthAndNextPrevMonthBtn d = new DeleEnableComboYearMonthAndNextPrevMonthBtn(EnableComboYearMonthAndNextPrevMonthBtn);
				this.Invoke(d, new object[]{enable});
				return;
			}
			else
			{
				if(enable)
				{
					this.combo_Year.Enabled = true;
					this.combo_Month.Enabled = true;
					this.NextMonthBtn.Enabled = true;
					this.PrevMonthBtn.Enabled = true;
				}
				else
				{
					this.combo_Year.Enabled = false;
					this.combo_Month.Enabled = false;
					this.NextMonthBtn.Enabled = false;
					this.PrevMonthBtn.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Moves the grid forward one month and wraps from December to January of the next year,
		/// e.g. 12/2024 becomes 1/2025.
		/// </summary>
		private void NextMonthBtn_Click(object sender, EventArgs e)
		{
			//+1을 해서 12월이 넘어 가면
			//year의 인덱스를 +1 해주고
			//month는 1월로 만들어준다

			int SelectedIndex2;
			int strindex2;

			int _nextmonth = Int32.Parse(combo_Month.GetSelectedItemText());
			int _nextYear = Int32.Parse(combo_Year.GetSelectedItemText());

			if(_nextmonth == 12)
			{
				_nextmonth = 1;
				_nextYear++;
			}
			else
				_nextmonth++;

			int itemcnt = combo_Month.Count;
			int yearcnt = combo_Year.Count;
			// If the target year is not in the combo (after 2030), its index stays 0, so the year
			// shown becomes 1970.
			SelectedIndex2 = 0;
			for(int i=0;i<itemcnt;i++){
				if(Int32.Parse(combo_Month.GetItemText(i))==_nextmonth){
					SelectedIndex2 = i;
					break;
				}
			}

			strindex2 = 0;
			for(int i=0;i<yearcnt;i++){
				if(Int32.Parse(combo_Year.GetItemText(i))==_nextYear){
					strindex2 = i;
					break;
				}
			}		
                // The handlers are detached while both indexes change, so neither assignment runs
                // RequestRecDay; the single call at the end then redraws the grid once with the
                // new month and year together.
                combo_Month.SelectionChanged -= new System.EventHandler(this.combo_Month_SelectedIndexChanged);
                combo_Month.SelectedIndex = SelectedIndex2;
                combo_Month.SelectionChanged += new System.EventHandler(this.combo_Month_SelectedIndexChanged);
                combo_Year.SelectionChanged -= new System.EventHandler(this.combo_Year_SelectedIndexChanged);
                combo_Year.SelectedIndex = strindex2;
                combo_Year.SelectionChanged += new System.EventHandler(this.combo_Year_SelectedIndexChanged);
			RequestRecDay();
		}

		/// <summary>
		/// Moves the grid back one month and wraps from January to December of the year before,
		/// e.g. 1/2024 becomes 12/2023; a year before 1970 matches no item and also ends at index
		/// 0.
		/// </summary>
		private void PrevMonthBtn_Click(object sender, EventArgs e)
		{
			//-1을 해서 1월을 넘어 가면
			//year의 인덱스를 -1 해주고
			//month는 12월로 만들어준다
			int SelectedIndex1;
			int strindex2;

			int _nextmonth = Int32.Parse(combo_Month.GetSelectedItemText());
			int _nextYear = Int32.Parse(combo_Year.GetSelectedItemText());

			if(_nextmonth == 1)
			{
				_nextmonth = 12;
				_nextYear--;
			}
			else
				_nextmonth--;

			int itemcnt = combo_Month.Count;
			int yearcnt = combo_Year.Count;
			SelectedIndex1 = 0;
			for(int i=0;i<itemcnt;i++){
				if(Int32.Parse(combo_Month.GetItemText(i))==_nextmonth){
					SelectedIndex1 = i;
					break;
				}
			}

			strindex2 = 0;
			for(int i=0;i<yearcnt;i++){
				if(Int32.Parse(combo_Year.GetItemText(i))==_nextYear){
					strindex2 = i;
					break;
				}
			}

				combo_Month.SelectionChanged -= new System.EventHandler(this.combo_Month_SelectedIndexChanged);
                combo_Month.SelectedIndex = SelectedIndex1;
                combo_Month.SelectionChanged += new System.EventHandler(this.combo_Month_SelectedIndexChanged);
                combo_Year.SelectionChanged -= new System.EventHandler(this.combo_Year_SelectedIndexChanged);
                combo_Year.SelectedIndex = strindex2;
                combo_Year.SelectionChanged += new System.EventHandler(this.combo_Year_SelectedIndexChanged);

			RequestRecDay();
		}


		/// <summary>
		/// Redraws the grid for the month in the combos. In full mode it also starts the record-day
		/// search, showing the load animation and locking navigation until
		/// ElapseTimeLimitForLoadRecDayRequest or some other code restores them.
		/// </summary>
		private void RequestRecDay()
		{
            // Picker mode only redraws: clear the colors, renumber the cells, then mark today.
            if (m_bOnlyDatePickerMode)
			{
				Clear_AllLabelColor();
				Init_DateLabel(Calc_WeekDay(Int32.Parse(combo_Year.GetSelectedItemText()), Int32.Parse(combo_Month.GetSelectedItemText()), 1), Int32.Parse(combo_Year.GetSelectedItemText()), Int32.Parse(combo_Month.GetSelectedItemText()) );

				SetTodayLabel();
			}
			else
			{
                // Nothing is requested without a parent, or while the parent's folder button is
                // tagged "Folder".
                if (m_parentMan == null)
                    return;

                if (this.m_parentMan.m_CommonMenu.folderBtn.Tag.ToString() == "Folder")
                    return;

                // The camera list for the calendar search is emptied before a new request is made.
                m_calendarCtrl.m_lstSearchCalendarCamUID.Clear();
				LoadRecDayBtn.Hide();
				this.LoadRecDayAniBtn.Start();
				this.EnableComboYearMonthAndNextPrevMonthBtn(false);
				// Starts the 20-second limit after which ElapseTimeLimitForLoadRecDayRequest gives
				// back the load button and navigation.
				this.m_LoadRecDayTimer.Start();
				Clear_AllLabelColor();
				Init_DateLabel(Calc_WeekDay(Int32.Parse(combo_Year.GetSelectedItemText()), Int32.Parse(combo_Month.GetSelectedItemText()), 1), Int32.Parse(combo_Year.GetSelectedItemText()), Int32.Parse(combo_Month.GetSelectedItemText()) );
				SetTodayLabel();
				// Asks for the recorded days of the month shown, after the grid has been redrawn
				// for it.
				m_calendarCtrl.Request_SearchCalendar(Int32.Parse(combo_Year.GetSelectedItemText()), Int32.Parse(combo_Month.GetSelectedItemText()) );
			}
		}

		/// <summary>
		/// Colors today's number blue when the combos show the current month; runs on the UI
		/// thread.
		/// </summary>
		public void SetTodayLabel()
		{
			if (this.combo_Year.InvokeRequired)
			{
				SetTodayLabelDelegate d = new SetTodayLabelDelegate(SetTodayLabel);
				this.Invoke(d, new object[]{});
				return;
			}

			DateTime dtToday = DateTime.Now;

			bool bFindFirstDay = false;

			// The scan skips leading cells until it finds "1", so a previous-month cell with the
			// same number is not marked; e.g. with today the 31st and cell 0 showing "31", cell 0
			// is passed over.
			if(dtToday.Year == Int32.Parse(combo_Year.GetSelectedItemText()) && dtToday.Month == Int32.Parse(combo_Month.GetSelectedItemText()))
			{
				for(int i=0; i<this.DatelabelList.Count; i++)
				{
					Label lableDay = (Label)DatelabelList[i];
					if(lableDay != null && lableDay.Text.Length > 0)
					{			
						// Only cells with text are parsed; the loop stops at the first match,
						// which is in the current month because of the "1" check.
						if(lableDay.Text == "1")
							bFindFirstDay = true;

						if(bFindFirstDay == true && dtToday.Day == Int32.Parse(lableDay.Text))
						{
							lableDay.ForeColor = Color.FromArgb(37,148,251);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves the combos to the current month. The grid is only rebuilt and a request sent when
		/// the month or year actually changes; the old highlight is cleared in any case.
		/// </summary>
		public void ChangeToToday()
		{
			DateTime dtTime = System.DateTime.Now;

			int todaymonth = dtTime.Month;
			int todayYear = dtTime.Year;

			int itemcnt = combo_Month.Count;
			int yearcnt = combo_Year.Count;

			int SelcomboIndex = 0;
			int SelcomboYearIndex = 0;

			//계산된 오늘 월
			for(int i=0;i<itemcnt;i++){
				if(Int32.Parse(combo_Month.GetItemText(i))==todaymonth){
					SelcomboIndex = i;
					break;
				}
			}

			//계산된 오늘 년
			for(int i=0;i<yearcnt;i++){
				if(Int32.Parse(combo_Year.GetItemText(i))==todayYear){
					SelcomboYearIndex = i;
					break;
				}
			}

			// Clears the selection highlight even when the month stays the same.
			Init_LabelColor();
			// Both combos are changed with their handlers detached, followed by one explicit
			// RequestRecDay, as in NextMonthBtn_Click.
			if (combo_Month.SelectedIndex != SelcomboIndex || combo_Year.SelectedIndex != SelcomboYearIndex)
			{
                combo_Month.SelectionChanged -= new System.EventHandler(this.combo_Month_SelectedIndexChanged);
                combo_Month.SelectedIndex = SelcomboIndex;
                combo_Month.SelectionChanged += new System.EventHandler(this.combo_Month_SelectedIndexChanged);
                combo_Year.SelectionChanged -= new System.EventHandler(this.combo_Year_SelectedIndexChanged);
                combo_Year.SelectedIndex = SelcomboYearIndex;
                combo_Year.SelectionChanged += new System.EventHandler(this.combo_Year_SelectedIndexChanged);

				RequestRecDay();
			}
		}

		/// <summary>
		/// Jumps to today, selects today's cell, stores midnight of today as the selected date and
		/// asks for that day's timeline through m_calendarCtrl and the parent.
		/// </summary>
		private void TodayBtn_Click(object sender, EventArgs e)
		{
			ChangeToToday();

			// Hours, minutes, seconds and milliseconds are zero, so the stored date is midnight of
			// today.
			SYSTEM_TIME initTime = new SYSTEM_TIME(DateTime.Now.Year,  System.DateTime.Now.Month, System.DateTime.Now.Day, 0, 0, 0, 0);
            m_dtSelDate = initTime.ToDateTime();
			m_calendarCtrl.m_selectDate = m_dtSelDate;
			
			// select Label (focus)
			Label l = null;
			// The loop finds today's cell in the current month; ChangeToToday must already have
			// renumbered the grid.
			for(int i=0; i<DatelabelList.Count; i++){
				Label ll = (Label)DatelabelList[i];
				// The (i + 1) >= day test rules out previous-month cells: their index is at most
				// 5, while their numbers are at least 23. A current-month day d sits at index
				// Weekday + d − 1 >= d − 1; e.g. the 5th in a month starting on Monday is at index
				// 5.
				if(ll.Text ==  initTime.wDay.ToString() && (i+1) >= initTime.wDay){
					l = ll;
					break;
				}
			}

            if (l != null)
            {
                prevColorOfSelectedDate = l.BackColor;
            }

			// The old background is saved before the highlight is set, so Init_LabelColor can put
			// it back later.
			if (m_bOnlyDatePickerMode)
			{
                if (l != null)
				    l.BackColor = this.SelectBakColor;		
				this.Dispose();		// dialog close
			}
			else
			{
                if (l != null)
				    l.BackColor = this.SelectBakColor;
			}

            // The day number alone is passed; the year and month come from the state ChangeToToday
            // has just set.
            m_calendarCtrl.RequestTimeLineByCalendar(initTime.wDay);
			m_parentMan.SetCurDate(initTime);
		}

		/// <summary>
		/// Runs on a timer thread after TIME_LIMIT. If the load animation is still visible, the
		/// request is treated as unanswered and the controls are restored; the timer then stops
		/// itself so it fires only once per request.
		/// </summary>
		private void ElapseTimeLimitForLoadRecDayRequest(Object o, ElapsedEventArgs e)
		{
			// If the animation is no longer visible, the wait is taken as already over and the
			// controls are not touched.
			if(LoadRecDayAniBtn.Visible == true)
			{
				ShowLoadRecDayBtn();
				EnableComboYearMonthAndNextPrevMonthBtn(true);
			}
			this.m_LoadRecDayTimer.Stop();
		}
	
		/// <summary>
		/// Detaches the panel's event handlers and then calls the base Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (Disposing || IsDisposed)	// the view's Disposed handler disposes the picker again: once is enough (Mono's Control does not stop the second)
				return;
			// Designer components are disposed only on an explicit dispose, as in the usual
			// Dispose(bool) pattern.
			if( disposing && components != null )
				components.Dispose();

			// Unhooks the handlers this panel attached to its combos, timer, day labels and
			// buttons, so none of them can call into it after disposal.
			if(disposing)
			{
				combo_Year.SelectionChanged -= new System.EventHandler(this.combo_Year_SelectedIndexChanged);
				combo_Month.SelectionChanged -= new System.EventHandler(this.combo_Month_SelectedIndexChanged);
				combo_Overlap.SelectionChanged -= new System.EventHandler(this.combo_Overlap_SelectedIndexChanged);
				m_LoadRecDayTimer.Elapsed -= new ElapsedEventHandler(ElapseTimeLimitForLoadRecDayRequest);
			

				// Every day label is covered, including the ones that never got a click handler.
				foreach (Label lbx in DatelabelList)
				{
					lbx.MouseClick -= new MouseEventHandler(label_date_MouseClick);
				}

                TodayBtn.Click -= new EventHandler(TodayBtn_Click);
                LoadRecDayBtn.Click -= new EventHandler(LoadRecDayBtn_Click);
                NextMonthBtn.Click -= new EventHandler(NextMonthBtn_Click);
                PrevMonthBtn.Click -= new EventHandler(PrevMonthBtn_Click);
                this.Resize -= new EventHandler(CalendarCtrl_Resize);
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarPanel));
			this.PaneCalendar = new System.Windows.Forms.Panel();
			this.DateTimeLabel = new System.Windows.Forms.Label();
			this.TodayBtn = new CommonCustomControlLib.CustomButtonEx();
			this.LoadRecDayBtn = new CommonCustomControlLib.CustomButtonEx();
			this.NextMonthBtn = new CommonCustomControlLib.CustomButtonEx();
			this.PrevMonthBtn = new CommonCustomControlLib.CustomButtonEx();
			this.label_SAT = new System.Windows.Forms.Label();
			this.label_SUN = new System.Windows.Forms.Label();
			this.label_FRI = new System.Windows.Forms.Label();
			this.label_MON = new System.Windows.Forms.Label();
			this.label_THU = new System.Windows.Forms.Label();
			this.label_TUE = new System.Windows.Forms.Label();
			this.label_WED = new System.Windows.Forms.Label();
			this.combo_Year = new CustomComboBoxEx();
			this.combo_Month = new CustomComboBoxEx();
			this.combo_Overlap = new CustomComboBoxEx();
			this.LoadRecDayAniBtn = new DllSearchViewMan.CustomAniButton();
            this.PaneCalendar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.combo_Year)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.combo_Month)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.combo_Overlap)).BeginInit();
            this.SuspendLayout();
            // 
            // PaneCalendar
            // 
            this.PaneCalendar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.PaneCalendar.Controls.Add(this.DateTimeLabel);
            this.PaneCalendar.Controls.Add(this.TodayBtn);
            this.PaneCalendar.Controls.Add(this.LoadRecDayBtn);
            this.PaneCalendar.Controls.Add(this.NextMonthBtn);
            this.PaneCalendar.Controls.Add(this.PrevMonthBtn);
            this.PaneCalendar.Controls.Add(this.label_SAT);
            this.PaneCalendar.Controls.Add(this.label_SUN);
            this.PaneCalendar.Controls.Add(this.label_FRI);
            this.PaneCalendar.Controls.Add(this.combo_Month);
            this.PaneCalendar.Controls.Add(this.combo_Year);
            this.PaneCalendar.Controls.Add(this.combo_Overlap);
            this.PaneCalendar.Controls.Add(this.label_MON);
            this.PaneCalendar.Controls.Add(this.label_THU);
            this.PaneCalendar.Controls.Add(this.label_TUE);
            this.PaneCalendar.Controls.Add(this.label_WED);
            this.PaneCalendar.Controls.Add(this.LoadRecDayAniBtn);
            this.PaneCalendar.Location = new System.Drawing.Point(0, 0);
            this.PaneCalendar.Name = "PaneCalendar";
            this.PaneCalendar.Size = new System.Drawing.Size(253, 252);
            this.PaneCalendar.TabIndex = 0;
            // 
            // DateTimeLabel
            // 
            this.DateTimeLabel.AutoSize = true;
            this.DateTimeLabel.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DateTimeLabel.ForeColor = System.Drawing.Color.White;
            this.DateTimeLabel.Location = new System.Drawing.Point(12, 0);
            this.DateTimeLabel.Name = "DateTimeLabel";
            this.DateTimeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DateTimeLabel.TabIndex = 66;
            // 
            // TodayBtn
            // 
            this.TodayBtn.BackColor = Color.FromArgb(42,42,42);
            this.TodayBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_today};
            this.TodayBtn.BtnSelected = false;
            this.TodayBtn.ButtonState = 0;
            this.TodayBtn.ButtonToggled = false;
            this.TodayBtn.ISToggle = false;
            this.TodayBtn.Location = new System.Drawing.Point(95, 1);
            this.TodayBtn.ManualStateChange = false;
            this.TodayBtn.MaximumSize = new System.Drawing.Size(17, 17);
            this.TodayBtn.MinimumSize = new System.Drawing.Size(17, 17);
            this.TodayBtn.Name = "TodayBtn";
            this.TodayBtn.Size = new System.Drawing.Size(17, 17);
            this.TodayBtn.Style = 0;
            this.TodayBtn.TabIndex = 65;
            this.TodayBtn.ToggleON = false;
            this.TodayBtn.UseVisualStyleBackColor = true;
            this.TodayBtn.Click += new System.EventHandler(this.TodayBtn_Click);
            // 
            // LoadRecDayBtn
            // 
            this.LoadRecDayBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_loaddata};
            this.LoadRecDayBtn.BtnSelected = false;
            this.LoadRecDayBtn.ButtonState = 0;
            this.LoadRecDayBtn.ButtonToggled = false;
            this.LoadRecDayBtn.ISToggle = false;
            this.LoadRecDayBtn.Location = new System.Drawing.Point(140, 20);
            this.LoadRecDayBtn.ManualStateChange = false;
            this.LoadRecDayBtn.MaximumSize = new System.Drawing.Size(44, 23);
            this.LoadRecDayBtn.MinimumSize = new System.Drawing.Size(44, 23);
            this.LoadRecDayBtn.Name = "LoadRecDayBtn";
            this.LoadRecDayBtn.Size = new System.Drawing.Size(44, 23);
            this.LoadRecDayBtn.Style = 0;
            this.LoadRecDayBtn.TabIndex = 2;
            this.LoadRecDayBtn.Text = "Load";
            this.LoadRecDayBtn.ToggleON = false;
            this.LoadRecDayBtn.UseVisualStyleBackColor = true;
            this.LoadRecDayBtn.Click += new System.EventHandler(this.LoadRecDayBtn_Click);
            this.LoadRecDayBtn.BringToFront();
            // 
            // NextMonthBtn
            // 
            this.NextMonthBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_datetime_nextarrow};
            this.NextMonthBtn.BtnSelected = false;
            this.NextMonthBtn.ButtonState = 0;
            this.NextMonthBtn.ButtonToggled = false;
            this.NextMonthBtn.ISToggle = false;
            this.NextMonthBtn.Location = new System.Drawing.Point(239, 118);
            this.NextMonthBtn.ManualStateChange = false;
            this.NextMonthBtn.MaximumSize = new System.Drawing.Size(13, 15);
            this.NextMonthBtn.MinimumSize = new System.Drawing.Size(13, 15);
            this.NextMonthBtn.Name = "NextMonthBtn";
            this.NextMonthBtn.Size = new System.Drawing.Size(13, 15);
            this.NextMonthBtn.Style = 0;
            this.NextMonthBtn.TabIndex = 3;
            this.NextMonthBtn.Text = ">";
            this.NextMonthBtn.ToggleON = false;
            this.NextMonthBtn.ToolTipText = "";
            this.NextMonthBtn.UseVisualStyleBackColor = true;
            this.NextMonthBtn.Click += new System.EventHandler(this.NextMonthBtn_Click);
            // 
            // PrevMonthBtn
            // 
            this.PrevMonthBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_datetime_prevarrow};
            this.PrevMonthBtn.BtnSelected = false;
            this.PrevMonthBtn.ButtonState = 0;
            this.PrevMonthBtn.ButtonToggled = false;
            this.PrevMonthBtn.ISToggle = false;
            this.PrevMonthBtn.Location = new System.Drawing.Point(0, 118);
            this.PrevMonthBtn.ManualStateChange = false;
            this.PrevMonthBtn.MaximumSize = new System.Drawing.Size(13, 15);
            this.PrevMonthBtn.MinimumSize = new System.Drawing.Size(13, 15);
            this.PrevMonthBtn.Name = "PrevMonthBtn";
            this.PrevMonthBtn.Size = new System.Drawing.Size(13, 15);
            this.PrevMonthBtn.Style = 0;
            this.PrevMonthBtn.TabIndex = 4;
            this.PrevMonthBtn.Text = "<";
            this.PrevMonthBtn.ToggleON = false;
            this.PrevMonthBtn.UseVisualStyleBackColor = true;
            this.PrevMonthBtn.Click += new System.EventHandler(this.PrevMonthBtn_Click);
            // 
            // label_SAT
            // 
            this.label_SAT.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_SAT.ForeColor = Color.FromArgb(171,171,171);
            this.label_SAT.Location = new System.Drawing.Point(205, 42);
            this.label_SAT.Margin = new System.Windows.Forms.Padding(0);
            this.label_SAT.Name = "label_SAT";
            this.label_SAT.Size = new System.Drawing.Size(32, 20);
            this.label_SAT.TabIndex = 0;
            this.label_SAT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_SUN
            // 
            this.label_SUN.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_SUN.ForeColor = Color.FromArgb(211,49,49);
            this.label_SUN.Location = new System.Drawing.Point(13, 42);
            this.label_SUN.Margin = new System.Windows.Forms.Padding(0);
            this.label_SUN.Name = "label_SUN";
            this.label_SUN.Size = new System.Drawing.Size(32, 20);
            this.label_SUN.TabIndex = 0;
            this.label_SUN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_FRI
            // 
            this.label_FRI.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_FRI.ForeColor = Color.FromArgb(171,171,171);
            this.label_FRI.Location = new System.Drawing.Point(173, 42);
            this.label_FRI.Margin = new System.Windows.Forms.Padding(0);
            this.label_FRI.Name = "label_FRI";
            this.label_FRI.Size = new System.Drawing.Size(32, 20);
            this.label_FRI.TabIndex = 0;
            this.label_FRI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_MON
            // 
            this.label_MON.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_MON.ForeColor = Color.FromArgb(171,171,171);
            this.label_MON.Location = new System.Drawing.Point(45, 42);
            this.label_MON.Margin = new System.Windows.Forms.Padding(0);
            this.label_MON.Name = "label_MON";
            this.label_MON.Size = new System.Drawing.Size(33, 20);
            this.label_MON.TabIndex = 0;
            this.label_MON.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_THU
            // 
            this.label_THU.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_THU.ForeColor = Color.FromArgb(171,171,171);
            this.label_THU.Location = new System.Drawing.Point(141, 42);
            this.label_THU.Margin = new System.Windows.Forms.Padding(0);
            this.label_THU.Name = "label_THU";
            this.label_THU.Size = new System.Drawing.Size(32, 20);
            this.label_THU.TabIndex = 0;
            this.label_THU.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_TUE
            // 
            this.label_TUE.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_TUE.ForeColor = Color.FromArgb(171,171,171);
            this.label_TUE.Location = new System.Drawing.Point(77, 42);
            this.label_TUE.Margin = new System.Windows.Forms.Padding(0);
            this.label_TUE.Name = "label_TUE";
            this.label_TUE.Size = new System.Drawing.Size(32, 20);
            this.label_TUE.TabIndex = 0;
            this.label_TUE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_WED
            // 
            this.label_WED.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_WED.ForeColor = Color.FromArgb(171,171,171);
            this.label_WED.Location = new System.Drawing.Point(109, 42);
            this.label_WED.Margin = new System.Windows.Forms.Padding(0);
            this.label_WED.Name = "label_WED";
            this.label_WED.Size = new System.Drawing.Size(34, 20);
            this.label_WED.TabIndex = 0;
            this.label_WED.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // combo_Year
            // 
            this.combo_Year.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("combo_Year.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("combo_Year.BackgroundImageSet1"))),
        ((System.Drawing.Image)(resources.GetObject("combo_Year.BackgroundImageSet2")))};
            this.combo_Year.Direction = 0;
            this.combo_Year.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("combo_Year.DropDownAreaImageSet")))};
            this.combo_Year.DropDownListColor = new System.Drawing.Color[] {
        Color.FromArgb(94,94,94),
        Color.FromArgb(44,44,44),
        Color.FromArgb(69,69,69),
        Color.FromArgb(0,110,224)};
            this.combo_Year.ForeColorSet = new System.Drawing.Color[] {
        Color.FromArgb(223,223,223),
        Color.FromArgb(223,223,223),
        Color.FromArgb(223,223,223),
        Color.FromArgb(161,161,161)};
            this.combo_Year.HorizontalMargin = 10;
            this.combo_Year.Location = new System.Drawing.Point(15, 20);
            this.combo_Year.Name = "combo_Year";
            this.combo_Year.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("combo_Year.ScrollAreaImage")));
            this.combo_Year.SearchEnabled = true;
            this.combo_Year.SelectedIndex = -1;
            this.combo_Year.Size = new System.Drawing.Size(70, 23);
            this.combo_Year.Style = 0;
            this.combo_Year.TabIndex = 1;
            this.combo_Year.TabStop = false;
            this.combo_Year.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("combo_Year.ThumbBottomImage")));
            this.combo_Year.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("combo_Year.ThumbBottomSpanImage")));
            this.combo_Year.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("combo_Year.ThumbMiddleImage")));
            this.combo_Year.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("combo_Year.ThumbTopImage")));
            this.combo_Year.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("combo_Year.ThumbTopSpanImage")));
            this.combo_Year.BringToFront();
            // 
            // combo_Month
            // 
            this.combo_Month.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("combo_Month.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("combo_Month.BackgroundImageSet1"))),
        ((System.Drawing.Image)(resources.GetObject("combo_Month.BackgroundImageSet2")))};
            this.combo_Month.Direction = 0;
            this.combo_Month.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("combo_Month.DropDownAreaImageSet")))};
            this.combo_Month.DropDownListColor = new System.Drawing.Color[] {
        Color.FromArgb(94,94,94),
        Color.FromArgb(44,44,44),
        Color.FromArgb(69,69,69),
        Color.FromArgb(0,110,224)};
            this.combo_Month.ForeColorSet = new System.Drawing.Color[] {
        Color.FromArgb(223,223,223),
        Color.FromArgb(223,223,223),
        Color.FromArgb(223,223,223),
        Color.FromArgb(161,161,161)};
            this.combo_Month.HorizontalMargin = 10;
            this.combo_Month.Location = new System.Drawing.Point(85, 20);
            this.combo_Month.Name = "combo_Month";
            this.combo_Month.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("combo_Month.ScrollAreaImage")));
            this.combo_Month.SearchEnabled = true;
            this.combo_Month.SelectedIndex = -1;
            this.combo_Month.Size = new System.Drawing.Size(55, 23);
            this.combo_Month.Style = 0;
            this.combo_Month.TabIndex = 1;
            this.combo_Month.TabStop = false;
            this.combo_Month.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("combo_Month.ThumbBottomImage")));
            this.combo_Month.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("combo_Month.ThumbBottomSpanImage")));
            this.combo_Month.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("combo_Month.ThumbMiddleImage")));
            this.combo_Month.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("combo_Month.ThumbTopImage")));
            this.combo_Month.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("combo_Month.ThumbTopSpanImage")));
            this.combo_Month.BringToFront();
            // 
            // combo_Overlap
            // 
            this.combo_Overlap.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("combo_Year.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("combo_Year.BackgroundImageSet1"))),
        ((System.Drawing.Image)(resources.GetObject("combo_Year.BackgroundImageSet2")))};
            this.combo_Overlap.Direction = 0;
            this.combo_Overlap.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("combo_Year.DropDownAreaImageSet")))};
            this.combo_Overlap.DropDownListColor = new System.Drawing.Color[] {
        Color.FromArgb(94,94,94),
        Color.FromArgb(44,44,44),
        Color.FromArgb(69,69,69),
        Color.FromArgb(0,110,224)};
            this.combo_Overlap.ForeColorSet = new System.Drawing.Color[] {
        Color.FromArgb(223,223,223),
        Color.FromArgb(223,223,223),
        Color.FromArgb(223,223,223),
        Color.FromArgb(161,161,161)};
            this.combo_Overlap.HorizontalMargin = 10;
            this.combo_Overlap.Location = new System.Drawing.Point(185, 20);
            this.combo_Overlap.Name = "combo_Overlap";
            this.combo_Overlap.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("combo_Year.ScrollAreaImage")));
            this.combo_Overlap.SearchEnabled = true;
            this.combo_Overlap.Size = new System.Drawing.Size(53, 23);
            this.combo_Overlap.Style = 0;
            this.combo_Overlap.TabIndex = 1;
            this.combo_Overlap.TabStop = false;
            this.combo_Overlap.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("combo_Year.ThumbBottomImage")));
            this.combo_Overlap.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("combo_Year.ThumbBottomSpanImage")));
            this.combo_Overlap.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("combo_Year.ThumbMiddleImage")));
            this.combo_Overlap.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("combo_Year.ThumbTopImage")));
            this.combo_Overlap.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("combo_Year.ThumbTopSpanImage")));
            this.combo_Overlap.Visible = false;
            this.combo_Overlap.BringToFront();
            // 
            // LoadRecDayAniBtn
            // 
            this.LoadRecDayAniBtn.Location = new System.Drawing.Point(140, 20);
            this.LoadRecDayAniBtn.Margin = new System.Windows.Forms.Padding(0);
            this.LoadRecDayAniBtn.Name = "LoadRecDayAniBtn";
            this.LoadRecDayAniBtn.Size = new System.Drawing.Size(44, 21);
            this.LoadRecDayAniBtn.TabIndex = 5;
            this.LoadRecDayAniBtn.Visible = false;
            this.LoadRecDayAniBtn.BringToFront();
            // 
            // CalendarPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.Controls.Add(this.PaneCalendar);
            this.Name = "CalendarPanel";
            this.Size = new System.Drawing.Size(1670, 699);
            this.Resize += new System.EventHandler(this.CalendarCtrl_Resize);
            this.PaneCalendar.ResumeLayout(false);
            this.PaneCalendar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.combo_Year)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.combo_Month)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.combo_Overlap)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion



	}
}
