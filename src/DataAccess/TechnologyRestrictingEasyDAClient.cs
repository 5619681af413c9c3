using System.Diagnostics;
using System.Diagnostics.Contracts;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.DataAccess
{
	/// <summary>
	/// A client that restricts the OPC technologies it may use.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	[Designable(false)]
	[InheritTesters(false)]
	public class TechnologyRestrictingEasyDAClient: DelegatingEasyDAClient
	{
		#region Private Fields

		/// <summary>
		/// Readonly, so the enabled set never changes after construction.
		/// </summary>
		private readonly OpcTechnologies _enabledTechnologies;

		/// <summary>
		/// Indicates that invariant checking is in progress.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected bool invariantCheckInProgress;

		#endregion

		#region Construction

		/// <summary>
		/// Creates a client that reports as supported only those technologies of its base client that are also
		/// among <paramref name="enabledTechnologies"/>.
		/// </summary>
		/// <param name="enabledTechnologies">Technologies the client is enabled to use.</param>
		public TechnologyRestrictingEasyDAClient(OpcTechnologies enabledTechnologies)
		{
			_enabledTechnologies = enabledTechnologies;
		}

		#endregion

		#region Public Properties

		#region Other Public Properties

		/// <summary>
		/// Technologies the client is enabed to use.
		/// </summary>
		public OpcTechnologies EnabledTechnologies
		{
			get
			{
				OpcTechnologies c;
				c = _enabledTechnologies;
				return c;
			}
		}

		#endregion

		#region EasyDAClient Overrides

		/// <summary>
		/// Technologies supported by this client.
		/// </summary>
		public override OpcTechnologies SupportedTechnologies
		{
			get
			{
				OpcTechnologies c;
				// Bitwise AND of the flag sets: a technology counts as supported only when the
				// wrapped client supports it and it is also enabled. If either set is empty, the
				// result is empty.
				c = (base.SupportedTechnologies & EnabledTechnologies);
				return c;
			}
		}

		#endregion

		#endregion

		#region Invariant Checking

		[ContractInvariantMethod]
		protected override void __n0b645b34a53a190514324bd4()
		{
			base.__n0b645b34a53a190514324bd4();
			// The flag keeps this check from running again while it is already in progress, for
			// example when the base check calls back into this override.
			if (!invariantCheckInProgress)
			{
				invariantCheckInProgress = true;
				try
				{
				}
				finally
				{
					// Cleared in finally so a throwing check cannot leave the flag set and skip
					// all later checks.
					this.invariantCheckInProgress = false;
				}
			}
		}

		#endregion
	}
}
