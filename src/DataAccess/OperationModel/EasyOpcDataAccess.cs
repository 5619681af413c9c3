/*
 * Declares eight COM-visible interfaces that lay out, member by member, argument objects and one
 * result object for OPC Data Access operations. The argument interfaces carry a handle with group
 * parameters, server and item descriptors with group parameters, a data value, a DAVtq or read
 * parameters, or server, node and property descriptors; the result interface carries error,
 * diagnostics and status data plus a DAVtq. None of the interfaces declares a base interface, so
 * each one restates the System.Object members, DisplayString and State next to its own properties.
 * Each has a fixed Guid, which gives COM clients a stable interface identity, and member order
 * sets the COM slot layout, so changing either affects clients already built against it. The
 * interfaces hold no code, no shared state and need no call order.
 */
namespace BriviNex.EasyOpc.DataAccess.OperationModel
{
    /// <summary>
    /// Holds an integer handle, and OPC group parameters, as arguments to some operation.
    /// </summary>
    /// <seealso cref="BriviNex.EasyOpc.DataAccess.OperationModel._DAHandleGroupArguments"/>
    /// <seealso cref="BriviNex.BaseLib.OperationModel._HandleArguments"/>
    [global::System.CLSCompliant(false)]
    [global::System.ComponentModel.Description("Holds an integer handle, and OPC group parameters, as arguments to some operation.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.Guid("B995E390-8614-4BE8-A4C1-134609EA4A50")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
    [global::BriviNex.BaseLib.Annotations.InterfaceKind(global::BriviNex.BaseLib.Annotations.ComInterfaceKind.Primary)]
    [global::BriviNex.BaseLib.Annotations.MembersFrom(typeof(global::BriviNex.BaseLib.OperationModel._HandleArguments))]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId="I")]
    public interface _DAHandleGroupArguments
    {
        /// <summary>
        /// ToString is restated here, with Equals, GetHashCode and GetType below, so that a COM
        /// client holding only this interface can call the System.Object members through it.
        /// Without a base interface, members that are not declared here are not part of the
        /// interface's COM surface. The CanBeNull annotation lets the returned string be null.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Returns a string that represents the current object.")]
        string ToString();

        /// <summary>
        /// The parameter is named obj to match the System.Object signature, which is why the CA1720
        /// suppression is present; the argument may be null.
        /// </summary>
        [global::System.ComponentModel.Description("Determines whether the specified object is equal to the current object.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="obj")]
        bool Equals([global::JetBrains.Annotations.CanBeNull] object obj);

        /// <summary>
        /// GetHashCode returns a value type, so no nullability annotation applies to it.
        /// </summary>
        [global::System.ComponentModel.Description("Returns a hash code for the current object.")]
        int GetHashCode();

        /// <summary>
        /// GetType stays a method, as it is on System.Object. The CA1024 and CA1716 suppressions
        /// silence the analyzer hints to turn it into a property or rename it away from a keyword.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Gets the Type of the current instance.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="GetType")]
        global::System.Type GetType();

        /// <summary>
        /// DispId(0) makes DisplayString the default member of the COM dispatch interface, so a
        /// late-bound caller that uses the object where a plain value is expected receives this
        /// string. It may be null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0)]
        [global::JetBrains.Annotations.CanBeNull]
        string DisplayString
        {
            // The Description attribute sits on the get accessor. Because the property declares no
            // setter, DisplayString is read-only to every client of this interface.
            [global::System.ComponentModel.Description("The display string for the current object.")]
            get;
        }

        /// <summary>
        /// State is untyped and may be null. Nothing in the interface limits what may be stored in
        /// it.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        object State
        {
            [global::System.ComponentModel.Description("An arbitrary object associated with the Handle.")]
            get;
            // The setter lets a caller attach any object, including null, to the argument object.
            set;
        }

        /// <summary>
        /// Handle is a plain int with no annotation. No range is declared here, so zero or negative
        /// values are not excluded by this contract.
        /// </summary>
        int Handle
        {
            [global::System.ComponentModel.Description("Gets or sets the integer handle that is an argument to the operation.")]
            get;
            // Handle is read-write, so the same argument object can hold a different handle after
            // construction.
            set;
        }

        /// <summary>
        /// InvalidValue declares null as an invalid GroupParameters value that is expected to raise
        /// ArgumentNullException, and this matches the NotNull annotation. Besides the shared
        /// members, this interface holds only the handle and the group parameters; it has no server
        /// or item descriptor.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        DAGroupParameters GroupParameters
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC group parameters that are an argument to the operation.")]
            get;
            // Setting GroupParameters falls under the same non-null contract as reading it.
            set;
        }
    }

    /// <summary>
    /// Holds an OPC server and item descriptor, as arguments to some operation.
    /// </summary>
    /// <seealso cref="BriviNex.EasyOpc.DataAccess.OperationModel._DAItemArguments"/>
    /// <seealso cref="BriviNex.BaseLib.OperationModel._OperationArguments"/>
    [global::System.CLSCompliant(false)]
    [global::System.ComponentModel.Description("Holds an OPC server and item descriptor, as arguments to some operation.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.Guid("A068C3C0-75AB-475C-A3F5-08FE98D5CB92")]
    [global::BriviNex.BaseLib.Annotations.InterfaceKind(global::BriviNex.BaseLib.Annotations.ComInterfaceKind.Primary)]
    [global::BriviNex.BaseLib.Annotations.MembersFrom(typeof(global::BriviNex.BaseLib.OperationModel._OperationArguments))]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId="I")]
    public interface _DAItemArguments
    {
        /// <summary>
        /// This is the plain item-argument layout. The server and item descriptors are its only
        /// members beyond the shared ones, and the other item interfaces here repeat both
        /// descriptors before adding their own member. Because those interfaces do not derive from
        /// this one, a change here does not carry over to them.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Returns a string that represents the current object.")]
        string ToString();

        [global::System.ComponentModel.Description("Determines whether the specified object is equal to the current object.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="obj")]
        bool Equals([global::JetBrains.Annotations.CanBeNull] object obj);

        [global::System.ComponentModel.Description("Returns a hash code for the current object.")]
        int GetHashCode();

        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Gets the Type of the current instance.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="GetType")]
        global::System.Type GetType();

        /// <summary>
        /// DispId(0) again makes DisplayString the default dispatch member. The dispatch IDs belong
        /// to each interface separately, so they do not clash across the interfaces in this
        /// namespace.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0)]
        [global::JetBrains.Annotations.CanBeNull]
        string DisplayString
        {
            [global::System.ComponentModel.Description("The display string for the current object.")]
            get;
        }

        /// <summary>
        /// Unlike the handle interface, State here is tied to the operation rather than to a
        /// handle. It may still be null.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        object State
        {
            [global::System.ComponentModel.Description("An arbitrary object associated with the operation.")]
            get;
            set;
        }

        /// <summary>
        /// ServerDescriptor is NotNull, and InvalidValue names null as an invalid value that is
        /// expected to raise ArgumentNullException.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        ServerDescriptor ServerDescriptor
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC server descriptor that is an argument to the operation.")]
            get;
            set;
        }

        /// <summary>
        /// ItemDescriptor follows the same non-null contract as ServerDescriptor, so a well-formed
        /// argument object holds non-null values in both.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        DAItemDescriptor ItemDescriptor
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC item descriptor that is an argument to the operation.")]
            get;
            set;
        }
    }

    /// <summary>
    /// Holds an OPC server and item descriptor, and OPC group parameters, as arguments to some operation.
    /// </summary>
    /// <seealso cref="BriviNex.EasyOpc.DataAccess.OperationModel._DAItemGroupArguments"/>
    /// <seealso cref="BriviNex.EasyOpc.DataAccess.OperationModel._DAItemArguments"/>
    [global::System.CLSCompliant(false)]
    [global::System.ComponentModel.Description("Holds an OPC server and item descriptor, and OPC group parameters, as arguments to some operation.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.Guid("D394C96F-3774-4BDE-B38D-FA91AA182ADF")]
    [global::BriviNex.BaseLib.Annotations.InterfaceKind(global::BriviNex.BaseLib.Annotations.ComInterfaceKind.Primary)]
    [global::BriviNex.BaseLib.Annotations.MembersFrom(typeof(global::BriviNex.EasyOpc.DataAccess.OperationModel._DAItemArguments))]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId="I")]
    public interface _DAItemGroupArguments
    {
        /// <summary>
        /// This interface has the same members as _DAItemArguments plus GroupParameters. It is a
        /// separate COM interface with its own Guid, not an extension of that one. Its members must
        /// therefore be kept in step with _DAItemArguments by hand.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Returns a string that represents the current object.")]
        string ToString();

        [global::System.ComponentModel.Description("Determines whether the specified object is equal to the current object.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="obj")]
        bool Equals([global::JetBrains.Annotations.CanBeNull] object obj);

        [global::System.ComponentModel.Description("Returns a hash code for the current object.")]
        int GetHashCode();

        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Gets the Type of the current instance.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="GetType")]
        global::System.Type GetType();

        /// <summary>
        /// The shared DisplayString, again the default dispatch member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0)]
        [global::JetBrains.Annotations.CanBeNull]
        string DisplayString
        {
            [global::System.ComponentModel.Description("The display string for the current object.")]
            get;
        }

        [global::JetBrains.Annotations.CanBeNull]
        object State
        {
            [global::System.ComponentModel.Description("An arbitrary object associated with the operation.")]
            get;
            set;
        }

        /// <summary>
        /// ServerDescriptor is the first of three non-null members in this interface; each of them
        /// declares null as invalid with ArgumentNullException.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        ServerDescriptor ServerDescriptor
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC server descriptor that is an argument to the operation.")]
            get;
            set;
        }

        /// <summary>
        /// ItemDescriptor has the same non-null contract as in _DAItemArguments.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        DAItemDescriptor ItemDescriptor
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC item descriptor that is an argument to the operation.")]
            get;
            set;
        }

        /// <summary>
        /// GroupParameters is placed after the item descriptor here, while _DAHandleGroupArguments
        /// puts it after Handle. It carries the same non-null contract in both.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        DAGroupParameters GroupParameters
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC group parameters that are an argument to the operation.")]
            get;
            set;
        }
    }

    /// <summary>
    /// Holds an OPC server and item descriptor, and OPC group parameters, as arguments to some operation.
    /// </summary>
    /// <seealso cref="BriviNex.EasyOpc.DataAccess.OperationModel._DAItemValueArguments"/>
    /// <seealso cref="BriviNex.EasyOpc.DataAccess.OperationModel._DAItemArguments"/>
    [global::System.CLSCompliant(false)]
    [global::System.ComponentModel.Description("Holds an OPC server and item descriptor, and OPC group parameters, as arguments to some operation.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.Guid("50BA8F7F-FBAF-4A27-9EA8-FE4658CA7D2F")]
    [global::BriviNex.BaseLib.Annotations.InterfaceKind(global::BriviNex.BaseLib.Annotations.ComInterfaceKind.Primary)]
    [global::BriviNex.BaseLib.Annotations.MembersFrom(typeof(global::BriviNex.EasyOpc.DataAccess.OperationModel._DAItemArguments))]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId="I")]
    public interface _DAItemValueArguments
    {
        /// <summary>
        /// Beyond the server and item descriptors, the members here add only a data value, through
        /// the Value property and the SetValue method. This interface has no group parameters
        /// member.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Returns a string that represents the current object.")]
        string ToString();

        [global::System.ComponentModel.Description("Determines whether the specified object is equal to the current object.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="obj")]
        bool Equals([global::JetBrains.Annotations.CanBeNull] object obj);

        [global::System.ComponentModel.Description("Returns a hash code for the current object.")]
        int GetHashCode();

        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Gets the Type of the current instance.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="GetType")]
        global::System.Type GetType();

        /// <summary>
        /// The shared DisplayString is the default dispatch member here as well.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0)]
        [global::JetBrains.Annotations.CanBeNull]
        string DisplayString
        {
            [global::System.ComponentModel.Description("The display string for the current object.")]
            get;
        }

        [global::JetBrains.Annotations.CanBeNull]
        object State
        {
            [global::System.ComponentModel.Description("An arbitrary object associated with the operation.")]
            get;
            set;
        }

        /// <summary>
        /// Both descriptors below are non-null, unlike the data value. An object implementing this
        /// interface therefore needs a server and an item, but not necessarily a value.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        ServerDescriptor ServerDescriptor
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC server descriptor that is an argument to the operation.")]
            get;
            set;
        }

        /// <summary>
        /// The item descriptor's contract is the same as in _DAItemArguments.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        DAItemDescriptor ItemDescriptor
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC item descriptor that is an argument to the operation.")]
            get;
            set;
        }

        /// <summary>
        /// Value is CanBeNull and has no InvalidValue attribute, unlike the descriptors, so null is
        /// a permitted data value under this contract. Its type is object, so no data type is fixed
        /// here.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        object Value
        {
            [global::System.ComponentModel.Description("Gets or sets the data value that is an argument to the operation.")]
            get;
            set;
        }

        /// <summary>
        /// SetValue is a method form of setting the same data value that the Value setter writes.
        /// Its parameter may be null, just as Value may. Both forms are part of the COM surface, so
        /// a client can use either one.
        /// </summary>
        [global::System.ComponentModel.Description("Sets the data value that is an argument to the operation.")]
        void SetValue([global::JetBrains.Annotations.CanBeNull] object value);
    }

    /// <summary>
    /// Holds an OPC server and item descriptor, and a value/timestamp/quality (DAVtq), as arguments  to
    /// some operation.
    /// </summary>
    /// <seealso cref="BriviNex.EasyOpc.DataAccess.OperationModel._DAItemVtqArguments"/>
    /// <seealso cref="BriviNex.EasyOpc.DataAccess.OperationModel._DAItemArguments"/>
    [global::System.CLSCompliant(false)]
    [global::System.ComponentModel.Description("Holds an OPC server and item descriptor, and a value/timestamp/quality (DAVtq), as arguments  to " +
        "some operation.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.Guid("4CDE6D14-5D3F-4AB3-B305-AA319F43960E")]
    [global::BriviNex.BaseLib.Annotations.InterfaceKind(global::BriviNex.BaseLib.Annotations.ComInterfaceKind.Primary)]
    [global::BriviNex.BaseLib.Annotations.MembersFrom(typeof(global::BriviNex.EasyOpc.DataAccess.OperationModel._DAItemArguments))]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId="I")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId="CheckSpelling_DAVtq")]
    public interface _DAItemVtqArguments
    {
        /// <summary>
        /// This interface adds one DAVtq to the server and item descriptors. The value, timestamp
        /// and quality travel together as a single object rather than as three separate members.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Returns a string that represents the current object.")]
        string ToString();

        [global::System.ComponentModel.Description("Determines whether the specified object is equal to the current object.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="obj")]
        bool Equals([global::JetBrains.Annotations.CanBeNull] object obj);

        [global::System.ComponentModel.Description("Returns a hash code for the current object.")]
        int GetHashCode();

        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Gets the Type of the current instance.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="GetType")]
        global::System.Type GetType();

        /// <summary>
        /// The shared DisplayString is the default dispatch member here as well.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0)]
        [global::JetBrains.Annotations.CanBeNull]
        string DisplayString
        {
            [global::System.ComponentModel.Description("The display string for the current object.")]
            get;
        }

        [global::JetBrains.Annotations.CanBeNull]
        object State
        {
            [global::System.ComponentModel.Description("An arbitrary object associated with the operation.")]
            get;
            set;
        }

        /// <summary>
        /// The server descriptor is non-null here, as it is in the other item interfaces.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        ServerDescriptor ServerDescriptor
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC server descriptor that is an argument to the operation.")]
            get;
            set;
        }

        /// <summary>
        /// The item descriptor is non-null here, as it is in the other item interfaces.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        DAItemDescriptor ItemDescriptor
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC item descriptor that is an argument to the operation.")]
            get;
            set;
        }

        /// <summary>
        /// Vtq is NotNull here, with null declared invalid, while the Vtq on _DAVtqResult may be
        /// null. An argument object must carry a DAVtq, but a result need not. The CX5202
        /// suppression only covers the spelling check on the word DAVtq in the description text.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId="CheckSpelling_DAVtq")]
        DAVtq Vtq
        {
            [global::System.ComponentModel.Description("Gets or sets a DAVtq (value, timestamp and quality) that is an argument to the operation.")]
            get;
            // The setter replaces the whole DAVtq. This interface has no separate members for
            // value, timestamp or quality.
            set;
        }
    }

    /// <summary>
    /// Holds an OPC server, OPC node and OPC property descriptors, as arguments to some operation.
    /// </summary>
    /// <seealso cref="BriviNex.EasyOpc.DataAccess.OperationModel._DAPropertyArguments"/>
    /// <seealso cref="BriviNex.BaseLib.OperationModel._OperationArguments"/>
    [global::System.CLSCompliant(false)]
    [global::System.ComponentModel.Description("Holds an OPC server, OPC node and OPC property descriptors, as arguments to some operation.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.Guid("AA0109CF-2A43-43E5-81DB-D0442B0B186E")]
    [global::BriviNex.BaseLib.Annotations.InterfaceKind(global::BriviNex.BaseLib.Annotations.ComInterfaceKind.Primary)]
    [global::BriviNex.BaseLib.Annotations.MembersFrom(typeof(global::BriviNex.BaseLib.OperationModel._OperationArguments))]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId="I")]
    public interface _DAPropertyArguments
    {
        /// <summary>
        /// This is the only interface here with a node descriptor. It pairs the node descriptor
        /// with server and property descriptors and has no item descriptor.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Returns a string that represents the current object.")]
        string ToString();

        [global::System.ComponentModel.Description("Determines whether the specified object is equal to the current object.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="obj")]
        bool Equals([global::JetBrains.Annotations.CanBeNull] object obj);

        [global::System.ComponentModel.Description("Returns a hash code for the current object.")]
        int GetHashCode();

        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Gets the Type of the current instance.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="GetType")]
        global::System.Type GetType();

        /// <summary>
        /// The shared DisplayString is the default dispatch member here as well.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0)]
        [global::JetBrains.Annotations.CanBeNull]
        string DisplayString
        {
            [global::System.ComponentModel.Description("The display string for the current object.")]
            get;
        }

        [global::JetBrains.Annotations.CanBeNull]
        object State
        {
            [global::System.ComponentModel.Description("An arbitrary object associated with the operation.")]
            get;
            set;
        }

        /// <summary>
        /// All three descriptors in this interface are NotNull, with null declared invalid.
        /// NodeDescriptor is listed before ServerDescriptor here, while the item interfaces list
        /// the server first. Member order fixes the COM slot layout, so reordering these members
        /// changes the interface for clients that are bound early.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        DANodeDescriptor NodeDescriptor
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC node descriptor that is an argument to the operation.")]
            get;
            set;
        }

        /// <summary>
        /// ServerDescriptor has the same non-null contract as in the item interfaces.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        ServerDescriptor ServerDescriptor
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC server descriptor that is an argument to the operation.")]
            get;
            set;
        }

        /// <summary>
        /// PropertyDescriptor completes the three-descriptor set, and none of the three may be
        /// null.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        DAPropertyDescriptor PropertyDescriptor
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC property descriptor that is an argument to the operation.")]
            get;
            set;
        }
    }

    /// <summary>
    /// Holds information necessary to read an OPC item, such OPC server and item descriptor, and read
    /// parameters.
    /// </summary>
    /// <seealso cref="BriviNex.EasyOpc.DataAccess.OperationModel._DAReadItemArguments"/>
    /// <seealso cref="BriviNex.EasyOpc.DataAccess.OperationModel._DAItemArguments"/>
    [global::System.CLSCompliant(false)]
    [global::System.ComponentModel.Description("Holds information necessary to read an OPC item, such OPC server and item descriptor, and read p" +
        "arameters.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.Guid("F1406104-BED0-4D5B-9A42-BFBBD3587C67")]
    [global::BriviNex.BaseLib.Annotations.InterfaceKind(global::BriviNex.BaseLib.Annotations.ComInterfaceKind.Primary)]
    [global::BriviNex.BaseLib.Annotations.MembersFrom(typeof(global::BriviNex.EasyOpc.DataAccess.OperationModel._DAItemArguments))]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId="I")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId="CheckSpelling_DAVtq")]
    public interface _DAReadItemArguments
    {
        /// <summary>
        /// This interface has the item descriptors plus a DAReadParameters member. It is the read
        /// counterpart to _DAItemGroupArguments, with read parameters in place of group parameters.
        /// The CX5202 suppression on the type refers to DAVtq, although no DAVtq member is declared
        /// here.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Returns a string that represents the current object.")]
        string ToString();

        [global::System.ComponentModel.Description("Determines whether the specified object is equal to the current object.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="obj")]
        bool Equals([global::JetBrains.Annotations.CanBeNull] object obj);

        [global::System.ComponentModel.Description("Returns a hash code for the current object.")]
        int GetHashCode();

        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Gets the Type of the current instance.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="GetType")]
        global::System.Type GetType();

        /// <summary>
        /// The shared DisplayString is the default dispatch member here as well.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0)]
        [global::JetBrains.Annotations.CanBeNull]
        string DisplayString
        {
            [global::System.ComponentModel.Description("The display string for the current object.")]
            get;
        }

        [global::JetBrains.Annotations.CanBeNull]
        object State
        {
            [global::System.ComponentModel.Description("An arbitrary object associated with the operation.")]
            get;
            set;
        }

        /// <summary>
        /// The server descriptor is non-null, as in the other item interfaces.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        ServerDescriptor ServerDescriptor
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC server descriptor that is an argument to the operation.")]
            get;
            set;
        }

        /// <summary>
        /// The item descriptor is non-null, as in the other item interfaces.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        DAItemDescriptor ItemDescriptor
        {
            [global::System.ComponentModel.Description("Gets or sets the OPC item descriptor that is an argument to the operation.")]
            get;
            set;
        }

        /// <summary>
        /// ReadParameters is NotNull, with null declared invalid. An object implementing this
        /// interface therefore holds some read parameters object; this contract does not allow null
        /// to stand for defaults.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        DAReadParameters ReadParameters
        {
            [global::System.ComponentModel.Description("Contains parameters for OPC read operations, such as the data source or value age.")]
            get;
            set;
        }
    }

    /// <summary>
    /// Holds result of an operation in form of a <see cref="T:BriviNex.EasyOpc.DataAccess.DAVtq"/> (value,
    /// timestamp, and quality).
    /// </summary>
    /// <seealso cref="BriviNex.EasyOpc.DataAccess.OperationModel._DAVtqResult"/>
    /// <seealso cref="BriviNex.BaseLib.OperationModel._OperationResult"/>
    [global::System.CLSCompliant(false)]
    [global::System.ComponentModel.Description("Holds result of an operation in form of a <DAVtq> (value, timestamp, and qual" +
        "ity).")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.Guid("D2C93581-1262-4FF7-AF91-C09C5E5412BC")]
    [global::BriviNex.BaseLib.Annotations.InterfaceKind(global::BriviNex.BaseLib.Annotations.ComInterfaceKind.Primary)]
    [global::BriviNex.BaseLib.Annotations.MembersFrom(typeof(global::BriviNex.BaseLib.OperationModel._OperationResult))]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId="I")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId="CheckSpelling_DAVtq")]
    public interface _DAVtqResult
    {
        /// <summary>
        /// This is the one result interface in this namespace. It holds no descriptors, only the
        /// outcome of an operation: error data, diagnostics, status, State and the resulting DAVtq.
        /// Its Guid and member order form its COM identity, just as for the argument interfaces.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Returns a string that represents the current object.")]
        string ToString();

        [global::System.ComponentModel.Description("Determines whether the specified object is equal to the current object.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="obj")]
        bool Equals([global::JetBrains.Annotations.CanBeNull] object obj);

        [global::System.ComponentModel.Description("Returns a hash code for the current object.")]
        int GetHashCode();

        [global::JetBrains.Annotations.CanBeNull]
        [global::System.ComponentModel.Description("Gets the Type of the current instance.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="GetType")]
        global::System.Type GetType();

        /// <summary>
        /// DisplayString is again the default dispatch member, so a late-bound caller that uses a
        /// result as a value gets its display text.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0)]
        [global::JetBrains.Annotations.CanBeNull]
        string DisplayString
        {
            [global::System.ComponentModel.Description("The display string for the current object.")]
            get;
        }

        /// <summary>
        /// Diagnostics is a settable ExceptionCollection, which is why the CA2227 suppression is
        /// present. It is NotNull with null declared invalid, so under this contract an operation
        /// without diagnostics presents an empty collection rather than null.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        global::BriviNex.BaseLib.Collections.Specialized.ExceptionCollection Diagnostics
        {
            [global::System.ComponentModel.Description("Diagnostics information (such as warnings) assembled during the operation.")]
            get;
            set;
        }

        /// <summary>
        /// DiagnosticsCount has no setter. Through this interface, only the Diagnostics collection
        /// can be changed, not the count.
        /// </summary>
        int DiagnosticsCount
        {
            [global::System.ComponentModel.Description("Count of diagnostic information elements assembled during the operation.")]
            get;
        }

        /// <summary>
        /// DiagnosticsSummary is get-only but still carries InvalidValue for null alongside
        /// NotNull. A caller can read it without a null check.
        /// </summary>
        [global::BriviNex.BaseLib.Testing.InvalidValue((string)null, typeof(global::System.ArgumentNullException))]
        [global::JetBrains.Annotations.NotNull]
        string DiagnosticsSummary
        {
            [global::System.ComponentModel.Description("Textual summary of diagnostics information, one message per line.")]
            get;
        }

        /// <summary>
        /// ErrorCode is a plain settable int. This contract does not declare which value means
        /// success.
        /// </summary>
        int ErrorCode
        {
            [global::System.ComponentModel.Description("Gets or sets the numerical error code of the error.")]
            get;
            set;
        }

        /// <summary>
        /// ErrorMessage may be null, while ErrorMessageBrief below is NotNull and get-only. A
        /// caller that needs non-null text can read the brief form.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        string ErrorMessage
        {
            [global::System.ComponentModel.Description("Gets or sets a message that describes the current exception.")]
            get;
            set;
        }

        /// <summary>
        /// ErrorMessageBrief cannot be assigned through this interface. Its description ties it to
        /// the first line of the error message.
        /// </summary>
        [global::JetBrains.Annotations.NotNull]
        string ErrorMessageBrief
        {
            [global::System.ComponentModel.Description("The first line of the error message.")]
            get;
        }

        /// <summary>
        /// Exception is settable and nullable. By ThrowIfFailed's description, a non-null Exception
        /// is what that method throws.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        global::System.Exception Exception
        {
            [global::System.ComponentModel.Description("Gets or sets the information about the reason of the failure of the operation.")]
            get;
            set;
        }

        /// <summary>
        /// Here State is described as an object tied to the operation. It is settable and may be
        /// null, as on the argument interfaces.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        object State
        {
            [global::System.ComponentModel.Description("Gets or sets the arbitrary object associated with the operation.")]
            get;
            set;
        }

        /// <summary>
        /// Succeeded has no setter, so it cannot be assigned through this interface.
        /// </summary>
        bool Succeeded
        {
            [global::System.ComponentModel.Description("Gets indication whether the operation has succeeded.")]
            get;
        }

        /// <summary>
        /// ThrowIfFailed takes no arguments and returns nothing. By its description, it throws the
        /// Exception property when that is non-null, which turns a failed result into a thrown
        /// exception in one call.
        /// </summary>
        [global::System.ComponentModel.Description("Throws Exception if it is not a null reference.")]
        void ThrowIfFailed();

        /// <summary>
        /// StatusInfo is get-only and has no nullability annotation.
        /// </summary>
        global::BriviNex.BaseLib.Data.StatusInfo StatusInfo
        {
            [global::System.ComponentModel.Description("Status information.")]
            get;
        }

        /// <summary>
        /// Vtq on a result may be null, unlike the NotNull Vtq on _DAItemVtqArguments, so a caller
        /// should check it before reading its value, timestamp or quality.
        /// </summary>
        [global::JetBrains.Annotations.CanBeNull]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId="CheckSpelling_DAVtq")]
        DAVtq Vtq
        {
            [global::System.ComponentModel.Description("Gets or sets a DAVtq (value, timestamp and quality) that is a successful result of the operation.")]
            get;
            // The setter accepts null, in line with the CanBeNull annotation on the property.
            set;
        }
    }
}
