// Stand-in for CommonLib.Backup's one-time scheduled backup (OTSB) settings (the maker's common library): what the view sends, as XML, to the server that runs the backup later.
using System;
using System.Collections.Generic;

namespace CommonLib.Backup
{
    public enum OTSB_BACKUP_TYPE
    {
        SEC_TYPE = 0, AVI_TYPE
    }

    public class OTSB_Info
    {
        public List<OTSBDevice> BACKUP_DEVICE = new List<OTSBDevice>();
    }

    public class OTSBDevice
    {
        public Guid DEVICE_UuID;
        public List<OTSBChannel> BACKUP_CHANNEL = new List<OTSBChannel>();
    }

    public class OTSBChannel
    {
        public Guid CHANNEL_UID;
        public OTSB_BACKUP_TYPE BACKUP_TYPE;
        public string BACKUP_PATH;
        public string BACKUP_UNC_PATH;
        public string BACKUP_FILENAME;
        public string MODEL_NAME;
        public string CAMERA_NAME;
        public string SEC_PWD;
        public string USER_PWD;
        public SYSTEM_TIME REC_STARTTIME;
        public SYSTEM_TIME REC_ENDTIME;
        public DateTime BACKUP_STARTTIME;
        public int MEDIA_TRACK_ID;
        public int OVERLAB_ID;
        public uint FISHEYE_LENS_TYPE;
        public bool IS_DIGITALSIGNATURE;
        public string DIGITALSIGNATURE_FILE_PATH;
        public List<SecWriter.PrivacyMasking> PRIVACY_MASK = new List<SecWriter.PrivacyMasking>();
    }

    // The request that carries an OTSB_Info as XML.
    public class OTSBRequest : BaseObj
    {
        public string m_strDataXml;
    }
}
