/*
 * Wraps one disposable value and disposes it when the wrapper is disposed. The copy constructor
 * throws, so that constructor can't put one value into two wrappers.
 */
namespace System
{
	public class Using<_Type> : IDisposable where _Type : IDisposable
	{
		private _Type _value;

		public Using(_Type value)
		{
			_value = value;
		}

		public Using(Using<_Type> other)
		{
			throw new InvalidOperationException("You should not make copies of this class.");
		}

		private void DisposeValue()
		{
			if (_value != null)
				_value.Dispose();
		}

		public _Type op_MemberSelection() => _value;

		public _Type op_Implicit() => _value;

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				DisposeValue();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
