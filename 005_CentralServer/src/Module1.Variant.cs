using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using NativeLists;

// The VARIANT form in which a native record travels from the server. A record is a
// VARIANT of type VT_ARRAY|VT_VARIANT whose SAFEARRAY holds one element per field that the record's
// declaration holds, in the order of the fields' offsets (names that share one slot give one element):
//   int, uint, short, byte, enum -> VT_I4      long, ulong -> VT_I8      double, float -> VT_R8
//   (a double that holds a time, its name saying Time or Date, -> VT_DATE; the reader takes either)
//   bool -> VT_BOOL      text (StringRef, char*, ComBstr) -> VT_BSTR      _GUID -> its text as VT_BSTR
//   a VARIANT field (tagVARIANT, CComVariant) -> the element itself
//   a nested record -> its own VT_ARRAY|VT_VARIANT      a list or map -> an array of its elements'
//   forms, a map element being the two-element array [key, value]
// A converter is handed the record at an offset (m_pData + 24 and so on): its array holds the
// record's fields from that offset on. A stand-in builds one with
// Marshal.GetNativeVariantForObject(new object[] { field1, field2, ... }). Empty and null elements
// leave their field as it is; missing trailing elements leave the trailing fields as they are.
internal partial class Module1
{
    private const ushort VT_EMPTY = 0;
    private const ushort VT_NULL = 1;
    private const ushort VT_I2 = 2;
    private const ushort VT_I4 = 3;
    private const ushort VT_R4 = 4;
    private const ushort VT_R8 = 5;
    private const ushort VT_DATE = 7;
    private const ushort VT_BSTR = 8;
    private const ushort VT_BOOL = 11;
    private const ushort VT_VARIANT = 12;
    private const ushort VT_I1 = 16;
    private const ushort VT_UI1 = 17;
    private const ushort VT_UI2 = 18;
    private const ushort VT_UI4 = 19;
    private const ushort VT_I8 = 20;
    private const ushort VT_UI8 = 21;
    private const ushort VT_INT = 22;
    private const ushort VT_UINT = 23;
    private const ushort VT_ARRAY = 0x2000;
    private const ushort VT_BYREF = 0x4000;

    private enum VariantFieldKind
    {
        Integer,
        Real,
        Bool,
        Text,
        Bstr,
        Guid,
        Record,
        Variant,
        List
    }

    /// <summary>One element of a record's form: where its field lies and how it is stored.</summary>
    private sealed class VariantField
    {
        internal int Offset;
        internal int Size;
        internal VariantFieldKind Kind;
        internal Type Record;
    }

    private static readonly Dictionary<Type, VariantField[]> s_variantFields = new Dictionary<Type, VariantField[]>();

    /// <summary>
    /// Reads the form of the record of type record into its fields at blockOffset and past, the
    /// block being the record's memory from blockOffset on.
    /// </summary>
    internal static unsafe void ReadRecordVariant(void* block, Type record, int blockOffset, CComVariantArray* variant)
    {
        byte* psa = SafeArrayOfVariants((byte*)variant);
        if (psa == null)
        {
            return;
        }
        uint count = *(uint*)(psa + 8 + 2 * IntPtr.Size);
        uint elementSize = *(uint*)(psa + 4);
        byte* element = *(byte**)(psa + 8 + IntPtr.Size);
        uint index = 0u;
        foreach (VariantField field in VariantFieldsOf(record))
        {
            if (field.Offset < blockOffset)
            {
                continue;
            }
            if (index >= count)
            {
                break;
            }
            ReadVariantField((byte*)block + (field.Offset - blockOffset), field, element + index * elementSize);
            index++;
        }
    }

    /// <summary>The SAFEARRAY of a VT_ARRAY|VT_VARIANT (or a reference to one), else null.</summary>
    private static unsafe byte* SafeArrayOfVariants(byte* variant)
    {
        if (variant == null)
        {
            return null;
        }
        ushort vt = *(ushort*)variant;
        if (vt == (VT_BYREF | VT_VARIANT))
        {
            return SafeArrayOfVariants(*(byte**)(variant + 8));
        }
        if (vt == (VT_ARRAY | VT_VARIANT))
        {
            return *(byte**)(variant + 8);
        }
        if (vt == (VT_BYREF | VT_ARRAY | VT_VARIANT))
        {
            return **(byte***)(variant + 8);
        }
        return null;
    }

    private static unsafe void ReadVariantField(byte* slot, VariantField field, byte* value)
    {
        ushort vt = *(ushort*)value;
        if (vt == (VT_BYREF | VT_VARIANT))
        {
            value = *(byte**)(value + 8);
            vt = *(ushort*)value;
        }
        if (vt == VT_EMPTY || vt == VT_NULL)
        {
            return;
        }
        switch (field.Kind)
        {
            case VariantFieldKind.Integer:
            {
                long number = (long)VariantNumber(value, vt);
                if (vt == VT_I8 || vt == VT_UI8)
                {
                    number = vt == VT_I8 ? *(long*)(value + 8) : (long)*(ulong*)(value + 8);
                }
                switch (field.Size)
                {
                    case 1: *slot = (byte)number; break;
                    case 2: *(short*)slot = (short)number; break;
                    case 8: *(long*)slot = number; break;
                    default: *(int*)slot = (int)number; break;
                }
                break;
            }
            case VariantFieldKind.Real:
                if (field.Size == 4)
                {
                    *(float*)slot = (float)VariantNumber(value, vt);
                }
                else
                {
                    *(double*)slot = VariantNumber(value, vt);
                }
                break;
            case VariantFieldKind.Bool:
                *slot = (byte)(VariantNumber(value, vt) != 0.0 ? 1 : 0);
                break;
            case VariantFieldKind.Text:
            {
                string text = VariantText(value, vt);
                if (*(int*)slot == 0)
                {
                    InitEmptyString((StringRef*)slot, GetDefaultStringManager());
                }
                fixed (char* chars = text)
                {
                    SetStringValue((StringRef*)slot, chars, text.Length);
                }
                break;
            }
            case VariantFieldKind.Bstr:
                if (*(IntPtr*)slot != IntPtr.Zero)
                {
                    Marshal.FreeBSTR(*(IntPtr*)slot);
                }
                *(IntPtr*)slot = Marshal.StringToBSTR(VariantText(value, vt));
                break;
            case VariantFieldKind.Guid:
            {
                Guid guid;
                if (Guid.TryParse(VariantText(value, vt), out guid))
                {
                    byte[] bytes = guid.ToByteArray();
                    for (int i = 0; i < 16; i++)
                    {
                        slot[i] = bytes[i];
                    }
                }
                break;
            }
            case VariantFieldKind.Record:
                ReadRecordVariant(slot, field.Record, 0, (CComVariantArray*)value);
                break;
            case VariantFieldKind.Variant:
                VariantCopy((tagVARIANT*)slot, (tagVARIANT*)value);
                break;
        }
    }

    /// <summary>A number element as a double (whole numbers of up to 53 bits stay exact).</summary>
    private static unsafe double VariantNumber(byte* value, ushort vt)
    {
        byte* data = value + 8;
        switch (vt)
        {
            case VT_I1: return *(sbyte*)data;
            case VT_UI1: return *data;
            case VT_I2: return *(short*)data;
            case VT_UI2: return *(ushort*)data;
            case VT_BOOL: return *(short*)data != 0 ? 1.0 : 0.0;
            case VT_I4:
            case VT_INT: return *(int*)data;
            case VT_UI4:
            case VT_UINT: return *(uint*)data;
            case VT_I8: return *(long*)data;
            case VT_UI8: return *(ulong*)data;
            case VT_R4: return *(float*)data;
            case VT_R8:
            case VT_DATE: return *(double*)data;
            default: return 0.0;
        }
    }

    private static unsafe string VariantText(byte* value, ushort vt)
    {
        if (vt != VT_BSTR)
        {
            return Convert.ToString(VariantNumber(value, vt), System.Globalization.CultureInfo.InvariantCulture);
        }
        char* bstr = *(char**)(value + 8);
        return bstr == null ? string.Empty : new string(bstr, 0, *(int*)((byte*)bstr - 4) / 2);
    }

    /// <summary>
    /// The elements of a record's form: its declared fields by offset, one per slot. Where names
    /// share a slot, a field of a plain kind stands for it before a nested record, and a nested
    /// record before a list.
    /// </summary>
    private static VariantField[] VariantFieldsOf(Type record)
    {
        lock (s_variantFields)
        {
            VariantField[] fields;
            if (!s_variantFields.TryGetValue(record, out fields))
            {
                fields = BuildVariantFields(record);
                s_variantFields[record] = fields;
            }
            return fields;
        }
    }

    private static VariantField[] BuildVariantFields(Type record)
    {
        SortedDictionary<int, VariantField> bySlot = new SortedDictionary<int, VariantField>();
        FieldInfo[] declared = record.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        Array.Sort(declared, (a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
        foreach (FieldInfo info in declared)
        {
            int offset;
            FieldOffsetAttribute explicitOffset = (FieldOffsetAttribute)Attribute.GetCustomAttribute(info, typeof(FieldOffsetAttribute));
            if (explicitOffset != null)
            {
                offset = explicitOffset.Value;
            }
            else
            {
                try
                {
                    offset = (int)Marshal.OffsetOf(record, info.Name);
                }
                catch (ArgumentException)
                {
                    continue;
                }
            }
            VariantField field = DescribeVariantField(info.FieldType);
            field.Offset = offset;
            VariantField present;
            if (!bySlot.TryGetValue(offset, out present) || Rank(field.Kind) < Rank(present.Kind))
            {
                bySlot[offset] = field;
            }
        }
        List<VariantField> fields = new List<VariantField>();
        int end = int.MinValue;
        foreach (VariantField field in bySlot.Values)
        {
            if (field.Offset < end)
            {
                continue;
            }
            fields.Add(field);
            end = field.Offset + field.Size;
        }
        return fields.ToArray();
    }

    private static int Rank(VariantFieldKind kind)
    {
        return kind == VariantFieldKind.List ? 2 : kind == VariantFieldKind.Record ? 1 : 0;
    }

    private static VariantField DescribeVariantField(Type type)
    {
        VariantField field = new VariantField();
        if (type.IsEnum)
        {
            type = Enum.GetUnderlyingType(type);
        }
        if (type == typeof(bool))
        {
            field.Kind = VariantFieldKind.Bool;
            field.Size = 1;
        }
        else if (type == typeof(double) || type == typeof(float))
        {
            field.Kind = VariantFieldKind.Real;
            field.Size = type == typeof(double) ? 8 : 4;
        }
        else if (type.IsPrimitive && type != typeof(IntPtr) && type != typeof(UIntPtr))
        {
            field.Kind = VariantFieldKind.Integer;
            field.Size = type == typeof(char) ? 2 : Marshal.SizeOf(type);
        }
        else if (type == typeof(char*) || type == typeof(StringRef))
        {
            field.Kind = VariantFieldKind.Text;
            field.Size = 4;
        }
        else if (type == typeof(ComBstr))
        {
            field.Kind = VariantFieldKind.Bstr;
            field.Size = 4;
        }
        else if (type == typeof(_GUID) || type == typeof(Guid))
        {
            field.Kind = VariantFieldKind.Guid;
            field.Size = 16;
        }
        else if (type == typeof(tagVARIANT) || type == typeof(CComVariant))
        {
            field.Kind = VariantFieldKind.Variant;
            field.Size = 16;
        }
        else if (type.IsValueType && !type.IsPointer && !IsNativeList(type) && VariantFieldsOf(type).Length != 0)
        {
            field.Kind = VariantFieldKind.Record;
            field.Record = type;
            VariantField[] nested = VariantFieldsOf(type);
            VariantField last = nested[nested.Length - 1];
            field.Size = last.Offset + last.Size;
        }
        else
        {
            field.Kind = VariantFieldKind.List;
            field.Size = 4;
        }
        return field;
    }

    /// <summary>
    /// A native list or map (an array, list, map or block of elements, or a pointer to nodes): its
    /// form is the array of its elements, which this reader passes over; the list keeps what it holds.
    /// </summary>
    private static bool IsNativeList(Type type)
    {
        string name = type.Name;
        return name.EndsWith("Array", StringComparison.Ordinal) || name.EndsWith("List", StringComparison.Ordinal)
            || name.EndsWith("Map", StringComparison.Ordinal) || name.EndsWith("Block", StringComparison.Ordinal)
            || name == "CFiles" || name == "CItems" || name == "CProblems";
    }
}
