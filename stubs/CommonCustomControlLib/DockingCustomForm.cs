// Stand-in for CommonCustomControlLib.DockingCustomForm (the maker's UI library): the borderless view form with header and body, and the manager framework's man (IBaseMan) with its inputs and message thread.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CommonLib;
using CommonLib.IManager;

namespace CommonCustomControlLib
{
    public class DockingCustomForm : Form, BaseFormMan
    {
        public MAN_TYPE m_nManType;
        public SERVICE_STATUS m_nStatus;
        // The inputs of the other men this man sends to, found by their man type (GetInput).
        public List<IManInput> m_lstInput = new List<IManInput>();
        public DataCenter m_DataCenter = DataCenter.GetInstance();
        // The client's side menu of the view (device tree, search modes, categories).
        public CommonMenuControlLib.SearchCommonMenu m_CommonMenu = new CommonMenuControlLib.SearchCommonMenu();

        public Panel FormHeader = new Panel { Dock = DockStyle.Top, Height = 29 };
        public Panel FormBody = new Panel();
        public CustomButtonEx CloseButton = new CustomButtonEx();
        public CustomButtonEx MinimizeButton = new CustomButtonEx();
        public CustomButtonEx MaximizeButton = new CustomButtonEx();
        public CustomButtonEx RestoreButton = new CustomButtonEx();
        public bool SizeChangeMode { get; set; }

        private readonly Queue<object> m_queMessage = new Queue<object>();
        private bool m_bMsgThreadRun;
        private Point m_ptMouseDown;
        private bool m_bMoving;

        public DockingCustomForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            CloseButton.Click += (s, e) => Close();
            MinimizeButton.Click += (s, e) => WindowState = FormWindowState.Minimized;
            MaximizeButton.Click += (s, e) => WindowState = FormWindowState.Maximized;
            RestoreButton.Click += (s, e) => WindowState = FormWindowState.Normal;
            foreach (CustomButtonEx btn in new[] { MinimizeButton, MaximizeButton, RestoreButton, CloseButton })
            {
                btn.Dock = DockStyle.Right;
                btn.Width = 29;
                FormHeader.Controls.Add(btn);
            }
            FormHeader.MouseDown += ChildeControl_MouseDown;
            FormHeader.MouseMove += ChildeControl_MouseMove;
            FormHeader.MouseDoubleClick += ChildeControl_MouseDoubleClick;
            Controls.Add(FormBody);
            Controls.Add(FormHeader);
        }

        public Image CloseButtonImageSet { set { CloseButton.Image = value; } }
        public Image MinimizeButtonImageSet { set { MinimizeButton.Image = value; } }
        public Image MaximizeButtonImageSet { set { MaximizeButton.Image = value; } }
        public Image RestoreButtonImageSet { set { RestoreButton.Image = value; } }

        #region manager framework
        public virtual int StartService()
        {
            m_nStatus = SERVICE_STATUS.STARTING;
            StartMsgThread();
            return 0;
        }

        public virtual int StopService()
        {
            m_nStatus = SERVICE_STATUS.STOPPING;
            StopMsgThread();
            return 0;
        }

        public virtual int AcceptInput(IManInput Input)
        {
            m_lstInput.Add(Input);
            return 0;
        }

        public IManInput GetInput(MAN_TYPE nManType)
        {
            lock (m_lstInput) return m_lstInput.Find(i => i.m_nManType == nManType);
        }

        // Sends a request down to the man the request names; -1 when no input leads there.
        public virtual int Request(ref RequestObj ReqObj)
        {
            IManInput input = GetInput(ReqObj.m_DestMan);
            if (input == null) return -1;
            ReqObj.PushRequestor(m_nManType);
            return input.Request(ref ReqObj);
        }

        public virtual int OnResponse(RequestObj ResObj) { return 0; }
        public virtual int OnEvent(EventObj EvtObj) { return 0; }
        public virtual int OnMedia(MediaObj MedObj) { return 0; }

        // Asks the men above to show or hide another man's viewer; the answer of the one that handled it.
        public int ShowViewer(MAN_TYPE nManType, bool bShow)
        {
            RequestObj ReqObj = new RequestObj(REQ_TYPE.ACTIVATE_VIEWER) { m_DestMan = MAN_TYPE.CLIENT };
            ReqObj.m_lstData.Add(new ShowViewer { m_nManType = nManType, m_bShow = bShow });
            return Request(ref ReqObj);
        }

        // Answers and events that came on another thread wait here; the message thread hands them to the UI thread.
        public void PushMessage(RequestObj ResObj) { Enqueue(ResObj); }
        public void PushMessage(EventObj EvtObj) { Enqueue(EvtObj); }

        private void Enqueue(object msg)
        {
            lock (m_queMessage)
            {
                m_queMessage.Enqueue(msg);
                Monitor.Pulse(m_queMessage);
            }
        }

        public void StartMsgThread()
        {
            lock (m_queMessage)
            {
                if (m_bMsgThreadRun) return;
                m_bMsgThreadRun = true;
            }
            new Thread(MsgThreadProc) { IsBackground = true, Name = Name + " messages" }.Start();
        }

        public void StopMsgThread()
        {
            lock (m_queMessage)
            {
                m_bMsgThreadRun = false;
                Monitor.Pulse(m_queMessage);
            }
        }

        private void MsgThreadProc()
        {
            while (true)
            {
                object msg;
                lock (m_queMessage)
                {
                    while (m_bMsgThreadRun && (m_queMessage.Count == 0 || !IsHandleCreated)) Monitor.Wait(m_queMessage, 100);
                    if (!m_bMsgThreadRun) return;
                    msg = m_queMessage.Dequeue();
                }
                try
                {
                    Invoke((MethodInvoker)delegate
                    {
                        if (msg is RequestObj) OnResponse((RequestObj)msg);
                        else OnEvent((EventObj)msg);
                    });
                }
                catch (ObjectDisposedException) { return; }
                catch (InvalidOperationException) { return; }
            }
        }
        #endregion

        #region moving the borderless form by its title parts (the header; a drag on the other parts that share the handlers is theirs)
        public void ChildeControl_MouseDown(object sender, MouseEventArgs e)
        {
            m_ptMouseDown = e.Location;
            m_bMoving = sender == FormHeader;
        }

        public void ChildeControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bMoving && e.Button == MouseButtons.Left && WindowState == FormWindowState.Normal)
                Location = new Point(Location.X + e.X - m_ptMouseDown.X, Location.Y + e.Y - m_ptMouseDown.Y);
        }

        public void ChildeControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (sender == FormHeader)
                WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        public void ChildeControl_MouseUp(object sender, MouseEventArgs e) { }
        public void ChildeControl_MouseClick(object sender, MouseEventArgs e) { }
        public void ChildeControl_MouseEnter(object sender, EventArgs e) { }
        public void ChildeControl_MouseLeave(object sender, EventArgs e) { }
        #endregion

        // A message box over the screen of the given control.
        public void ShowOneBtnForm(string titleText, CommonMessageForms.MSG_IMAGE_TYPE type, System.Windows.Forms.Control screen, Form parent, string message)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ShowOneBtnForm(titleText, type, screen, parent, message)));
                return;
            }
            using (CommonMessageForms.OneBtnForm form = new CommonMessageForms.OneBtnForm(titleText, type, Screen.FromControl(screen), parent))
            {
                form.MessageText = message;
                form.ShowDialog();
            }
        }

        // Drops the mouse clicks that queued up while the form was busy.
        public void FlushMouseMessage()
        {
            Capture = false;
        }
    }
}
