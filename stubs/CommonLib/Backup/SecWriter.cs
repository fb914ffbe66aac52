// Stand-in for CommonLib.Backup's SEC backup files (the maker's common library): SecWriter writes the frames it is given to a .sec file (own simple format below) and signs them, SecReader reads back its time index and frames and checks the signature.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using CommonLib.Control;

namespace CommonLib.Backup
{
    // File: "SEC1", camera Guid, model, camera, track id, hash of the password key (empty when open), fisheye lens/install/view mode,
    // masks, signature flag (when signed: the signature file's path and the HMAC-SHA256 of all the frame records that follow, keyed by that file's
    // contents); then frame records: kind (0 video, 1 audio, 2 meta), time (ticks, DST flag), kind data, length, bytes
    // (bytes XOR-ed with the key, the SHA-256 of the password, when there is one).
    public class SecWriter
    {
        // A rectangle of the picture to hide, in picture coordinates, over a time span (or always).
        public class PrivacyMasking
        {
            public Point left_up;
            public Point right_down;
            public bool isFullLengthMasking;
            public SYSTEM_TIME start_time;
            public SYSTEM_TIME end_time;
        }

        // NONE/NORMAL/SINGLE: one file; MULTI_FIRST starts a multi-channel backup, MULTI/MULTI_DEVICE adds a file to it.
        public enum MULTI_BACKUP_TYPE
        {
            NONE = 0, NORMAL = NONE, SINGLE = NONE, MULTI_FIRST, MULTI, MULTI_DEVICE = MULTI
        }

        // The files of a multi-channel backup, listed in SecList.txt beside them when the backup ends.
        public class SecListInfo
        {
            public string m_strPath;
            public List<string> m_lstFile = new List<string>();
        }

        internal static readonly byte[] MAGIC = Encoding.ASCII.GetBytes("SEC1");
        internal const int SIGNATURE_LENGTH = 32;
        private static SecListInfo m_CurSecList;
        private BinaryWriter m_Writer;
        private readonly byte[] m_btKey;
        // The signature's key (the signature file's contents; null: not signed) and where the frame records start.
        private readonly byte[] m_btSignKey;
        private readonly long m_nFramePos;

        public SecWriter(string strPath, string strFile, string strModel, string strCamera, string strPassword, int nTrackID,
            FISHEYE_LENS_TYPE nLensType, uint nInstType, FISHEYE_VIEWMODE_TYPE_SEC nViewMode, int nDewarpParam, byte[] btDewarpData,
            int nMaskCount, PrivacyMasking[] masks, bool bDigitalSignature, string strUserPassword, string strSignatureFile, string strReserved,
            bool bReserved, MULTI_BACKUP_TYPE nMultiType)
        {
            m_btKey = HashPassword(strPassword);
            m_Writer = new BinaryWriter(File.Create(Path.Combine(strPath, strFile)));
            m_Writer.Write(MAGIC);
            m_Writer.Write(Guid.NewGuid().ToByteArray());
            m_Writer.Write(strModel ?? "");
            m_Writer.Write(strCamera ?? "");
            m_Writer.Write(nTrackID);
            byte[] btCheck = KeyCheck(m_btKey);
            m_Writer.Write(btCheck.Length);
            m_Writer.Write(btCheck);
            m_Writer.Write((uint)nLensType);
            m_Writer.Write(nInstType);
            m_Writer.Write((int)nViewMode);
            m_Writer.Write(masks == null ? 0 : masks.Length);
            foreach (PrivacyMasking mask in masks ?? new PrivacyMasking[0])
            {
                m_Writer.Write(mask.left_up.X); m_Writer.Write(mask.left_up.Y);
                m_Writer.Write(mask.right_down.X); m_Writer.Write(mask.right_down.Y);
                m_Writer.Write(mask.isFullLengthMasking);
                WriteTime(mask.start_time);
                WriteTime(mask.end_time);
            }
            m_btSignKey = bDigitalSignature && File.Exists(strSignatureFile) ? File.ReadAllBytes(strSignatureFile) : null;
            m_Writer.Write(m_btSignKey != null);
            if (m_btSignKey != null)
            {
                m_Writer.Write(Path.GetFullPath(strSignatureFile));
                m_Writer.Write(new byte[SIGNATURE_LENGTH]);
            }
            m_nFramePos = m_Writer.BaseStream.Position;
            if (nMultiType == MULTI_BACKUP_TYPE.MULTI_FIRST || (nMultiType == MULTI_BACKUP_TYPE.MULTI && m_CurSecList == null))
                m_CurSecList = new SecListInfo { m_strPath = strPath };
            if (nMultiType != MULTI_BACKUP_TYPE.NONE)
                m_CurSecList.m_lstFile.Add(strFile);
        }

        public SecWriter(string strPath, string strFile, string strModel, string strCamera, string strPassword, int nTrackID,
            int nMaskCount, PrivacyMasking[] masks, bool bDigitalSignature, string strUserPassword, string strSignatureFile, string strReserved,
            bool bReserved, MULTI_BACKUP_TYPE nMultiType)
            : this(strPath, strFile, strModel, strCamera, strPassword, nTrackID, 0, 0, FISHEYE_VIEWMODE_TYPE_SEC.SINGLE, 0, null,
                  nMaskCount, masks, bDigitalSignature, strUserPassword, strSignatureFile, strReserved, bReserved, nMultiType)
        {
        }

        internal static byte[] HashPassword(string strPassword)
        {
            if (string.IsNullOrEmpty(strPassword)) return new byte[0];
            using (SHA256 sha = SHA256.Create()) return sha.ComputeHash(Encoding.UTF8.GetBytes(strPassword));
        }

        // What the file keeps of the key: its own hash, so that the key itself is not in the file.
        internal static byte[] KeyCheck(byte[] btKey)
        {
            if (btKey.Length == 0) return btKey;
            using (SHA256 sha = SHA256.Create()) return sha.ComputeHash(btKey);
        }

        // The keyed digest of a stream's bytes from where it stands to its end.
        internal static byte[] Digest(Stream stream, byte[] btKey)
        {
            using (HMACSHA256 hmac = new HMACSHA256(btKey)) return hmac.ComputeHash(stream);
        }

        internal static byte[] Crypt(byte[] btData, byte[] btKey)
        {
            byte[] btOut = (byte[])btData.Clone();
            for (int i = 0; btKey.Length > 0 && i < btOut.Length; i++) btOut[i] ^= btKey[i % btKey.Length];
            return btOut;
        }

        private void WriteTime(SYSTEM_TIME t)
        {
            m_Writer.Write(t.ToDateTime().Ticks);
            m_Writer.Write(t.bDST);
        }

        public bool IsClose
        {
            get { return m_Writer == null; }
        }

        // 0 when written; 1060 when the disk refused it (full or gone).
        private int WriteFrame(byte nKind, BaseFrame frame, Action<BinaryWriter> writeKindData)
        {
            if (m_Writer == null || frame.m_btFrame == null) return (int)RES_CODE.FAIL;
            try
            {
                m_Writer.Write(nKind);
                WriteTime(frame.m_tRecTime);
                writeKindData(m_Writer);
                m_Writer.Write(frame.m_btFrame.Length);
                m_Writer.Write(Crypt(frame.m_btFrame, m_btKey));
                return 0;
            }
            catch (IOException)
            {
                return 1060;
            }
        }

        public int WriteVideoFrame(VideoFrame frame)
        {
            return WriteFrame(0, frame, w =>
            {
                w.Write((byte)frame.m_nFrameType); w.Write((int)frame.m_nCodecType);
                w.Write(frame.m_nWidth); w.Write(frame.m_nHeight); w.Write(frame.m_nTimeStamp);
            });
        }

        public int WriteAudioFrame(AudioFrame frame)
        {
            return WriteFrame(1, frame, w => w.Write(frame.m_nSampling));
        }

        public int WriteMetaFrame(MetaFrame frame)
        {
            return WriteFrame(2, frame, w => { });
        }

        // A signed file gets the digest of the frames written in the place kept for it.
        public void Close()
        {
            if (m_Writer == null) return;
            if (m_btSignKey != null)
            {
                m_Writer.Flush();
                m_Writer.BaseStream.Position = m_nFramePos;
                byte[] btDigest = Digest(m_Writer.BaseStream, m_btSignKey);
                m_Writer.BaseStream.Position = m_nFramePos - SIGNATURE_LENGTH;
                m_Writer.Write(btDigest);
            }
            m_Writer.Close();
            m_Writer = null;
        }

        public SecListInfo GetSecListInfo()
        {
            return m_CurSecList;
        }

        public void TerminateSecList(SecListInfo info)
        {
            if (info != null)
                File.WriteAllLines(Path.Combine(info.m_strPath, "SecList.txt"), info.m_lstFile);
            if (info == m_CurSecList) m_CurSecList = null;
        }
    }

    public class SecReader
    {
        private readonly string m_strFile;
        private Guid m_CamUuid;
        private int m_nTrackID;
        private byte[] m_btKeyCheck = new byte[0];
        private long m_nFramePos = -1;
        public bool bEncrypt;
        // The file was written with a digital signature: the signature file that keyed it and the digest.
        public bool bSigned;
        private string m_strSignatureFile;
        private byte[] m_btSignature;
        // The privacy masks the file keeps (the areas a player hides).
        public List<SecWriter.PrivacyMasking> m_lstMask = new List<SecWriter.PrivacyMasking>();

        public SecReader(string strFile)
        {
            m_strFile = strFile;
            try
            {
                using (BinaryReader r = new BinaryReader(File.OpenRead(strFile)))
                {
                    if (Encoding.ASCII.GetString(r.ReadBytes(4)) != "SEC1") return;
                    m_CamUuid = new Guid(r.ReadBytes(16));
                    r.ReadString(); r.ReadString();
                    m_nTrackID = r.ReadInt32();
                    m_btKeyCheck = r.ReadBytes(r.ReadInt32());
                    bEncrypt = m_btKeyCheck.Length > 0;
                    r.ReadBytes(12);
                    for (int i = r.ReadInt32(); i > 0; i--)
                        m_lstMask.Add(new SecWriter.PrivacyMasking { left_up = new Point(r.ReadInt32(), r.ReadInt32()), right_down = new Point(r.ReadInt32(), r.ReadInt32()),
                            isFullLengthMasking = r.ReadBoolean(), start_time = ReadTime(r), end_time = ReadTime(r) });
                    bSigned = r.ReadBoolean();
                    if (bSigned)
                    {
                        m_strSignatureFile = r.ReadString();
                        m_btSignature = r.ReadBytes(SecWriter.SIGNATURE_LENGTH);
                    }
                    m_nFramePos = r.BaseStream.Position;
                }
            }
            catch (IOException) { }
        }

        private static SYSTEM_TIME ReadTime(BinaryReader r)
        {
            return new SYSTEM_TIME(new DateTime(r.ReadInt64()), r.ReadByte());
        }

        // The digest of the frames recomputed with the signature file's key is the one kept: nothing has changed since the file was signed.
        public bool VerifySignature()
        {
            if (!bSigned || m_nFramePos < 0 || !File.Exists(m_strSignatureFile)) return false;
            using (FileStream fs = File.OpenRead(m_strFile))
            {
                fs.Position = m_nFramePos;
                return Convert.ToBase64String(SecWriter.Digest(fs, File.ReadAllBytes(m_strSignatureFile))) == Convert.ToBase64String(m_btSignature);
            }
        }

        // The frames of the file; null when the password does not open it.
        public List<BaseFrame> ReadFrames(string strPassword)
        {
            byte[] btKey = SecWriter.HashPassword(strPassword);
            if (Convert.ToBase64String(SecWriter.KeyCheck(btKey)) != Convert.ToBase64String(m_btKeyCheck)) return null;
            return Read(btKey);
        }

        private List<BaseFrame> Read(byte[] btKey)
        {
            List<BaseFrame> lstFrame = new List<BaseFrame>();
            if (m_nFramePos < 0) return lstFrame;
            using (BinaryReader r = new BinaryReader(File.OpenRead(m_strFile)))
            {
                r.BaseStream.Position = m_nFramePos;
                while (r.BaseStream.Position < r.BaseStream.Length)
                {
                    byte nKind = r.ReadByte();
                    SYSTEM_TIME t = ReadTime(r);
                    BaseFrame frame;
                    if (nKind == 0)
                        frame = new VideoFrame { m_nFrameType = (FRAME_TYPE)r.ReadByte(), m_nCodecType = (CODEC_TYPE)r.ReadInt32(),
                            m_nWidth = r.ReadUInt16(), m_nHeight = r.ReadUInt16(), m_nTimeStamp = r.ReadUInt32() };
                    else if (nKind == 1)
                        frame = new AudioFrame { m_nSampling = r.ReadInt32() };
                    else
                        frame = new MetaFrame();
                    frame.m_tRecTime = t;
                    frame.m_btFrame = SecWriter.Crypt(r.ReadBytes(r.ReadInt32()), btKey);
                    lstFrame.Add(frame);
                }
            }
            return lstFrame;
        }

        // The recorded spans of the file (video frames less than 2 s apart belong to one span), as a time-search answer for the file's camera.
        public SearchTime GetTimeIndexInfo()
        {
            SearchTime st = new SearchTime { Uuid = m_CamUuid, m_nTrackID = m_nTrackID };
            st.m_lstCamUuid.Add(m_CamUuid);
            SearchTime.Record rec = null;
            DateTime dtLast = DateTime.MinValue;
            foreach (BaseFrame frame in Read(new byte[0]))
            {
                if (!(frame is VideoFrame)) continue;
                DateTime dt = frame.m_tRecTime.ToDateTime().AddHours(-frame.m_tRecTime.bDST);
                if (rec == null || (dt - dtLast).TotalSeconds > 2)
                {
                    rec = new SearchTime.Record { m_CamUuid = m_CamUuid, m_tStart = frame.m_tRecTime, m_nRecType = RECORD_TYPE.Continue, m_nTrackID = m_nTrackID };
                    st.m_lstRecData.Add(rec);
                }
                rec.m_tEnd = frame.m_tRecTime;
                dtLast = dt;
            }
            if (st.m_lstRecData.Count > 0)
            {
                st.m_tStart = st.m_lstRecData[0].m_tStart;
                st.m_tEnd = rec.m_tEnd;
            }
            return st;
        }
    }
}
