/*
 * Checks SearchViewMan's state right after ViewHost.Start and how it reacts to answers and events
 * fed through ISearchInput. MarkedDays reads which calendar days carry the search-day colour,
 * which is how the tests see recorded days. The assembly attribute turns off xUnit's parallel
 * runs, so tests in this assembly run one at a time; they share the DataCenter singleton,
 * Application.OpenForms and the UI message loop.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Channels;
using NvrDevice;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DllSearchViewMan.Tests
{
    public class ViewTests
    {

        /// <summary>
        /// Day texts in the calendar's label order.
        /// </summary>
        private static string[] MarkedDays(SearchViewMan view)
        {
            return view.m_calendar.DatelabelList.Cast<Label>().Where(l => l.BackColor == view.m_calendar.SearchDayBackColor).Select(l => l.Text).ToArray();
        }

        [Fact]
        public void WindowOpensLaidOutWithThisMonthsRecordedDaysAndAnEmptyTimelineList()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                // Waits until three days are marked and the alarm colour is set.
                Assert.True(ViewHost.Pump(() => MarkedDays(view).Length == 3 && SearchViewMan.m_AlarmColor == Color.Red));
                // This month's recorded days are the 1st, 2nd and 3rd.
                Assert.Equal(new[] { "1", "2", "3" }, MarkedDays(view));
                Assert.Equal(DateTime.Today.Month.ToString(), view.m_calendar.combo_Month.GetSelectedItemText());
                Assert.Equal("Timeline", view.m_Strings.strTIMELINE);
                Assert.NotNull(view.FormHeader.BackgroundImage);
                // The body reaches the bottom of the client area, with the screen and time list
                // shown.
                Assert.True(view.FormBody.Bottom == view.ClientSize.Height && view.m_xScreen.Visible && view.m_xScreen.Width > 500 && view.m_ltTimeSearch.Visible);
                Assert.Equal(0, view.m_ltTimeSearch.GetContentTotalCnt());
                // The tree holds the "DVR Store" node with three children.
                Assert.Contains(view.m_CommonMenu.CustomDeviceTreeview.treeView.Nodes.Cast<TreeNode>(), n => n.Text == "DVR Store" && n.Nodes.Count == 3);
            }
        }

        [Fact]
        public void ViewTakesTheClientsAnswersAndEventsThroughISearchInput()
        {
            Tuple<SearchViewMan, RecorderDevice> built = ViewHost.Start();
            using (SearchViewMan view = built.Item1)
            {
                Assert.True(ViewHost.Pump(() => MarkedDays(view).Contains("1")));
                ISearchInput input = new ISearchInput(view, MAN_TYPE.DOWN);
                DataCenter dataCenter = DataCenter.GetInstance();
                // Runs OnResponse off the UI thread and waits for it; the assertions then pump so
                // the view's updates can land.
                Action<REQ_TYPE, BaseObj> hand = (nCommand, obj) => Task.Run(() => input.OnResponse(new RequestObj(nCommand) { m_lstData = { obj } })).Wait();

                // The date format and motion colour are changed in DataCenter, and the
                // RES_GET_OBJECT answer makes the view take up both.
                dataCenter.SysInfo.m_nDateFormat = DATE_FORMAT_TYPE.MDYHMS;
                dataCenter.EvtTable.GetList().Find(e => e.m_nLogType == SMART_EVENT_TYPE.SMART_EVENT_MD_ON).m_Color = Color.Orange;
                hand(REQ_TYPE.RES_GET_OBJECT, built.Item2.m_lstChannel[0]);
                Assert.True(ViewHost.Pump(() => view.ListSearchCtrl.DateFormatType == DATE_FORMAT_TYPE.MDYHMS && SearchViewMan.m_MotionColor == Color.Orange));

                view.m_calendar.m_dtSelDate = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                view.m_calendar.m_calendarCtrl.RequestTimeLineByCalendar(1);
                // Picking the 1st and requesting its timeline lists four entries.
                Assert.True(ViewHost.Pump(() => view.m_ltTimeSearch.GetContentTotalCnt() == 4));
                Guid storeUuid = built.Item2.m_lstChannel.Find(u => u.Name == "DVR Store").Uuid;
                // An event for the DVR Store unit brings the list to two entries.
                Task.Run(() => input.OnEvent(new EventObj { m_Uuid = storeUuid })).Wait();
                Assert.True(ViewHost.Pump(() => view.m_ltTimeSearch.GetContentTotalCnt() == 2));

                string strUser = ((User)dataCenter.GetConfig(dataCenter.UserUuid)).Name;
                hand(REQ_TYPE.RES_APPLICATION_PERMISION, new User { Name = strUser, m_nPermission = USER_CAP.USER_CAP_NONE });
                // With USER_CAP_NONE for the current user, the calendar and time list are
                // disabled.
                Assert.True(ViewHost.Pump(() => !view.m_calendar.Enabled && !view.m_ltTimeSearch.Enabled));
                hand(REQ_TYPE.RES_APPLICATION_PERMISION, new User { Name = strUser, m_nPermission = USER_CAP.USER_CAP_SEARCH });
                // USER_CAP_SEARCH enables both again.
                Assert.True(ViewHost.Pump(() => view.m_calendar.Enabled && view.m_ltTimeSearch.Enabled));
            }
        }
    }
}
