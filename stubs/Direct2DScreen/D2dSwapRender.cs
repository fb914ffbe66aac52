// Stand-in for Direct2DScreen.D2dSwapRender (the maker's Direct2D frame renderer, a device): shows the last picture frame it is given (any image the framework decodes), with the frame's time as OSD text and, when asked, the metadata's object texts at their places.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using CommonLib;

namespace Direct2DScreen
{
    public class D2dSwapRender : Panel
    {
        private Image m_Image;
        private uint m_nTimeStamp;
        private string m_strMeta;
        private bool m_bShowOSD = true, m_bShowMeta;

        public bool m_bIsMouseDown;
        public bool MediaEnable { get; set; }

        public D2dSwapRender()
        {
            DoubleBuffered = true;
            BackColor = Color.Black;
        }

        // The stand-in sends no requests of its own, has no PTZ panel and no context menu.
        public void Init(CommonLib.IManager.DeleRequest request)
        {
        }

        public void ShowPTZPanel(bool bShow)
        {
        }

        public void ShowContextMenu(bool bShow)
        {
        }

        public void ShowOSDText(bool bShow)
        {
            m_bShowOSD = bShow;
            Invalidate();
        }

        public void ShowMeta(bool bShow)
        {
            m_bShowMeta = bShow;
            Invalidate();
        }

        public int OnMedia(MediaObj medObj)
        {
            VideoFrame frame = medObj.m_lstFrame.OfType<VideoFrame>().FirstOrDefault();
            if (!MediaEnable || frame == null)
                return -1;
            Image image;
            try
            {
                image = Image.FromStream(new MemoryStream(frame.m_btFrame));
            }
            catch (ArgumentException)
            {
                return -1;
            }
            string strMeta = medObj.m_MetaInfo == null ? null : medObj.m_MetaInfo.m_strMetaData;
            Action show = () =>
            {
                if (m_Image != null)
                    m_Image.Dispose();
                m_Image = image;
                m_nTimeStamp = frame.m_nTimeStamp;
                m_strMeta = strMeta;
                Invalidate();
            };
            if (InvokeRequired)
                BeginInvoke(show);
            else
                show();
            return 0;
        }

        public void MediaClose()
        {
            MediaEnable = false;
            Release();
        }

        public void Release()
        {
            if (m_Image != null)
                m_Image.Dispose();
            m_Image = null;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_bIsMouseDown = true;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_bIsMouseDown = false;
            base.OnMouseUp(e);
        }

        // Meta: <Objects><Object X="0..1" Y="0..1">text</Object>...</Objects>.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Image == null)
                return;
            Size size = ClientSize;
            e.Graphics.DrawImage(m_Image, 0, 0, size.Width, size.Height);
            if (m_bShowOSD)
                e.Graphics.DrawString(TimeSpan.FromMilliseconds(m_nTimeStamp).ToString(@"mm\:ss\.f"), Font, Brushes.White, 4, 4);
            try
            {
                if (m_bShowMeta && !string.IsNullOrEmpty(m_strMeta))
                    foreach (XElement obj in XElement.Parse(m_strMeta).Elements())
                        e.Graphics.DrawString(obj.Value, Font, Brushes.Yellow, (float)obj.Attribute("X") * size.Width, (float)obj.Attribute("Y") * size.Height);
            }
            catch (Exception ex) when (ex is XmlException || ex is ArgumentNullException || ex is FormatException)
            {
            }
        }
    }
}
