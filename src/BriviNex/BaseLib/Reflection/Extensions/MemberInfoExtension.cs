using System;
using System.Diagnostics.Contracts;
using System.Reflection;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Reflection.Extensions
{
	/// <summary>
	/// Extension methods for <see cref="MemberInfo"/>.
	/// </summary>
	public static class MemberInfoExtension
	{
		/// <summary>
		/// Determines whether an attribute of the given type (or a type derived from it) is applied to the member.
		/// </summary>
		/// <param name="memberInfo">The member (a type is a member, too).</param>
		/// <param name="attributeType">The type of the attribute.</param>
		/// <param name="inherit">Whether to search the ancestors of the member as well.</param>
		/// <returns><c>true</c> if such an attribute is applied; otherwise, <c>false</c>.</returns>
		public static bool HasCustomAttribute([NotNull] this MemberInfo memberInfo, [NotNull] Type attributeType, bool inherit)
		{
			Contract.Requires<ArgumentNullException>(memberInfo != null, "memberInfo");
			Contract.Requires<ArgumentNullException>(attributeType != null, "attributeType");

			return Attribute.IsDefined(memberInfo, attributeType, inherit);
		}
	}
}
