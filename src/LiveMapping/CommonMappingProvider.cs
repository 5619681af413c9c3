using System;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.LiveMapping;

namespace BriviNex.EasyOpc.LiveMapping
{
	/// <summary>
	/// Provides a base class for the EasyOpc mapping provider classes.
	/// </summary>
	/// <remarks>
	/// <para>Mapping providers are classes that inherit from this class: They are implicitly (but not
	/// explicitly) bound to the type of the <see cref="AbstractMapper.MappingContextTemplate"/> used by the
	/// mapper.
	/// </para>
	/// <para>Objects of this class (of a derived class) provide specialized services ("providers")
	/// required by mappings, using the associated mapping context.</para>
	/// <para>This class is not usually used directly. An object of this class (or derived class) is in
	/// method parameters whose type is <see cref="IMappingProvider"/>.
	/// </para>
	/// </remarks>
	/// <seealso cref="IMappingProvider"/>
	[ComVisible(false)]
	public abstract class CommonMappingProvider : AbstractMappingProvider
	{
		/// <summary>
		/// Returns a value of a given meta-member, using the passed attributes.
		/// </summary>
		/// <param name="metaName">Name of the meta-member.</param>
		/// <param name="targetObject">The object to query.</param>
		/// <param name="mappingContext">The context containing special behavior instructions.</param>
		/// <param name="mapper">The mapper that may be involved in the operation.</param>
		/// <returns>Value of the specified member converted to specified type.</returns>
		protected override object GetMetaValue(String metaName, Object targetObject,
			AbstractMappingContext mappingContext, AbstractMapper mapper)
		{
			Contract.Requires<ArgumentException>(!String.IsNullOrEmpty(metaName), "The meta-member name must not be null or an empty string.");
			Contract.Requires<ArgumentNullException>(targetObject != null);
			Contract.Requires<ArgumentNullException>(mappingContext != null);
			Contract.Requires<ArgumentNullException>(mapper != null);

			// The context must be a CommonMappingContext, or this cast throws
			// InvalidCastException.
			var commonContext = (CommonMappingContext) mappingContext;

			object result;
			switch (metaName)
			{
				// This is an exact, case-sensitive match. The result may be null when the context
				// has no server descriptor.
				case "ServerDescriptor":
					result = commonContext.ServerDescriptor;
					break;
				default:
					// Names not handled here go to the base provider, so derived providers should
					// add their own cases before deferring to this one.
					result = base.GetMetaValue(metaName, targetObject, mappingContext, mapper);
					break;
			}
			return result;
		}

		#region ContractInvariantMethod

		[ContractInvariantMethod]
		private void ContractInvariantMethod()
		{
		}

		#endregion
	}
}
