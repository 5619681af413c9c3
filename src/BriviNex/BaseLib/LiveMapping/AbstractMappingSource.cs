using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.LiveMapping
{
	/// <summary>
	/// The source side of mappings: the external object that mapped members are bound to. Mappings whose sources are
	/// equal share one source object, so the operations on that source are made once for all of them.
	/// </summary>
	public abstract class AbstractMappingSource
	{
		[NotNull]
		private readonly List<AbstractMapping> _mappings = new List<AbstractMapping>();

		/// <summary>
		/// The mappings associated with this source.
		/// </summary>
		[NotNull]
		public IEnumerable<AbstractMapping> Mappings
		{
			get { return new ReadOnlyCollection<AbstractMapping>(_mappings); }
		}

		/// <summary>
		/// Associates a mapping with this source.
		/// </summary>
		/// <param name="mapping">The mapping.</param>
		internal void AddMapping([NotNull] AbstractMapping mapping)
		{
			mapping.MappingSource = this;
			_mappings.Add(mapping);
		}

		/// <summary>
		/// Invariant hook (no-op at run time).
		/// </summary>
		protected virtual void ObjectInvariant()
		{
		}
	}
}
