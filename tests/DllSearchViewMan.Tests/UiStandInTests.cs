using System;
using System.Linq;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonMenuControlLib;
using CommonMessageForms;
using Xunit;

namespace DllSearchViewMan.Tests
{
    // The UI stand-ins (buttons, pickers, lists, grids, message forms, menu) behave as the view expects.
    public class UiStandInTests
    {
        [Fact]
        public void TextButton_RaisesBtnClickAndKeepsCheck()
        {
            using (CustomTextButtonEx btn = new CustomTextButtonEx())
            {
                int nClicks = 0;
                btn.BtnClick += (s, e) => nClicks++;
                btn.PerformClick();
                btn.SetCheck(true);
                Assert.Equal(1, nClicks);
                Assert.True(btn.ButtonToggled);
            }
        }

        [Fact]
        public void TimePicker_HoldsValueAndRaisesUpdateChanged()
        {
            using (CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker picker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker())
            {
                int nChanges = 0;
                picker.UpdateChanged += (s, e) => nChanges++;
                picker.SetTime(new DateTime(2024, 5, 6, 7, 8, 9));
                Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), picker.GetTime());
                Assert.Equal(8, picker.m_nMinute);
                Assert.True(nChanges > 0);
            }
        }

        [Fact]
        public void DataListView_HoldsTaggedRowsFormatsTimesAndRemovesACamerasRows()
        {
            using (Form form = new Form())
            using (DataListViewEx list = new DataListViewEx { DateFormatType = DATE_FORMAT_TYPE.DMYHMS })
            {
                form.Controls.Add(list);
                form.Show();
                Guid camA = Guid.NewGuid(), camB = Guid.NewGuid();
                SYSTEM_TIME time = new SYSTEM_TIME(2024, 5, 6, 7, 8, 9, 0);
                list.Insert(new object[] { 1, "A", time }, new SearchTime.Record { m_CamUuid = camA }, false);
                list.Insert(new object[] { 2, "B", time }, new SearchTime.Record { m_CamUuid = camB }, true);
                Assert.Equal("06/05/2024 07:08:09", list.GetRowByIndex(0).Cells[2].FormattedValue);
                list.CurrentCell = list.GetRowByIndex(1).Cells[0];
                Assert.Equal(camB, ((SearchTime.Record)list.SelectedTag).m_CamUuid);
                list.RemoveRow(camA);
                Assert.Equal(1, list.RowCount);
                Assert.Equal(camB, ((SearchTime.Record)list.GetRowByIndex(0).Tag).m_CamUuid);
            }
        }

        [Fact]
        public void BackupGrid_MakesEightColumnsForRowsOfSevenCells()
        {
            using (CustomDataGridView grid = new CustomDataGridView { Style = CustomDataGridView.STYLE.POPUP_FILE })
            {
                DataGridViewRow row = new DataGridViewRow();
                row.Cells.Add(new CustomDataGridViewCheckBoxCell { CHECKED = true });
                for (int i = 0; i < 5; i++)
                    row.Cells.Add(new CustomDataGridViewTextBoxCell { Value = i.ToString() });
                row.Cells.Add(new CustomDataGridViewProgressBarCell { VALUE = 40 });
                grid.Rows.Insert(0, row);
                grid.Rows[0].Cells[7].Value = "Waiting";
                Assert.Equal(8, grid.Columns.Count);
                Assert.True(((CustomDataGridViewCheckBoxCell)grid.Rows[0].Cells[0]).CHECKED);
                Assert.Equal(40, ((CustomDataGridViewProgressBarCell)grid.Rows[0].Cells[6]).VALUE);
            }
        }

        [Fact]
        public void TwoBtnForm_ShowsTextAndReturnsTheButtonPressed()
        {
            using (TwoBtnForm form = new TwoBtnForm("Warning", MSG_IMAGE_TYPE.WARN, MSG_FORM_TYPE.TYPE_YES_NO, Screen.PrimaryScreen, null) { MessageText = "Delete?" })
            {
                form.Shown += (s, e) => form.CancelButton.PerformClick();
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
                Assert.Equal("Warning", form.TitleText);
                Assert.Equal("Delete?", form.MessageText);
            }
        }

        [Fact]
        public void SideMenu_ShowsTheDataCentresRecordersWithTheirCameras()
        {
            Recorder recorder = new Recorder { Uuid = Guid.NewGuid(), Name = "NVR" };
            Camera camera = new Camera { Uuid = Guid.NewGuid(), ParentUuid = recorder.Uuid, Name = "Cam 1" };
            DataCenter.GetInstance().Add(recorder);
            DataCenter.GetInstance().Add(camera);
            using (SearchCommonMenu menu = new SearchCommonMenu())
            {
                string strMode = null;
                menu.SearchModePanel.SearchModeChanged += s => strMode = s;
                menu.OnResponse(new RequestObj { m_nCommand = REQ_TYPE.REQ_CHANNEL });
                TreeNode nodeRecorder = menu.GetAuthoritedNodes().Single(n => n.Name == recorder.Uuid.ToString());
                Assert.True(nodeRecorder.Nodes[camera.Uuid.ToString()].Checked);
                Assert.Equal(camera.Uuid, menu.GetAuthoritedNode(camera.Uuid));
                Assert.Equal(Guid.Empty, menu.GetAuthoritedNode(Guid.NewGuid()));
                ((RadioButton)menu.SearchModePanel.Controls["posRadio"]).Checked = true;
                Assert.Equal("posRadio", strMode);
                menu.UpdateSearchTreeView(CommonModuleLib.SEARCH_MODE.SEC);
                Assert.Equal("Folder", menu.folderBtn.Tag);
            }
        }
    }
}
