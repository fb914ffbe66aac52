/*
 * Checks, through ViewHost, how SearchViewMan moves its video screen: the full-screen button with
 * Escape, and the three hide arrows. Each test waits until the screen is laid out wider than 500
 * px, records the window, screen and control geometry, acts, and pumps until the new layout
 * appears. The reverse step must then restore exactly the recorded values, so any drift in layout
 * after toggling fails the test.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonMenuControlLib;
using Xunit;

namespace DllSearchViewMan.Tests
{
    // Full screen and the hide arrows, from the example's start.
    public class ScreenAndPanelsTests
    {
        [Fact]
        public void FullScreenPutsTheVideoScreenOnTheWholeMonitor_EscPutsItBack()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                Assert.True(ViewHost.Pump(() => view.m_xScreen.Width > 500));
                // The first entry of Screen.AllScreens gives the monitor that full screen is
                // expected to cover.
                Rectangle rcWindow = view.Bounds, rcMonitor = Screen.AllScreens[0].Bounds;
                Control toolBar = ViewHost.Field<CommonViewMenu>(view, "SearchMenu"), fullPanel = ViewHost.Field<Panel>(view, "FullPanel");
                // Bounds of the toolbar's visible controls, read again after leaving full screen
                // to compare positions.
                Func<Rectangle[]> buttons = () => toolBar.Controls.Cast<Control>().Where(c => c.Visible).Select(c => c.Bounds).ToArray();
                Rectangle[] rcButtons = buttons();
                // Each rectangle intersects only itself, so no two visible toolbar controls
                // overlap.
                Assert.All(rcButtons, rc => Assert.Single(rcButtons, other => other.IntersectsWith(rc)));

                ((CommonViewMenu)toolBar).FullScreenBt.PerformClick();
                Assert.True(ViewHost.Pump(() => view.m_xScreen.Parent == fullPanel && fullPanel.Visible));
                // In full screen the window takes the whole monitor and the video screen fills it.
                Assert.Equal(rcMonitor, view.Bounds);
                Assert.Equal(rcMonitor.Size, view.m_xScreen.Size);

                // Escape reaches the view's own key handler.
                ViewHost.Raise(view, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                Assert.True(ViewHost.Pump(() => view.m_xScreen.Parent == toolBar.Parent && !fullPanel.Visible));
                Assert.Equal(rcWindow, view.Bounds);
                Assert.True(view.m_xScreen.Top >= toolBar.Bottom && view.m_xScreen.Height > 300);
                // The toolbar controls return to exactly their first positions.
                Assert.Equal(rcButtons, buttons());
            }
        }

        [Fact]
        public void TheArrowsHideAndShowTheHeaderTheBottomListAndTheSideTree()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                Assert.True(ViewHost.Pump(() => view.m_xScreen.Width > 500));
                // Finds a control by name anywhere under the view; a missing name throws on the
                // [0] index.
                Func<string, Control> part = strName => view.Controls.Find(strName, true)[0];
                HideButtonCotrol above = ((CommonUpperViewMenu)part("SearchUpperMenu")).HideTopHeaderArrow;
                Control formUpper = part("FormUpper"), screen = view.m_xScreen;
                SplitContainer treeScreen = (SplitContainer)part("spTreeScreen"), screenTimeLine = (SplitContainer)part("spScreenTimeLine");
                int nBodyTop = view.FormBody.Top;
                Size sizeScreen = screen.Size;
                // The mode panel's origin in view coordinates, so a shift of any of its parents
                // shows up.
                Func<Point> modesAt = () => view.PointToClient(view.m_CommonMenu.SearchModePanel.PointToScreen(Point.Empty));
                Point ptModes = modesAt();

                // Header, bottom list and side tree are hidden by their arrows in turn.
                ViewHost.Raise(above, "OnClick", EventArgs.Empty);
                ViewHost.Raise((Control)part("m_Framedown"), "OnClick", EventArgs.Empty);
                ViewHost.Raise((Control)part("m_FrameLeft"), "OnClick", EventArgs.Empty);
                // With all three hidden the screen grows in both width and height.
                Assert.True(ViewHost.Pump(() => screen.Width > sizeScreen.Width && screen.Height > sizeScreen.Height));
                Assert.False(formUpper.Visible);
                Assert.True(view.FormBody.Top < nBodyTop && screenTimeLine.Panel2Collapsed && treeScreen.Panel1Collapsed);

                ViewHost.Raise(above, "OnClick", EventArgs.Empty);
                ViewHost.Raise((Control)part("m_Framedown"), "OnClick", EventArgs.Empty);
                ViewHost.Raise((Control)part("m_FrameLeft"), "OnClick", EventArgs.Empty);
                // A second click on each arrow brings the screen back to its first size.
                Assert.True(ViewHost.Pump(() => screen.Size == sizeScreen));
                Assert.True(formUpper.Visible && view.FormBody.Top == nBodyTop && !screenTimeLine.Panel2Collapsed && !treeScreen.Panel1Collapsed);
                // The mode panel ends where it began.
                Assert.Equal(ptModes, modesAt());
            }
        }
    }
}
