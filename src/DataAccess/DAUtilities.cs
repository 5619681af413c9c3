using System;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.ComInterop;

namespace BriviNex.EasyOpc.DataAccess
{
	/// <summary>
	/// Validity checks of the values used with OPC Data Access (update rates, deadbands, value ages, times,
	/// locales and data types). They are used in preconditions and postconditions.
	/// </summary>
	[ComVisible(false)]
	public static class DAUtilities
	{
		// VARTYPE flags that may be combined with a base type.
		private const int VarTypeArray = 0x2000;
		private const int VarTypeByRef = 0x4000;

		// The largest VARIANT base type (VT_UINT).
		private const int VarTypeLastVariantType = 23;

		// VT_RECORD is the only number up to VT_UINT that is not a VARIANT base type here.
		private const int VarTypeUnused = 15;

		/// <summary>
		/// Determines whether the given data type is a valid VARIANT type: a base type (VT_EMPTY to VT_UINT),
		/// optionally combined with VT_ARRAY or VT_BYREF.
		/// </summary>
		/// <param name="dataType">The data type to check.</param>
		/// <returns><c>true</c> if the data type is valid; otherwise, <c>false</c>.</returns>
		public static bool IsValidDataType(VarTypes dataType)
		{
			int value = (int)dataType;
			int baseType = value & ~(VarTypeArray | VarTypeByRef);
			return (baseType >= 0) && (baseType <= VarTypeLastVariantType) && (baseType != VarTypeUnused);
		}

		/// <summary>
		/// Determines whether the given data type is a valid VARIANT type: a base type (VT_EMPTY to VT_UINT),
		/// optionally combined with VT_ARRAY or VT_BYREF.
		/// </summary>
		/// <param name="dataType">The data type to check.</param>
		/// <returns><c>true</c> if the data type is not a null reference and is valid; otherwise, <c>false</c>.</returns>
		public static bool IsValidDataType([CanBeNull] VarType dataType)
		{
			return ((object)dataType != null) && IsValidDataType(dataType.InternalValue);
		}

		/// <summary>
		/// Determines whether the given locale identifier is valid (it must fit into an unsigned 32-bit LCID).
		/// </summary>
		/// <param name="locale">The locale identifier to check.</param>
		/// <returns><c>true</c> if the locale is valid; otherwise, <c>false</c>.</returns>
		public static bool IsValidLocale(long locale)
		{
			return (locale >= 0) && (locale <= UInt32.MaxValue);
		}

		/// <summary>
		/// Determines whether the given percent deadband is valid (from 0 to 100, inclusive).
		/// </summary>
		/// <param name="percentDeadband">The percent deadband to check.</param>
		/// <returns><c>true</c> if the percent deadband is valid; otherwise, <c>false</c>.</returns>
		public static bool IsValidPercentDeadband(float percentDeadband)
		{
			// NaN fails both comparisons.
			return (percentDeadband >= 0) && (percentDeadband <= 100);
		}

		/// <summary>
		/// Determines whether the given time is valid as a UTC timestamp: it is in UTC, or it is one of the
		/// boundary values <see cref="DateTime.MinValue"/> and <see cref="DateTime.MaxValue"/>.
		/// </summary>
		/// <param name="time">The time to check.</param>
		/// <returns><c>true</c> if the time is valid; otherwise, <c>false</c>.</returns>
		public static bool IsValidTime(DateTime time)
		{
			return (time.Kind == DateTimeKind.Utc) || IsBoundaryTime(time);
		}

		/// <summary>
		/// Determines whether the given time is valid as a local timestamp: it is in local time, or it is one of
		/// the boundary values <see cref="DateTime.MinValue"/> and <see cref="DateTime.MaxValue"/>.
		/// </summary>
		/// <param name="time">The time to check.</param>
		/// <returns><c>true</c> if the time is valid; otherwise, <c>false</c>.</returns>
		public static bool IsValidTimeLocal(DateTime time)
		{
			return (time.Kind == DateTimeKind.Local) || IsBoundaryTime(time);
		}

		/// <summary>
		/// Determines whether the given update rate is valid: -1 (infinite), or a non-negative number of
		/// milliseconds.
		/// </summary>
		/// <param name="updateRate">The update rate to check.</param>
		/// <returns><c>true</c> if the update rate is valid; otherwise, <c>false</c>.</returns>
		public static bool IsValidUpdateRate(int updateRate)
		{
			return updateRate >= -1;
		}

		/// <summary>
		/// Determines whether the given value age is valid: -1, or a non-negative number of milliseconds.
		/// </summary>
		/// <param name="valueAge">The value age to check.</param>
		/// <returns><c>true</c> if the value age is valid; otherwise, <c>false</c>.</returns>
		public static bool IsValidValueAge(int valueAge)
		{
			return valueAge >= -1;
		}

		private static bool IsBoundaryTime(DateTime time)
		{
			return (time.Kind == DateTimeKind.Unspecified) && ((time == DateTime.MinValue) || (time == DateTime.MaxValue));
		}
	}
}
