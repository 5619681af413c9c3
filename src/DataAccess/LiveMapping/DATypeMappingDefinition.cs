using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Reflection;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.LiveMapping;
using BriviNex.BaseLib.Reflection.Extensions;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{
/// <summary>
/// A mapping of .NET type to an OPC DA backend.
/// </summary>
[ComVisible(false)]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=" + EzOpcVersionInfo.Version +
        ", Culture=neutral, PublicKeyToken=" + EzOpcVersionInfo.PublicKeyToken)]
public sealed class DATypeMappingDefinition : AbstractTypeMappingDefinition
{
    /// <summary>
    /// Type-level attributes. Each is null when the type does not carry it.
    /// </summary>
    private DAItemIdTemplateAttribute _defaultItemIdTemplateAttribute;
    private DAReadAttribute _defaultReadAttribute;
    private DASubscriptionAttribute _defaultSubscriptionAttribute;

    ////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Gets or sets the <see cref="DAItemIdTemplateAttribute"/>.
    /// </summary>
    /// <value>
    /// Associated attribute.
    /// </value>
    ////////////////////////////////////////////////////////////////////////////////////////////////

    [CanBeNull]
    public DAItemIdTemplateAttribute ItemIdTemplateAttribute
    {
        get
        {
            DAItemIdTemplateAttribute result = _defaultItemIdTemplateAttribute;
            return result;
        }

        set
        {
            _defaultItemIdTemplateAttribute = value;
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
            DAReadAttribute result = _defaultReadAttribute;
            return result;
        }

        set
        {
            _defaultReadAttribute = value;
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
            DASubscriptionAttribute result = _defaultSubscriptionAttribute;
            return result;
        }

        set
        {
            _defaultSubscriptionAttribute = value;
            ObjectInvariant();
        }
    }

    /// <summary>
    /// Loads the content of this mapping definition from the specified type.
    /// </summary>
    /// <param name="type">The type to use to load from.</param>
    /// <param name="mappingProvider">The mapping provier to use for load (context-dependent loading).</param>
    public override void LoadFromType(Type type, AbstractMappingProvider mappingProvider)
    {
        Contract.Requires<ArgumentNullException>(type != null, "type", "value != null");
        Contract.Requires<ArgumentNullException>(mappingProvider != null, "mappingProvider", "value != null");

        // The base class loads first, then the three type-level lookups overwrite whatever a
        // previous load left.
        base.LoadFromType(type, mappingProvider);
        ItemIdTemplateAttribute = type.GetCustomAttribute<DAItemIdTemplateAttribute>(true);
        ReadAttribute = type.GetCustomAttribute<DAReadAttribute>(true);
        SubscriptionAttribute = type.GetCustomAttribute<DASubscriptionAttribute>(true);
    }

    /// <summary>
    /// Determines whether this instance should be loaded from the specified type.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <returns>
    /// 	<c>true</c> if this instance should be loaded for the specified type; otherwise, <c>false</c>.
    /// </returns>
    public override bool ShouldLoadFromType(Type type)
    {
        Contract.Requires<ArgumentNullException>(type != null, "type", "value != null");

        bool result;
        // The base rule wins first. Otherwise a [DAType] mark, looked up with inheritance allowed,
        // is enough to load the type.
        if (base.ShouldLoadFromType(type))
        {
            result = true;
        }
        else if (type.HasCustomAttribute(typeof(DATypeAttribute), true))
        {
            result = true;
        }
        else
        {
            result = false;
        }

        ObjectInvariant();
        return result;
    }

    protected override AbstractMemberMappingDefinition NewMemberMappingDefinition(string name)
    {
        Contract.Requires<ArgumentNullException>(name != null, "name", "value != null");
        Contract.Ensures(Contract.Result<AbstractMemberMappingDefinition>() != null);

        // Every member of a DA-mapped type gets a DA member definition, so its DA attributes are
        // read by DAMemberMappingDefinition.
        AbstractMemberMappingDefinition result = new DAMemberMappingDefinition(name);
        return result;
    }

    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        base.ObjectInvariant();
    }

}

}
