using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using BriviNex.BaseLib.Collections.Specialized;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Licensing
{
	/// <summary>
	/// Licensing of one licence option: checks whether a valid licence for the option is installed.
	/// </summary>
	/// <remarks>
	/// No licence is installed, and none can be: every check refuses.
	/// </remarks>
	public class CommonLicensing
	{
		/// <summary>
		/// Initializes a new instance for the specified licence option.
		/// </summary>
		/// <param name="optionName">The name of the licence option.</param>
		public CommonLicensing([NotNull] string optionName)
		{
			Contract.Requires<ArgumentNullException>(optionName != null);

			OptionName = optionName;
			License = new AbsentLicense(optionName);
		}

		/// <summary>
		/// The name of the licence option.
		/// </summary>
		[NotNull]
		public string OptionName { get; }

		/// <summary>
		/// The licence in effect; it reports that no licence is present.
		/// </summary>
		[NotNull]
		public ILicense License { get; }

		/// <summary>
		/// Whether <see cref="Start"/> has been called.
		/// </summary>
		public bool IsStarted { get; private set; }

		/// <summary>
		/// Starts the licensing.
		/// </summary>
		public void Start()
		{
			IsStarted = true;
		}

		/// <summary>
		/// Activates the licensing, so that checks can be answered.
		/// </summary>
		/// <returns>Whether the licensing is active (it has been started). It does not tell whether a licence is valid.</returns>
		public bool ActivateLicense()
		{
			return IsStarted;
		}

		/// <summary>
		/// Checks whether a valid licence for the option is installed, for the use of the specified component instance.
		/// </summary>
		/// <param name="instance">The licensed component instance in use.</param>
		/// <param name="callerName">The name of the caller.</param>
		/// <returns><c>null</c> when licensed; otherwise, the exception that tells why not.</returns>
		[CanBeNull]
		public Exception CheckLicenseValidity([CanBeNull] object instance, [CanBeNull] string callerName)
		{
			return new LicenseException((instance != null) ? instance.GetType() : typeof(CommonLicensing), instance,
				"No valid license for " + OptionName + " is installed.");
		}

		/// <summary>
		/// The licence state when no licence is installed.
		/// </summary>
		private sealed class AbsentLicense : ILicense
		{
			public AbsentLicense([NotNull] string optionName)
			{
				InfoDictionary = new StringObjectDictionary();
				InfoDictionary.Add("Option", optionName);
				InfoDictionary.Add("Licensed", false);
			}

			public StringObjectDictionary InfoDictionary { get; }
		}
	}
}
