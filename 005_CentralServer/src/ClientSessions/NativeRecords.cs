// Native records of the C++ client library whose fields the managed wrappers read by name.
// Fields follow the order of the C++ record as the wrappers read it; pointers are 4 bytes (x86).
using System.Runtime.InteropServices;

namespace ClientSessions
{
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CControlPanelItem
    {
        public int m_Id;
        public int m_PanelId;
        public char* m_szItemId;
        public char* m_szTitle;
        public int m_ItemTYpe;
        public char* m_szIconData;
        public int m_Index;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CDoorStatus
    {
        public int doorId;
        public int lockState;
        public int openState;
        public int alertMask;
        public double date;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CIndicatorStatus
    {
        public int m_IndicatorId;
        public int m_State;
        public char* m_szStateTitle;
        public double m_Time;
        public int m_Color;
        public int m_Connected;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct COsdWatermark
    {
        public int m_Id;
        public char* m_szText;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CQuickAccessItem
    {
        public int m_Id;
        public int m_ResourceId;
        public char* m_szQuickAccessId;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CResourceIcon
    {
        public int m_Id;
        public char* m_szIconData;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CSecurityStatusValue
    {
        public int m_AccessControleItem;
        public double m_UpdateTime;
        public ulong m_StatusBits;
        public int m_Color;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CUserPasswordPolicies
    {
        public int MinPasswordLength1;
        public int MinDigitsInPassword;
        public int MinSymbolsInPassword;
        public int MinUpperCaseInPassword;
        public int MinLowerCaseInPassword;
        public int Policies;
    }
}
