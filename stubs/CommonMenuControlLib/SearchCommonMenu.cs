// Stand-in for the client framework's search side menu (CommonMenuControlLib, the maker's menu library): search-mode radio buttons, the device tree (recorders with checkable cameras), the category filter and the folder button, in panes that collapse to their headers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Control;
using CommonModuleLib;
using XScreenCtrl;

namespace CommonMenuControlLib
{
    public enum GROUP_INDEX { SEARCH_MODE, SEARCHED_CHANNEL, RESOURCE, EVENT }

    // Indexes of the 18 category flags (AOV/IV, Section/IVObject share one flag).
    public enum EnumCategorySearchFilter
    {
        Normal, Event, Manual, Schedule, MotionConfirm, VideoAnalytics, VAHDR, VASAAE, MotionDetection, Direction, Tampering, Etc,
        AOV, IV = AOV, Section, IVObject = Section, AudioDectection, IntelligentAudio, PIR, POS
    }

    public class SearchCommonMenu : Panel
    {
        public DeviceTreeView CustomDeviceTreeview = new DeviceTreeView();
        public SearchModePanel SearchModePanel = new SearchModePanel();
        public AdvancedSearchPanel AdvancedSearchPanel = new AdvancedSearchPanel();
        public GroupPaneBarEx ctrlGroupPaneBarEx = new GroupPaneBarEx();
        public PtzControlPanel Ptzctrlpanel = new PtzControlPanel();
        public Button folderBtn = new Button { Text = "Folder", Tag = "", Visible = false };
        public bool m_bIsPosSearching;
        private SEARCH_MODE m_nTreeMode = SEARCH_MODE.BASIC;
        private Label m_lblDate = new Label { Dock = DockStyle.Top };

        // The .sec files of the folder chosen with the folder button.
        public event Action<List<string>> SecFilesSelected;

        public SearchCommonMenu()
        {
            // Light texts on the view's dark colours; top to bottom: date, search modes (the folder button beside them: folder mode
            // collapses the other panes), device tree, resources (the PTZ panel, no buttons here), categories.
            ForeColor = System.Drawing.Color.Gainsboro;
            CustomDeviceTreeview.treeView.BackColor = AdvancedSearchPanel.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            SearchModePanel.Controls.Add(folderBtn);
            Ptzctrlpanel.Height = 0;
            Control[] contents = { CustomDeviceTreeview, Ptzctrlpanel, AdvancedSearchPanel, SearchModePanel };
            DockStyle[] docks = { DockStyle.Fill, DockStyle.Bottom, DockStyle.Bottom, DockStyle.Top };
            string[] titles = { "Device", "Resource", "Event", "Search mode" };
            for (int i = 0; i < contents.Length; i++)
            {
                GroupPane pane = new GroupPane(titles[i]) { Dock = docks[i] };
                pane.Height += contents[i].Height;
                contents[i].Dock = DockStyle.Fill;
                pane.Controls.Add(contents[i]);
                contents[i].BringToFront();
                Controls.Add(pane);
            }
            ctrlGroupPaneBarEx.groupPane.AddRange(new[] { 3, 0, 1, 2 }.Select(i => (GroupPane)Controls[i]));
            Controls.Add(m_lblDate);
            folderBtn.Click += (s, e) =>
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                        SecFilesSelected?.Invoke(System.IO.Directory.GetFiles(dlg.SelectedPath, "*.sec").ToList());
                }
            };
        }

        public void SetCurCalendarDate(DateTime date)
        {
            m_lblDate.Text = date.ToString("yyyy-MM-dd");
        }

        public void SetEnable(bool bEnable)
        {
            Enabled = bEnable;
        }

        public void SetCategoryAllcheck()
        {
            for (int i = 0; i < AdvancedSearchPanel.Items.Count; i++)
                AdvancedSearchPanel.SetItemChecked(i, true);
        }

        // The user may search a device or camera when it is in the tree.
        public Guid GetAuthoritedNode(Guid uuid)
        {
            return CustomDeviceTreeview.treeView.Nodes.Find(uuid.ToString(), true).Length > 0 ? uuid : Guid.Empty;
        }

        // The recorder nodes; their child nodes are the cameras.
        public List<TreeNode> GetAuthoritedNodes()
        {
            return CustomDeviceTreeview.treeView.Nodes.Cast<TreeNode>().ToList();
        }

        // The tree holds no site nodes.
        public Guid GetParentSiteNodeUID(TreeNode node)
        {
            return Guid.Empty;
        }

        // Folder (SEC file) mode marks the folder button with the tag "Folder".
        public void UpdateSearchTreeView(SEARCH_MODE mode)
        {
            folderBtn.Tag = mode == SEARCH_MODE.SEC ? "Folder" : "";
            folderBtn.Visible = mode == SEARCH_MODE.SEC;
        }

        // The mode's device tree: none in folder mode, the recorders with POS in POS mode, else all; its pane opens.
        public void CallAddObjectTree(SEARCH_MODE mode)
        {
            m_nTreeMode = mode;
            if (mode == SEARCH_MODE.SEC)
                ReleaseAllDevcieAuthority();
            else
            {
                FillDeviceTree();
                CustomDeviceTreeview.Parent.Enabled = true;
                ((GroupPane)CustomDeviceTreeview.Parent).Expand();
            }
        }

        // A new channel list or changed objects rebuild the device tree.
        public int OnResponse(RequestObj resObj)
        {
            if (resObj.m_nCommand == REQ_TYPE.REQ_CHANNEL || resObj.m_nCommand == REQ_TYPE.RES_GET_OBJECT || resObj.m_nCommand == REQ_TYPE.RES_SET_OBJECT)
                FillDeviceTree();
            return 0;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            FillDeviceTree();
        }

        // Recorders of the data centre (in POS mode those with POS), each with its cameras (checked: searched).
        private void FillDeviceTree()
        {
            TreeView tvDevice = CustomDeviceTreeview.treeView;
            tvDevice.Nodes.Clear();
            foreach (BaseUnit recorder in DataCenter.GetInstance().GetChannelList(CHANNEL_TYPE.RECORDER))
            {
                if (m_nTreeMode == SEARCH_MODE.POS && (recorder.Capability & (CAPABILITY.SUPPORT_POS_SEARCH | CAPABILITY.SUPPORT_POS_KEYBOARD_EVENT)) == 0)
                    continue;
                TreeNode nodeRecorder = tvDevice.Nodes.Add(recorder.Uuid.ToString(), recorder.Name);
                List<BaseUnit> lstCamera = new List<BaseUnit>();
                DataCenter.GetInstance().GetSubChannels(recorder.Uuid, ref lstCamera);
                foreach (BaseUnit camera in lstCamera)
                    nodeRecorder.Nodes.Add(camera.Uuid.ToString(), camera.Name).Checked = true;
                nodeRecorder.Checked = true;
                nodeRecorder.Expand();
            }
        }

        public void ReleaseAllDevcieAuthority()
        {
            CustomDeviceTreeview.treeView.Nodes.Clear();
        }

        public void Release()
        {
            ReleaseAllDevcieAuthority();
        }
    }

    // A recorder's check carries to its cameras; the cameras' to the recorder's box (checked when all are).
    public class DeviceTreeView : Panel
    {
        public TreeView treeView = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true };
        private bool m_bCascading;

        public DeviceTreeView()
        {
            Controls.Add(treeView);
            treeView.AfterCheck += (s, e) =>
            {
                if (m_bCascading)
                    return;
                m_bCascading = true;
                if (e.Node.Parent == null)
                    foreach (TreeNode camera in e.Node.Nodes)
                        camera.Checked = e.Node.Checked;
                else
                    e.Node.Parent.Checked = e.Node.Parent.Nodes.Cast<TreeNode>().All(c => c.Checked);
                m_bCascading = false;
            };
        }
    }

    // The search-mode radio buttons; a click (or SetSearchMode) raises SearchModeChanged with the radio's name.
    public class SearchModePanel : FlowLayoutPanel
    {
        public event Action<string> SearchModeChanged;

        public SearchModePanel()
        {
            Height = 60;
            foreach (string strName in new[] { "basicRadio", "smartRadio", "posRadio", "folderRadio", "maskingRadio" })
            {
                RadioButton radio = new RadioButton { Name = strName, Text = strName.Replace("Radio", ""), AutoSize = true, Checked = strName == "basicRadio" };
                radio.CheckedChanged += (s, e) => { if (radio.Checked) SearchModeChanged?.Invoke(radio.Name); };
                Controls.Add(radio);
            }
        }

        // As the user's click: the view switches to the mode.
        public void SetSearchMode(string strName)
        {
            ((RadioButton)Controls[strName]).Checked = true;
        }

        public void SetBackupPermission(bool bPermission)
        {
            Controls["maskingRadio"].Enabled = bPermission;
        }
    }

    // The category filter: one check per EnumCategorySearchFilter flag.
    public class AdvancedSearchPanel : CheckedListBox
    {
        public AdvancedSearchPanel()
        {
            Height = 120;
            CheckOnClick = true;
            for (int i = 0; i < 18; i++)
                Items.Add((EnumCategorySearchFilter)i, true);
        }

        public void GetCategoryInfo(bool[] arrFilter)
        {
            for (int i = 0; i < arrFilter.Length && i < Items.Count; i++)
                arrFilter[i] = GetItemChecked(i);
        }

        // This stand-in shows no colour legend.
        public void SetEventColor(System.Drawing.Color motion, System.Drawing.Color loss, System.Drawing.Color audio, System.Drawing.Color iv, System.Drawing.Color alarm,
            System.Drawing.Color esb, System.Drawing.Color cont, System.Drawing.Color manual, System.Drawing.Color ude)
        {
        }
    }

    // PTZ control of the selected tile: usable while its media is open.
    public class PtzControlPanel : Panel
    {
        public void ActivatePTZcontrol(XScreen screen, TileStatus status)
        {
            Enabled = status != null && status.m_bMediaOpen;
        }

        public void DeactivatePTZcontrol()
        {
            Enabled = false;
        }
    }

    // A pane under its header: collapsed it keeps only the header, a click on which (when enabled) opens it again.
    public class GroupPane : Panel
    {
        private Label m_lblHeader = new Label { Dock = DockStyle.Top, Height = 18 };
        private DockStyle m_nOpenDock;
        private int m_nOpenHeight;

        public GroupPane(string strTitle)
        {
            m_lblHeader.Text = strTitle;
            m_lblHeader.Click += (s, e) => Expand();
            Controls.Add(m_lblHeader);
            Height = m_lblHeader.Height;
        }

        public void Collapse()
        {
            if (m_nOpenHeight > 0)
                return;
            m_nOpenDock = Dock;
            m_nOpenHeight = Height;
            Dock = Dock == DockStyle.Fill ? DockStyle.Top : Dock;
            Height = m_lblHeader.Height;
        }

        public void Expand()
        {
            if (m_nOpenHeight == 0)
                return;
            Dock = m_nOpenDock;
            Height = m_nOpenHeight;
            m_nOpenHeight = 0;
        }
    }

    public class GroupPaneBarEx
    {
        public List<GroupPane> groupPane = new List<GroupPane>();

        public void CollapseAll()
        {
            groupPane.ForEach(p => p.Collapse());
        }
    }
}
