// Stand-in for the Code Contracts binary rewriter (ccrewrite), which does not exist for this platform.
// Without it the BCL's Contract.Requires<T> ends the process. This internal class takes the place of
// System.Diagnostics.Contracts.Contract inside the library and does at run time what rewritten code does.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace System.Diagnostics.Contracts
{
	internal static class Contract
	{
		public static void Requires<TException>(bool condition) where TException : Exception
		{
			if (!condition) throw Create<TException>(null);
		}

		public static void Requires<TException>(bool condition, string userMessage) where TException : Exception
		{
			if (!condition) throw Create<TException>(userMessage);
		}

		public static void Requires<TException>(bool condition, string userMessage, string conditionText)
			where TException : Exception
		{
			if (!condition) throw Create<TException>(userMessage ?? conditionText);
		}

		[Conditional("CONTRACTS_FULL")]
		public static void Requires(bool condition)
		{
			if (!condition) throw new ArgumentException("Precondition failed.");
		}

		[Conditional("CONTRACTS_FULL")]
		public static void Requires(bool condition, string userMessage)
		{
			if (!condition) throw new ArgumentException("Precondition failed: " + userMessage);
		}

		[Conditional("DEBUG"), Conditional("CONTRACTS_FULL")]
		public static void Assert(bool condition)
		{
			if (!condition) throw new InvalidOperationException("Assertion failed.");
		}

		[Conditional("DEBUG"), Conditional("CONTRACTS_FULL")]
		public static void Assert(bool condition, string userMessage)
		{
			if (!condition) throw new InvalidOperationException("Assertion failed: " + userMessage);
		}

		[Conditional("DEBUG"), Conditional("CONTRACTS_FULL")]
		public static void Assume(bool condition)
		{
			if (!condition) throw new InvalidOperationException("Assumption failed.");
		}

		[Conditional("DEBUG"), Conditional("CONTRACTS_FULL")]
		public static void Assume(bool condition, string userMessage)
		{
			if (!condition) throw new InvalidOperationException("Assumption failed: " + userMessage);
		}

		/// <summary>
		/// The postcondition and invariant methods do nothing here. In the BCL, calling them
		/// without the rewriter fails the process, the same way Requires&lt;T&gt; does.
		/// </summary>
		[Conditional("CONTRACTS_FULL")]
		public static void Ensures(bool condition) { }

		[Conditional("CONTRACTS_FULL")]
		public static void Ensures(bool condition, string userMessage) { }

		[Conditional("CONTRACTS_FULL")]
		public static void EnsuresOnThrow<TException>(bool condition) where TException : Exception { }

		[Conditional("CONTRACTS_FULL")]
		public static void EnsuresOnThrow<TException>(bool condition, string userMessage) where TException : Exception { }

		[Conditional("CONTRACTS_FULL")]
		public static void Invariant(bool condition) { }

		[Conditional("CONTRACTS_FULL")]
		public static void Invariant(bool condition, string userMessage) { }

		[Conditional("CONTRACTS_FULL")]
		public static void EndContractBlock() { }

		public static T Result<T>() { return default(T); }

		public static T OldValue<T>(T value) { return default(T); }

		public static T ValueAtReturn<T>(out T value) { value = default(T); return default(T); }

		public static bool ForAll(int fromInclusive, int toExclusive, Predicate<int> predicate)
		{
			for (int i = fromInclusive; i < toExclusive; i++)
				if (!predicate(i)) return false;
			return true;
		}

		public static bool ForAll<T>(IEnumerable<T> collection, Predicate<T> predicate)
		{
			foreach (T item in collection)
				if (!predicate(item)) return false;
			return true;
		}

		public static bool Exists(int fromInclusive, int toExclusive, Predicate<int> predicate)
		{
			for (int i = fromInclusive; i < toExclusive; i++)
				if (predicate(i)) return true;
			return false;
		}

		public static bool Exists<T>(IEnumerable<T> collection, Predicate<T> predicate)
		{
			foreach (T item in collection)
				if (predicate(item)) return true;
			return false;
		}

		private static Exception Create<TException>(string message) where TException : Exception
		{
			try
			{
				if (message != null)
				{
					return (Exception)Activator.CreateInstance(typeof(TException), message);
				}
				return (Exception)Activator.CreateInstance(typeof(TException));
			}
			catch (MissingMethodException)
			{
				return (Exception)Activator.CreateInstance(typeof(TException));
			}
		}
	}
}
