using CentralServer;
using NativeLists;

/// <summary>
/// Constructors and destructors of the small action and event parameter records the managed
/// wrappers own. Their text members are ATL strings (one pointer each); the other members are
/// plain values and need no release. The deleting destructors free the record when bit 0 of
/// flags is set, as the C++ scalar deleting destructor does.
/// </summary>
internal partial class Module1
{
    internal static unsafe void ReleaseStringAt(void* record, int offset)
    {
        ReleaseStringData(*(int*)((byte*)record + offset) - StringHeaderBytes);
    }

    internal static unsafe void InitStringAt(void* record, int offset)
    {
        InitEmptyString((StringRef*)((byte*)record + offset), GetDefaultStringManager());
    }

    /// <summary>Variable condition (40 bytes): text at 0 and 8.</summary>
    internal static unsafe void* DeleteVariableConditionParameters(CVariableConditionParameters* self, uint flags)
    {
        ReleaseStringAt(self, 8);
        ReleaseStringAt(self, 0);
        if ((flags & 1u) != 0)
        {
            delete(self, 40u);
        }
        return self;
    }

    /// <summary>Digital input parameter (16 bytes): four texts.</summary>
    internal static unsafe void DestroyDigitalInputParameter(CDigitalInputParameter* self)
    {
        ReleaseStringAt(self, 12);
        ReleaseStringAt(self, 8);
        ReleaseStringAt(self, 4);
        ReleaseStringAt(self, 0);
    }

    /// <summary>Digital output parameter (16 bytes): four texts.</summary>
    internal static unsafe void DestroyDigitalOutputParameter(CDigitalOutputParameter* self)
    {
        DestroyDigitalInputParameter((CDigitalInputParameter*)self);
    }

    /// <summary>
    /// Snapshot export settings (80 bytes): host at 4, user at 12, the password text at 16 (its
    /// length word follows at 20), path template at 24, overlay text and font at 40 and 44.
    /// </summary>
    internal static unsafe void DestroyExportSnapshot(CExportSnapshot* self)
    {
        ReleaseStringAt(self, 44);
        ReleaseStringAt(self, 40);
        ReleaseStringAt(self, 24);
        ReleaseStringAt(self, 16);
        ReleaseStringAt(self, 12);
        ReleaseStringAt(self, 4);
    }

    /// <summary>External service action (12 bytes): three texts, all empty at first.</summary>
    internal static unsafe CExternalServiceActionParameter* InitExternalServiceActionParameter(CExternalServiceActionParameter* self)
    {
        InitStringAt(self, 0);
        InitStringAt(self, 4);
        InitStringAt(self, 8);
        return self;
    }

    internal static unsafe void DestroyExternalServiceActionParameter(CExternalServiceActionParameter* self)
    {
        ReleaseStringAt(self, 8);
        ReleaseStringAt(self, 4);
        ReleaseStringAt(self, 0);
    }

    /// <summary>Name and identifier pair (8 bytes): two texts, both empty at first.</summary>
    internal static unsafe CNameIdentifierPairData* InitNameIdentifierPair(CNameIdentifierPairData* self)
    {
        InitStringAt(self, 0);
        InitStringAt(self, 4);
        return self;
    }

    internal static unsafe void* DeleteNameIdentifierPair(CNameIdentifierPairData* self, uint flags)
    {
        ReleaseStringAt(self, 4);
        ReleaseStringAt(self, 0);
        if ((flags & 1u) != 0)
        {
            delete(self, 8u);
        }
        return self;
    }

    /// <summary>Video analytics rule (8 bytes): built as a name and identifier pair.</summary>
    internal static unsafe void* DeleteVcaRuleParameter(CVcaRuleParameter* self, uint flags)
    {
        return DeleteNameIdentifierPair((CNameIdentifierPairData*)self, flags);
    }

    /// <summary>PTZ preset (12 bytes): two texts and the preset number at 8.</summary>
    internal static unsafe void* DeletePtzPresetParameter(CPTZPresetParameter* self, uint flags)
    {
        ReleaseStringAt(self, 4);
        ReleaseStringAt(self, 0);
        if ((flags & 1u) != 0)
        {
            delete(self, 12u);
        }
        return self;
    }

    /// <summary>Run program (12 bytes): two texts and a value at 8.</summary>
    internal static unsafe void* DeleteRunProgramData(CRunProgramData* self, uint flags)
    {
        return DeletePtzPresetParameter((CPTZPresetParameter*)self, flags);
    }

    /// <summary>SMS (8 bytes): two texts.</summary>
    internal static unsafe void* DeleteSmsData(CSmsData* self, uint flags)
    {
        return DeleteNameIdentifierPair((CNameIdentifierPairData*)self, flags);
    }

    /// <summary>SNMP trap (20 bytes): texts at 0, 8, 12 and 16 around a value at 4.</summary>
    internal static unsafe void DestroySnmpTrapParameters(CSnmpTrapParameters* self)
    {
        ReleaseStringAt(self, 16);
        ReleaseStringAt(self, 12);
        ReleaseStringAt(self, 8);
        ReleaseStringAt(self, 0);
    }
}
