using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.LiveMapping;
using BriviNex.BaseLib.Testing;
using CodeAnalysis = System.Diagnostics.CodeAnalysis;

namespace BriviNex.EasyOpc.LiveMapping
{
	#region Class definition

	/// <summary>
	/// Base class for EasyOpc mappers.
	/// </summary>
	/// <remarks>
	/// <para>Objects of this class map variables to a value derived from an OPC item, or from
	/// EasyOpc properties.</para>
	/// </remarks>
	/// <seealso cref="IMapper"/>
	[ComVisible(false)]
	[CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1046:DoNotOverloadOperatorEqualsOnReferenceTypes",
		Justification = "The overridable implementation of Equals is protected.")]
	[CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2224:OverrideEqualsOnOverloadingOperatorEquals",
		Justification = "Equals translates to base.Equals().")]
	[CodeAnalysis.SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
	[Designable]
	[ToolboxItem(false)]
	public abstract class CommonMapper : AbstractMapper
	{
		#region Properties

		/// <summary>
		/// Gets or sets a mapping context template for this mapper, overriding the
		/// <see cref="P:MappingProvider.MappingContextTemplate"/> property.
		/// </summary>
		/// <value>
		/// A mapping context providing default values that will be copied to a new mapping context
		/// when a new mapping is registered.
		/// </value>
		[Browsable(false)]
		[InvalidValue(null, typeof(ArgumentNullException))]
		[NotNull]
		[PropertyBehavior(true)]
		[CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5201:DefaultValueSupport",
			Justification = "The whole collections can't be set to null. Don't use DefaultValueAttribute.")]
		public new CommonMappingContext MappingContextTemplate
		{
			get
			{
				Contract.Ensures(Contract.Result<CommonMappingContext>() != null);
				// The base template must be a CommonMappingContext, or this cast throws
				// InvalidCastException.
				var result = (CommonMappingContext) base.MappingContextTemplate;
				return result;
			}
			set
			{
				// The template can never be cleared, which is why the getter can promise a
				// non-null result.
				Contract.Requires<ArgumentNullException>(value != null);
				base.MappingContextTemplate = value;
			}
		}

		/// <summary>
		/// Gets the mapping provider for this mapper.
		/// </summary>
		/// <value>
		/// The mapping provider used by this class.
		/// </value>
		[Browsable(false)]
		[NotNull]
		[CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5201:DefaultValueSupport",
			Justification = "The value is not designable.")]
		public new CommonMappingProvider MappingProvider
		{
			get
			{
				Contract.Ensures(Contract.Result<CommonMappingProvider>() != null);
				// The provider supplied by the base class must derive from CommonMappingProvider,
				// or the cast throws.
				var result = (CommonMappingProvider) base.MappingProvider;
				return result;
			}
		}

		#endregion

		#region Equality members

		[CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		[CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		[CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
			Justification = "We'll insert contracts later.")]
		protected bool Equals([NotNull] CommonMapper other)
		{
			// This class adds no state of its own, so equality is decided entirely by the base
			// class.
			Contract.Requires<ArgumentNullException>(other != null);

			// Handled by the parent class' implementation
			return base.Equals(other);
		}

		/// <summary>
		/// This method is used to implement the equality operator (==) and also the Equals() method.
		/// </summary>
		/// <returns>
		/// true if the passed object is equal to this object; false otherwise.
		/// </returns>
		protected override bool Equals2([CanBeNull] object obj)
		{
			if (obj == null)
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			// The exact types must match, so two mappers of different derived classes are never
			// equal, even with equal base state.
			if (obj.GetType() != GetType())
				return false;
			return Equals((CommonMapper) obj);
		}

		/// <summary>
		/// Equality operator.
		/// </summary>
		/// <param name="left">The left operand.</param>
		/// <param name="right">The right operand.</param>
		[CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2224:OverrideEqualsOnOverloadingOperatorEquals",
			Justification = "Equals() implementation is protected. The System Team has deemed this warning as inappropriate.")]
		public static bool operator ==([CanBeNull] CommonMapper left, [CanBeNull] CommonMapper right)
		{
			// object.Equals returns true for the same reference or for two nulls and false when
			// only one side is null. Otherwise it calls the virtual Equals of the left operand.
			bool result = Equals(left, right);
			return result;
		}

		/// <summary>
		/// Inequality operator.
		/// </summary>
		/// <param name="left">The left operand.</param>
		/// <param name="right">The right operand.</param>
		[CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2224:OverrideEqualsOnOverloadingOperatorEquals",
			Justification = "Equals() implementation is protected.")]
		public static bool operator !=([CanBeNull] CommonMapper left, [CanBeNull] CommonMapper right)
		{
			bool result = !Equals(left, right);
			return result;
		}

		#endregion

		// ------------------------------------------------

		#region ContractInvariantMethod

		[ContractInvariantMethod]
		private void ContractInvariantMethod()
		{
		}

		#endregion
	}

	#endregion
}
