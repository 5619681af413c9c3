/*
 * Declares the late-bound COM view of a collection of AEConditionElement objects, keyed by
 * condition name rather than by a number. Elements go in through Add, and the string-keyed
 * indexer, Contains and Remove then find or drop them by name. Count and GetEnumerator let clients
 * walk the whole set.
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
    /// Unlike the attribute and category collections, the KeyedCollection attribute here names
    /// String as the key type.
    /// </summary>
    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [Description("A collection of condition elements (AEConditionElement), keyed by their names.")]
    [Guid("83680EF6-F273-4243-8508-1C9C819ED180")]
    [InterfaceKind(ComInterfaceKind.Dispatch, AllowWiderInputs = true)]
    [KeyedCollection(typeof(String), typeof(AEConditionElement))]
    [Collection(typeof(AEConditionElement))]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_AEConditionElement")]
    public interface _AEConditionElementCollection
    {
        // Specific members

        [NotNull]
        AEConditionElement this[[CanBeNull] string key]
        {
            // Keys are annotated as possibly null, so the indexer, Contains and Remove all accept
            // a null key at the interface level.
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
        /// Add takes a plain Object, in line with AllowWiderInputs on the interface, so the
        /// argument is not typed as AEConditionElement here.
        /// </summary>
        [Description("Adds an object to the end of the collection.")]
        void Add([NotNull] Object item);

        [Description("Removes all elements from the collection.")]
        void Clear();

        [Description("Determines whether the collection contains an element with the specified key.")]
        bool Contains([CanBeNull] string key);

        /// <summary>
        /// Remove uses the same string key as the indexer and Contains, not an element instance.
        /// </summary>
        [Description("Removes the element with the specified key from the collection.")]
        bool Remove([CanBeNull] string key);
    }
}
