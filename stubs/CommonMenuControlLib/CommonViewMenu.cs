// Stand-in for CommonMenuControlLib.CommonViewMenu (the maker's menu library): the tool bar over the video screens; tile buttons follow the selected tile, full screen raises ControlEvent.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonLib;
using XScreenCtrl;

namespace CommonMenuControlLib
{
    public class CommonViewMenu : Panel
    {
        public delegate void EventHandler(object sender, EventArgs e);

        public CustomButtonEx FullScreenBt, ScreenRatio, DeleteImageViewBt, OsdOnOffBt, ScreenSaveBt, ScreenPrintBt, RecBt, SpeakerBt, VolumeBt,
            ExpansionBt, ReductionBt, BasicValueBt, BrightBt, DefinitionBt, DigitalSignitureBt, PosBt, PropertyManager;
        public PictureBox LinePictureBox1, LinePictureBox2, LinePictureBox3, LinePictureBox4;
        public RatioSettingForm RatioSettingForm = new RatioSettingForm();
        public Action<bool, TileEventArgs> Del_SearchActivateButtonControlState;
        private CustomButtonEx[] m_arrTileButtons;
        private List<XScreen> m_lstScreen = new List<XScreen>();

        // The full-screen button was clicked.
        public event EventHandler ControlEvent;

        public CommonViewMenu()
        {
            int x = 3;
            Func<string, CustomButtonEx> newButton = strText =>
            {
                CustomButtonEx btn = new CustomButtonEx { Text = strText, ToolTipText = strText, Size = new Size(30, 30), Location = new Point(x, 3) };
                x += 33;
                Controls.Add(btn);
                return btn;
            };
            Func<PictureBox> newLine = () =>
            {
                PictureBox pic = new PictureBox { BackColor = Color.Gray, Size = new Size(1, 20), Location = new Point(x, 8) };
                x += 4;
                Controls.Add(pic);
                return pic;
            };
            FullScreenBt = newButton("Full"); ScreenRatio = newButton("Ratio"); DeleteImageViewBt = newButton("Del"); OsdOnOffBt = newButton("OSD");
            LinePictureBox1 = newLine();
            ScreenSaveBt = newButton("Save"); ScreenPrintBt = newButton("Print"); RecBt = newButton("Rec");
            LinePictureBox2 = newLine();
            SpeakerBt = newButton("Spk"); VolumeBt = newButton("Vol");
            LinePictureBox3 = newLine();
            ExpansionBt = newButton("+"); ReductionBt = newButton("-"); BasicValueBt = newButton("1:1"); BrightBt = newButton("Bri"); DefinitionBt = newButton("Def");
            LinePictureBox4 = newLine();
            DigitalSignitureBt = newButton("Sig"); PosBt = newButton("POS");
            PropertyManager = new CustomButtonEx();    // the view never places it: not on the bar
            m_arrTileButtons = new[] { DeleteImageViewBt, OsdOnOffBt, ScreenSaveBt, ScreenPrintBt, RecBt, SpeakerBt, VolumeBt, ExpansionBt, ReductionBt, BasicValueBt, BrightBt, DefinitionBt };
            FullScreenBt.Click += (s, e) => ControlEvent?.Invoke(this, e);
            ExpansionBt.Click += (s, e) => ZoomSelectedTile(true, true);
            ReductionBt.Click += (s, e) => ZoomSelectedTile(true, false);
            BasicValueBt.Click += (s, e) => ZoomSelectedTile(false, false);
            Del_SearchActivateButtonControlState = ActivateButtonControlState;
            ActivateButtonControlState(false, null);
        }

        // The tile buttons work on an open tile only.
        public void ActivateButtonControlState(bool bActivate, TileEventArgs args)
        {
            foreach (CustomButtonEx btn in m_arrTileButtons)
                btn.Enabled = bActivate;
        }

        // The tool bar takes nothing from the host's answers.
        public int OnResponse(RequestObj resObj)
        {
            return 0;
        }

        public void SetSearchMode(string strMode)
        {
            PosBt.Visible = strMode == "posRadio";
        }

        public void SetSearchUserAuth(USER_CAP nUserCap)
        {
            ScreenSaveBt.Visible = ScreenPrintBt.Visible = RecBt.Visible = (nUserCap & USER_CAP.USER_CAP_BACKUP) != 0;
        }

        public void DisableSeachRec(bool bDisable)
        {
            RecBt.Visible = !bDisable;
        }

        // The zoom buttons act on the selected tile of the selected screen.
        public void SetSmartXScreenHandle(XScreen smartXScreen)
        {
            if (!m_lstScreen.Contains(smartXScreen))
                m_lstScreen.Add(smartXScreen);
        }

        public void SetlstScreen(List<XScreen> lstScreen)
        {
            lstScreen.ForEach(SetSmartXScreenHandle);
        }

        private void ZoomSelectedTile(bool bEnable, bool bZoomIn)
        {
            XScreen screen = m_lstScreen.Find(x => x.bSelectedScreen);
            float fRatio = 1f;
            if (screen != null)
                screen.SetDigitalZoom_SelectedTile(bEnable, bZoomIn, ref fRatio);
        }
    }

    // The screen-ratio (layout) chooser of the tool bar.
    public class RatioSettingForm : Form
    {
        public void SettingScreenMode(SCREEN_MODE nMode, LAYOUT_PATTERN nPattern)
        {
            Text = nMode + " " + nPattern;
        }
    }
}
