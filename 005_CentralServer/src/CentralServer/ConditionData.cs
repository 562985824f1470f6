/*
 * Wraps a native variable-condition record owned by ConditionDataNativeBase and exposes its fields
 * as typed properties over fixed byte offsets from m_pData. The layout is: name pointer at 0,
 * value type at 4, string pointer at 8, ints at 12 and 28, doubles at 16 and 32, and operator at
 * 24. The string getters copy into a new managed string on each read and have no setters. The
 * numeric setters write straight into the native block, so the base class must still hold a live
 * block when any property is used.
 */
using Quanelin.Localization;
using System;
using VMS.Shared;

namespace CentralServer
{
	public class ConditionData : ConditionDataNativeBase
	{
		/// <summary>
		/// The Operator setter stores these numbers in the native block, so renumbering a member
		/// changes the meaning of existing data. The declaration order does not follow the numeric
		/// order; for example, NotEqual = 6 is listed second.
		/// </summary>
		public enum ConditionOperators
		{
			[Display(627)]
			None = 0,
			[Display(628)]
			Equal = 1,
			[Display(629)]
			NotEqual = 6,
			[Display(630)]
			Greater = 2,
			[Display(631)]
			GreaterOrEqual = 4,
			[Display(632)]
			Less = 3,
			[Display(633)]
			LessOrEqual = 5,
			[Display(634)]
			Contains = 7,
			[Display(635)]
			RegExp = 10,
			[Display(636)]
			InRange = 8,
			[Display(637)]
			OutOfRange = 9,
			[Display(638)]
			BitMaskAll = 12,
			[Display(639)]
			BitMaskAny = 11
		}

		public unsafe string VariableName
		{
			get
			{
				// Reads the 32-bit value at offset 0 as a pointer to a null-terminated UTF-16
				// string and copies it.
				return new string((char*)*(int*)base.m_pData);
			}
		}

		public unsafe string StringValue
		{
			get
			{
				return new string((char*)*(int*)((nint)base.m_pData + 8));
			}
		}

		public unsafe double DoubleValue
		{
			get
			{
				return *(double*)((nint)base.m_pData + 16);
			}
			set
			{
				*(double*)((nint)base.m_pData + 16) = value;
			}
		}

		public unsafe double DoubleValue2
		{
			get
			{
				return *(double*)((nint)base.m_pData + 32);
			}
			set
			{
				*(double*)((nint)base.m_pData + 32) = value;
			}
		}

		public unsafe int IntValue
		{
			get
			{
				return *(int*)((nint)base.m_pData + 12);
			}
			set
			{
				*(int*)((nint)base.m_pData + 12) = value;
			}
		}

		public unsafe int IntValue2
		{
			get
			{
				return *(int*)((nint)base.m_pData + 28);
			}
			set
			{
				*(int*)((nint)base.m_pData + 28) = value;
			}
		}

		public unsafe VariableValueTypes ValueType
		{
			get
			{
				return (VariableValueTypes)(*(int*)((nint)base.m_pData + 4));
			}
			set
			{
				*(int*)((nint)base.m_pData + 4) = (int)value;
			}
		}

		public unsafe ConditionOperators Operator
		{
			get
			{
				return (ConditionOperators)(*(int*)((nint)base.m_pData + 24));
			}
			set
			{
				*(int*)((nint)base.m_pData + 24) = (int)value;
			}
		}

		public ConditionData()
		{
		}
	}
}
