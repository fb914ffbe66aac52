using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonLib.IManager;
using DllSearchViewMan;
using NvrDevice;

namespace SearchViewHost
{
    // The client's part: the recorders of the data file, the logged-in user and the user's group in its data center, its settings (backups signed
    // with the signature file beside the data file), the view joined to the recorders through the client, the service started and the user's
    // permission handed on when the window shows.
    public static class Program
    {
        // Between the view and the recorders: the client answers the view's query of its own files (the digital-signature file) and passes the rest down.
        private class Client : IBaseMan
        {
            public IBaseMan m_Recorder;
            public IManInput m_ViewInput;
            public string m_strSignatureFile;

            public int Request(ref RequestObj ReqObj)
            {
                if (ReqObj.m_nCommand != REQ_TYPE.Q_SYS_INFO)
                    return m_Recorder.Request(ref ReqObj);
                RequestObj res = new RequestObj(REQ_TYPE.RES_DS_INFO_GET) { m_nResCode = RES_CODE.SUCCESS };
                foreach (FileManageCtrl files in ReqObj.m_lstData.OfType<FileManageCtrl>())
                {
                    foreach (FileManageCtrl.FileItem item in files.m_lstFile.Where(f => f.m_nFileType == FILE_TYPE.DIGITAL_SIGNITURE))
                    {
                        item.m_strFilePath = Path.GetDirectoryName(m_strSignatureFile);
                        item.m_strFileName = Path.GetFileName(m_strSignatureFile);
                    }
                    res.m_lstData.Add(files);
                }
                return m_ViewInput.OnResponse(res);
            }

            public int OnResponse(RequestObj ResObj) { return 0; }
            public int OnEvent(EventObj EvtObj) { return 0; }
            public int OnMedia(MediaObj MedObj) { return 0; }
        }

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
            dataCenter.SysInfo.m_bUseDigitSignature = true;
            SearchViewMan view = new SearchViewMan();
            ISearchInput input = new ISearchInput(view, MAN_TYPE.DOWN);
            recorder.AcceptInput(input);
            Client client = new Client { m_Recorder = recorder, m_ViewInput = input, m_strSignatureFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(strDataFile)), "DigitalSignature.key") };
            view.m_lstInput.Add(new IManInput { m_nManType = MAN_TYPE.DOWN, m_BaseMan = client });
            view.Shown += (s, e) =>
            {
                view.StartService();
                input.OnResponse(new RequestObj(REQ_TYPE.RES_APPLICATION_PERMISION) { m_lstData = { user } });
            };
            return Tuple.Create(view, recorder);
        }
    }
}
