using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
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
            // The singletons are reset so that one test's settings never carry into the next.
            DataCenter.GetInstance().SysInfo = new SystemInfo();
            DataCenter.GetInstance().EvtTable = new EventTable();
            Tuple<SearchViewMan, RecorderDevice> built = SearchViewHost.Program.CreateView(DataFile);
            built.Item1.Show();
            Watch(built.Item1);
            // The view is ready only once the user's capabilities are loaded.
            Pump(() => built.Item1.m_curUserCap != USER_CAP.USER_CAP_NONE);
            return built;
        }

        // A dialog that no step answers within a minute is cancelled, so that its test fails instead of hanging the run.
        private static void Watch(SearchViewMan view)
        {
            Dictionary<Form, Stopwatch> open = new Dictionary<Form, Stopwatch>();
            // A Forms timer, so it ticks only while messages are pumped, including inside a modal
            // loop.
            Timer watchdog = new Timer { Interval = 1000 };
            watchdog.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                {
                    // A dialog's clock starts when it is first seen, not when it opened, so the
                    // limit can run up to a second longer.
                    if (!open.ContainsKey(form))
                        open[form] = Stopwatch.StartNew();
                    else if (open[form].Elapsed.TotalSeconds > 60)
                        form.DialogResult = DialogResult.Cancel;
                }
            };
            watchdog.Start();
            // Disposed with the view, so the watchdogs of earlier tests never pile up.
            view.Disposed += (s, e) => watchdog.Dispose();
        }

        // A field of the view or of one of its parts, private ones too, read by name.
        public static T Field<T>(object obj, string strName)
        {
            // Base types are walked because GetField does not return the private fields of a base
            // class.
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(strName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(obj);
            }
            throw new MissingFieldException(strName);
        }

        // A control's children, theirs and so on.
        public static IEnumerable<Control> All(Control parent)
        {
            // Depth first, each parent before its children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        // What a mouse or key does to a control: its protected On... raiser (or the view's handler of that event).
        public static void Raise(object target, string strMethod, EventArgs e)
        {
            // The parameter type must equal e's exact type, or GetMethod returns null and the
            // Invoke call throws.
            target.GetType().GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
        }

        // Pumps the window's messages until the condition holds or 20 s pass.
        public static bool Pump(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed.TotalSeconds < 20)
                Application.DoEvents();
            // The condition is checked once more at the end; false means it never held within 20
            // s.
            return condition();
        }
    }
}
