using System.Reflection;
using System.Resources;

namespace BriviNex.EasyOpc.DataAccess
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resource1
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource1()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BriviNex.EasyOpc.DataAccess.Resource1", typeof(Resource1).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string DAAccessRightConverter_ConvertTo_NotADAAccessRight
        {
            get
            {
                return ResourceManager.GetString("DAAccessRightConverter_ConvertTo_NotADAAccessRight", resourceCulture);
            }
        }

        internal static string DAItemDescriptor_NodeElementIsNotleaf
        {
            get
            {
                return ResourceManager.GetString("DAItemDescriptor_NodeElementIsNotleaf", resourceCulture);
            }
        }

        internal static string DAItemDescriptorConverter_ConvertTo_NotADAItemDescriptor
        {
            get
            {
                return ResourceManager.GetString("DAItemDescriptorConverter_ConvertTo_NotADAItemDescriptor", resourceCulture);
            }
        }

        internal static string DANodeDescriptorConverter_ConvertTo_NotADANodeDescriptor
        {
            get
            {
                return ResourceManager.GetString("DANodeDescriptorConverter_ConvertTo_NotADANodeDescriptor", resourceCulture);
            }
        }

        internal static string DAPropertyDescriptorConverter_ConvertTo_NotADAPropertyDescriptor
        {
            get
            {
                return ResourceManager.GetString("DAPropertyDescriptorConverter_ConvertTo_NotADAPropertyDescriptor", resourceCulture);
            }
        }

        internal static string DAPropertyIdConverter_ConvertTo_NotADAPropertyId
        {
            get
            {
                return ResourceManager.GetString("DAPropertyIdConverter_ConvertTo_NotADAPropertyId", resourceCulture);
            }
        }

        internal static string EasyDAClientCompositor_Add_HandleRangeOverlap
        {
            get
            {
                return ResourceManager.GetString("EasyDAClientCompositor_Add_HandleRangeOverlap", resourceCulture);
            }
        }

        internal static string ResilientEasyDAClient_CreateOpcException_ProcedureCallException
        {
            get
            {
                return ResourceManager.GetString("ResilientEasyDAClient_CreateOpcException_ProcedureCallException", resourceCulture);
            }
        }

        internal static string DAItemMapping_SetResult_DAVtqResult_LinkingTarget_Null
        {
            get
            {
                return ResourceManager.GetString("DAItemMapping_SetResult_DAVtqResult_LinkingTarget_Null", resourceCulture);
            }
        }

        internal static string DAItemMapping_SetResult_OperationResult_LinkingTarget_Null
        {
            get
            {
                return ResourceManager.GetString("DAItemMapping_SetResult_OperationResult_LinkingTarget_Null", resourceCulture);
            }
        }

        internal static string DAMappingContext_ExpandNodeTemplate_Errors
        {
            get
            {
                return ResourceManager.GetString("DAMappingContext_ExpandNodeTemplate_Errors", resourceCulture);
            }
        }

        internal static string DAPropertyMapping_SetResult_ValueResult_LinkingTarget_Null
        {
            get
            {
                return ResourceManager.GetString("DAPropertyMapping_SetResult_ValueResult_LinkingTarget_Null", resourceCulture);
            }
        }

        internal static string DAVtq_CheckValue_IncompatibleType
        {
            get
            {
                return ResourceManager.GetString("DAVtq_CheckValue_IncompatibleType", resourceCulture);
            }
        }
    }
}
