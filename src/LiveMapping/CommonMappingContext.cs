using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.LiveMapping;
using CodeAnalysis = System.Diagnostics.CodeAnalysis;

namespace BriviNex.EasyOpc.LiveMapping
{
	/// <summary>
	/// A baseclass for a mapping context used by various mappers.
	/// </summary>
	/// <remarks>
	/// <para>It is typically associated with the <see cref="AbstractMapper.MappingContextTemplate"/>
	/// property of the mapper object instead of being instantiated directly.</para>
	/// </remarks>
	[ComVisible(false)]
	[CodeAnalysis.SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
	public abstract class CommonMappingContext : AbstractMappingContext
	{
		#region Constructors

		/// <summary>
		/// Creates a new context.
		/// </summary>
		protected CommonMappingContext()
			: this((ServerDescriptor) null)
		{
		}

		/// <summary>
		/// Creates a new template copied from the passed mapping template.
		/// </summary>
		/// <param name="template">The mapping template to copy from.</param>
		[CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
			Justification = "False positive.")]
		protected CommonMappingContext([NotNull] CommonMappingContext template) : base(template)
		{
			Contract.Requires<ArgumentNullException>(template != null);
			// A null descriptor stays null. Otherwise a new ServerDescriptor is built, so the
			// context does not hold the template's own reference.
			ServerDescriptor = template.ServerDescriptor == null ? null : new ServerDescriptor(template.ServerDescriptor);
		}

		/// <summary>
		/// Creates a new template with a subset of the available arguments.
		/// </summary>
		protected CommonMappingContext([CanBeNull] ServerDescriptor serverDescriptor)
		{
			ServerDescriptor = serverDescriptor;
		}

		#endregion

		#region Operators

		/// <summary>
		/// Equality operator for two objects.
		/// </summary>
		/// <param name="left">Left operand of the boolean operator.</param>
		/// <param name="right">Right operand of the boolean operator.</param>
		public static bool operator ==([CanBeNull] CommonMappingContext left, [CanBeNull] CommonMappingContext right)
		{
			return Equals(left, right);
		}

		/// <summary>
		/// Inequality operator for two objects.
		/// </summary>
		/// <param name="left">Left operand of the boolean operator.</param>
		/// <param name="right">Right operand of the boolean operator.</param>
		public static bool operator !=([CanBeNull] CommonMappingContext left, [CanBeNull] CommonMappingContext right)
		{
			return !Equals(left, right);
		}

		#endregion

		// ------------------------------------------------

		#region Public Properties

		/// <summary>
		/// Gets or sets an <see cref="ServerDescriptor"/> object to identify the server,
		/// in case a variant other than 'ServerClass' or 'MachineName' is needed.
		/// </summary>
		[CanBeNull]
		public ServerDescriptor ServerDescriptor { get; set; }

		#endregion

		#region "Application" members

		/// <summary>
		/// Applies an attribute contained in the specified mapping definition to this object.
		/// </summary>
		/// <param name="memberMappingDefinition">Member mapping definition containing attributes.</param>
		/// <exception cref="MappingException"> if the definition contained in the mapping definition object
		/// contains attributes significantly conflicting with each other.
		/// </exception>
		public override void ApplyMemberMappingDefinition(AbstractMemberMappingDefinition memberMappingDefinition)
		{
			Contract.Requires<ArgumentNullException>(memberMappingDefinition != null);

			// Base attributes are applied first. The server settings below then replace any
			// descriptor inherited from the template, and only when a ServerAttribute is present.
			base.ApplyMemberMappingDefinition(memberMappingDefinition);

			// The definition must be a CommonMemberMappingDefinition, or this cast throws
			// InvalidCastException.
			var common = (CommonMemberMappingDefinition) memberMappingDefinition;

			// Server
			ServerAttribute serverAttribute = common.ServerAttribute;
			if (serverAttribute != null)
			{
				if (serverAttribute.UrlString != null)
				{
					// Alternative 1: UrlString
					if ((serverAttribute.MachineName != null) || (serverAttribute.ServerClass != null))
					{
						throw new MappingException(Resource1.CommonMappingContext_ApplyMemberMappingDefinition_CannotCombineMachineNameOrServerClassWithUrlStringInServerAttribute);
					}
					ServerDescriptor = new ServerDescriptor(serverAttribute.UrlString);
				}
				else
				{
					// Alternative 2: MachineName and ServerClass (ProgID)
					string machineName = serverAttribute.MachineName ?? "";
					Contract.Assert(machineName != null);
					string serverClass = serverAttribute.ServerClass;
					// ServerClass is required whenever no URL is given.
					if (serverClass == null)
					{
						throw new MappingException(Resource1.MappingContext_ApplyMemberMappingDefinition_ServerAttributeMissingServerClass);
					}
					ServerDescriptor = new ServerDescriptor(machineName, serverClass);
				}
			}
		}

		#endregion

		#region Object Equality

		/// <summary>
		/// Determines whether the specified object is equal to the current object. 
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>
		///   <c>true</c> if the specified object  is equal to the current object; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals([CanBeNull] object obj)
		{
			if (obj == null)
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			if (obj.GetType() != GetType())
				return false;
			return Equals((CommonMappingContext) obj);
		}

		/// <summary>
		/// Serves as the default hash function. 
		/// </summary>
		/// <returns>
		/// A hash code for the current object.
		/// </returns>
		public override int GetHashCode()
		{
			unchecked
			{
				int result = base.GetHashCode();
				// The unchecked block lets the multiply wrap around instead of throwing. For
				// example, a base hash of 1 and a descriptor hash of 5 give 397 ^ 5 = 392.
				result = (result*397) ^ (ServerDescriptor != null ? ServerDescriptor.GetHashCode() : 0);
				return result;
			}
		}

		[CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
			Justification = "We'll insert contracts later.")]
		protected bool Equals([NotNull] CommonMappingContext other)
		{
			Contract.Requires<ArgumentNullException>(other != null);

			// object.Equals treats two null descriptors as equal and a single null as unequal.
			return
				base.Equals(other) &&
				Equals(ServerDescriptor, other.ServerDescriptor);
		}

		#endregion
	}
}
