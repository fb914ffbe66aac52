/*
 * An xUnit test drives a search view's bookmark workflow through its buttons, the Bookmark tab's
 * context menu and the modal popups it opens, then checks the tab rows and the main timeline. A
 * WinForms timer answers each modal form while the view waits on it, and records what the form
 * showed. Each step relies on the play position and bookmarks that the earlier steps left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Control;
using CommonMenuControlLib.Popup;
using CommonMessageForms;
using Xunit;

namespace DllSearchViewMan.Tests
{
    public class BookmarkTests
    {
        // Answers the view's popups as a user does: the message is read and closed; the bookmark popup gets the name (none: Cancel).
        private sealed class Popups : IDisposable
        {
            /// <summary>
            /// Ticks run on the UI thread, so they fire inside a modal form's message loop while
            /// the test's own call is still blocked.
            /// </summary>
            private readonly Timer m_Timer = new Timer { Interval = 50 };
            public readonly List<string> Seen = new List<string>();
            public string Name;

            public Popups()
            {
                m_Timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        OneBtnForm message = form as OneBtnForm;
                        // A message form gives its text. Any other form, such as the bookmark
                        // popup, is recorded as its labels' texts joined by spaces, which the test
                        // then searches for the time and the camera.
                        Seen.Add(message != null ? message.MessageText : string.Join(" ", ViewHost.All(form).OfType<Label>().Select(l => l.Text)));
                        if (form is BookmarkPopup && Name != null)
                            ViewHost.All(form).OfType<TextBox>().Single().Text = Name;
                        // Setting DialogResult closes a modal form. The bookmark popup is
                        // cancelled when Name is null, and every other form gets OK.
                        form.DialogResult = form is BookmarkPopup && Name == null ? DialogResult.Cancel : DialogResult.OK;
                    }
                };
                m_Timer.Start();
            }

            public void Dispose()
            {
                m_Timer.Dispose();
            }
        }

        private static void GoTo(SearchViewMan view, TimeSpan time)
        {
            ((DateTimePicker)view.Controls.Find("GoToTimePickerCtrl", true).Single()).Value = DateTime.Today + time;
            Viewer.Click(view, "GotoBtn");
            // TimeAfter is given the expected HH:mm:ss and must return it, so a jump to 8:05
            // checks "08:05:00".
            Assert.Equal(DateTime.Today.Add(time).ToString("HH:mm:ss"), Viewer.TimeAfter(view, DateTime.Today.Add(time).ToString("HH:mm:ss")));
        }

        private static string[] Tab(SearchViewMan view)
        {
            // Each row becomes its cell values joined by spaces, in the form of the expected
            // strings, e.g. "2 Van parked Entrance(nvr-lobby) " followed by the time.
            return view.BookmarkSearchCtrl.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
        }

        // A right click on the Bookmark tab's row and the menu's item (the menu as the runtime keeps it shown).
        private static void Menu(SearchViewMan view, int nRow, string strItem)
        {
            System.Drawing.Rectangle rc = view.BookmarkSearchCtrl.GetRowDisplayRectangle(nRow, false);
            view.BookmarkSearchCtrl.CurrentCell = view.BookmarkSearchCtrl.Rows[nRow].Cells[0];
            // The right button is released 5 pixels inside the row's corner, with that row's first
            // cell already current.
            ViewHost.Raise(view.BookmarkSearchCtrl, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, rc.X + 5, rc.Y + 5, 0));
            // The shown menu is found through ToolStripManager's private static list of weak
            // references, taking the last visible context menu.
            ContextMenuStrip menu = ((List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))
                .Select(w => w.Target).OfType<ContextMenuStrip>().Last(m => m.Visible);
            // Exactly one item must have the text strItem; raising OnItemClicked runs its handler
            // as a click would.
            ViewHost.Raise(menu, "OnItemClicked", new ToolStripItemClickedEventArgs(menu.Items.Cast<ToolStripItem>().Single(i => i.Text == strItem)));
            // Closing it leaves no visible menu behind for the next call's search.
            menu.Close();
        }

        [Fact]
        public void BookmarkAtThePlayTimeShowsOnTheTimelineAndTabWarnsTwiceAndIsModifiedAndDeletedFromTheMenu()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            using (Popups popups = new Popups { Name = "Van parked" })
            {
                Viewer.PickDay(view, 0, 1);
                Viewer.Open(view, "Entrance");
                Viewer.Click(view, "PlayBtn");

                // The check compares the times to the second: the recorder's bookmark at 08:05:00 warns, a second later the popup opens.
                GoTo(view, new TimeSpan(8, 5, 0));
                Viewer.Click(view, "BookmarkBtn");
                // Exactly one message and no popup: a bookmark at an existing bookmark's second is
                // refused before the name is asked for.
                Assert.Equal(new[] { view.m_Strings.strBOOKMARK_EXIST_ALREADY }, popups.Seen);
                Viewer.Click(view, "NextFrameBtn");
                Assert.Equal("08:05:01", Viewer.TimeAfter(view, "08:05:01"));

                Viewer.Click(view, "BookmarkBtn");
                Assert.Contains(popups.Seen, s => s.Contains(" 08:05:01") && s.Contains("Entrance"));
                // The new bookmark is numbered 2 and has the view's day plus 08:05:01 as its time.
                Assert.True(ViewHost.Pump(() => Tab(view).Contains("2 Van parked Entrance(nvr-lobby) " + view.m_curDate.ToDateTime().Add(new TimeSpan(8, 5, 1)).ToString("yyyy-MM-dd HH:mm:ss"))));
                Assert.Contains(view.MainTimelineCtrl.GetBookmarks().Cast<Bookmark>(), b => b.m_strDescription == "Van parked" && Viewer.Time(view.MainTimelineCtrl) == b.m_tStart.ToDateTime().ToString("HH:mm:ss"));

                popups.Seen.Clear();
                // The bookmark just added now sits at the play time, so a third try gets the same
                // warning.
                Viewer.Click(view, "BookmarkBtn");
                Assert.Equal(new[] { view.m_Strings.strBOOKMARK_EXIST_ALREADY }, popups.Seen);

                Viewer.Click(view, "BookmarkSearchBtn");
                Assert.True(view.BookmarkSearchCtrl.Visible);
                popups.Name = "Van left";
                // Row index 1 is the new bookmark; this time the popup receives "Van left".
                Menu(view, 1, view.m_Strings.strMODIFY);
                Assert.True(ViewHost.Pump(() => Tab(view).Length == 2 && Tab(view)[1].StartsWith("2 Van left Entrance(nvr-lobby)")));
                Menu(view, 1, view.m_Strings.strDELETE);
                Assert.True(ViewHost.Pump(() => Tab(view).Length == 1));
                Assert.DoesNotContain(view.MainTimelineCtrl.GetBookmarks().Cast<Bookmark>(), b => b.m_strDescription == "Van left");
            }
        }
    }
}
