using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.OperationModel.Generic
{
	/// <summary>
	/// Holds the result of an operation that gives a value of type <typeparamref name="T"/>.
	/// </summary>
	/// <typeparam name="T">The type of the value.</typeparam>
	[Serializable]
	[ComVisible(false)]
	[Description("Holds the result of an operation in form of a typed value.")]
	public class ValueResult<T> : ValueResult
	{
		/// <summary>
		/// Initializes a new instance that represents success, with no state and the default value.
		/// </summary>
		public ValueResult()
		{
		}

		/// <summary>
		/// Initializes a new instance that is a copy of an untyped value result.
		/// </summary>
		/// <param name="valueResult">The untyped value result; its value must be of type <typeparamref name="T"/> or
		/// null.</param>
		public ValueResult([NotNull] ValueResult valueResult)
			: base(valueResult)
		{
			Contract.Requires<ArgumentNullException>(valueResult != null, "valueResult");
		}

		/// <summary>
		/// Initializes a new instance from binary serialization data.
		/// </summary>
		/// <param name="info">The serialization data.</param>
		/// <param name="context">The serialization context.</param>
		protected ValueResult([NotNull] SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null, "info");
		}

		/// <summary>
		/// The value that is the successful result of the operation; the default value of <typeparamref name="T"/> when
		/// there is none.
		/// </summary>
		[Description("Gets or sets the typed value that is a successful result of the operation.")]
		public new T Value
		{
			get
			{
				object value = base.Value;
				return (value == null) ? default(T) : (T)value;
			}
			set { base.Value = value; }
		}
	}
}
