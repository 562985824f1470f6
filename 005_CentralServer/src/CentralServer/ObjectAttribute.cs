using System;


namespace CentralServer
{
    // This attribute associates a value with an OBJECT structure field
    public class ObjectAttribute : Attribute
    {
        private object _value;

        public ObjectAttribute(object value)
        {
            this.Value = value;
        }

        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
