// Stand-in for the client's data center (the host's store of devices, cameras, users and settings that the view reads as m_DataCenter).
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLib.Channels;
using CommonLib.Control;

namespace CommonLib
{
    public class UserGroup : BaseObj
    {
        public USER_CAP m_nPermission;
    }

    public class SiteTableInfo : BaseObj
    {
        public enum OPERATION { ASSIGN = 0, DELETE }

        public OPERATION Operation;
    }

    // The channels a site (user group) may see.
    public class SiteTable
    {
        private readonly DataCenter m_DataCenter;

        public SiteTable(DataCenter dataCenter)
        {
            m_DataCenter = dataCenter;
        }

        public object GetNode(Guid uuid)
        {
            return m_DataCenter.GetChannel(uuid);
        }
    }

    public class DataCenter
    {
        private static readonly DataCenter m_Instance = new DataCenter();
        private readonly Dictionary<Guid, BaseObj> m_dicObject = new Dictionary<Guid, BaseObj>();

        public Guid UserUuid;
        public Guid UserGroupUuid;
        public SystemInfo SysInfo = new SystemInfo();
        public EventTable EvtTable = new EventTable();

        public static DataCenter GetInstance()
        {
            return m_Instance;
        }

        // Devices, cameras, users and user groups are all kept by their Uuid.
        public void Add(BaseObj obj)
        {
            lock (m_dicObject) m_dicObject[obj.Uuid] = obj;
        }

        public object GetEntity(Guid uuid)
        {
            BaseObj obj;
            lock (m_dicObject) return m_dicObject.TryGetValue(uuid, out obj) ? obj : null;
        }

        public BaseObj GetConfig(Guid uuid)
        {
            return GetEntity(uuid) as BaseObj;
        }

        public BaseUnit GetChannel(Guid uuid)
        {
            return GetEntity(uuid) as BaseUnit;
        }

        public Guid GetParentUuid(Guid uuid)
        {
            BaseUnit unit = GetChannel(uuid);
            return unit == null ? Guid.Empty : unit.ParentUuid;
        }

        public Channel GetParentChannel(Guid uuid)
        {
            return GetChannel(GetParentUuid(uuid)) as Channel;
        }

        public List<BaseUnit> GetChannelList(CHANNEL_TYPE nType)
        {
            lock (m_dicObject) return m_dicObject.Values.OfType<BaseUnit>().Where(u => u.ChannelType == nType).ToList();
        }

        public void GetSubChannels(Guid uuid, ref List<BaseUnit> lstUnit)
        {
            lock (m_dicObject) lstUnit.AddRange(m_dicObject.Values.OfType<BaseUnit>().Where(u => u.ParentUuid == uuid));
        }

        public SiteTable GetSiteTable(Guid uuid)
        {
            return new SiteTable(this);
        }

        // The rights of the logged-in user's group (none when the host set no group).
        public USER_CAP FindParentUserPermission(Guid uuid)
        {
            UserGroup group = GetConfig(UserGroupUuid) as UserGroup;
            return group == null ? USER_CAP.USER_CAP_NONE : group.m_nPermission;
        }

        public bool CheckUserPermission(Guid userGroupUuid, USER_CAP nCap)
        {
            UserGroup group = GetConfig(userGroupUuid) as UserGroup;
            return group != null && (group.m_nPermission & nCap) == nCap;
        }
    }
}
