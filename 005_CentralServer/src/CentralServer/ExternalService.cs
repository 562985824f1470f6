/*
 * Gives managed access to one external service record by reading and writing fixed byte offsets in
 * the native block m_pData, which NativeServiceObjectBase owns. Integer fields are read and
 * written in place. String fields are read-only: each read follows a stored char pointer and
 * copies the text into a new managed string. The two list methods walk native lists stored inside
 * the block, at offsets 36 and 68, through Module1.GetHeadPosition and Module1.GetNext, and build
 * one TitleIdPair per node.
 */
using System;
using System.Collections.Generic;

using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// ExternalService class.
    /// </summary>
    public class ExternalService : ExternalServiceEnableableBase
    {
        /// <summary>
        /// Returns the ParentId field at offset 28 directly, replacing the CSObjectRecord lookup
        /// that ExternalServiceObjectBase uses.
        /// </summary>
        public override int GetParentResourceId()
        {
            return ParentId;
        }

        /// <summary>
        /// These static fields back the read-only CamioServiceType and ActiveGuardServiceType
        /// properties and stay null until something in the assembly assigns them.
        /// </summary>
        static internal string m_sCamioServiceType;
        static internal string m_sActiveGuardServiceType;
        /// <summary>
        /// ExternalService's parent ExternalServiceGroup id.
        /// </summary>
        public int ParentId
        {
            set
            {
                unsafe
                {
                    // The setter and getter must use the same offset, 28, or a written value will
                    // not read back.
                    nint nPtr = (nint)m_pData + 28;

                    *(int*)nPtr = value;
                }
            }

            get
            {
                unsafe
                {
                    nint nPtr = (nint)m_pData + 28;

                    return *(int*)nPtr;
                }
            }
        }

        /// <summary>
        /// ExternalService's assigned server id.
        /// </summary>
        public int ServerId
        {
            set
            {
                unsafe
                {
                    // The 4-byte int at offset 96 ends where the IsEnabled flag at offset 100 in
                    // ExternalServiceEnableableBase begins.
                    nint nPtr = (nint)m_pData + 96;

                    *(int*)nPtr = value;
                }
            }

            get
            {
                unsafe
                {
                    nint nPtr = (nint)m_pData + 96;

                    return *(int*)nPtr;
                }
            }
        }

        /// <summary>
        /// ExternalService's service type.
        /// </summary>
        public string ServiceType
        {
            get
            {
                unsafe
                {
                    nint nPtr = (nint)m_pData + 32;
                    // Each call copies the null-terminated text at the pointer stored at offset
                    // 32, so the result does not follow later changes to the native string.
                    return new string(*(char**)nPtr);
                }
            }
        }

        /// <summary>
        /// ExternalService's configuration XML format string.
        /// </summary>
        public string Configuration
        {
            get
            {
                unsafe
                {
                    // The string offsets 32, 60 and 92 used by these getters are the same three
                    // offsets passed to NativeRecord.Allocate and Free in NativeServiceObjectBase.
                    nint nPtr = (nint)m_pData + 92;
                    return new string(*(char**)nPtr);
                }
            }
        }

        /// <summary>
        /// ExternalService's search criteria.
        /// </summary>
        public string SearchCriteria
        {
            get
            {
                unsafe
                {
                    nint nPtr = (nint)m_pData + 60;
                    // SearchCriteria's pointer sits at offset 60, just before the
                    // SearchCriteriaDataVersion int at 64.
                    return new string(*(char**)nPtr);
                }
            }
        }

        /// <summary>
        /// ExternalService's search cirteria data version.
        /// </summary>
        public int SearchCriteriaDataVersion
        {
            set
            {
                unsafe
                {
                    nint nPtr = (nint)m_pData + 64;

                    *(int*)nPtr = value;
                }
            }

            get
            {
                unsafe
                {
                    nint nPtr = (nint)m_pData + 64;

                    return *(int*)nPtr;
                }
            }
        }

        /// <summary>
        /// CamIO service type.
        /// </summary>
        static public string CamioServiceType
        {
            get
            {
                return m_sCamioServiceType;
            }
        }

        /// <summary>
        /// ActiveGuard service type.
        /// </summary>
        static public string ActiveGuardServiceType
        {
            get
            {
                return m_sActiveGuardServiceType;
            }
        }

        /// <summary>
        /// Returns target events that assigned to this service.
        /// </summary>
        /// <returns>
        /// The list that contains TitleIdPair instances.
        /// </returns>
        public unsafe List<TitleIdPair> GetTargetEventList()
        {
            List<TitleIdPair> list = new List<TitleIdPair>();

            // The list header starts at offset 36. GetHeadPosition receives both the header
            // address and the int in its first word.
            nint nList = (nint)m_pData + 36;
            __POSITION* pos = (__POSITION*)Module1.GetHeadPosition((NativeLists.ExternalServiceItems*)nList, *(int*)nList);
            NativeLists.ExternalServiceItems.CNode* pNode;
            // The loop ends when GetNext returns null, so an empty native list gives an empty List
            // rather than null.
            while (pos != null)
            {
                // The header address is recomputed from m_pData on every pass and then passed to
                // GetNext.
                nList = (nint)m_pData + 36;
                pNode = (NativeLists.ExternalServiceItems.CNode*)pos;
                // pos is advanced before the current node's fields are read, so pNode still points
                // at the node being converted.
                pos = (__POSITION*)Module1.GetNext((NativeLists.ExternalServiceItems*)nList, pNode);

                // A node's first word holds the id pointer and the word 4 bytes on holds the title
                // pointer. TitleIdPair takes them title first, id second.
                char* pId = *(char**)pNode;
                char* pTitle = *(char**)((nint)pNode + 4);

                list.Add(new TitleIdPair(pTitle, pId));
            }

            return list;
        }

        /// <summary>
        /// Returns target actions that assigned to this service.
        /// </summary>
        /// <returns>
        /// The list that contains TitleIdPair instances.
        /// </returns>
        public unsafe List<TitleIdPair> GetTargetActionList()
        {
            List<TitleIdPair> list = new List<TitleIdPair>();

            // This is the same walk as GetTargetEventList, but over the list whose header is at
            // offset 68.
            nint nList = (nint)m_pData + 68;
            __POSITION* pos = (__POSITION*)Module1.GetHeadPosition((NativeLists.ExternalServiceItems*)nList, *(int*)nList);
            NativeLists.ExternalServiceItems.CNode* pNode;
            while (pos != null)
            {
                nList = (nint)m_pData + 68;
                pNode = (NativeLists.ExternalServiceItems.CNode*)pos;
                pos = (__POSITION*)Module1.GetNext((NativeLists.ExternalServiceItems*)nList, pNode);

                char* pId = *(char**)pNode;
                char* pTitle = *(char**)((nint)pNode + 4);

                list.Add(new TitleIdPair(pTitle, pId));
            }

            return list;
        }
    }
};
