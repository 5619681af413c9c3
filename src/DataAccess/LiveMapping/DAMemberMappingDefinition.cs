using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Reflection;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.LiveMapping;
using BriviNex.BaseLib.Reflection.Extensions;
using BriviNex.EasyOpc.LiveMapping;

namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{
/// <summary>
/// A mapping of a .NET member (property, method, event) to an OPC DA object.
/// </summary>
[ComVisible(false)]
public sealed class DAMemberMappingDefinition : CommonMemberMappingDefinition
{
    /// <summary>
    /// Each field holds the attribute of that kind found on the member. Any of them may be null,
    /// and they are not checked against each other.
    /// </summary>
    private DAFolderAttribute _folderAttribute;
    private DAMemberAttribute _memberAttribute;
    private DANodeAttribute _nodeAttribute;
    private DAItemAttribute _itemAttribute;
    private DASubscriptionAttribute _subscriptionAttribute;
    private DAPropertyAttribute _propertyAttribute;
    private DAReadAttribute _readAttribute;

    ////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Initializes a new instance of the <see cref="DAMemberMappingDefinition"/> class.
    /// </summary>
    /// <param name="name">
    /// The name of the .NET member.
    /// </param>
    ////////////////////////////////////////////////////////////////////////////////////////////////

    public DAMemberMappingDefinition([NotNull] string name)
        : base(name)
    {
        // This precondition is checked after the base constructor has already received name.
        Contract.Requires<ArgumentNullException>(name != null, "name", @"value != null");
    }

    ////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Gets or sets the <see cref="DAFolderAttribute"/>.
    /// </summary>
    /// <value>
    /// Associated attribute.
    /// </value>
    ////////////////////////////////////////////////////////////////////////////////////////////////

    [CanBeNull]
    public DAFolderAttribute FolderAttribute
    {
        get
        {
            DAFolderAttribute result = _folderAttribute;
            return result;
        }
        set
        {
            // Null is accepted; it means the member carries no such attribute.
            _folderAttribute = value;
            ObjectInvariant();
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Gets or sets the <see cref="DAMemberAttribute"/>.
    /// </summary>
    /// <value>
    /// Associated attribute.
    /// </value>
    ////////////////////////////////////////////////////////////////////////////////////////////////

    [CanBeNull]
    public DAMemberAttribute MemberAttribute
    {
        get
        {
            DAMemberAttribute result = _memberAttribute;
            return result;
        }
        set
        {
            _memberAttribute = value;
            ObjectInvariant();
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Gets or sets the <see cref="DANodeAttribute"/>.
    /// </summary>
    /// <value>
    /// Associated attribute.
    /// </value>
    ////////////////////////////////////////////////////////////////////////////////////////////////

    [CanBeNull]
    public DANodeAttribute NodeAttribute
    {
        get
        {
            DANodeAttribute result = _nodeAttribute;
            return result;
        }
        set
        {
            _nodeAttribute = value;
            ObjectInvariant();
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Gets or sets the <see cref="DAItemAttribute"/>.
    /// </summary>
    /// <value>
    /// Associated attribute.
    /// </value>
    ////////////////////////////////////////////////////////////////////////////////////////////////

    [CanBeNull]
    public DAItemAttribute ItemAttribute
    {
        get
        {
            DAItemAttribute result = _itemAttribute;
            return result;
        }
        set
        {
            _itemAttribute = value;
            ObjectInvariant();
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Gets or sets the <see cref="DASubscriptionAttribute"/>.
    /// </summary>
    /// <value>
    /// Associated attribute.
    /// </value>
    ////////////////////////////////////////////////////////////////////////////////////////////////

    [CanBeNull]
    public DASubscriptionAttribute SubscriptionAttribute
    {
        get
        {
            DASubscriptionAttribute result = _subscriptionAttribute;
            return result;
        }
        set
        {
            _subscriptionAttribute = value;
            ObjectInvariant();
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Gets or sets the <see cref="DAPropertyAttribute"/>.
    /// </summary>
    /// <value>
    /// Associated attribute.
    /// </value>
    ////////////////////////////////////////////////////////////////////////////////////////////////

    [CanBeNull]
    public DAPropertyAttribute PropertyAttribute
    {
        get
        {
            DAPropertyAttribute result = _propertyAttribute;
            return result;
        }

        set
        {
            _propertyAttribute = value;
            ObjectInvariant();
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Gets or sets the <see cref="DAReadAttribute"/>.
    /// </summary>
    /// <value>
    /// Associated attribute.
    /// </value>
    ////////////////////////////////////////////////////////////////////////////////////////////////

    [CanBeNull]
    public DAReadAttribute ReadAttribute
    {
        get
        {
            DAReadAttribute result = _readAttribute;
            return result;
        }

        set
        {
            _readAttribute = value;
            ObjectInvariant();
        }
    }

    /// <summary>
    /// Loads the content of this mapping definition from the specified member info.
    /// </summary>
    /// <param name="memberInfo">The member info to use to load from.</param>
    /// <param name="mappingProvider">The mapping provier to use for load (context-dependent loading).</param>
    public override void LoadFromMemberInfo(MemberInfo memberInfo, AbstractMappingProvider mappingProvider)
    {
        Contract.Requires<ArgumentNullException>(memberInfo != null, "memberInfo", "value != null");
        Contract.Requires<ArgumentNullException>(mappingProvider != null, "mappingProvider", "value != null");

        // The base class loads first, then every attribute field is reassigned. A reload therefore
        // keeps nothing from an earlier member.
        base.LoadFromMemberInfo(memberInfo, mappingProvider);
        FolderAttribute = memberInfo.GetCustomAttribute<DAFolderAttribute>(true);
        MemberAttribute = memberInfo.GetCustomAttribute<DAMemberAttribute>(true);
        NodeAttribute = memberInfo.GetCustomAttribute<DANodeAttribute>(true);
        ItemAttribute = memberInfo.GetCustomAttribute<DAItemAttribute>(true);
        SubscriptionAttribute = memberInfo.GetCustomAttribute<DASubscriptionAttribute>(true);
        PropertyAttribute = memberInfo.GetCustomAttribute<DAPropertyAttribute>(true);
        ReadAttribute = memberInfo.GetCustomAttribute<DAReadAttribute>(true);
    }

    /// <summary>
    /// Determines whether this instance should be loaded from the member info.
    /// </summary>
    /// <param name="memberInfo">The member info.</param>
    /// <returns>
    /// 	<c>true</c> if this instance should be loaded for member info; otherwise, <c>false</c>.
    /// </returns>
    public override bool ShouldLoadFromMemberInfo(MemberInfo memberInfo)
    {
        Contract.Requires<ArgumentNullException>(memberInfo != null, "memberInfo", "value != null");

        bool result;
        // This list must stay in step with the seven lookups in LoadFromMemberInfo. A member
        // carrying any single one of them is loaded. The base rule is consulted only when none is
        // present.
        if (memberInfo.HasCustomAttribute(typeof(DAFolderAttribute), true) ||
            memberInfo.HasCustomAttribute(typeof(DAMemberAttribute), true) ||
            memberInfo.HasCustomAttribute(typeof(DANodeAttribute), true) ||
            memberInfo.HasCustomAttribute(typeof(DAItemAttribute), true) ||
            memberInfo.HasCustomAttribute(typeof(DASubscriptionAttribute), true) ||
            memberInfo.HasCustomAttribute(typeof(DAPropertyAttribute), true) ||
            memberInfo.HasCustomAttribute(typeof(DAReadAttribute), true))
        {
            result = true;
        }
        else
        {
            result = base.ShouldLoadFromMemberInfo(memberInfo);
        }

        // Checks the invariants before returning, although this method changes no state.
        ObjectInvariant();
        return result;
    }

    /// <summary>
    /// Adds no conditions of its own and only chains to the base invariants.
    /// </summary>
    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        base.ObjectInvariant();
    }

}

}
