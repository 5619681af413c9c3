using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;

namespace BriviNex.EasyOpc
{
    /// <summary>
    /// A strongly-typed resource class, for looking up the localized strings of the <c>BriviNex.EasyOpc</c> namespace.
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resource1
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource1()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("BriviNex.EasyOpc.Resource1", typeof(Resource1).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string CommonMappingContext_ApplyMemberMappingDefinition_CannotCombineMachineNameOrServerClassWithUrlStringInServerAttribute
        {
            get { return ResourceManager.GetString("CommonMappingContext_ApplyMemberMappingDefinition_CannotCombineMachineNameOrServerClassWithUrlStringInServerAttribute", resourceCulture); }
        }

        internal static string MappingContext_ApplyMemberMappingDefinition_ServerAttributeMissingServerClass
        {
            get { return ResourceManager.GetString("MappingContext_ApplyMemberMappingDefinition_ServerAttributeMissingServerClass", resourceCulture); }
        }

        internal static string ServerDescriptorConverter_ConvertTo_NotAServerDescriptor
        {
            get { return ResourceManager.GetString("ServerDescriptorConverter_ConvertTo_NotAServerDescriptor", resourceCulture); }
        }
    }
}
