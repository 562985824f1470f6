/*
 * Wraps one CPoliciesData native block and exposes its sections as paired Get and Set methods,
 * each at a fixed byte offset into that block. A getter builds a managed wrapper from a pointer
 * into the block, and a setter calls Fill, or CopyTo, on the supplied wrapper with the same
 * address. PoliciesObjectBase supplies the shared object behavior: Id at byte 4, the 1 to 100
 * system id range, ObjectId, cloning through CopyPoliciesData and variant conversion.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;
using System.Timers;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

using NativeLists;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// Object contains CentralServer policies
    /// </summary>
    
    public abstract class PoliciesObjectBase : PoliciesNativeBase, ICSObject
    {
        /// <summary>
        /// Serialization and parent lookup delegate to CSObjectRecord exactly as the object bases
        /// in ClientImpl do.
        /// </summary>
        public virtual byte[] SerializeToByteArray()
        {
            return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
        }

        public virtual int GetParentResourceId()
        {
            return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
        }

        /// <summary>
        /// Object type
        /// </summary>
        
        public OBJECT_TYPE m_ObjectType;
        /// <summary>
        /// Database type
        /// </summary>
        protected DatabaseType _DatabaseType;
        
        protected PoliciesObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            // Policies start as Configuration until DatabaseType is set; the value lives outside
            // the native block.
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        virtual public object Clone()
        {
            return CloneInstance();
        }
        virtual public Policies CloneEx()
        {
            // CloneInstance is already typed Policies, so the as conversion does not change a
            // non-null result.
            return CloneInstance() as Policies;
        }
        /// <summary>
        /// Get object type
        /// </summary>
        
        virtual public CSObjectTypes ObjectType
        {
            get
            {
                return (CSObjectTypes)m_ObjectType;
            }
        }
        /// <summary>
        /// Get policy id
        /// </summary>
        
        virtual public unsafe int Id
        {
            [SecurityCritical]
            get
            {
                // Id is the int at byte 4 of the CPoliciesData block, reached by byte arithmetic
                // on the pointer cast to long.
                return *((int*)((long)this.m_pData + 4L));
            }
            [SecurityCritical]
            set
            {
                *(int*)((long)this.m_pData + 4L) = value;
            }
        }
        [SecuritySafeCritical]
        virtual public unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)this.m_pData);
        }
        /// <summary>
        /// Check if policy is system or not
        /// </summary>
        
        virtual public unsafe bool IsSystemObject
        {
            [SecuritySafeCritical]
            get
            {
                int num;
                int value = *((int*)((long)this.m_pData + 4L));
                // Ids 1 to 100 inclusive are system policies: Id 1 gives true, Id 0 or 101 gives
                // false.
                if (value <= 100 && value > 0)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                return (byte)num != 0;
            }
        }
        
        static public int LastSystemObjectId
        {
            [SecuritySafeCritical]
            get
            {
                // Matches the literal bound in IsSystemObject, which does not read this property.
                return 100;
            }
        }
        
        virtual public ObjectId ObjectId
        {
            get
            {
                ObjectId objectId = new ObjectId();

                int id = Id;
                CSObjectTypes objectType = ObjectType;
                objectId.Type = objectType;
                objectId.Id = id;

                return objectId;
            }
        }
        
        virtual public DatabaseType DatabaseType
        {
            get
            {
                return _DatabaseType;
            }
            set
            {
                _DatabaseType = value;
            }
        }
        [SecuritySafeCritical]
        virtual protected unsafe Policies CloneInstance()
        {
            Policies clonedPolicies = (Policies)CreateEmpty();
            // The new Policies allocated its own block in PoliciesNativeBase; CopyPoliciesData
            // fills it from this one before the managed DatabaseType is copied.
            Module1.CopyPoliciesData(clonedPolicies.m_pData, m_pData);
            clonedPolicies._DatabaseType = _DatabaseType;
            return clonedPolicies;
        }
        virtual protected object CreateEmpty()
        {
            return new Policies();
        }
        [SecurityCritical]
        unsafe internal void SetAsVariant(tagVARIANT* vData)
        {
            // Converts the struct beginning 4 bytes into the block into the caller's variant
            // array.
            Module1.PoliciesToVariant((PoliciesNativeStruct*)((long)m_pData + 4L), (NativeLists.CComVariantArray *)vData);
        }
    }

    public partial class Policies : PoliciesObjectBase
    {
        /// <summary>
        /// Passes its CSObjectTypes value cast to OBJECT_TYPE, so ObjectType reads back
        /// CSObjectTypes.Policies.
        /// </summary>
        public Policies()
            : base((OBJECT_TYPE)CSObjectTypes.Policies)
        {
        }

        public unsafe ServerUserPolicies GetUserPolicies()
        {
            // Each section wrapper is built from a pointer at a fixed offset into this block, here
            // 12; these offsets must match the CPoliciesData layout since nothing here checks
            // them.
            return new ServerUserPolicies((CServerUserPoliciesData*)((long)this.m_pData + 12L));
        }
        public unsafe void SetUserPolicies(ServerUserPolicies userPolicies)
        {
            // Setters call the wrapper's Fill with the same offset the matching getter uses, so
            // userPolicies must not be null or the call throws NullReferenceException.
            userPolicies.Fill((CServerUserPoliciesData*)((long)this.m_pData + 12L));
        }
        public unsafe ServerSystemPolicies GetSystemPolicies()
        {
            // Offsets are not in method order: user policies sit at 12, audit at 64, system at 96
            // and bookmark at 120.
            return new ServerSystemPolicies((CSystemPoliciesData*)((long)this.m_pData + 96L));
        }
        public unsafe void SetSystemPolicies(ServerSystemPolicies systemPolicies)
        {
            systemPolicies.Fill((CSystemPoliciesData*)((long)this.m_pData + 96L));
        }
        public unsafe ServerAuditPolicy GetAuditPolicy()
        {
            return new ServerAuditPolicy((CServerAuditPolicyData*)((long)this.m_pData + 64L));
        }
        public unsafe void SetAuditPolicy(ServerAuditPolicy ServerAuditPolicy)
        {
            ServerAuditPolicy.Fill((CServerAuditPolicyData*)((long)this.m_pData + 64L));
        }
        public unsafe ServerBookmarkPolicy GetBookmarkPolicy()
        {
            return new ServerBookmarkPolicy((CServerBookmarkPolicyData*)((long)this.m_pData + 120L));
        }
        public unsafe void SetBookmarkPolicy(ServerBookmarkPolicy ServerBookmarkPolicy)
        {
            ServerBookmarkPolicy.Fill((CServerBookmarkPolicyData*)((long)this.m_pData + 120L));
        }
        public unsafe CloudServiceConfiguration GetCloudServiceConfiguration()
        {
            // Cloud settings begin at byte 156, followed by the text pointer at 168 and the auth
            // section at 172.
            return new CloudServiceConfiguration((CCloudServiceConfiguration*)((long)this.m_pData + 156L));
        }
        public unsafe void SetCloudServiceConfiguration(CloudServiceConfiguration configuration)
        {
            configuration.Fill((CCloudServiceConfiguration*)((long)this.m_pData + 156L));
        }
        public unsafe string GetCyberSecurityConfiguration()
        {
            // Read-only section: the char pointer at 168 is copied into a new string on each call
            // and no matching setter exists.
            return new string(*(char**)((long)this.m_pData + 168L));
        }
        public unsafe AuthServiceConfiguration GetAuthServiceConfiguration()
        {
            return new AuthServiceConfiguration((CAuthConfiguration*)((long)this.m_pData + 172L));
        }
        public unsafe void SetAuthServiceConfiguration(AuthServiceConfiguration configuration)
        {
            configuration.Fill((CAuthConfiguration*)((long)this.m_pData + 172L));
        }
        public unsafe VideoSharingServiceConfiguration GetVideoSharingServiceConfiguration()
        {
            // Video sharing uses offset 200 for both get and set.
            return new VideoSharingServiceConfiguration((CShareVideoConfiguration*)((long)this.m_pData + 200L));
        }
        public unsafe void SetVideoSharingServiceConfiguration(VideoSharingServiceConfiguration configuration)
        {
            configuration.Fill((CShareVideoConfiguration*)((long)this.m_pData + 200L));
        }
        public unsafe AccessControlConfiguration GetAccessControlConfiguration()
        {
            return new AccessControlConfiguration((CAccessControlConfiguration*)((long)this.m_pData + 260L));
        }
        public unsafe void SetAccessControlConfiguration(AccessControlConfiguration configuration)
        {
            // Unlike the other setters this one calls CopyTo instead of Fill, with the same target
            // pointer at 260 that the getter uses.
            configuration.CopyTo((CAccessControlConfiguration*)((long)this.m_pData + 260L));
        }
    }
}
