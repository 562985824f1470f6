using System;
using System.Collections.Generic;

namespace Garvanex.Infrastructure.Utililities
{
    /// <summary>
    /// Extensions to the object class. Property stuffs.
    /// </summary>
    public static class AttachedPropertyExtensions
    {
        /// <summary>
        /// The values list. We associate a dictionary of attached properties to an object in ths list. It
        /// will not retain a reference to an object that has been garbage collected (weak referencing). Take
        /// a look in the source to see the implementation.
        /// </summary>
        private static readonly Dictionary<WeakReference, Dictionary<string, object>> Values =
            new Dictionary<WeakReference, Dictionary<string, object>>();

        /// <summary>
        /// Gets the key relating to an object from our list of attached properties. Items that do not exist are added,
        /// unless doNotAdd is true, in which case null is returned.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="doNotAdd">if set to <c>true</c> [do not add].</param>
        /// <returns></returns>
        private static WeakReference GetKey(object target, bool doNotAdd = false)
        {
            // get a list of invalid entries in the list
            var inactiveEntries = new List<WeakReference>();


            // Stale entries are collected while scanning and removed in finally, because a
            // dictionary cannot be changed while its keys are being enumerated.
            try
            {
                // go through the list of references
                foreach (var key in Values.Keys)
                {
                    // Entries whose targets have been collected are pruned on every lookup, so the
                    // table's growth is bounded by the number of live targets.
                    if (!key.IsAlive)
                    {
                        inactiveEntries.Add(key);
                    }
                        // if this reference relates to the target then return it
                    else if (key.Target == target)
                    {
                        // Reference identity via ==, not Equals, so two equal but distinct objects
                        // keep separate property sets.
                        return key;
                    }
                }

                // if we didn't get a match, we do not want to add it, so return null
                if (doNotAdd)
                {
                    return null;
                }

                // if we didn't get a match then make one
                var weakTarget = new WeakReference(target);
                // WeakReference does not override Equals or GetHashCode, so only this exact key
                // instance can be used to index Values afterwards. Every lookup is a linear scan
                // with no locking.
                Values.Add(weakTarget, new Dictionary<string, object>());
                return weakTarget;
            }
            finally
            {
                // remove the inactive entries
                foreach (var entry in inactiveEntries)
                {
                    Values.Remove(entry);
                }
            }
        }

        /// <summary>
        /// Sets the attached property.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <param name="name">The name of the property.</param>
        /// <param name="value">The value.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static void SetAttachedProperty(this object target, string name, object value)
        {
            var key = GetKey(target);
            // GetKey adds missing targets, so this indexer always finds a key.
            var properties = Values[key];

            if (properties.ContainsKey(name))
            {
                // Setting a name that already exists overwrites its value; it never duplicates it.
                properties[name] = value;
            }
            else
            {
                properties.Add(name, value);
            }
        }

        /// <summary>
        /// Gets the attached property.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="target">The target.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static T GetAttachedProperty<T>(this object target, string name)
        {
            var rawResult = GetAttachedProperty(target, name);
            if (rawResult != null)
            {
                // A stored value of another type throws InvalidCastException here.
                return (T) rawResult;
            }

            // A missing name and a stored null both give default(T).
            return default(T);
        }

        /// <summary>
        /// Gets the attached property.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static object GetAttachedProperty(this object target, string name)
        {
            // Reading registers the target with an empty property set if it is new, unlike the
            // Remove methods.
            var key = GetKey(target);

            object result;

            if (!Values[key].TryGetValue(name, out result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Removes all attached properties for a target.
        /// </summary>
        /// <param name="target">The target.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static void RemoveAttachedProperties(this object target)
        {
            // do not add it to the list if it doesn't exist
            var key = GetKey(target, true);

            // A target that was never registered is left as it is.
            if (key != null)
            {
                Values.Remove(key);
            }
        }

        /// <summary>
        /// Removes an attached property for a target.
        /// </summary>
        /// <param name="target">The target</param>
        /// <param name="name">The name</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static void RemoveAttachedProperty(this object target, string name)
        {
            // do not add it to the list if it doesn't exist
            var key = GetKey(target, true);

            if (key == null)
            {
                return;
            }

            // Removing an absent name does nothing; the target's entry stays even when its last
            // property is removed.
            Values[key].Remove(name);
        }
    }
}
