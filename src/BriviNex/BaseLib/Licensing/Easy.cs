using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Licensing
{
	/// <summary>
	/// Creates the licensing objects of the Easy components.
	/// </summary>
	public static class Easy
	{
		/// <summary>
		/// Creates the licensing object for the specified licence option.
		/// </summary>
		/// <param name="optionName">The name of the licence option, e.g. "EasyDAClient".</param>
		/// <returns>The licensing object; it must be started before use.</returns>
		[NotNull]
		public static CommonLicensing CreateEasyLicensing([NotNull] string optionName)
		{
			Contract.Requires<ArgumentNullException>(optionName != null);
			Contract.Ensures(Contract.Result<CommonLicensing>() != null);

			return new CommonLicensing(optionName);
		}
	}
}
