/*
 * Message display bits; several targets, such as AlertPane and MessageBox, can be set together.
 */
using System;

namespace Quanelin.DomainResources
{
    [Flags]
    public enum ShowMessageCommandFlags
    {
        AlertPane = 0x01,
        MessageBox = 0x02,
        NotificationPane = 0x04,
        PlayAudio = 0x08,
        RequestText = 0x10,
        RequestTextCompleted = 0x20,
        MobileApp = 0x40,
    }
}
