using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using NvrDevice;

namespace DllSearchViewMan.Tests
{
    // The view built and shown as the example does, its recorder stand-in answering from the example's data file.
    public static class ViewHost
    {
        public static readonly string DataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SearchData.xml");

        // Each test starts as a fresh client would: the client's settings as they are at its start.
        public static Tuple<SearchViewMan, RecorderDevice> Start()
        {
            DataCenter.GetInstance().SysInfo = new SystemInfo();
            DataCenter.GetInstance().EvtTable = new EventTable();
            Tuple<SearchViewMan, RecorderDevice> built = SearchViewHost.Program.CreateView(DataFile);
            built.Item1.Show();
            Pump(() => built.Item1.m_curUserCap != USER_CAP.USER_CAP_NONE);
            return built;
        }

        // Pumps the window's messages until the condition holds or 20 s pass.
        public static bool Pump(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed.TotalSeconds < 20)
                Application.DoEvents();
            return condition();
        }
    }
}
