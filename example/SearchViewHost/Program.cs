using System;
using System.IO;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Channels;
using CommonLib.IManager;
using DllSearchViewMan;
using NvrDevice;

namespace SearchViewHost
{
    // The client's part: the recorders of the data file, the logged-in user and the user's group in its data center, the view joined to the recorders,
    // the service started and the user's permission handed on when the window shows.
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.Run(CreateView(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SearchData.xml")).Item1);
        }

        public static Tuple<SearchViewMan, RecorderDevice> CreateView(string strDataFile)
        {
            RecorderDevice recorder = new RecorderDevice(strDataFile);
            DataCenter dataCenter = DataCenter.GetInstance();
            foreach (BaseUnit unit in recorder.m_lstChannel)
                dataCenter.Add(unit);
            UserGroup group = new UserGroup { Uuid = Guid.NewGuid(), m_nPermission = USER_CAP.USER_CAP_SEARCH | USER_CAP.USER_CAP_BACKUP | USER_CAP.USER_CAP_CONTROL };
            dataCenter.Add(group);
            dataCenter.UserGroupUuid = group.Uuid;
            dataCenter.UserUuid = Guid.NewGuid();
            User user = new User { Uuid = dataCenter.UserUuid, Name = "operator", m_nPermission = group.m_nPermission };
            dataCenter.Add(user);
            SearchViewMan view = new SearchViewMan();
            ISearchInput input = new ISearchInput(view, MAN_TYPE.DOWN);
            recorder.AcceptInput(input);
            view.m_lstInput.Add(new IManInput { m_nManType = MAN_TYPE.DOWN, m_BaseMan = recorder });
            view.Shown += (s, e) =>
            {
                view.StartService();
                input.OnResponse(new RequestObj(REQ_TYPE.RES_APPLICATION_PERMISION) { m_lstData = { user } });
            };
            return Tuple.Create(view, recorder);
        }
    }
}
