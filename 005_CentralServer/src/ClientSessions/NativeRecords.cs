// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

namespace ClientSessions
{
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CAccessControlData
    {
        /// <summary>
        /// Only m_Flags is named; bytes 0 to 27 have no fields here and no Size is set, so the
        /// struct describes just enough of the record to read this one field.
        /// </summary>
        [FieldOffset(28)] public int m_Flags;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CAccessControlEventData
    {
        [FieldOffset(0)] public int ResourceId;
        /// <summary>
        /// With 8-byte pointers ResourceTitle would run into Description at 8, so these offsets
        /// hold only in a 32-bit process.
        /// </summary>
        [FieldOffset(4)] public char* ResourceTitle;
        [FieldOffset(8)] public char* Description;
        /// <summary>
        /// Time starts at 16, not 12: bytes 12 to 15 stay unnamed, which puts the double on an
        /// 8-byte boundary; ReceivedTime follows at 24.
        /// </summary>
        [FieldOffset(16)] public double Time;
        [FieldOffset(24)] public double ReceivedTime;
        [FieldOffset(32)] public char* CardId;
        [FieldOffset(36)] public char* CardHolderId;
        [FieldOffset(40)] public char* CardHolderName;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CBookmarkCommentData
    {
        [FieldOffset(0)] public char* Description;
        /// <summary>
        /// Created sits at 8, leaving bytes 4 to 7 unnamed after the Description pointer so the
        /// double starts on an 8-byte boundary.
        /// </summary>
        [FieldOffset(8)] public double Created;
        [FieldOffset(16)] public int UserId;
        [FieldOffset(20)] public char* UserName;
        [FieldOffset(24)] public int Type;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CBookmarkData
    {
        [FieldOffset(0)] public long Id;
        [FieldOffset(8)] public int ChannelId;
        [FieldOffset(12)] public char* Title;
        [FieldOffset(16)] public char* Description;
        /// <summary>
        /// DateFrom starts at 24; bytes 20 to 23 after Description are unnamed, and the four dates
        /// then run back to back up to 56.
        /// </summary>
        [FieldOffset(24)] public double DateFrom;
        [FieldOffset(32)] public double DateTo;
        [FieldOffset(40)] public double DateCreated;
        [FieldOffset(48)] public double DateUpdated;
        [FieldOffset(56)] public int Color;
        [FieldOffset(60)] public int Severity;
        [FieldOffset(64)] public int State;
        [FieldOffset(68)] public int UserId;
        [FieldOffset(72)] public char* UserName;
        /// <summary>
        /// Comments holds a pointer to CBookmarkCommentData rather than an embedded copy; no count
        /// field is declared beside it.
        /// </summary>
        [FieldOffset(76)] public CBookmarkCommentData* Comments;
        [FieldOffset(80)] public long Version;
    }

    // The resource part (as CentralServer.CResourceData) and the change type at 24
    // (Module1.ReadControlPanelChanges).
    [StructLayout(LayoutKind.Explicit, Size = 48)]
    public unsafe partial struct CControlPanel
    {
        /// <summary>
        /// Offsets 4 to 24 match CResourceData below field for field, and offset 0 is unnamed in
        /// both.
        /// </summary>
        [FieldOffset(4)] public int Id;
        [FieldOffset(8)] public int ResourceVersion;
        [FieldOffset(12)] public int FolderId;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int ResourceType;
        [FieldOffset(24)] public int ChangeType;
        [FieldOffset(28)] public int m_ServerId;
        [FieldOffset(32)] public int m_SharingMode;
        [FieldOffset(36)] public int m_Type;
        /// <summary>
        /// m_szUiData ends at 44; Size 48 keeps four further bytes that no field names.
        /// </summary>
        [FieldOffset(40)] public char* m_szUiData;
    }

    [StructLayout(LayoutKind.Explicit, Size = 32)]
    public unsafe partial struct CControlPanelItem
    {
        /// <summary>
        /// Unlike CControlPanel, this record starts with ChangeType at 0, and its eight 4-byte
        /// fields fill all 32 bytes of Size.
        /// </summary>
        [FieldOffset(0)] public int ChangeType;
        [FieldOffset(4)] public int m_Id;
        [FieldOffset(8)] public int m_PanelId;
        [FieldOffset(12)] public char* m_szItemId;
        [FieldOffset(16)] public char* m_szTitle;
        [FieldOffset(20)] public int m_ItemTYpe;
        [FieldOffset(24)] public char* m_szIconData;
        [FieldOffset(28)] public int m_Index;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CControlPanelItemValue
    {
        [FieldOffset(0)] public char* itemId;
        [FieldOffset(4)] public int Class;
        [FieldOffset(8)] public char* measurmentUnit;
        [FieldOffset(16)] public double timestampAsDouble;
        [FieldOffset(24)] public int colorAsInt;
        [FieldOffset(28)] public int type;
        /// <summary>
        /// The three value slots do not overlap: a 64-bit integer at 32, a double at 40 and a
        /// string pointer at 48.
        /// </summary>
        [FieldOffset(32)] public long valueAsInt64;
        [FieldOffset(40)] public double valueAsDouble;
        [FieldOffset(48)] public char* valueAsStringPtr;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CDoorStatus
    {
        [FieldOffset(0)] public int doorId;
        [FieldOffset(4)] public int lockState;
        [FieldOffset(8)] public int openState;
        [FieldOffset(12)] public int alertMask;
        [FieldOffset(16)] public double date;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CHighlightOnMapVideoWallCommandData
    {
        [FieldOffset(0)] public int ObjectId;
        [FieldOffset(4)] public int MapId;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CIndicatorStatus
    {
        [FieldOffset(0)] public int m_IndicatorId;
        [FieldOffset(4)] public int m_State;
        [FieldOffset(8)] public char* m_szStateTitle;
        /// <summary>
        /// m_Time starts at 16; bytes 12 to 15 after the title pointer are unnamed.
        /// </summary>
        [FieldOffset(16)] public double m_Time;
        [FieldOffset(24)] public int m_Color;
        [FieldOffset(28)] public int m_Connected;
    }

    // The resource part (as CentralServer.CResourceData) and the change type at 24
    // (Module1.ReadResourceChanges).
    [StructLayout(LayoutKind.Explicit, Size = 28)]
    public unsafe partial struct CResourceData
    {
        /// <summary>
        /// The shared resource prefix: offset 0 is unnamed, the object fields run from 4 to 20, and
        /// ChangeType at 24 brings Size to 28.
        /// </summary>
        [FieldOffset(4)] public int Id;
        [FieldOffset(8)] public int ResourceVersion;
        [FieldOffset(12)] public int FolderId;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int ResourceType;
        [FieldOffset(24)] public int ChangeType;
    }

    [StructLayout(LayoutKind.Explicit, Size = 52)]
    public unsafe partial struct CServerData
    {
        /// <summary>
        /// Same first six fields at the same offsets as CResourceData; Size 52 covers bytes 28 to
        /// 51, which no field here names.
        /// </summary>
        [FieldOffset(4)] public int Id;
        [FieldOffset(8)] public int ResourceVersion;
        [FieldOffset(12)] public int FolderId;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int ResourceType;
        [FieldOffset(24)] public int ChangeType;
    }

    // Channel.Init: the system id at 32, the user's permission words at 36 and 40 (bit n of word
    // n / 32 for UserPermissions n), the status at 44, the replication source at 48.
    [StructLayout(LayoutKind.Explicit, Size = 52)]
    public unsafe partial struct CChannelData
    {
        [FieldOffset(4)] public int Id;
        [FieldOffset(8)] public int ResourceVersion;
        [FieldOffset(12)] public int FolderId;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int ResourceType;
        [FieldOffset(24)] public int ChangeType;
        /// <summary>
        /// Offset 28 is unnamed; the channel fields begin at 32 with the SystemId pointer.
        /// </summary>
        [FieldOffset(32)] public char* SystemId;
        /// <summary>
        /// Example: UserPermissions 35 is in word 35 / 32 = 1, PermissionsHigh, at bit 35 - 32 = 3;
        /// permission 5 is bit 5 of Permissions.
        /// </summary>
        [FieldOffset(36)] public int Permissions;
        [FieldOffset(40)] public int PermissionsHigh;
        [FieldOffset(44)] public int Status;
        [FieldOffset(48)] public int ReplicationSource;
    }

    // The view port array (data, count, capacity, grow-by) at 32 and the change type at 56
    // (Module1.ReadLayoutChanges).
    [StructLayout(LayoutKind.Explicit, Size = 60)]
    public unsafe partial struct CLayoutData
    {
        /// <summary>
        /// ObjectHeader and Id both start at 4, so they read the same first bytes.
        /// </summary>
        [FieldOffset(4)] public CentralServer.CResourceData.CObjectHeader ObjectHeader;
        [FieldOffset(4)] public int Id;
        [FieldOffset(8)] public int ResourceVersion;
        [FieldOffset(20)] public int ResourceType;
        /// <summary>
        /// ChangeType lies at 56 here, not 24 as in CResourceData, since offset 24 holds Columns;
        /// FieldOffset places each field, not the order of declaration.
        /// </summary>
        [FieldOffset(56)] public int ChangeType;
        [FieldOffset(12)] public int FolderId;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(24)] public int Columns;
        [FieldOffset(28)] public int Rows;
        /// <summary>
        /// The view port array starts at 32: this data pointer, then ViewPortsCount at 36, with
        /// capacity and grow-by at 40 and 44 unnamed.
        /// </summary>
        [FieldOffset(32)] public CentralServer.CLayoutViewPortData* CVisualLayoutData_Preset;
        [FieldOffset(36)] public uint ViewPortsCount;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CLayoutTemplateData
    {
        /// <summary>
        /// Same offsets as CLayoutData for the header, FolderId, Title, Columns, Rows and the array
        /// pointer, but no ChangeType or Size is declared.
        /// </summary>
        [FieldOffset(4)] public CentralServer.CResourceData.CObjectHeader ObjectHeader;
        [FieldOffset(12)] public int FolderId;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(24)] public int Columns;
        [FieldOffset(28)] public int Rows;
        [FieldOffset(32)] public CentralServer.CLayoutViewPortData* CVisualLayoutData_Preset;
        /// <summary>
        /// TemplateCount takes the array's count slot at 36, where CLayoutData has ViewPortsCount.
        /// </summary>
        [FieldOffset(36)] public uint TemplateCount;
    }

    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public unsafe partial struct COsdWatermark
    {
        [FieldOffset(4)] public int m_Id;
        [FieldOffset(8)] public char* m_szText;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CPopupObjectVideoWallCommandData
    {
        [FieldOffset(0)] public int ObjectId;
        [FieldOffset(4)] public int ResourceType;
        [FieldOffset(8)] public double Time;
    }

    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public unsafe partial struct CQuickAccessItem
    {
        [FieldOffset(4)] public int m_Id;
        [FieldOffset(8)] public int m_ResourceId;
        [FieldOffset(12)] public char* m_szQuickAccessId;
    }

    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public unsafe partial struct CRelationData
    {
        [FieldOffset(0)] public int ParentId;
        [FieldOffset(4)] public int ChildId;
    }

    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public unsafe partial struct CResourceIcon
    {
        [FieldOffset(4)] public int m_Id;
        [FieldOffset(8)] public char* m_szIconData;
    }

    // The layouts list (begin, end) starts the record: DestroyLayoutSequenceVideoWallCommandData.
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CLayoutSequenceVideoWallCommandData
    {
        /// <summary>
        /// An embedded LayoutList value at 0, not a pointer to one, so its begin and end fields are
        /// the record's first bytes.
        /// </summary>
        [FieldOffset(0)] public NativeLists.LayoutList _Layouts;
    }

    [StructLayout(LayoutKind.Explicit, Size = 40)]
    public unsafe partial struct CSecurityItem
    {
        [FieldOffset(4)] public int m_Id;
        /// <summary>
        /// m_AccessControlId and m_SharingMode sit at 28 and 32; bytes 8 to 27 and 36 to 39 of the
        /// 40 have no names here.
        /// </summary>
        [FieldOffset(28)] public int m_AccessControlId;
        [FieldOffset(32)] public int m_SharingMode;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CSecurityItemData
    {
        /// <summary>
        /// accessControlId at 28 and actionsInitialized at 32 use the same offsets as
        /// m_AccessControlId and m_SharingMode in CSecurityItem.
        /// </summary>
        [FieldOffset(28)] public int accessControlId;
        [FieldOffset(32)] public uint actionsInitialized;
    }

    [StructLayout(LayoutKind.Explicit, Size = 32)]
    public unsafe partial struct CSecurityStatusValue
    {
        [FieldOffset(4)] public int m_AccessControleItem;
        [FieldOffset(8)] public double m_UpdateTime;
        /// <summary>
        /// m_StatusBits is 64 bits wide, holding flags 0 to 63, and starts on the 8-byte boundary
        /// at 16.
        /// </summary>
        [FieldOffset(16)] public ulong m_StatusBits;
        [FieldOffset(24)] public int m_Color;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CShowMessageCommandData
    {
        [FieldOffset(0)] public char* Message;
        [FieldOffset(4)] public int ChannelPaneId1;
        [FieldOffset(8)] public int AudioId;
        [FieldOffset(12)] public int RequestId;
        [FieldOffset(16)] public int RequestTimeoutSeconds;
        [FieldOffset(24)] public double EventTime;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CUserPasswordPolicies
    {
        [FieldOffset(0)] public int MinPasswordLength1;
        [FieldOffset(4)] public int MinDigitsInPassword;
        [FieldOffset(8)] public int MinSymbolsInPassword;
        [FieldOffset(12)] public int MinUpperCaseInPassword;
        [FieldOffset(16)] public int MinLowerCaseInPassword;
        [FieldOffset(20)] public int Policies;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CVideoWallCommandData
    {
        [FieldOffset(0)] public int VideoWallId;
        [FieldOffset(4)] public int ScreenId;
        [FieldOffset(8)] public char* Initiator;
        [FieldOffset(12)] public int Flags;
    }

    // The screens (data, count, capacity, grow-by) at 36, the change type at 56 and the manage
    // permission (1) at 60 (Module1.ReadVideoWallChanges, VideoWall.Init).
    [StructLayout(LayoutKind.Explicit, Size = 64)]
    public unsafe partial struct CVideoWallData
    {
        [FieldOffset(4)] public int Id;
        [FieldOffset(8)] public int ResourceVersion;
        [FieldOffset(12)] public int FolderId;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int ResourceType;
        /// <summary>
        /// Offset 24, ChangeType in CResourceData, is unnamed here; the row and column counts start
        /// at 28.
        /// </summary>
        [FieldOffset(28)] public int RowCount;
        [FieldOffset(32)] public int ColumnCount;
        /// <summary>
        /// The screens array begins here: data pointer at 36 and count at 40, with capacity and
        /// grow-by at 44 and 48 and then 52 all unnamed before ChangeType.
        /// </summary>
        [FieldOffset(36)] public CentralServer.CVideoWallScreenData* Screens;
        [FieldOffset(40)] public uint ScreensCount;
        [FieldOffset(56)] public int ChangeType;
        /// <summary>
        /// Last field, ending at Size 64; a value of 1 means manage is permitted.
        /// </summary>
        [FieldOffset(60)] public int IsManagePermitted;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CViewPortVideoWallCommandData
    {
        [FieldOffset(0)] public int ViewPortIndex;
        /// <summary>
        /// ViewPort is a whole CLayoutViewPortData embedded by value at 8, not a pointer; bytes 4
        /// to 7 after ViewPortIndex are unnamed.
        /// </summary>
        [FieldOffset(8)] public CentralServer.CLayoutViewPortData ViewPort;
    }
}
