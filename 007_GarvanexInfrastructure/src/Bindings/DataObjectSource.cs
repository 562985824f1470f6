/*
 * Holds a data source and an optional data member, and compares by value. Two instances with equal
 * source and member are equal and hash alike, so the type can serve as a dictionary key.
 */
namespace Garvanex.Infrastructure.Bindings
{
    public class DataObjectSource
    {
        #region params

        private readonly object _dataSource;
        private readonly string _dataMember;

        #endregion

        #region init

        public DataObjectSource(object dataSource, string dataMember = null)
        {
            _dataSource = dataSource;
            _dataMember = dataMember;
        }

        #endregion

        #region public properties

        public object DataSource => _dataSource;

        public string DataMember => _dataMember;

        #endregion

        #region public methods

        private bool Equals(DataObjectSource other)
        {
            // Static object.Equals handles null and uses each value's own Equals; member names
            // compare case-sensitively.
            return Equals(DataSource, other.DataSource) && Equals(DataMember, other.DataMember);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null part hashes to 0, and unchecked lets the multiplication wrap rather than
                // throw in a checked build.
                return ((DataSource != null ? DataSource.GetHashCode() : 0) * 397) ^
                    (DataMember != null ? DataMember.GetHashCode() : 0);
            }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact runtime type must match, so a subclass instance never equals a base
            // instance with the same values.
            return obj.GetType() == GetType() && Equals((DataObjectSource) obj);
        }

        #endregion
    }
}
