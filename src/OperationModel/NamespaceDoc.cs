using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;
using CodeAnalysis = System.Diagnostics.CodeAnalysis;

namespace BriviNex.EasyOpc.OperationModel
{
	/// <summary>
	/// (Documentation only)
	/// </summary>
	internal class NamespaceDoc
	{
	}
}

namespace BriviNex.EasyOpc.OperationModel
{
	#region

	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal class Resource1
	{
		static ResourceManager resourceMan;
		static System.Globalization.CultureInfo resourceCulture;

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resource1() {}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (ReferenceEquals(resourceMan, null))
				{
					resourceMan = new ResourceManager(typeof(Resource1));
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string opcOperationFailureFormat
		{
			get { return ResourceManager.GetString("opcOperationFailureFormat", resourceCulture); }
		}

		internal static string ExceptionMessage_UnknownEventCategoryId
		{
			get { return ResourceManager.GetString("ExceptionMessage_UnknownEventCategoryId", resourceCulture); }
		}
	}
	#endregion
}

namespace BriviNex.EasyOpc.OperationModel
{
	#region Class definition

	/// <summary>
	/// Represents exceptions arising from OPC operations.
	/// </summary>
	/// <seealso cref="OperationException"/>
	/// <seealso cref="IOperation"/>
	/// <seealso cref="IOperationWithExceptions"/>
	[ComVisible(true)]
	[CLSCompliant(true)]
	[Description("Exceptions arising from OPC operations.")]
	[Designable]
	[Guid("852E50A5-46D1-46F6-8F03-361925E491CE")]
	[CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable",
		Justification = "The exception has a constructor.")]
	[CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors",
		Justification = "Only needed constructors are included.")]
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[BriviNex.BaseLib.Testing.Instances(
		"BriviNex.EasyOpcClassicFactory.OperationModel.OpcExceptionInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[ComDefaultInterface(typeof(_OpcException))]
	[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	public sealed class OpcException : OperationException, _OpcException
	{
#pragma warning disable 1591
		#region Factory methods

		[NotNull]
		[CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes",
			Justification = "Just this time, it's OK.")]
		public static OpcException Create([NotNull] Exception innerException)
		{
			Contract.Requires<ArgumentNullException>(innerException != null);
			Contract.Ensures(Contract.Result<OpcException>() != null);

			var result = Create(-1, innerException);

			return result;
		}

		[NotNull]
		[CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
			Justification = "Contracts")]
		[CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes",
			Justification = "Just this time, it's OK.")]
		public static OpcException Create(int errorCode, [NotNull] Exception innerException)
		{
			Contract.Requires<ArgumentOutOfRangeException>(errorCode < 0);
			Contract.Requires<ArgumentNullException>(innerException != null);
			Contract.Ensures(Contract.Result<OpcException>() != null);

			string message = String.Format(CultureInfo.CurrentCulture, Resource1.opcOperationFailureFormat,
				errorCode, innerException.GetBaseException().Source);
			var result = new OpcException(message, errorCode, innerException);

			return result;
		}

		#endregion
#pragma warning restore 1591

		// ------------------------------------------------

		#region Constructors

		[CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors",
			Justification = "Only needed constructors are included.")]
		public OpcException()
		{
		}

		[CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors",
			Justification = "Only needed constructors are included.")]
		[CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
			Justification = "This constructor is needed by the Create method.")]
		public OpcException([NotNull] [LocalizationRequired(true)] String message) :
			base(message)
		{
			Contract.Requires<ArgumentNullException>(message != null);
		}

		[CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors",
			Justification = "Only needed constructors are included.")]
		[CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
			Justification = "This constructor is needed by the Create method.")]
		public OpcException([NotNull] [LocalizationRequired(true)] string message, [CanBeNull] Exception innerException) :
			base(message, innerException)
		{
			Contract.Requires<ArgumentNullException>(message != null);
			Contract.Requires(!(innerException is OpcException));
		}

		/// <summary>
		/// Creates a new exception.
		/// </summary>
		/// <param name="message">String containing the description of the reason.</param>
		/// <param name="errorCode">The error code.</param>
		public OpcException([NotNull] [LocalizationRequired(true)] string message, int errorCode) :
			base(message, errorCode)
		{
			Contract.Requires<ArgumentNullException>(message != null);
			Contract.Requires<ArgumentOutOfRangeException>(errorCode < 0);
		}

		public OpcException([NotNull] [LocalizationRequired(true)] string message, int errorCode, [CanBeNull] Exception innerException) :
			base(message, errorCode, innerException)
		{
			Contract.Requires<ArgumentNullException>(message != null);
			Contract.Requires<ArgumentOutOfRangeException>(errorCode < 0);
		}

		private OpcException([NotNull] System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) :
			base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null);
		}

		#endregion

		// ------------------------------------------------

		#region "_OpcException" Implementation

		String _OpcException.DisplayString
		{
			get
			{
				string result = ToString();
				return result;
			}
		}

		#endregion

		[ContractInvariantMethod]
		private void ContractInvariantMethod()
		{
		}
	}

	#endregion
}
