/*
 * Declares the late-bound COM view of a collection of AEAttributeElement objects, looked up by
 * their integer attribute IDs. Clients put elements in through Add. They reach elements with the
 * int indexer, test for them with Contains and drop them with Remove, all keyed by that ID. Count
 * and GetEnumerator let clients walk the whole set.
 */
#region Imports

using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;

#endregion

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    /// <summary>
    /// Unlike the element interfaces, which are marked CDual, this one is marked Dispatch with
    /// AllowWiderInputs, so clients reach it by name at run time.
    /// </summary>
    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [Description("A collection of attribute elements (AEAttributeElement), keyed by their Attribute Ids.")]
    [Guid("096C7DC7-9D16-4D13-A5F3-AC4461926812")]
    [InterfaceKind(ComInterfaceKind.Dispatch, AllowWiderInputs = true)]
    [KeyedCollection(typeof(int), typeof(AEAttributeElement))]
    [Collection(typeof(AEAttributeElement))]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_AEAttributeElement")]
    public interface _AEAttributeElementCollection
    {
        // Specific members

        [NotNull]
        AEAttributeElement this[int key]
        {
            // The indexer is keyed by attribute ID, not by position. A key of 0 therefore names
            // the element whose ID is 0, not the first element stored.
            [Description("Gets the element with the specified key.")]
            get;
        }

        int Count
        {
            [Description("Gets the number of elements actually contained in the collection.")]
            get;
        }

        [NotNull]
        [Description("Returns an enumerator that iterates through a collection.")]
        IEnumerator GetEnumerator();

        /// <summary>
        /// Add takes a plain Object, which matches AllowWiderInputs, so the argument is not typed
        /// as AEAttributeElement at this boundary.
        /// </summary>
        [Description("Adds an object to the end of the collection.")]
        void Add([NotNull] Object item);

        [Description("Removes all elements from the collection.")]
        void Clear();

        [Description("Determines whether the collection contains an element with the specified key.")]
        bool Contains(int key);

        /// <summary>
        /// Remove and Contains take the same int key as the indexer, not an element instance.
        /// </summary>
        [Description("Removes the element with the specified key from the collection.")]
        bool Remove(int key);
    }
}
