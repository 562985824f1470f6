/*
 * Holds the parameters of an OPC client action. It is either built empty and filled through its
 * properties, or copied once from a native COpcClientActionParameters record. The copy is a
 * snapshot, so later changes to the native record do not reach this object.
 */
using System;

namespace CentralServer
{
    public class OpcClientActionData
    {
        public enum ActionOperators
        {
            SetValue
        };

        private ActionOperators actionOperator;

        private string variableName;

        private VariableValueTypes valueType;

        private string stringValue;

        private int intValue;

        private double doubleValue;
        public ActionOperators Operator { get => actionOperator; set => actionOperator = value; }
        public string VariableName { get => variableName; set => variableName = value; }
        public VariableValueTypes ValueType { get => valueType; set => valueType = value; }
        public string StringValue { get => stringValue; set => stringValue = value; }
        public int IntValue { get => intValue; set => intValue = value; }
        public double DoubleValue { get => doubleValue; set => doubleValue = value; }

        /// <summary>
        /// Reads the name pointer at 0, the type at 4, the string pointer at 8, the int at 12, the
        /// double at 16 and the operator at 24. All three value slots are copied regardless of
        /// ValueType.
        /// </summary>
        internal unsafe OpcClientActionData(COpcClientActionParameters* Data)
        {
            valueType = (VariableValueTypes)(*(int*)((nint)Data + 4));
            char* value = *(char**)Data;
            variableName = new string(value);
            char* value2 = *(char**)((nint)Data + 8);
            stringValue = new string(value2);
            intValue = *(int*)((nint)Data + 12);
            doubleValue = *(double*)((nint)Data + 16);
            actionOperator = (ActionOperators)(*(int*)((nint)Data + 24));
        }

        /// <summary>
        /// Leaves Operator at SetValue, the enum's zero value, with both strings null and both
        /// numbers zero.
        /// </summary>
        public OpcClientActionData()
        {
        }
    }
}
