/*
 * Reads and writes mail settings directly in a native record that MailDataWrapper holds in
 * m_pData. String fields are copied into new managed strings on every read and have no setters
 * here, while numeric and enum fields are read and written in place.
 */
using System;

namespace CentralServer
{
    public class MailData : VMS.Shared.MailDataWrapper
    {
        /// <summary>
        /// The offsets assume 4-byte pointers: the subject, body and recipient pointers sit at 0, 4
        /// and 8, and this class does not read the bytes from 12 to 23.
        /// </summary>
        public unsafe string Subject => new string(*(char**)m_pData);
        public unsafe string Body => new string(*(char**)((long)m_pData + 4L));
        public unsafe string To => new string(*(char**)((long)m_pData + 8L));
        public unsafe MailAttacmentModes AttacmentMode
        {
            get => *(MailAttacmentModes*)((long)m_pData + 24L);
            set => *(MailAttacmentModes*)((long)m_pData + 24L) = value;
        }
        public unsafe ExportSnapshotFlags Flags
        {
            get => *(ExportSnapshotFlags*)((long)m_pData + 64L);
            set => *(ExportSnapshotFlags*)((long)m_pData + 64L) = value;
        }

        public unsafe string AttachmentTitle => new string(*(char**)((long)m_pData + 28L));
        public unsafe string OverlayText => new string(*(char**)((long)m_pData + 32L));
        public unsafe string OverlayFont => new string(*(char**)((long)m_pData + 36L));
        /// <summary>
        /// The font size is an 8-byte double spanning offsets 40 to 47, so the next field starts at
        /// 48.
        /// </summary>
        public unsafe double OverlayFontSize
        {
            get => *(double*)((long)m_pData + 40L);
            set => *(double*)((long)m_pData + 40L) = value;
        }
        public unsafe MailAttacmentOverlayPositionType OverlayPosition
        {
            get => *(MailAttacmentOverlayPositionType*)((long)m_pData + 48L);
            set => *(MailAttacmentOverlayPositionType*)((long)m_pData + 48L) = value;
        }
        public unsafe int OverlayBackground
        {
            get => *(int*)((long)m_pData + 52L);
            set => *(int*)((long)m_pData + 52L) = value;
        }
        public unsafe int OverlayForeground
        {
            get => *(int*)((long)m_pData + 56L);
            set => *(int*)((long)m_pData + 56L) = value;
        }
        public unsafe int OverlayShadow
        {
            get => *(int*)((long)m_pData + 60L);
            set => *(int*)((long)m_pData + 60L) = value;
        }
    }

} //CentralServer
