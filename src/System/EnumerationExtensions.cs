/*
 * Extension methods that treat an enum value as an int bit mask. They test whether all of a flag's
 * bits are set, compare two values for equality, and clear bits.
 */
using System.Diagnostics.CodeAnalysis;

namespace System
{
	public static class EnumerationExtensions
	{
		#region Public Methods

		[SuppressMessage(
			category: "Style",
			checkId: "IDE0011:Add braces",
			Justification = "<Pending>")]
		public static bool Has<T>(
			this Enum type,
			T value)
		{
			try
			{
				// For example, type 6 and value 2 give 6 & 2 = 2, so the result is true. An enum
				// whose underlying type is not int fails the unboxing and returns false.
				return ((int) (object) type & (int) (object) value) == (int) (object) value;
			}
			catch
			{
				return false;
			}
		}

		public static bool Is<T>(
			this Enum type,
			T value)
		{
			try
			{
				return (int) (object) type == (int) (object) value;
			}
			catch
			{
				return false;
			}
		}

		public static T Remove<T>(
			this Enum type,
			T value)
		{
			try
			{
				// This clears the bits of value, so 6 & ~2 gives 4, and the int is then unboxed
				// back to T.
				return (T) (object) ((int) (object) type & ~(int) (object) value);
			}
			catch (Exception ex)
			{
				throw new ArgumentException(message: $"Could not remove value from enumerated type '{typeof(T).Name}'.", innerException: ex);
			}
		}

		#endregion
	}
}
