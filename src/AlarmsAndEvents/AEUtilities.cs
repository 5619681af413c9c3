using System;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.ComInterop;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	/// <summary>
	/// Validity checks for the values used in OPC Alarms and Events.
	/// </summary>
	[ComVisible(false)]
	public static class AEUtilities
	{
		/// <summary>
		/// The largest event severity (OPC severities range from 1 to 1000).
		/// </summary>
		public const int MaximumEventSeverity = 1000;

		/// <summary>
		/// Determines whether the given value is a valid attribute ID (a 32-bit unsigned number).
		/// </summary>
		[Pure]
		public static bool IsValidAttributeId(long attributeId)
		{
			return (attributeId >= 0) && (attributeId <= UInt32.MaxValue);
		}

		/// <summary>
		/// Determines whether the given value is a valid event category ID (a 32-bit unsigned number).
		/// </summary>
		[Pure]
		public static bool IsValidCategoryId(long categoryId)
		{
			return (categoryId >= 0) && (categoryId <= UInt32.MaxValue);
		}

		/// <summary>
		/// Determines whether the given value is a valid condition cookie (a 32-bit unsigned number).
		/// </summary>
		[Pure]
		public static bool IsValidCookie(long cookie)
		{
			return (cookie >= 0) && (cookie <= UInt32.MaxValue);
		}

		/// <summary>
		/// Determines whether the given value is a valid data type of an event attribute.
		/// </summary>
		[Pure]
		public static bool IsValidDataType([CanBeNull] VarType dataType)
		{
			return (object) dataType != null;
		}

		/// <summary>
		/// Determines whether the given value is a valid event severity (1 to 1000).
		/// </summary>
		[Pure]
		public static bool IsValidEventSeverity(int severity)
		{
			return IsValidEventSeverity(severity, false);
		}

		/// <summary>
		/// Determines whether the given value is a valid event severity (1 to 1000, or 0 when
		/// <paramref name="allowZero"/> is <c>true</c>).
		/// </summary>
		[Pure]
		public static bool IsValidEventSeverity(int severity, bool allowZero)
		{
			return (severity >= (allowZero ? 0 : 1)) && (severity <= MaximumEventSeverity);
		}

		/// <summary>
		/// Determines whether the given event types are a valid event type filter: a combination of
		/// <see cref="AEEventTypes"/> bits only, and not empty unless <paramref name="allowEmpty"/> is <c>true</c>.
		/// </summary>
		[Pure]
		public static bool IsValidEventTypeFilter([CanBeNull] AEEventType eventTypes, bool allowEmpty)
		{
			if (eventTypes == null)
				return false;
			AEEventTypes internalValue = eventTypes.InternalValue;
			if ((internalValue & ~AEEventTypes.All) != 0)
				return false;
			return allowEmpty || (internalValue != AEEventTypes.None);
		}

		/// <summary>
		/// Determines whether the given value is a valid notification rate: milliseconds, or -1 for the
		/// default rate.
		/// </summary>
		[Pure]
		public static bool IsValidNotificationRate(int notificationRate)
		{
			return notificationRate >= -1;
		}

		/// <summary>
		/// Determines whether the given time is valid as a UTC time: of UTC kind, or one of the
		/// boundary values <see cref="DateTime.MinValue"/> and <see cref="DateTime.MaxValue"/>.
		/// </summary>
		[Pure]
		public static bool IsValidTime(DateTime time)
		{
			return (time.Kind == DateTimeKind.Utc) || IsBoundary(time);
		}

		/// <summary>
		/// Determines whether the given time is valid as a local time: of local kind, or one of the
		/// boundary values <see cref="DateTime.MinValue"/> and <see cref="DateTime.MaxValue"/>.
		/// </summary>
		[Pure]
		public static bool IsValidTimeLocal(DateTime time)
		{
			return (time.Kind == DateTimeKind.Local) || IsBoundary(time);
		}

		private static bool IsBoundary(DateTime time)
		{
			return (time.Ticks == DateTime.MinValue.Ticks) || (time.Ticks == DateTime.MaxValue.Ticks);
		}
	}
}
