/*
 * Carries the OPC-DA settings that live mapping passes from a type down to its members: group
 * (subscription) parameters, read parameters, a node descriptor, and node-path and item-ID
 * template strings. ApplyTypeMappingDefinition stores the templates and replaces read and group
 * parameters from the type's attributes. ApplyMemberMappingDefinition then replaces group and read
 * parameters and builds a new node descriptor by extending the browse path with the member and
 * expanding the templates. Templates therefore reach a member only if the type definition was
 * applied to this context first. Equality and the hash code combine the base context with all five
 * properties.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.Browsing;
using BriviNex.BaseLib.LiveMapping;
using BriviNex.BaseLib.Text;
using BriviNex.BaseLib.Testing;
using BriviNex.EasyOpc.LiveMapping;
using BriviNex.BaseLib.Extensions;

namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{
    /// <summary>
    ///  Represents the data access context for OPC-DA related live mapping.
    /// </summary>
    [ComVisible(false)]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    public sealed class DAMappingContext : CommonMappingContext
    {
        /// <summary>
        ///  Initializes a new instance of the <see cref = "DAMappingContext" /> class.
        /// </summary>
        public DAMappingContext()
            : this(null, DAGroupParameters.Default, null, null, null, DAReadParameters.Default)
        {
        }

        /// <summary>
        ///  Initializes a new instance of the <see cref = "DAMappingContext" /> class.
        /// </summary>
        public DAMappingContext(
            [CanBeNull] ServerDescriptor serverDescriptor,
            [CanBeNull] DAGroupParameters groupParameters,
            [CanBeNull] DANodeDescriptor nodeDescriptor,
            [CanBeNull] DAReadParameters readParameters)
            : this(serverDescriptor, groupParameters, null, null, nodeDescriptor, readParameters)
        {
        }

        /// <summary>
        ///  Initializes a new instance of the <see cref = "DAMappingContext" /> class.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        public DAMappingContext(
            [CanBeNull] ServerDescriptor serverDescriptor,
            [CanBeNull] DAGroupParameters groupParameters,
            [CanBeNull] string nodePathTemplateString,
            [CanBeNull] string itemIdTemplateString,
            [CanBeNull] DANodeDescriptor nodeDescriptor,
            [CanBeNull] DAReadParameters readParameters)
            : base(serverDescriptor)
        {
            // Every argument is stored as given, nulls included; a null template later makes
            // ResolveNodeDescriptor treat that template as absent, and the four-argument
            // constructor relies on this by passing null for both.
            GroupParameters = groupParameters;
            NodePathTemplateString = nodePathTemplateString;
            ItemIdTemplateString = itemIdTemplateString;
            NodeDescriptor = nodeDescriptor;
            ReadParameters = readParameters;
        }

        /// <summary>
        ///  Determines whether two instances are equal.
        /// </summary>
        public static bool operator ==([CanBeNull] DAMappingContext left, [CanBeNull] DAMappingContext right)
        {
            // object.Equals returns true for two nulls and false when only one side is null;
            // otherwise it calls the Equals(object) override below.
            return Equals(left, right);
        }

        /// <summary>
        ///  Determines whether two instances are not equal.
        /// </summary>
        public static bool operator !=([CanBeNull] DAMappingContext left, [CanBeNull] DAMappingContext right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        ///  Contains all data subscription parameters.
        /// </summary>
        [CanBeNull]
        public DAGroupParameters GroupParameters { set; get; }

        /// <summary>
        ///  Contains OPC item ID template string.
        /// </summary>
        [CanBeNull]
        public string ItemIdTemplateString { set; get; }

        /// <summary>
        ///  Contains node descriptor.
        /// </summary>
        [CanBeNull]
        public DANodeDescriptor NodeDescriptor { set; get; }

        /// <summary>
        ///  Contains the OPC browsing node template string.
        /// </summary>
        [CanBeNull]
        public string NodePathTemplateString { set; get; }

        /// <summary>
        ///  Contains data read parameters.
        /// </summary>
        [CanBeNull]
        public DAReadParameters ReadParameters { set; get; }

        /// <summary>
        ///  Applies the specified member mapping definition.
        /// </summary>
        /// <param name="memberMappingDefinition">The member mapping definition to apply.</param>
        public override void ApplyMemberMappingDefinition(AbstractMemberMappingDefinition memberMappingDefinition)
        {
            // Checked before the base call so that a null definition is rejected before the base
            // context changes.
            Contract.Requires<ArgumentNullException>(memberMappingDefinition != null, "memberMappingDefinition");

            base.ApplyMemberMappingDefinition(memberMappingDefinition);

            // The cast throws InvalidCastException when the definition is not a
            // DAMemberMappingDefinition, so only DA-specific definitions can be applied here.
            var daMemberMappingDefinition = (DAMemberMappingDefinition) memberMappingDefinition;
            var subscriptionAttribute = daMemberMappingDefinition.SubscriptionAttribute;
            var nodeAttribute = daMemberMappingDefinition.NodeAttribute;
            var readAttribute = daMemberMappingDefinition.ReadAttribute;

            // Each setting changes only when the member carries the matching attribute; otherwise
            // the value inherited from the type or the constructor stays in place.
            if (subscriptionAttribute != null)
                GroupParameters = ResolveGroupParameters(GroupParameters, subscriptionAttribute);

            // The member name is passed so that, when the attribute gives no browse path, the
            // escaped name becomes the new browse-path step.
            if (nodeAttribute != null)
                NodeDescriptor = ResolveNodeDescriptor(NodeDescriptor, NodePathTemplateString, ItemIdTemplateString,
                    daMemberMappingDefinition.Name, nodeAttribute);

            if (readAttribute != null)
                ReadParameters = ResolveReadParameters(ReadParameters, readAttribute);
        }

        /// <summary>
        ///  Applies the specified type mapping definition.
        /// </summary>
        /// <param name="typeMappingDefinition">The type mapping definition to apply.</param>
        public override void ApplyTypeMappingDefinition(AbstractTypeMappingDefinition typeMappingDefinition)
        {
            Contract.Requires<ArgumentNullException>(typeMappingDefinition != null, "typeMappingDefinition");

            base.ApplyTypeMappingDefinition(typeMappingDefinition);

            // As in the member case, a definition of any other type throws InvalidCastException
            // here.
            var daTypeMappingDefinition = (DATypeMappingDefinition) typeMappingDefinition;
            var itemIdTemplateAttribute = daTypeMappingDefinition.ItemIdTemplateAttribute;
            var readAttribute = daTypeMappingDefinition.ReadAttribute;
            var subscriptionAttribute = daTypeMappingDefinition.SubscriptionAttribute;

            // Both templates are replaced together from the attribute, so a member applied later
            // expands these templates rather than the constructor's ones.
            if (itemIdTemplateAttribute != null)
            {
                NodePathTemplateString = itemIdTemplateAttribute.NodePathTemplateString;
                ItemIdTemplateString = itemIdTemplateAttribute.ItemIdTemplateString;
            }

            if (readAttribute != null)
                ReadParameters = ResolveReadParameters(ReadParameters, readAttribute);

            if (subscriptionAttribute != null)
                GroupParameters = ResolveGroupParameters(GroupParameters, subscriptionAttribute);
        }

        /// <summary>
        /// Determines whether this instance is equal to other instance.
        /// </summary>
        /// <param name="obj">The other instance.</param>
        /// <returns>
        /// <b>true</b> if this instance is equal to other instance .
        /// </returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        public override bool Equals(object obj)
        {
            // The null check runs first so that comparing with null never reaches the private
            // overload, which requires a non-null argument.
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // The cast selects the private strongly typed overload rather than recursing into this
            // override.
            return (obj is DAMappingContext) && Equals((DAMappingContext) obj);
        }

        /// <summary>
        ///  Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        ///  A hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // In an unchecked block, multiplying by 397 wraps on overflow instead of throwing, so
            // large hash values stay valid.
            unchecked
            {
                int result = base.GetHashCode();
                // A null property contributes 0, so with all five properties null the result is
                // the base hash multiplied by 397 five times, wrapping as needed.
                result = (result*397) ^ (GroupParameters?.GetHashCode() ?? 0);
                result = (result*397) ^ (ItemIdTemplateString?.GetHashCode() ?? 0);
                result = (result*397) ^ (NodeDescriptor?.GetHashCode() ?? 0);
                result = (result*397) ^ (NodePathTemplateString?.GetHashCode() ?? 0);
                result = (result*397) ^ (ReadParameters?.GetHashCode() ?? 0);
                return result;
            }
        }

        private bool Equals([NotNull] DAMappingContext other)
        {
            Contract.Requires<ArgumentNullException>(other != null, "other");

            // Uses the same five properties as GetHashCode, which keeps equal instances producing
            // equal hash codes; strings compare ordinally and case-sensitively.
            return base.Equals(other)
                   && Equals(GroupParameters, other.GroupParameters)
                   && string.Equals(ItemIdTemplateString, other.ItemIdTemplateString)
                   && Equals(NodeDescriptor, other.NodeDescriptor)
                   && string.Equals(NodePathTemplateString, other.NodePathTemplateString)
                   && Equals(ReadParameters, other.ReadParameters);
        }

        /// <summary>
        /// Expands a node-path or item-ID template in which the parent node path, parent item ID
        /// and browse name can be referenced as macros.
        /// </summary>
        [NotNull]
        private static string ExpandNodeTemplate(
            [NotNull] string nodeTemplate,
            [CanBeNull] string parentNodePath,
            [CanBeNull] string parentItemId,
            [CanBeNull] string browseName)
        {
            Contract.Requires<ArgumentNullException>(nodeTemplate != null, "nodeTemplate");
            Contract.Ensures(Contract.Result<string>() != null);

            var macroExpander = new MacroExpander();
            // A macro is defined only when its value is non-null, so a template that references
            // ParentItemId under a parent with no item ID cannot be expanded.
            if (parentNodePath != null)
                macroExpander.DefineMacro("ParentNodePath", parentNodePath);
            if (parentItemId != null)
                macroExpander.DefineMacro("ParentItemId", parentItemId);
            if (browseName != null)
                macroExpander.DefineMacro("BrowseName", browseName);

            IEnumerable<string> missingMacros;
            string result = macroExpander.ExpandString(nodeTemplate, out missingMacros);

            // Reuses the sequence when it is already an array and otherwise materializes it once,
            // so it is not enumerated a second time for the count and the join.
            var missingMacroList = missingMacros as string[] ?? missingMacros.ToArray();
            int missingMacroListCount = missingMacroList.Count();
            // Any missing macro makes the expansion fail instead of returning a partial string;
            // for two missing names, BrowseName and ParentItemId, the message receives the count
            // 2, the template and the list "BrowseName", "ParentItemId", each name in double
            // quotes.
            if (missingMacroListCount > 0)
            {
                throw new MappingException(
                    string.Format(CultureInfo.CurrentCulture, Resource1.DAMappingContext_ExpandNodeTemplate_Errors,
                        missingMacroListCount,
                        nodeTemplate,
                        string.Join(", ", missingMacroList.Select(s => string.Format(CultureInfo.InvariantCulture, "\"{0}\"", s)))
                    ));
            }

            return result;
        }

        [NotNull]
        [SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters")]
        private static DAGroupParameters ResolveGroupParameters(
            [CanBeNull] DAGroupParameters groupParameters,
            [NotNull] DASubscriptionAttribute subscriptionAttribute)
        {
            Contract.Requires<ArgumentNullException>(subscriptionAttribute != null, "subscriptionAttribute");
            Contract.Ensures(Contract.Result<DAGroupParameters>() != null);

            // The new parameters come entirely from the attribute's update rate, percent deadband
            // and locale; the incoming group parameters are not read.
            var result = new DAGroupParameters(
                subscriptionAttribute.RequestedUpdateRate,
                subscriptionAttribute.PercentDeadband,
                subscriptionAttribute.Locale);
            return result;
        }

        /// <summary>
        /// Builds the member's node descriptor from the parent descriptor, the type's templates and
        /// the member's node attribute; a static node path or item ID on the attribute takes
        /// precedence over the matching template.
        /// </summary>
        [NotNull]
        private static DANodeDescriptor ResolveNodeDescriptor(
            [CanBeNull] DANodeDescriptor nodeDescriptor,
            [CanBeNull] string nodePathTemplateString,
            [CanBeNull] string itemIdTemplateString,
            [NotNull] string memberName,
            [NotNull] DANodeAttribute nodeAttribute)
        {
            Contract.Requires<ArgumentNullException>(nodeAttribute != null, "nodeDescriptor");
            Contract.Requires<ArgumentNullException>(memberName != null, "memberName");
            Contract.Ensures(Contract.Result<DANodeDescriptor>() != null);

            // Merge original node descriptor (if any) with node attribute data
            var originalNodePath = nodeDescriptor?.NodePath;
            var originalItemId = nodeDescriptor?.ItemId;
            // With no parent descriptor the path starts at BrowsePath.Root, so a member named
            // Temperature with no attribute browse path ends up at Root plus its escaped name.
            var originalBrowsePath = nodeDescriptor?.BrowsePath ?? BrowsePath.Root;
            Contract.Assert(originalBrowsePath != null, "originalBrowsePath != null");
            // Combine is applied to the clone rather than to the parent descriptor's own browse
            // path.
            var browsePath = originalBrowsePath.Clone();
            var browsePathModifier = nodeAttribute.BrowsePath ?? BrowsePath.EscapeBrowseName(memberName);
            Contract.Assert(browsePathModifier != null, "browsePathModifier != null");
            browsePath.Combine(browsePathModifier);

            // NOTE: Modification of OPC node path/item ID in the mapping process
            // takes effect only if there were templates used at all. This allow users to use
            // nodes without templates, while knowing that these nodes would refer to an expected node in every mapping.
            if (nodePathTemplateString == null && !browsePathModifier.IsEmpty())
                originalNodePath = null;
            // Without a template, any non-empty browse-path step drops the inherited node path and
            // item ID; for example, with a parent item ID X, no item-ID template and no static
            // ItemId, the member's item ID becomes null rather than X.
            if (itemIdTemplateString == null && !browsePathModifier.IsEmpty())
                originalItemId = null;

            // These starting values are the inherited ones after the clearing above and remain the
            // result when neither a static value nor a template applies.
            var nodePath = originalNodePath;
            var itemId = originalItemId;

            // Merge static node path, if any
            if (nodeAttribute.NodePath != null)
                nodePath = nodeAttribute.NodePath;
            // Merge node path template result, if any
            else if (nodePathTemplateString != null)
            {
                // The last browse name of the combined path is the step just added for this
                // member, and it is passed as the BrowseName macro.
                var browseNameCollection = browsePath.BrowseNames;
                Contract.Assume(browseNameCollection.Count > 0);
                var browseName = browseNameCollection[browseNameCollection.Count - 1];
                // The originals passed as parent macros are never cleared in this branch, because
                // clearing above happens only when this template is null.
                nodePath = ExpandNodeTemplate(nodePathTemplateString, originalNodePath, originalItemId, browseName);
            }

            // Merge static item ID, if any
            if (nodeAttribute.ItemId != null)
                itemId = nodeAttribute.ItemId;
            // Merge item ID template result, if any
            else if (itemIdTemplateString != null)
            {
                var browseNameCollection = browsePath.BrowseNames;
                Contract.Assume(browseNameCollection.Count > 0);
                var browseName = browseNameCollection[browseNameCollection.Count - 1];
                // The item ID template gets the same macros as the node-path template: the parent
                // node path and item ID, plus the member's own browse name.
                itemId = ExpandNodeTemplate(itemIdTemplateString, originalNodePath, originalItemId, browseName);
            }

            // The combined browse path is always non-null, whereas the node path and item ID may
            // both be null when nothing supplied them.
            var result = new DANodeDescriptor(nodePath, itemId, browsePath);
            return result;
        }

        [NotNull]
        [SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters")]
        private static DAReadParameters ResolveReadParameters(
            [CanBeNull] DAReadParameters readParameters,
            [NotNull] DAReadAttribute readAttribute)
        {
            Contract.Requires<ArgumentNullException>(readAttribute != null, "readParameters");
            Contract.Ensures(Contract.Result<DAReadParameters>() != null);

            // Like the group parameters, the read parameters are rebuilt solely from the
            // attribute's data source and value age.
            var result = new DAReadParameters(readAttribute.DataSource, readAttribute.ValueAge);
            return result;
        }
    }
}
