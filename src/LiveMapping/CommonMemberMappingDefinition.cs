/*
 * Extends a member mapping definition with an optional ServerAttribute read from the mapped
 * member. ShouldLoadFromMemberInfo accepts a member that carries the attribute, including an
 * inherited one, even when the base test would reject it. LoadFromMemberInfo then runs the base
 * load and stores the attribute, or null when none is found.
 */
namespace BriviNex.EasyOpc.LiveMapping
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Diagnostics.Contracts;
	using JetBrains.Annotations;
	using BriviNex.BaseLib.LiveMapping;
	using BriviNex.BaseLib.Reflection.Extensions;

	#region Enumerations

	#endregion

	#region Class CommonMemberMappingDefinition

	[ComVisible(false)]
	public abstract class CommonMemberMappingDefinition : AbstractMemberMappingDefinition
	{
		/// <summary>
		/// Creates the definition of the member with the given name.
		/// </summary>
		protected CommonMemberMappingDefinition([NotNull] string name) : base(name)
		{
		}

		#region Public Properties

		[CanBeNull]
		public ServerAttribute ServerAttribute
		{
			get
			{
				ServerAttribute result = this.serverAttribute;
				return result;
			}

			set
			{
				this.serverAttribute = value;
				// Rechecks the object invariant after each assignment; the invariant here only
				// runs the base check, so null is accepted.
				this.ObjectInvariant();
			}
		}
		#endregion

		#region Public Methods

		public override void LoadFromMemberInfo(MemberInfo memberInfo, AbstractMappingProvider mappingProvider)
		{
			Contract.Requires<ArgumentNullException>(memberInfo != null, "memberInfo");
			Contract.Requires<ArgumentNullException>(mappingProvider != null, "mappingProvider");

			base.LoadFromMemberInfo(memberInfo, mappingProvider);
			// The base load runs first; passing true also finds the attribute on inherited
			// declarations.
			this.ServerAttribute = memberInfo.GetCustomAttribute<ServerAttribute>(true);
		}

		public override bool ShouldLoadFromMemberInfo(MemberInfo memberInfo)
		{
			Contract.Requires<ArgumentNullException>(memberInfo != null, "memberInfo");

			bool result = memberInfo.HasCustomAttribute(typeof(ServerAttribute), true) || base.ShouldLoadFromMemberInfo(memberInfo);
			return result;
		}
		#endregion

		private ServerAttribute serverAttribute;

#pragma warning disable 169

		[ContractInvariantMethod]
		protected override void ObjectInvariant()
		{
			base.ObjectInvariant();
		}

#pragma warning restore 169
	}
	#endregion
}
