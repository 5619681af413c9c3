/*
 * Gives mapping sources that are bound to one OPC server a shared base: the constructor stores a
 * ServerDescriptor, and equality and hashing rest on that descriptor alone. The == and !=
 * operators go through the static object.Equals, which calls the overridden Equals(object). That
 * method checks null, reference and exact runtime type, then hands over to the typed Equals, which
 * compares the descriptors. The contract invariant keeps the descriptor non-null for the object's
 * life.
 */
namespace BriviNex.EasyOpc.LiveMapping
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using System.Diagnostics.Contracts;
	using JetBrains.Annotations;
	using BriviNex.BaseLib.LiveMapping;

	#region Enumerations

	#endregion

	#region Delegates

	#endregion

	#region Event Argument Classes

	#endregion

	#region Event Source Classes

	#endregion

	#region Class CommonMappingSource

	[ComVisible(false)]
	[SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Local")]
	public abstract class CommonMappingSource : AbstractMappingSource
	{
		/// <summary>
		/// Creates a source bound to the given server.
		/// </summary>
		protected CommonMappingSource([NotNull] ServerDescriptor serverDescriptor)
		{
			ServerDescriptor = serverDescriptor;
		}

		#region Public Operators

		public static bool operator ==([CanBeNull] CommonMappingSource left, [CanBeNull] CommonMappingSource right)
		{
			// object.Equals(left, right) returns true when both are null or the same reference and
			// false when only one is null; otherwise it calls left.Equals(right), so two instances
			// of one derived type with equal descriptors compare equal.
			bool result = Equals(left, right);
			return result;
		}

		public static bool operator !=([CanBeNull] CommonMappingSource left, [CanBeNull] CommonMappingSource right)
		{
			bool result = !Equals(left, right);
			return result;
		}

		#endregion

		#region Public Properties

		[Description("The OPC server involved in the operation.")]
		[NotNull] [SuppressMessage("BriviNex.VSI", "CX5201:DefaultValueSupport")]
		public ServerDescriptor ServerDescriptor
		{
			get
			{
				Contract.Ensures(Contract.Result<ServerDescriptor>() != null);

				ServerDescriptor result = this.serverDescriptor;
				return result;
			}

			// The setter is private, so only the constructor sets the descriptor and it cannot
			// change afterwards, which keeps GetHashCode stable.
			private set
			{
				Contract.Requires(value != null);

				this.serverDescriptor = value;
			}
		}
		#endregion

		#region Public Methods

		public override bool Equals([CanBeNull] object obj)
		{
			// Protection against "if (x == null)" type of test (why we cannot override ==)
			if (obj == null)
				return false;

			// Object reference equality test
			if (ReferenceEquals(this, obj))
				return true;

			// GetType equality test
			if (obj.GetType() != GetType())
				return false;

			// Type-specific equality test
			CommonMappingSource other = (CommonMappingSource) obj;
			// Because other is typed CommonMappingSource, this call resolves to the protected
			// typed overload rather than back to this method.
			bool result = this.Equals(other);
			return result;
		}

		public override int GetHashCode()
		{
			// Objects that compare equal have equal descriptors, so hashing the descriptor agrees
			// with the equality rule.
			int result = this.ServerDescriptor.GetHashCode();
			return result;
		}
		#endregion

		#region Protected Methods

		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected bool Equals([NotNull] CommonMappingSource other)
		{
			Contract.Requires<ArgumentNullException>(other != null, "other");

			// Object reference equality test
			if (ReferenceEquals(this, other))
				return true;

			// Member equality test
			bool result = object.Equals(other.ServerDescriptor, ServerDescriptor);
			return result;
		}
		#endregion

		private ServerDescriptor serverDescriptor;

#pragma warning disable 169

		[ContractInvariantMethod]
		protected override void ObjectInvariant()
		{
			base.ObjectInvariant();
			Contract.Invariant(this.serverDescriptor != null);
		}

#pragma warning restore 169
	}
	#endregion
}
