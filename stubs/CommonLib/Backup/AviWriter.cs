// Stand-in for CommonLib.Backup.AviWriter (the maker's common library): writes the video frames it is given to a real AVI (RIFF) file, one video stream, with the frame index; rate and counts are filled in on Close.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CommonLib.Backup
{
    public class AviWriter
    {
        private BinaryWriter m_Writer;
        private readonly List<int> m_lstOffset = new List<int>();
        private readonly List<int> m_lstSize = new List<int>();
        private readonly List<bool> m_lstKey = new List<bool>();
        private long m_nMoviPos;
        private DateTime m_dtFirst, m_dtLast;

        public AviWriter(string strPath, string strFile, int nTrackID)
        {
            m_Writer = new BinaryWriter(File.Create(Path.Combine(strPath, strFile)));
        }

        private void Fourcc(string s)
        {
            m_Writer.Write(Encoding.ASCII.GetBytes(s));
        }

        private static string CodecFourcc(CODEC_TYPE nCodec)
        {
            switch (nCodec)
            {
                case CODEC_TYPE.CODEC_MJPG: return "MJPG";
                case CODEC_TYPE.CODEC_H265: return "HEVC";
                case CODEC_TYPE.CODEC_MP42: return "MP42";
                case CODEC_TYPE.CODEC_THEO: return "theo";
                default: return "H264";
            }
        }

        // Headers for a 1-stream AVI; counts, rate and sizes are written as 0 and set in Close.
        private void WriteHeaders(VideoFrame frame)
        {
            Fourcc("RIFF"); m_Writer.Write(0); Fourcc("AVI ");
            Fourcc("LIST"); m_Writer.Write(4 + 8 + 56 + 8 + 4 + 8 + 56 + 8 + 40); Fourcc("hdrl");
            Fourcc("avih"); m_Writer.Write(56);
            m_Writer.Write(0); m_Writer.Write(0); m_Writer.Write(0); m_Writer.Write(0x10);        // us/frame, max bytes/s, padding, AVIF_HASINDEX
            m_Writer.Write(0); m_Writer.Write(0); m_Writer.Write(1); m_Writer.Write(0);           // frames, initial, streams, buffer
            m_Writer.Write((int)frame.m_nWidth); m_Writer.Write((int)frame.m_nHeight); m_Writer.Write(new byte[16]);
            Fourcc("LIST"); m_Writer.Write(4 + 8 + 56 + 8 + 40); Fourcc("strl");
            Fourcc("strh"); m_Writer.Write(56); Fourcc("vids"); Fourcc(CodecFourcc(frame.m_nCodecType));
            m_Writer.Write(0); m_Writer.Write(0); m_Writer.Write(0);                               // flags, priority+language, initial
            m_Writer.Write(1000); m_Writer.Write(0); m_Writer.Write(0); m_Writer.Write(0);         // scale, rate, start, length
            m_Writer.Write(0); m_Writer.Write(-1); m_Writer.Write(0);                              // buffer, quality, sample size
            m_Writer.Write((short)0); m_Writer.Write((short)0); m_Writer.Write((short)frame.m_nWidth); m_Writer.Write((short)frame.m_nHeight);
            Fourcc("strf"); m_Writer.Write(40);
            m_Writer.Write(40); m_Writer.Write((int)frame.m_nWidth); m_Writer.Write((int)frame.m_nHeight);
            m_Writer.Write((short)1); m_Writer.Write((short)24); Fourcc(CodecFourcc(frame.m_nCodecType));
            m_Writer.Write(frame.m_nWidth * frame.m_nHeight * 3); m_Writer.Write(new byte[16]);
            Fourcc("LIST"); m_nMoviPos = m_Writer.BaseStream.Position; m_Writer.Write(0); Fourcc("movi");
        }

        // 0 when written; 1060 when the disk refused it.
        public int WriteVideoFrame(VideoFrame frame)
        {
            if (m_Writer == null || frame.m_btFrame == null) return (int)RES_CODE.FAIL;
            try
            {
                if (m_nMoviPos == 0)
                {
                    WriteHeaders(frame);
                    m_dtFirst = frame.m_tRecTime.ToDateTime();
                }
                m_dtLast = frame.m_tRecTime.ToDateTime();
                m_lstOffset.Add((int)(m_Writer.BaseStream.Position - m_nMoviPos - 4));
                m_lstSize.Add(frame.m_btFrame.Length);
                m_lstKey.Add(frame.m_nFrameType == FRAME_TYPE.I_FRAME);
                Fourcc("00dc"); m_Writer.Write(frame.m_btFrame.Length); m_Writer.Write(frame.m_btFrame);
                if (frame.m_btFrame.Length % 2 == 1) m_Writer.Write((byte)0);
                return 0;
            }
            catch (IOException)
            {
                return 1060;
            }
        }

        public void Close()
        {
            if (m_Writer == null) return;
            if (m_nMoviPos > 0)
            {
                long nMoviEnd = m_Writer.BaseStream.Position;
                Fourcc("idx1"); m_Writer.Write(m_lstOffset.Count * 16);
                for (int i = 0; i < m_lstOffset.Count; i++)
                {
                    Fourcc("00dc"); m_Writer.Write(m_lstKey[i] ? 0x10 : 0); m_Writer.Write(m_lstOffset[i]); m_Writer.Write(m_lstSize[i]);
                }
                long nEnd = m_Writer.BaseStream.Position;
                double dSeconds = Math.Max(1, (m_dtLast - m_dtFirst).TotalSeconds + 1);
                int nRate = (int)Math.Round(m_lstOffset.Count * 1000 / dSeconds);   // frames per 1000 s (scale 1000)
                Patch(4, (int)(nEnd - 8));
                Patch(32, (int)(1000000000L / Math.Max(1, nRate)));                      // avih: microseconds per frame
                Patch(48, m_lstOffset.Count);                                               // avih: total frames
                Patch(132, nRate);                                                          // strh: rate
                Patch(140, m_lstOffset.Count);                                              // strh: length
                Patch(m_nMoviPos, (int)(nMoviEnd - m_nMoviPos - 4));
            }
            m_Writer.Close();
            m_Writer = null;
        }

        private void Patch(long nPos, int nValue)
        {
            m_Writer.BaseStream.Position = nPos;
            m_Writer.Write(nValue);
        }
    }
}
